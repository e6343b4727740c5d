using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a fresh run: engine state cleared, the settings' statics at their
/// first values, billing unpaid and a temporary PlayerPrefs folder.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly string prefsDir = Path.Combine(Path.GetTempPath(), "blocks-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Engine.echo = false;
		Engine.Reset();
		Scenes.Register();
		PreviewLabs.PlayerPrefs.Folder = prefsDir;
		NewRun();
		IABAndroid.answersPaid = AmazonIAP.answersPaid = false;
		Swarm.loggedIn = Swarm.initialized = false;
		SwarmLeaderboard.scores.Clear();
		GameCircle.scores.Clear();
		UserPrefs.isAmazon = false;
		UserPrefs.isSound = SoundsStatus.on;
		UserPrefs.isMusic = MusicStatus.on;
		UserPrefs.isVibrate = VibrationStatus.on;
		UserPrefs.matrixSize = 3;
		UserPrefs.level = 1;
		UnityEngine.Random.seed = 7;
	}

	/// <summary>As a new start of the program: the saved statics back to their first values, the file read again.</summary>
	protected void NewRun()
	{
		UserPrefs.coins = UserPrefs.countForReview = 0;
		UserPrefs.swarmFirstLaunch = UserPrefs.isReview = UserPrefs.gridFourGameLock = UserPrefs.gridFiveGameLock = false;
		UserPrefs.firstLaunch = true;
		PreviewLabs.PlayerPrefs.Folder = prefsDir;
	}

	protected static void Load(string scene) { Engine.Load(scene); Engine.Frame(); }

	protected static bool Logged(string text) => Engine.lines.Any(l => l.Contains(text));

	protected static bool Drawn(string style) => Engine.drawn.Any(d => d.style == style);

	public void Dispose()
	{
		Engine.Reset();
		if (Directory.Exists(prefsDir)) Directory.Delete(prefsDir, true);
	}
}
