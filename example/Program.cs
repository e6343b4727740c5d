// The start: loads a scene, runs frames, and turns typed commands into touches, key presses and
// GUI clicks (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// Sets invariant culture here and for threads started later, so float.Parse reads "1.5"
		// and numbers print with a dot on any machine.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// When BLOCKS_PREFS_DIR is set and not empty, saved prefs are read from and flushed to
		// that folder; setting Folder also drops anything read before.
		var dir = Environment.GetEnvironmentVariable("BLOCKS_PREFS_DIR");
		if (!string.IsNullOrEmpty(dir)) PreviewLabs.PlayerPrefs.Folder = dir;
		Scenes.Register();
		// "amazon" may stand anywhere among the arguments; the first other argument names the
		// scene, or MainMenu if there is none, so "amazon Tutorial" loads Tutorial with isAmazon
		// on.
		UserPrefs.isAmazon = args.Contains("amazon");
		var scene = args.FirstOrDefault(a => a != "amazon") ?? "MainMenu";
		// These two scenes are refused with exit code 2 before any scene is built.
		if (scene == "GamePlay" || scene == "Transition")
		{
			Console.WriteLine(scene + " is not a first scene: a game starts from the main menu's grid cards.");
			return 2;
		}
		Engine.Load(scene);
		// One frame right after loading runs Awake, Start and OnGUI, so a first show already lists
		// the menu's buttons.
		Engine.Frame();
		string line;
		// Reads one command per line until input ends or a script calls Application.Quit, which
		// sets Engine.quit.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			// Blank lines and # comments are skipped without being echoed.
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			// A bad number, an unknown command or key, or a missing word (w[1] past the end)
			// prints "? " and the message, and reading goes on; any other exception ends the run.
			try { Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) { Console.WriteLine("? " + e.Message); }
		}
		return 0;
	}

	public static void Run(string[] w)
	{
		switch (w[0])
		{
			case "frames": Engine.RunFrames(int.Parse(w[1])); break;
			case "wait": Engine.Wait(float.Parse(w[1])); break;
			// The words after click are joined back with single spaces, so button text that
			// contains spaces can be given.
			case "click": Engine.Click(string.Join(" ", w.Skip(1))); break;
			case "tap": Engine.Tap(PointOf(w[1])); break;
			case "drag": Engine.Drag(PointOf(w[1]), PointOf(w[2])); break;
			case "key": Engine.Key(Enum.Parse<KeyCode>(w[1], true)); break;
			// With a name, underscores stand for spaces; without one, the whole screen and board
			// are listed.
			case "show": Console.WriteLine(w.Length > 1 ? ShowObject(w[1].Replace('_', ' ')) : Show()); break;
			default: throw new ArgumentException("unknown command " + w[0]);
		}
	}

	/// <summary>X,Y on the screen; X,Y,Z in the world through the main camera; or an object's tag or name.</summary>
	public static Vector2 Point(string p)
	{
		// Two numbers are a screen point; three, such as "1,0,1", are a world point projected
		// through the main camera; any other count is refused.
		var n = p.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
		if (n.Length == 2) return new Vector2(n[0], n[1]);
		if (n.Length == 3) return Camera.mainCamera.WorldToScreenPoint(new Vector3(n[0], n[1], n[2]));
		throw new FormatException("not a point: " + p);
	}

	static Vector2 Point(GameObject g)
	{
		// A GUITexture's position is a fraction of the screen and its inset is in pixels, so the
		// result is the inset's centre: Pause Button at 0,0 with inset 0,0,80,80 gives 40,40.
		var t = g.guiTexture;
		if (t == null) return Camera.mainCamera.WorldToScreenPoint(g.transform.position);
		var p = g.transform.position;
		return new Vector2(p.x * Screen.width + t.pixelInset.x + t.pixelInset.width / 2, p.y * Screen.height + t.pixelInset.y + t.pixelInset.height / 2);
	}

	public static Vector2 PointOf(string p)
	{
		// Text starting with a digit or minus is coordinates; anything else is looked up as a tag,
		// then as a name, with underscores for spaces, as in "Left_Arrow".
		if (char.IsDigit(p[0]) || p[0] == '-') return Point(p);
		var name = p.Replace('_', ' ');
		return Point(GameObject.FindWithTag(name) ?? GameObject.Find(name) ?? throw new ArgumentException("no object " + name));
	}

	public static string Show()
	{
		var s = new System.Text.StringBuilder($"scene {Engine.loadedLevel}, time scale {Time.timeScale}\n");
		foreach (var d in Engine.drawn)
			s.Append($"  {d.kind} {d.style}{(d.text.Length > 0 ? " \"" + d.text.Replace("\t", " ") + "\"" : "")}{(d.background != null ? " [" + d.background + "]" : "")}\n");
		foreach (var g in Engine.objects.Where(g => g.activeInHierarchy && g.guiText != null))
			s.Append($"  text {g.name}: {g.guiText.text}\n");
		if (Engine.loadedLevel == "GamePlay" && BlockInstantiation.positionArray != null)
		{
			int n = BlockInstantiation.positionArray.GetLength(1);
			s.Append($"  score {BlockInstantiation.score}, level {BlockInstantiation.gameLevel}, {BlockInstantiation.seconds:0.0} s, board turns {BlockInstantiation.rotationCount}\n");
			// The array is indexed [layer, x, z]; layers 9 down to 0 print top first, each as n
			// rows of n cells, one row per z, and layers with no block are left out.
			for (int y = 9; y >= 0; y--)
			{
				var rows = Enumerable.Range(0, n).Select(z => string.Concat(Enumerable.Range(0, n).Select(x => BlockInstantiation.positionArray[y, x, z] == 1 ? '#' : '.')));
				if (rows.Any(r => r.Contains('#'))) s.Append($"  layer {y}: {string.Join(" ", rows)}\n");
			}
			var shadows = GameObject.Find("shadowMain").transform.Cast<Transform>().Where(t => t.gameObject.active);
			s.Append($"  shadows: {string.Join(" ", shadows.Select(t => $"({Mathf.Round(t.position.x)},{Mathf.Round(t.position.z)})"))}\n");
			var piece = GameObject.Find("Board").GetComponent<BlockInstantiation>().currentShape;
			if (piece)
				s.Append($"  piece {piece.name.Replace("(Clone)", "")}: {string.Join(" ", piece.transform.Cast<Transform>().Select(c => Cell(c.position)))}\n");
		}
		return s.ToString().TrimEnd();
	}

	static string Cell(Vector3 p) => $"({Mathf.Round(p.x)},{Mathf.Round(p.y)},{Mathf.Round(p.z)})";

	static string ShowObject(string name)
	{
		// Looks by name first, then by tag, then scans the engine's object list for an exact name.
		var g = GameObject.Find(name) ?? GameObject.FindWithTag(name) ?? Engine.objects.FirstOrDefault(o => o.name == name);
		if (g == null) return "no object " + name;
		var t = g.transform;
		return $"{g.name} (tag {g.tag}) at {t.position}, rotation {t.eulerAngles}, {(g.activeInHierarchy ? "active" : "inactive")}\n  components: " +
			string.Join(", ", g.components.Select(c => c.GetType().Name + (c is Behaviour b && !b.enabled ? " (disabled)" : ""))) +
			(g.guiTexture != null ? $"\n  pixel inset {g.guiTexture.pixelInset}, texture {g.guiTexture.texture}" : "") +
			(g.guiText != null ? $"\n  text \"{g.guiText.text}\", pixel offset {g.guiText.pixelOffset}" : "");
	}
}
