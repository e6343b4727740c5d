// Stand-in for the leaderboard and sign-in plug-ins (Swarm, SwarmLeaderboard, SwarmPlugin, GameCircle,
// GameCenterSingleton). Not a service: init marks it started, SwarmLogger signs a local player in,
// submitted scores are kept in memory by board, and showing a board prints its scores.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Swarm
{
	internal static bool initialized;
	internal static bool loggedIn;

	public static bool isInitialized() => initialized;
	public static bool isLoggedIn() => loggedIn;
	public static void enableAlternativeMarketCompatability() => Engine.Print("Swarm: alternative market compatibility");
	public static void init(int appId, string appKey) { initialized = true; Engine.Print("Swarm.init"); }
	public static void showLeaderboards() => Boards.Show("Swarm", SwarmLeaderboard.scores);
}

public static class SwarmLeaderboard
{
	public static readonly Dictionary<int, List<float>> scores = new Dictionary<int, List<float>>();
	public static void submitScore(int leaderboardId, float score) => Boards.Add(scores, leaderboardId, score, "Swarm");
	public static void showLeaderboard(int leaderboardId) => Boards.Show("Swarm", scores.Where(p => p.Key == leaderboardId).ToDictionary(p => p.Key, p => p.Value), leaderboardId);
}

public static class SwarmPlugin
{
	public static bool SwarmLogger()
	{
		Swarm.loggedIn = true;
		Engine.Print("Swarm: signed in as the local player");
		return true;
	}
}

public static class GameCircle
{
	public static bool started;
	public static readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();
	public static void init(bool supportsAchievements) { started = true; Engine.Print("GameCircle.init"); }
	public static void submitScore(string leaderboardId, long score) => Boards.Add(scores, leaderboardId, score, "GameCircle");
	public static void showLeaderboardsOverlay() => Boards.Show("GameCircle", scores);
}

public class GameCenterSingleton { }

static class Boards
{
	internal static void Add<K, V>(Dictionary<K, List<V>> boards, K id, V score, string service)
	{
		if (!boards.TryGetValue(id, out var list)) boards[id] = list = new List<V>();
		list.Add(score);
		Engine.Print($"{service}: score {score} submitted to board {id}");
	}

	internal static void Show<K, V>(string service, Dictionary<K, List<V>> boards, object only = null)
	{
		Engine.Print($"{service}: leaderboard {only}".TrimEnd());
		foreach (var b in boards)
			Engine.Print($"  board {b.Key}: {string.Join(", ", b.Value.OrderByDescending(v => v))}");
		if (boards.Count == 0) Engine.Print("  no scores yet");
	}
}
