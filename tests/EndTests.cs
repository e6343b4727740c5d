using System.Linq;
using UnityEngine;
using Xunit;

public class EndTests : GameTest
{
	static GameOverMenu Menu => GameObject.Find("Board").GetComponent<GameOverMenu>();

	[Fact]
	public void PauseStopsTimeAndResumeOrEndBringsItBack()
	{
		StartGame(3);
		var menu = GameObject.FindWithTag("Pause Button").GetComponent<PauseMenu1>();
		var effects = GameObject.FindWithTag("SoundManager").audio;
		Engine.Tap(At("Pause_Button"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(menu.enabled);
		Assert.False(GameObject.FindWithTag("BgMusic").audio.isPlaying);
		Assert.Equal(0, effects.volume);
		// The level timer is read before a one-second wait; it must not move while timeScale is 0.
		float left = BlockInstantiation.seconds;
		Engine.Wait(1);
		Assert.Equal(left, BlockInstantiation.seconds);
		Assert.True(Drawn("resumeGame"));

		Engine.Click("resumeGame");
		Assert.Equal(1, Time.timeScale);
		Assert.False(menu.enabled);
		Assert.True(GameObject.FindWithTag("BgMusic").audio.isPlaying);
		Assert.Equal(1, effects.volume);

		// Escape during play pauses in place rather than leaving the scene. The next frame draws
		// the pause menu so that endGame can be clicked.
		Engine.Key(KeyCode.Escape);
		Assert.Equal("GamePlay", Engine.loadedLevel);
		Assert.Equal(0, Time.timeScale);
		Engine.Frame();
		Engine.Click("endGame");
		Assert.Equal("MainMenu", Engine.loadedLevel);
		Assert.Equal(1, Time.timeScale);

		StartGame(3);
		// Pressing Escape a second time while paused leaves for the main menu and restores
		// timeScale to 1.
		Engine.Key(KeyCode.Escape);
		Engine.Frame();
		Engine.Key(KeyCode.Escape);
		Assert.Equal("MainMenu", Engine.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void APieceSettlingAtLayerSevenEndsTheGameAndTheReviveBarRunsDown()
	{
		StartGame(3);
		EndGame();
		Assert.True(BlockInstantiation.gameOver);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Menu.enabled);
		Assert.True(Logged("PlayHaven content level_failed"));
		// The first game over raises the review counter from 0 to 1.
		Assert.Equal(1, UserPrefs.countForReview);
		float bar = Menu.reviveCounter;
		Engine.RunFrames(30);
		Assert.True(Menu.reviveCounter < bar);
		Assert.True(Drawn("reviveButton"));

		Engine.Click("skipButton");
		Engine.Frame();
		Assert.True(UserPrefs.isRevive);
		Assert.False(Drawn("reviveButton"));
	}

	[Fact]
	public void ReviveTakesTenCoinsMovesTheStackDownAndPlayGoesOn()
	{
		// With billing answering paid, pkg1 buys 50 coins. The flag is reset before the game so
		// that later purchases stay unpaid.
		IABAndroid.answersPaid = true;
		Load("CoinsPkgMenu");
		Engine.Click("pkg1Button");
		IABAndroid.answersPaid = false;
		Assert.Equal(50, UserPrefs.coins);

		StartGame(3);
		var cells = Cells();
		EndGame();
		Engine.Frame();
		Engine.Click("reviveButton");
		float bar = Menu.reviveCounter;

		// Reviving costs 10 coins: 50 − 10 = 40.
		Assert.Equal(40, UserPrefs.coins);
		Assert.False(BlockInstantiation.gameOver);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Menu.enabled);
		Assert.True(GameObject.FindWithTag("BgMusic").audio.isPlaying);
		// EndGame filled layers 0 to 6 under the piece. After the revive, this column still has a
		// cube at layer 2 but none at layer 6.
		var (x, _, z) = cells[0];
		Assert.Equal(1, BlockInstantiation.positionArray[2, x, z]);
		Assert.Equal(0, BlockInstantiation.positionArray[6, x, z]);
		// Reloading the prefs as a new run proves that the reduced coin balance was saved, not
		// just held in memory.
		NewRun();
		UserPrefs.Load();
		Assert.Equal(40, UserPrefs.coins);

		Engine.Frame();
		Assert.All(Cells(), c => Assert.True(c.y >= 9));
		DropNow();
		Assert.False(BlockInstantiation.gameOver);
		// An unchanged counter after another drop shows the revive bar no longer runs once play
		// has resumed.
		Assert.Equal(bar, Menu.reviveCounter);
	}

	[Fact]
	public void WithTooFewCoinsTheDialogueOffersThePackages()
	{
		StartGame(3);
		EndGame();
		Engine.Frame();
		Engine.Click("reviveButton");
		Engine.Frame();
		// No coins were bought here, so the revive click opens the ask-for-coins dialogue instead.
		Assert.True(Menu.askForCoins);
		Engine.Click("skipBtnAFC");
		Assert.False(Menu.askForCoins);

		Menu.askForCoins = true;
		Engine.Frame();
		Engine.Click("yesBtnAFC");
		Engine.Frame();
		Assert.True(Drawn("pkg4Button"));
		Engine.Click("pkg4Button");
		// An unpaid purchase is only logged and adds no coins.
		Assert.True(Logged("IABAndroid.purchaseProduct coins600pkg: unpaid"));
		Assert.Equal(0, UserPrefs.coins);
		Engine.Click("backBtn");
		Assert.False(Menu.showCoinPackages);

		Menu.showCoinPackages = true;
		Engine.Frame();
		IABAndroid.answersPaid = true;
		Engine.Click("pkg2Button");
		Assert.Equal(140, UserPrefs.coins);
		Assert.False(BlockInstantiation.gameOver);
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData(false, "https://play.google.com/store/apps/details?id=com.example.breaking.blocks")]
	[InlineData(true, "https://www.amazon.com/gp/mas/dl/android/com.example.breaking.blocks")]
	public void TheSecondGameOverAsksForAReview(bool amazon, string url)
	{
		UserPrefs.isAmazon = amazon;
		// Starting the counter at 1 makes this game over the second, which brings up the review
		// button.
		UserPrefs.countForReview = 1;
		StartGame(3);
		EndGame();
		Engine.Frame();
		Engine.Click("skipButton");
		Engine.RunFrames(2);
		Assert.Equal(2, UserPrefs.countForReview);
		Engine.Click("reviewButton");
		Assert.True(Logged("open URL " + url));
		// After a new run, isReview is read back from the saved prefs and the review button stays
		// hidden.
		NewRun();
		UserPrefs.Load();
		Assert.True(UserPrefs.isReview);
		Engine.Frame();
		Assert.False(Drawn("reviewButton"));
	}

	[Fact]
	public void TheFinalScoreIsShownAndSubmittedOnceThenTheMenuShowsIt()
	{
		StartGame(3);
		BlockInstantiation.score = 27;
		EndGame();
		Engine.Frame();
		Engine.Click("skipButton");
		Engine.RunFrames(5);
		Assert.Contains(Engine.drawn, d => d.text == "Total Score:\t27");
		Assert.Contains(Engine.drawn, d => d.text == "Level Achieved:\t1");
		// A single entry shows the score was submitted to board 5455 once, though five frames ran.
		Assert.Equal(new[] { 27f }, SwarmLeaderboard.scores[5455]);

		Engine.Click("mainMenu");
		Assert.Equal("MainMenu", Engine.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Engine.Click("leaderBoard");
		Assert.True(Logged("board 5455: 27"));
	}

	[Fact]
	public void TheAmazonBuildSubmitsToGameCircleOnce()
	{
		UserPrefs.isAmazon = true;
		StartGame(4);
		BlockInstantiation.score = 16;
		EndGame();
		Engine.Frame();
		Engine.Click("skipButton");
		Engine.RunFrames(5);
		Assert.Equal(new[] { 16L }, GameCircle.scores["T3DHSF4"]);
	}

	[Fact]
	public void RestartStartsAfreshWithMusicAndTheBackKeyLeaves()
	{
		StartGame(3);
		EndGame();
		Engine.Frame();
		Engine.Click("skipButton");
		Engine.Frame();
		Engine.Click("restartGame");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Logged("audio BgMusic: play"));
		Engine.Frame();
		Assert.Equal("GamePlay", Engine.loadedLevel);
		Assert.False(BlockInstantiation.gameOver);
		// A restarted game begins with every cell of the board empty.
		Assert.Equal(0, BlockInstantiation.positionArray.Cast<int>().Sum());
		Assert.True(GameObject.FindWithTag("BgMusic").audio.isPlaying);

		EndGame();
		// Escape on the game-over screen goes straight to the main menu without pausing.
		Engine.Key(KeyCode.Escape);
		Assert.Equal("MainMenu", Engine.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}
}
