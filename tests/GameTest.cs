using System;
using System.Collections.Generic;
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
		Screen.width = 480;
		Screen.height = 800;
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

	protected static Vector2 At(string point) => Program.PointOf(point);

	protected static BlockInstantiation Game => GameObject.Find("Board").GetComponent<BlockInstantiation>();

	/// <summary>The falling piece's cells, rounded to whole numbers.</summary>
	protected static List<(int x, int y, int z)> Cells() => Game.currentShape.transform.Cast<Transform>()
		.Select(t => ((int)Mathf.Round(t.position.x), (int)Mathf.Round(t.position.y), (int)Mathf.Round(t.position.z))).ToList();

	protected static void StartGame(int n)
	{
		UserPrefs.matrixSize = n;
		Load("GamePlay");
		Engine.RunFrames(2);
	}

	/// <summary>A cube settled at a cell, as SetArray leaves it (the board not turned).</summary>
	protected static void Settle(int x, int y, int z)
	{
		BlockInstantiation.positionArray[y, x, z] = 1;
		BlockInstantiation.mainCube.transform.FindChild("Cube" + "x" + x + "y" + y + "z" + z).gameObject.active = true;
	}

	/// <summary>Drags the drop button down, then lets the piece fall and settle.</summary>
	protected static void DropNow()
	{
		Engine.Drag(At("Drop_Button"), new Vector2(100, 60));
		Engine.RunFrames(45);
	}

	/// <summary>Stacks cubes under the piece up to layer 6 and drops it: it settles at layer 7, and the game is over.</summary>
	protected static void EndGame()
	{
		foreach (var (x, _, z) in Cells())
			for (int y = 0; y < 7; y++) Settle(x, y, z);
		DropNow();
	}

	public void Dispose()
	{
		Engine.Reset();
		if (Directory.Exists(prefsDir)) Directory.Delete(prefsDir, true);
	}
}
