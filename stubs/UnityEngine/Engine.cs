// Stand-in for the Unity engine (UnityEngine): its running side. Not the engine: a plain loop that
// does for the scripts what the engine did (messages, time, Invoke, coroutines, input, triggers, GUI
// clicks, scene loading), and a small host-facing side (Engine) that the example and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame advances a fixed 1/30 s scaled by timeScale, unlike Unity, where deltaTime
		/// is the measured length of the last frame.
		/// </summary>
		public const float FrameTime = 1f / 30;
		/// <summary>Scene builders by name; the host fills this.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		/// <summary>Every line printed (logs, sounds, URLs, plug-in calls), in order.</summary>
		public static readonly List<string> lines = new List<string>();
		public static bool echo = true, quit;
		public static string loadedLevel, pendingLevel, click;
		public static int frameCount;
		/// <summary>The GUILayout buttons and labels drawn in the last frame: (kind, style name, text, background).</summary>
		public static List<(string kind, string style, string text, string background)> drawn = new();
		internal static List<(string, string, string, string)> drawing = new();
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		public static void Print(string line)
		{
			lines.Add(line);
			if (echo) Console.WriteLine(line);
		}

		/// <summary>Clears the whole engine state, as a fresh start of the program.</summary>
		public static void Reset()
		{
			foreach (var g in objects.Where(g => g.transform.parent == null).ToList()) Remove(g);
			objects.Clear(); invokes.Clear(); routines.Clear(); doomed.Clear(); touching.Clear(); lines.Clear();
			drawn.Clear(); drawing.Clear();
			quit = false; loadedLevel = pendingLevel = click = null; frameCount = 0;
			Time.timeScale = 1; Time.time = Time.timeSinceLevelLoad = 0;
			Input.Clear();
		}

		/// <summary>Takes an object and its children out of the scene: a prefab, whose scripts never run.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			objects.Remove(go);
			foreach (Transform c in go.transform) Prefab(c.gameObject);
			return go;
		}

		/// <summary>Loads a scene at once: every object not kept is destroyed, then the scene is built.</summary>
		public static void Load(string name)
		{
			if (!scenes.TryGetValue(name, out var build)) throw new ArgumentException("no scene " + name);
			foreach (var g in objects.Where(g => !Kept(g)).ToList()) Remove(g);
			touching.Clear();
			loadedLevel = name;
			Time.timeSinceLevelLoad = 0;
			Print("scene " + name);
			build();
		}

		static bool Kept(GameObject g) => g.keep || (g.transform.parent != null && Kept(g.transform.parent.gameObject));

		internal static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy);

		static IEnumerable<MonoBehaviour> Behaviours() =>
			Live().ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList());

		/// <summary>One frame: awake and start, triggers, Update, invokes, coroutines, OnGUI, then destroys and a level load.</summary>
		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (var g in Live().ToList()) Awaken(g);
			foreach (var b in Behaviours()) if (b.enabled && !b.started && b.gameObject.activeInHierarchy) StartIt(b);
			Triggers();
			// A behaviour enabled during this pass gets its Start and first Update in the next frame.
			foreach (var b in Behaviours().Where(b => b.enabled).ToList())
			{
				if (!b.enabled || !b.gameObject.activeInHierarchy || b.destroyed) continue;
				if (!b.started) StartIt(b);
				Send(b, "Update");
			}
			foreach (var i in invokes.ToList())
				if (invokes.Contains(i) && !i.owner.destroyed && Time.time >= i.next - 1e-5f)
				{
					i.next += i.rate;
					Method(i.owner.GetType(), i.method, 0).Invoke(i.owner, null);
				}
			foreach (var c in routines.ToList()) if (c.stepped != frameCount) Step(c);
			drawing = new();
			foreach (var b in Behaviours()) if (b.enabled && b.started) Send(b, "OnGUI");
			drawn = drawing;
			if (click != null) { Print("no button " + click + " on screen"); click = null; }
			foreach (var g in doomed.ToList()) Remove(g);
			doomed.Clear();
			Input.EndFrame();
			if (pendingLevel != null) { var n = pendingLevel; pendingLevel = null; Load(n); }
		}

		public static void RunFrames(int n)
		{
			for (int i = 0; i < n && !quit; i++) Frame();
		}

		public static void Wait(float seconds) => RunFrames((int)Math.Ceiling(seconds / FrameTime - 1e-4));

		// ---- host input ----
		public static void Tap(Vector2 p) { Input.Down(p); Frame(); Input.Up(p); Frame(); }

		/// <summary>Touch down at a, move to b over 10 frames, rest there half a second, release.</summary>
		public static void Drag(Vector2 a, Vector2 b)
		{
			Input.Down(a); Frame();
			for (int i = 1; i <= 10; i++) { Input.Move(a + (b - a) * (i / 10f)); Frame(); }
			Wait(0.5f);
			Input.Up(b); Frame();
		}

		public static void Key(KeyCode k) { Input.key = k; Frame(); }

		public static void Click(string nameOrText) { click = nameOrText; Frame(); }

		// ---- behaviours ----
		internal static void Awaken(GameObject root)
		{
			if (root.prefab || !root.activeInHierarchy) return;
			foreach (var b in root.components.OfType<MonoBehaviour>().ToList())
				if (!b.awoken)
				{
					b.awoken = true;
					Send(b, "Awake");
					Send(b, "Main");
					if (b.enabled) Send(b, "OnEnable");
				}
			foreach (Transform c in root.transform) Awaken(c.gameObject);
		}

		static void StartIt(MonoBehaviour b)
		{
			b.started = true;
			Send(b, "Start");
		}

		/// <summary>The most derived method of that name and parameter count, public or not; cached.</summary>
		static MethodInfo Method(Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(x => x.Name == name && x.GetParameters().Length == parameters)
					.OrderByDescending(x => Depth(x.DeclaringType)).FirstOrDefault();
			return m;
		}

		internal static void Send(Behaviour b, string message, params object[] args)
		{
			var m = Method(b.GetType(), message, args.Length);
			if (m == null) return;
			try
			{
				var r = m.Invoke(b, args);
				if (r is IEnumerator e) StartCoroutine((MonoBehaviour)b, e);
			}
			catch (TargetInvocationException x) { throw new Exception($"{b.GetType().Name}.{message}: {x.InnerException.Message}", x.InnerException); }
		}

		static int Depth(Type t) => t == null ? 0 : 1 + Depth(t.BaseType);

		internal static void Destroy(GameObject g) => doomed.Add(g);

		static void Remove(GameObject g)
		{
			foreach (Transform c in g.transform) Remove(c.gameObject);
			if (g.activeInHierarchy)
				foreach (var b in g.components.OfType<MonoBehaviour>().Where(b => b.awoken && b.enabled)) Send(b, "OnDisable");
			g.destroyed = true;
			foreach (var c in g.components) c.destroyed = true;
			objects.Remove(g);
			g.transform.parentRaw?.children.Remove(g.transform);
			invokes.RemoveAll(i => i.owner.gameObject == g);
			routines.RemoveAll(r => r.owner.gameObject == g);
		}

		// ---- Invoke ----
		internal class Invocation { public MonoBehaviour owner; public string method; public float next, rate; }

		internal static void Invoke(MonoBehaviour owner, string method, float delay, float rate) =>
			invokes.Add(new Invocation { owner = owner, method = method, next = Time.time + delay, rate = rate });

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var c = new Coroutine { owner = owner, body = body };
			routines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.stepped = frameCount;
			if (c.done || !routines.Contains(c)) return;
			switch (c.waiting)
			{
				case WaitForSeconds w when Time.time < w.until: return;
				case Coroutine inner when !inner.done: return;
			}
			if (c.body.MoveNext())
			{
				c.waiting = c.body.Current;
				if (c.waiting is WaitForSeconds w) w.until = Time.time + w.seconds;
			}
			else
			{
				c.done = true;
				routines.Remove(c);
			}
		}

		// ---- physics ----
		static List<Collider> Colliders() => Live().Select(g => g.collider).Where(c => c != null).ToList();

		static Transform Root(Transform t) => t.parent == null ? t : Root(t.parent);

		static bool Listens(GameObject g) => g.components.OfType<MonoBehaviour>().Any(b => Method(b.GetType(), "OnTriggerEnter", 1) != null);

		/// <summary>
		/// Only OnTriggerEnter is sent, for bounds that overlap by more than 0.01 on every axis,
		/// with no Rigidbody needed; Unity needs a rigidbody on one side and also sends
		/// OnTriggerStay and OnTriggerExit.
		/// </summary>
		static void Triggers()
		{
			var all = Colliders().Select(c => (c, root: Root(c.transform), box: c.Bounds())).ToList();
			var now = new HashSet<(Collider, Collider)>();
			foreach (var (a, aroot, (amin, amax)) in all.Where(x => Listens(x.c.gameObject)))
			{
				foreach (var (b, broot, (bmin, bmax)) in all)
				{
					if (aroot == broot) continue;
					const float m = 0.01f;
					if (amin.x + m < bmax.x && bmin.x + m < amax.x && amin.y + m < bmax.y && bmin.y + m < amax.y && amin.z + m < bmax.z && bmin.z + m < amax.z)
						now.Add((a, b));
				}
			}
			foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList())
				foreach (var s in a.gameObject.components.OfType<MonoBehaviour>().ToList())
					if (!a.destroyed) Send(s, "OnTriggerEnter", b);
			touching = now;
		}

		/// <summary>
		/// Tests the ray only against each collider's min and max corners taken as an axis-aligned
		/// box, unlike Unity, which uses the collider's real shape and layer masks.
		/// </summary>
		internal static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = default;
			float best = float.PositiveInfinity;
			foreach (var c in Colliders())
			{
				var (min, max) = c.Bounds();
				float t0 = 0, t1 = float.PositiveInfinity;
				bool ok = true;
				for (int k = 0; k < 3 && ok; k++)
				{
					float o = k == 0 ? ray.origin.x : k == 1 ? ray.origin.y : ray.origin.z;
					float d = k == 0 ? ray.direction.x : k == 1 ? ray.direction.y : ray.direction.z;
					float lo = k == 0 ? min.x : k == 1 ? min.y : min.z, hi = k == 0 ? max.x : k == 1 ? max.y : max.z;
					if (Math.Abs(d) < 1e-9) { ok = o >= lo && o <= hi; continue; }
					float a = (lo - o) / d, b = (hi - o) / d;
					t0 = Math.Max(t0, Math.Min(a, b));
					t1 = Math.Min(t1, Math.Max(a, b));
					ok = t0 <= t1;
				}
				if (ok && t0 < best) { best = t0; hit = new RaycastHit { collider = c, distance = t0, point = ray.origin + ray.direction * t0 }; }
			}
			return hit.collider != null;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds, until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal object waiting;
		internal bool done;
		internal int stepped;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) => Engine.Raycast(ray, out hit) && hit.distance <= distance;
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime, time, timeSinceLevelLoad;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 480 by 800, unlike Unity, where Screen reports the real display or window size.
		/// </summary>
		public static int width = 480, height = 800;
	}

	public static class Input
	{
		static bool down, up, held;
		static Vector3 pos;
		static Vector2 delta;
		internal static KeyCode key;

		public static Vector3 mousePosition => pos;
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		public static bool GetKeyDown(KeyCode k) => k == key;
		/// <summary>
		/// At most one touch exists here, driven by the host's Down, Move and Up calls; Unity
		/// reports every finger on the screen.
		/// </summary>
		public static int touchCount => held || up ? 1 : 0;
		public static Touch[] touches => touchCount == 0 ? new Touch[0] : new[] { GetTouch(0) };
		public static Touch GetTouch(int index) => new Touch
		{
			position = pos, deltaPosition = delta,
			phase = down ? TouchPhase.Began : up ? TouchPhase.Ended : delta != new Vector2(0, 0) ? TouchPhase.Moved : TouchPhase.Stationary,
		};

		internal static void Down(Vector2 p) { down = held = true; pos = p; delta = default; }
		internal static void Move(Vector2 p) { delta = p - (Vector2)pos; pos = p; }
		internal static void Up(Vector2 p) { up = true; held = false; delta = p - (Vector2)pos; pos = p; }
		internal static void EndFrame() { down = up = false; delta = default; key = KeyCode.None; }
		internal static void Clear() { EndFrame(); held = false; pos = default; }
	}

	public static class Application
	{
		public static bool runInBackground;
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
		/// <summary>
		/// Prints a line and sets a flag that stops the host loop, rather than closing the
		/// application as Unity does.
		/// </summary>
		public static void Quit() { Engine.Print("Application.Quit"); Engine.quit = true; }
		/// <summary>
		/// Only prints the URL; Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) => Engine.Print("open URL " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print("log: " + message);
	}

	public static class Handheld
	{
		/// <summary>
		/// Only prints; Unity vibrates the device.
		/// </summary>
		public static void Vibrate() => Engine.Print("vibrate");
	}

	public static class Random
	{
		/// <summary>
		/// Starts from the fixed seed 1, so every run draws the same sequence, unlike Unity, which
		/// seeds itself at startup.
		/// </summary>
		static System.Random r = new System.Random(1);
		public static int seed { set => r = new System.Random(value); }
		public static int Range(int min, int max) => r.Next(min, max);
	}
}
