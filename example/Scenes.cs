// The scenes, built from code: the objects, tags, names and asset references that the scripts look
// up. Scene files and art are not here; an asset field that a scene leaves empty gets a blank
// placeholder named after the field.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// Each builder runs inside Engine.Load after the previous scene's objects are removed; a
		// menu scene is one object carrying its one script, with its asset fields filled by Add.
		Engine.scenes["MainMenu"] = () => Add<MainMenuGUI>(new GameObject("MainMenu"));
		Engine.scenes["SettingsMenu"] = () => Add<SettingsMenu>(new GameObject("SettingsMenu"));
		Engine.scenes["CoinsPkgMenu"] = () => Add<CoinsPkgMenu>(new GameObject("CoinsPkgMenu"));
		Engine.scenes["Tutorial"] = () => Add<Tutorial>(new GameObject("Tutorial"));
		Engine.scenes["Transition"] = () => Add<Transition>(new GameObject("Transition"));
		Engine.scenes["GamePlay"] = GamePlay;
		Engine.scenes["Leaderboard"] = () => Add<Leaderboard>(new GameObject("Leaderboard"));
		Engine.scenes["ResultMenuGUI"] = () => Add<ResultMenuGUI>(new GameObject("ResultMenuGUI"));
		Engine.scenes["PauseMenu"] = () => Add<PauseMenu>(new GameObject("PauseMenu"));
		Engine.scenes["Test"] = () => Add<Test>(new GameObject("Test"));
		Engine.scenes["BackGroundImage"] = BackGround;
	}

	/// <summary>The loading step between the menu and the game.</summary>
	public class Transition : MonoBehaviour
	{
		/// <summary>
		/// Asks for GamePlay on its first Start; Engine.Frame then loads it at the end of that same
		/// frame.
		/// </summary>
		public void Start() => Application.LoadLevel("GamePlay");
	}

	/// <summary>
	/// Lengths for asset arrays that a script leaves empty, by field name: bgImage gets 5 blanks
	/// and levelImage 12; an array field that is not listed gets length 0.
	/// </summary>
	static readonly Dictionary<string, int> counts = new Dictionary<string, int> { ["bgImage"] = 5, ["levelImage"] = 12, ["gridSize"] = 3 };

	/// <summary>
	/// Adds the script, then fills those public instance fields of asset types (GUIStyle, any
	/// Texture, Font, AudioClip, Material, or arrays of these) that are null or empty; other
	/// fields, and fields the script set itself, are left as they are.
	/// </summary>
	static T Add<T>(GameObject go) where T : Component, new()
	{
		var c = go.AddComponent<T>();
		foreach (var f in typeof(T).GetFields().Where(f => !f.IsStatic))
		{
			var t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (t != typeof(GUIStyle) && !typeof(Texture).IsAssignableFrom(t) && t != typeof(Font) && t != typeof(AudioClip) && t != typeof(Material)) continue;
			if (!f.FieldType.IsArray) { if (f.GetValue(c) == null) f.SetValue(c, Blank(t, f.Name)); continue; }
			// A non-empty array is kept; a null or empty one is replaced by blanks named like
			// "levelImage[3]".
			if (f.GetValue(c) is Array a && a.Length > 0) continue;
			var arr = Array.CreateInstance(t, counts.GetValueOrDefault(f.Name));
			for (int i = 0; i < arr.Length; i++) arr.SetValue(Blank(t, $"{f.Name}[{i}]"), i);
			f.SetValue(c, arr);
		}
		return c;
	}

	static object Blank(Type t, string name)
	{
		if (t == typeof(GUIStyle)) return new GUIStyle(name);
		// A field typed Texture gets a Texture2D; any other type is made by its parameterless
		// constructor.
		var o = (UnityEngine.Object)Activator.CreateInstance(t == typeof(Texture) ? typeof(Texture2D) : t);
		o.name = name;
		return o;
	}

	static GameObject Make(string name, string tag = "Untagged", Transform parent = null, Vector3 position = default)
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.parent = parent;
		go.transform.position = position;
		return go;
	}

	static GameObject Box(string name, string tag, Transform parent, Vector3 position, Vector3 scale, bool solid = true)
	{
		var go = Make(name, tag, parent, position);
		go.transform.localScale = scale;
		go.AddComponent<Renderer>();
		// With solid false the Collider is left out, so the engine's raycasts and triggers pass
		// over that box, as with Border and Shadow.
		if (solid) go.AddComponent<Collider>();
		return go;
	}

	static GUITexture Hud(string name, Rect inset, string tag = "Untagged")
	{
		var t = Make(name, tag).AddComponent<GUITexture>();
		t.pixelInset = inset;
		t.texture = new Texture2D { name = name };
		return t;
	}

	static GUIText Text(string name, string text, Vector2 offset, string tag = "Untagged")
	{
		var t = Make(name, tag).AddComponent<GUIText>();
		t.text = text;
		t.pixelOffset = offset;
		return t;
	}

	/// <summary>
	/// One unit Cube per cell, tagged Block and carrying CollissionDetection, under one root; the
	/// whole tree becomes a prefab, out of the scene, so its scripts never run. "L" with (0,0,0),
	/// (1,0,0), (0,0,1) gives three cubes in an L on one layer.
	/// </summary>
	static Transform Shape(string name, string tag, params (int x, int y, int z)[] cells)
	{
		var root = Make(name, tag);
		foreach (var (x, y, z) in cells)
		{
			var cube = Box("Cube", "Block", root.transform, new Vector3(x, y, z), Vector3.one);
			cube.AddComponent<CollissionDetection>();
		}
		return Engine.Prefab(root).transform;
	}

	/// <summary>Where the camera stands for an n x n grid: in front and above, 30 degrees down at the
	/// middle of the fall, so the grid, the piece, the arrows and the drop button are all on screen.</summary>
	static Vector3 CameraPosition(int n) => new Vector3((n - 1) / 2f, 6 + 0.5f * (20 + 2 * n), (n - 1) / 2f - 0.866f * (20 + 2 * n));

	static void GamePlay()
	{
		int n = UserPrefs.matrixSize;
		// c is the middle cell index: 1 for n = 3 and 1.5 for n = 4; the board and its floor
		// pieces centre on (c, 0, c).
		float c = (n - 1) / 2f;
		var board = Make("Board", "Untagged", null, new Vector3(c, 0, c));
		var game = Add<BlockInstantiation>(board);
		Add<GameRotation>(board);
		// Added disabled, so its Start and Update wait until a script enables it.
		Add<GameOverMenu>(board).enabled = false;
		Make("MainCube", "Untagged", board.transform, Vector3.zero);
		var flat = Quaternion.Euler(90, 0, 0);
		// Plane and Base are turned 90 degrees about x, which stands their thin z scale (0.1 and
		// 0.5) on the vertical; Border lies flat through its y scale alone.
		Box("Plane", "Plane", board.transform, new Vector3(c, -0.55f, c), new Vector3(3, 3, 0.1f)).transform.rotation = flat;
		Box("Border", "Border", board.transform, new Vector3(c, -0.5f, c), new Vector3(3.3f, 0.1f, 3.3f), false).AddComponent<RotateBorder>();
		Box("Base", "Base", board.transform, new Vector3(c, -0.85f, c), new Vector3(3.6f, 3.6f, 0.5f)).transform.rotation = flat;
		Make("shadowMain");

		// For n = 3, 20 + 2n = 26, so the camera stands at (1, 19, about -21.5), pitched 30
		// degrees down.
		var cam = Make("Main Camera", "MainCamera", null, CameraPosition(n));
		cam.transform.rotation = Quaternion.Euler(30, 0, 0);
		cam.AddComponent<Camera>();
		Add<AdjustSize>(cam).smallestGrid = 3;

		// Solid boxes tagged with their own names, which is how Program.PointOf finds them for a
		// command such as "tap Left_Arrow".
		Box("Left Arrow", "Left Arrow", null, new Vector3(-2, 10, 0), Vector3.one).AddComponent<RotateLeftArrow>();
		Box("Right Arrow", "Right Arrow", null, new Vector3(4, 10, 0), Vector3.one).AddComponent<RotateRightArrow>();
		Box("Top Arrow", "Top Arrow", null, new Vector3(1, 12, 1), Vector3.one).AddComponent<RotateTopArrow>();
		Box("Bottom Arrow", "Bottom Arrow", null, new Vector3(c, -1, -2.5f), new Vector3(2, 1, 1)).AddComponent<RotateBottomArraw>();
		Box("Drop Button", "DropDown", null, new Vector3(-2.8f, 1, c), new Vector3(1.2f, 1.2f, 1.2f)).AddComponent<DropButton>();

		var pause = Hud("Pause Button", new Rect(0, 0, 80, 80), "Pause Button").gameObject;
		pause.AddComponent<PauseButton>();
		// The pause menu rides on the pause button's object and starts disabled.
		Add<PauseMenu1>(pause).enabled = false;
		var sounds = Make("SoundManager", "SoundManager");
		sounds.AddComponent<AudioSource>();
		Add<SoundManager>(sounds);
		var music = Make("BgMusic", "BgMusic");
		music.AddComponent<AudioSource>().clip = new AudioClip { name = "BgMusic" };
		Add<SoundManagerBg>(music);
		// HUD insets are pixels on the 480 by 800 screen: the next-block preview sits at the
		// right, and the score and level texts sit at y 770.
		var next = Hud("New Block", new Rect(380, 640, 80, 80)).gameObject;
		next.AddComponent<NewBlock>();
		next.AddComponent<RotateShape>();
		Add<Score>(Text("Score", "0", new Vector2(120, 770)).gameObject);
		Add<Level>(Text("Level", "1", new Vector2(300, 770)).gameObject);
		Add<ScoreText>(Text("ScoreText", "Score", new Vector2(40, 770)).gameObject);
		Add<LevelText>(Text("LevelText", "Level", new Vector2(220, 770)).gameObject);
		Hud("ScoreBG", new Rect(30, 740, 150, 50)).gameObject.AddComponent<ScoreBG>();
		Hud("LevelBG", new Rect(210, 740, 150, 50)).gameObject.AddComponent<LevelBG>();
		Hud("NewBlockBase", new Rect(370, 630, 100, 100)).gameObject.AddComponent<NewBlockBase>();
		Hud("PauseBase", new Rect(0, 0, 90, 90)).gameObject.AddComponent<PauseBase>();
		Hud("TimerRoll", new Rect(450, 200, 20, 400)).gameObject.AddComponent<TimerRoll>();
		Hud("j", new Rect(440, 190, 40, 420)).gameObject.AddComponent<j>();
		Hud("BGImage", new Rect(0, 0, 480, 800)).gameObject.AddComponent<BGImage>();
		Hud("DropBar", new Rect(10, 200, 40, 300)).gameObject.AddComponent<DropBar>();
		Add<FPS>(Text("FPS", "", new Vector2(10, 790)).gameObject);
		var particles = Make("Particle System");
		// The switch's particle field points at the ParticleSystem on the same object.
		Add<ParticleSystemSwitch>(particles).particle = particles.AddComponent<ParticleSystem>();

		// Single-cube and shadow prefabs for the board's own use; the shadow prefab has no
		// collider.
		game.cubeSPrefab = Engine.Prefab(Box("Cube", "Untagged", null, Vector3.zero, Vector3.one)).transform;
		game.shadowPrefab = Engine.Prefab(Box("Shadow", "Untagged", null, Vector3.zero, Vector3.one, false)).transform;
		game.singlePrefab = Shape("single", "Untagged", (0, 0, 0));
		game.doublePrefab = Shape("double", "Untagged", (0, 0, 0), (1, 0, 0));
		game.triplePrefab = Shape("triple", "Untagged", (-1, 0, 0), (0, 0, 0), (1, 0, 0));
		game.triple2Prefab = Shape("triple2", "Untagged", (0, 0, 0), (0, 1, 0), (0, 2, 0));
		game.fourPrefab = Shape("four", "Untagged", (-1, 0, 0), (0, 0, 0), (1, 0, 0), (2, 0, 0));
		game.cubePrefab = Shape("cube", "GameObject-Square", (0, 0, 0), (1, 0, 0), (0, 0, 1), (1, 0, 1));
		game.LPrefab = Shape("L", "GameObject-L", (0, 0, 0), (1, 0, 0), (0, 0, 1));
		game.bigLPrefab = Shape("bigL", "Untagged", (-1, 0, 0), (0, 0, 0), (1, 0, 0), (1, 0, 1));
		game.zigzagPrefab = Shape("zigzag", "GameObject-ZigZag", (-1, 0, 0), (0, 0, 0), (0, 0, 1), (1, 0, 1));
		game.diagonalPrefab = Shape("diagonal", "GameObject-Diagonal", (0, 0, 0), (1, 1, 0));
		game.medalPrefab = Shape("medal", "GameObject-Stage", (-1, 0, 0), (0, 0, 0), (1, 0, 0), (0, 1, 0));
	}

	static void BackGround()
	{
		Hud("Background Image", new Rect(0, 0, 480, 800), "Background Image");
		// Each object is tagged with its own name, so a lookup by tag or by name finds the same
		// object.
		foreach (var tag in new[] { "Diamond", "Triangle", "Penta", "Tetra", "Heading Bar", "Drop Button", "Drop Bar" })
			Hud(tag, new Rect(0, 0, 30, 30), tag);
		foreach (var tag in new[] { "Score-Diamond", "Score-Triangle", "Score-Penta", "Score-Tetra", "Score", "Score-Text" })
			Text(tag, "0", new Vector2(0, 0), tag);
		Add<BackGroundImage>(new GameObject("BackGroundImage"));
	}
}
