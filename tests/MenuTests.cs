/*
 * Drives the menu scenes through the simulated Engine and checks what they store in UserPrefs,
 * which level they load, and what they log or draw. Unlocking a grid is tested three ways. With
 * too few coins, the coin package that covers the deficit goes to billing. A paid purchase credits
 * coins and then charges the price. Enough coins charge the price directly. Tests that expect a
 * value to outlast NewRun call Save before it and UserPrefs.Load after it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Each swipe drags 300 pixels leftward along one row and waits three seconds. The tests use
	/// one swipe to bring the four-grid card forward and two for the five-grid card.
	/// </summary>
	static void SwipeCards(int times)
	{
		for (int i = 0; i < times; i++) { Engine.Drag(new Vector2(400, 400), new Vector2(100, 400)); Engine.Wait(3); }
	}

	[Fact]
	public void MainMenuLoadsTheSavedSettingsAndShowsItsButtons()
	{
		// Saved before NewRun, so the assertions show the menu reading the stored values back.
		UserPrefs.coins = 120;
		UserPrefs.gridFourGameLock = true;
		UserPrefs.Save();
		NewRun();

		Load("MainMenu");

		Assert.Equal(120, UserPrefs.coins);
		Assert.True(UserPrefs.gridFourGameLock);
		foreach (var b in new[] { "gridThreeGameBtn", "gridFourGameBtn", "gridFiveGameBtn", "leaderBoard", "tutorialButton", "settingButton", "fbButton" })
			Assert.True(Drawn(b), b);
		// The unlocked four-grid card draws its active background, while the still-locked
		// five-grid card keeps the normal one.
		Assert.Equal("gridFourGameBtn.onActive", Engine.drawn.First(d => d.style == "gridFourGameBtn").background);
		Assert.Equal("gridFiveGameBtn.onNormal", Engine.drawn.First(d => d.style == "gridFiveGameBtn").background);
	}

	[Fact]
	public void ThreeByThreeGoesThroughTransitionToTheGame()
	{
		// Starts at 5, so the assertion proves the button writes 3 rather than keeping an earlier
		// size.
		UserPrefs.matrixSize = 5;
		Load("MainMenu");
		Engine.Click("gridThreeGameBtn");
		Assert.Equal(3, UserPrefs.matrixSize);
		// The click loads Transition first, and one more frame moves on to GamePlay.
		Assert.Equal("Transition", Engine.loadedLevel);
		Engine.Frame();
		Assert.Equal("GamePlay", Engine.loadedLevel);
	}

	/// <summary>
	/// With the prices the other tests show (50 for four, 600 for five), the deficits are 30, 120,
	/// 200 and 600. Each deficit picks the smallest listed package that covers it.
	/// </summary>
	[Theory]
	[InlineData(1, "gridFourGameBtn", 20, "coins50pkg")]
	[InlineData(2, "gridFiveGameBtn", 480, "coins150pkg")]
	[InlineData(2, "gridFiveGameBtn", 400, "coins300pkg")]
	[InlineData(2, "gridFiveGameBtn", 0, "coins600pkg")]
	public void LockedGridWithTooFewCoinsAsksBillingForTheDeficitAndUnlocksNothingUnpaid(int swipes, string card, int coins, string product)
	{
		// Saved so the menu loads with this balance.
		UserPrefs.coins = coins;
		UserPrefs.Save();
		Load("MainMenu");
		SwipeCards(swipes);
		Engine.Click(card);

		// Billing answers unpaid by default, so the failure event fires and no lock, coin count or
		// scene may change.
		Assert.True(Logged("IABAndroid.purchaseProduct " + product + ": unpaid"));
		Assert.True(Logged("purchaseFailedEvent"));
		Assert.False(UserPrefs.gridFourGameLock || UserPrefs.gridFiveGameLock);
		Assert.Equal(coins, UserPrefs.coins);
		Assert.Equal("MainMenu", Engine.loadedLevel);
	}

	[Fact]
	public void PaidPurchaseForALockedGridCreditsUnlocksAndTakesThePrice()
	{
		// Billing answers paid, so the whole credit-then-charge path runs.
		IABAndroid.answersPaid = true;
		Load("MainMenu");
		SwipeCards(1);
		Engine.Click("gridFourGameBtn");

		Assert.True(UserPrefs.gridFourGameLock);
		// Starting from 0 coins, the 50 credited by coins50pkg pay the four-grid price, leaving 0.
		Assert.Equal(0, UserPrefs.coins);
		Assert.True(Logged("PlayHaven tracks Buy of 1 coins50pkg"));
		Assert.Equal("Transition", Engine.loadedLevel);
		// This test never calls Save, so the purchase path must have stored the lock itself.
		NewRun();
		UserPrefs.Load();
		Assert.True(UserPrefs.gridFourGameLock);
	}

	[Fact]
	public void LockedGridWithEnoughCoinsTakesThePriceAndUnlocked()
	{
		UserPrefs.coins = 650;
		UserPrefs.Save();
		Load("MainMenu");
		SwipeCards(2);
		Engine.Click("gridFiveGameBtn");
		Assert.Equal(5, UserPrefs.matrixSize);
		// 650 coins minus the five-grid price leaves 50, so the price is 600.
		Assert.Equal(50, UserPrefs.coins);
		Assert.True(UserPrefs.gridFiveGameLock);
		Assert.Equal("Transition", Engine.loadedLevel);

		// A second click on the now-unlocked card must neither charge again nor reach billing.
		Load("MainMenu");
		SwipeCards(2);
		Engine.Click("gridFiveGameBtn");
		Assert.Equal(50, UserPrefs.coins);
		Assert.Equal("Transition", Engine.loadedLevel);
		Assert.False(Logged("purchaseProduct"));
	}

	/// <summary>
	/// specialOffer credits no coins but unlocks both larger grids; the coin products only credit
	/// their amounts.
	/// </summary>
	[Theory]
	[InlineData("coins300pkg", 300, false)]
	[InlineData("specialOffer", 0, true)]
	[InlineData("coins75", 75, false)]
	public void EachProductIdCreditsItsCoinsOnTheMainMenu(string product, int coins, bool unlocked)
	{
		IABAndroid.answersPaid = true;
		UserPrefs.matrixSize = 3;
		Load("MainMenu");
		// Called directly, with no button click, so only the crediting path of the loaded MainMenu
		// runs.
		IABAndroid.purchaseProduct(product);

		Assert.Equal(coins, UserPrefs.coins);
		// True only when both locks are set, so a false case fails only if a product unlocks both.
		Assert.Equal(unlocked, UserPrefs.gridFourGameLock && UserPrefs.gridFiveGameLock);
		Assert.True(Logged("PlayHaven tracks Buy of 1 " + product));
		// Coins must survive a new run even though no Save is called here.
		NewRun();
		UserPrefs.Load();
		Assert.Equal(coins, UserPrefs.coins);
	}

	[Fact]
	public void LeaderboardButtonShowsSwarmWhenSignedInAndGameCircleInTheAmazonBuild()
	{
		// Without swarmFirstLaunch the click shows no leaderboard.
		Load("MainMenu");
		Engine.Click("leaderBoard");
		Assert.False(Logged("leaderboard"));

		// Saved and reloaded so the menu sees the flag when it loads.
		UserPrefs.swarmFirstLaunch = true;
		UserPrefs.Save();
		Load("MainMenu");
		Engine.Click("leaderBoard");
		Assert.True(Swarm.isLoggedIn());
		Assert.True(Logged("Swarm: leaderboard"));

		// With isAmazon the same button goes to GameCircle and the menu starts the item data
		// request. GameCircle.init must appear exactly once in the whole log.
		UserPrefs.isAmazon = true;
		Load("MainMenu");
		Engine.Click("leaderBoard");
		Assert.True(Logged("GameCircle: leaderboard"));
		Assert.Single(Engine.lines, l => l == "GameCircle.init");
		Assert.True(Logged("AmazonIAP.initiateItemDataRequest"));
	}

	[Fact]
	public void TutorialTakesFiveTapsBackToTheMenuAndTheBackKeyAtOnce()
	{
		Load("Tutorial");
		// Taps on bgImage[0] to bgImage[3] keep the tutorial open; the fifth tap returns to the
		// menu.
		for (int i = 0; i < 4; i++) Engine.Click("bgImage[" + i + "]");
		Assert.Equal("Tutorial", Engine.loadedLevel);
		Engine.Click("bgImage[4]");
		Assert.Equal("MainMenu", Engine.loadedLevel);

		Load("Tutorial");
		Engine.Key(KeyCode.Escape);
		Assert.Equal("MainMenu", Engine.loadedLevel);
	}

	[Fact]
	public void SettingsStepTheLevelAndFlipTheToggles()
	{
		UserPrefs.coins = 35;
		Load("SettingsMenu");
		// Left wraps the level to 12, and two rights then go from 12 to 1 to 2.
		Engine.Click("leftarrow1");
		Assert.Equal(12, UserPrefs.level);
		Engine.Click("rightarrow1");
		Engine.Click("rightarrow1");
		Assert.Equal(2, UserPrefs.level);
		Engine.Frame();
		// The image index is one less than the level, so level 2 draws levelImage[1].
		Assert.Contains(Engine.drawn, d => d.style == "level" && d.background == "levelImage[1]");

		// Either arrow of a row flips its toggle; rows 3, 4 and 5 are music, sound and vibration.
		Engine.Click("leftarrow3");
		Engine.Click("rightarrow4");
		Engine.Click("leftarrow5");
		Engine.Frame();
		Assert.Equal(MusicStatus.off, UserPrefs.isMusic);
		Assert.Equal(SoundsStatus.off, UserPrefs.isSound);
		Assert.Equal(VibrationStatus.off, UserPrefs.isVibrate);
		// With music off, the music row draws its normal background.
		Assert.Contains(Engine.drawn, d => d.style == "music" && d.background == "music.onNormal");
		Engine.Click("rightarrow3");
		Assert.Equal(MusicStatus.on, UserPrefs.isMusic);
		// The coin line is built from the UserPrefs.coins value set before loading.
		Assert.Contains(Engine.drawn, d => d.text == "You Have 35 Coins");

		Engine.Click("coinsBtn");
		Assert.Equal("CoinsPkgMenu", Engine.loadedLevel);
		Load("SettingsMenu");
		Engine.Click("backBtn");
		Assert.Equal("MainMenu", Engine.loadedLevel);
		Load("SettingsMenu");
		Engine.Key(KeyCode.Escape);
		Assert.Equal("MainMenu", Engine.loadedLevel);
	}

	[Fact]
	public void CoinStoreAsksBillingForEachPackage()
	{
		Load("CoinsPkgMenu");
		// Each package button sends its own product to billing, which answers unpaid here, so no
		// coins are credited.
		var products = new[] { ("pkg1Button", "coins50pkg"), ("pkg2Button", "coins150pkg"), ("pkg3Button", "coins300pkg"), ("pkg4Button", "coins600pkg") };
		foreach (var (button, product) in products)
		{
			Engine.Click(button);
			Assert.True(Logged("IABAndroid.purchaseProduct " + product + ": unpaid"), product);
		}
		Assert.Equal(0, UserPrefs.coins);
		// Back and Escape from the store both lead to SettingsMenu, not MainMenu.
		Engine.Click("backBtn");
		Assert.Equal("SettingsMenu", Engine.loadedLevel);
		Load("CoinsPkgMenu");
		Engine.Key(KeyCode.Escape);
		Assert.Equal("SettingsMenu", Engine.loadedLevel);
	}

	[Fact]
	public void PaidCoinStorePurchaseCreditsAndReturnsToSettings()
	{
		// With isAmazon the store bills through AmazonIAP instead of IABAndroid.
		UserPrefs.isAmazon = true;
		AmazonIAP.answersPaid = true;
		Load("CoinsPkgMenu");
		Engine.Click("pkg2Button");
		// The frame lets the paid answer credit 150 coins and switch back to SettingsMenu.
		Engine.Frame();
		Assert.True(Logged("AmazonIAP.initiatePurchaseRequest coins150pkg: paid"));
		Assert.Equal(150, UserPrefs.coins);
		Assert.Equal("SettingsMenu", Engine.loadedLevel);
	}

	[Fact]
	public void FacebookOpensThePageAndTheBackKeyQuits()
	{
		Load("MainMenu");
		Engine.Click("fbButton");
		Assert.True(Logged("open URL https://www.facebook.com/ExampleGamePage"));

		// Without isAmazon, Escape shows the game_exit content and quits between 4.5 and 5.5
		// seconds later.
		Engine.Key(KeyCode.Escape);
		Assert.True(Logged("PlayHaven content game_exit"));
		Engine.Wait(4.5f);
		Assert.False(Engine.quit);
		Engine.Wait(1);
		Assert.True(Engine.quit);

		// quit stays set, so it is cleared by hand; with isAmazon, Escape quits at once.
		Engine.quit = false;
		UserPrefs.isAmazon = true;
		Load("MainMenu");
		Engine.Key(KeyCode.Escape);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ScenesOfTheirOwn()
	{
		// Loading Leaderboard by itself initializes Swarm and logs the scene's leaderboard number;
		// Escape goes back to MainMenu.
		Load("Leaderboard");
		Assert.True(Swarm.isInitialized());
		Assert.True(Logged("Swarm: leaderboard 5455"));
		Engine.Key(KeyCode.Escape);
		Assert.Equal("MainMenu", Engine.loadedLevel);

		Load("Test");
		// One click turns the object to about 90 degrees within two seconds.
		Engine.Click("Rotate Y");
		Engine.Wait(2);
		Assert.InRange(GameObject.Find("Test").transform.eulerAngles.y, 85, 95);
		// At 120 frames a second each frame turns it by less than one degree; it still stops near 90.
		Load("Test");
		// At a quarter time scale, four times the wait (eight seconds) reaches the same angle.
		Time.timeScale = 0.25f;
		Engine.Click("Rotate Y");
		Engine.Wait(8);
		Assert.InRange(GameObject.Find("Test").transform.eulerAngles.y, 85, 95);
		// Restored so the later scenes in this test run at normal speed.
		Time.timeScale = 1;

		Load("ResultMenuGUI");
		// From ResultMenuGUI, menuBtn returns to MainMenu while Escape quits.
		Engine.Click("menuBtn");
		Assert.Equal("MainMenu", Engine.loadedLevel);
		Load("ResultMenuGUI");
		Engine.Key(KeyCode.Escape);
		Assert.True(Engine.quit);

		Engine.quit = false;
		Load("PauseMenu");
		Engine.Click("quitBtn");
		Assert.True(Engine.quit);

		Load("BackGroundImage");
		// At 480 by 800 the scene logs the screen size and puts the heading bar at y 330.
		Assert.True(Logged("Width 480 Height 800"));
		Assert.Equal(330, GameObject.FindWithTag("Heading Bar").guiTexture.pixelInset.y);

	}

	[Fact]
	public void TheStartOpensNoGameAsItsFirstScene()
	{
		// Main writes to the console, so its output is captured and the original writer is
		// restored in finally even when an assertion fails.
		var stdout = System.Console.Out;
		var said = new System.IO.StringWriter();
		System.Console.SetOut(said);
		try
		{
			// Both scenes are refused as first scenes: Main returns 2, loads no level and writes
			// one line per refusal, two in all.
			foreach (var scene in new[] { "GamePlay", "Transition" })
				Assert.Equal(2, Program.Main(new[] { scene, "amazon" }));
		}
		finally { System.Console.SetOut(stdout); }
		Assert.Null(Engine.loadedLevel);
		Assert.Equal(2, said.ToString().Split('\n', System.StringSplitOptions.RemoveEmptyEntries).Length);
		Assert.Contains("Transition is not a first scene", said.ToString());
	}
}
