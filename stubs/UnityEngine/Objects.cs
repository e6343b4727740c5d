// Stand-in for the Unity engine (UnityEngine): objects, components and the transform hierarchy.
// Plain: just the members the scripts call; Engine.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string _name = "";
		internal bool destroyed;
		public virtual string name { get => _name; set => _name = value; }

		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		/// <summary>Deep-copies a prefab (or scene object) with its children and components.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var src = original as GameObject ?? ((Component)original).gameObject;
			var copy = GameObject.Clone(src, null);
			copy.name = src.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Awaken(copy);
			return original is Component c ? copy.components.First(k => k.GetType() == c.GetType()) : copy;
		}

		/// <summary>
		/// Destroying a component here destroys its whole GameObject, unlike Unity, which removes
		/// only that component.
		/// </summary>
		public static void Destroy(Object o) => Engine.Destroy(o as GameObject ?? ((Component)o).gameObject);

		public static void DontDestroyOnLoad(Object o) => (o as GameObject ?? ((Component)o).gameObject).keep = true;

		public override string ToString() => name;
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		public readonly List<Component> components = new List<Component>();
		bool _active = true;
		internal bool prefab, keep;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool active
		{
			get => _active;
			set
			{
				if (_active == value) return;
				_active = value;
				if (prefab) return;
				foreach (var b in components.OfType<MonoBehaviour>().Where(b => b.enabled && b.awoken).ToList())
					Engine.Send(b, value ? "OnEnable" : "OnDisable");
				if (value) Engine.Awaken(this);
			}
		}

		public bool activeInHierarchy => _active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Adds the component without calling its Awake or OnEnable, which Unity does at once for
		/// an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type t) => components.FirstOrDefault(t.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public GUITexture guiTexture => GetComponent<GUITexture>();
		public GUIText guiText => GetComponent<GUIText>();
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Camera camera => GetComponent<Camera>();
		public Collider collider => GetComponent<Collider>();

		public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
		public static GameObject FindWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

		internal static GameObject Clone(GameObject src, Transform parent)
		{
			var go = new GameObject(src.name) { tag = src.tag, _active = src._active };
			var t = go.transform;
			t.parentRaw = parent;
			parent?.children.Add(t);
			t.localPosition = src.transform.localPosition;
			t.localRotation = src.transform.localRotation;
			t.localScale = src.transform.localScale;
			foreach (var c in src.components.Where(c => c is not Transform))
				go.components.Add(c.CloneFor(go));
			foreach (var child in src.transform.children)
				Clone(child.gameObject, t);
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get => gameObject?.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public bool active { get => gameObject.active; set => gameObject.active = value; }
		public GUITexture guiTexture => gameObject.guiTexture;
		public GUIText guiText => gameObject.guiText;
		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => gameObject.audio;
		public Camera camera => gameObject.camera;
		public Component GetComponent(Type t) => gameObject.GetComponent(t);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal virtual Component CloneFor(GameObject go)
		{
			// A shallow copy: a field that points at the prefab or one of its parts still points
			// at the original after cloning, whereas Unity's Instantiate redirects such references
			// to the copies.
			var c = (Component)MemberwiseClone();
			c.gameObject = go;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		internal bool awoken, started;

		public bool enabled
		{
			get => _enabled;
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (awoken && gameObject.activeInHierarchy) Engine.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}

		internal override Component CloneFor(GameObject go)
		{
			var b = (Behaviour)base.CloneFor(go);
			b.awoken = b.started = false;
			return b;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public void InvokeRepeating(string method, float delay, float rate) => Engine.Invoke(this, method, delay, rate);
		public void CancelInvoke(string method) => Engine.invokes.RemoveAll(i => i.owner == this && i.method == method);
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentRaw;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get => parentRaw;
			// Keeps world position and rotation but leaves localScale as it was, while Unity's
			// reparenting also adjusts the scale to keep the world size.
			set
			{
				Vector3 p = position; Quaternion r = rotation;
				parentRaw?.children.Remove(this);
				parentRaw = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 lossyScale => parentRaw == null ? localScale : Vector3.Scale(parentRaw.lossyScale, localScale);

		public Vector3 position
		{
			get => parentRaw == null ? localPosition : parentRaw.TransformPoint(localPosition);
			set => localPosition = parentRaw == null ? value : parentRaw.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parentRaw == null ? localRotation : parentRaw.rotation * localRotation;
			set => localRotation = parentRaw == null ? value : Quaternion.Inverse(parentRaw.rotation) * value;
		}

		public Vector3 eulerAngles => rotation.eulerAngles;

		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
		}

		public void Rotate(float x, float y, float z) => Rotate(x, y, z, Space.Self);

		public void Rotate(float x, float y, float z, Space relativeTo)
		{
			if (relativeTo == Space.World) rotation = Quaternion.Euler(x, y, z) * rotation;
			else localRotation = localRotation * Quaternion.Euler(x, y, z);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			var q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void Translate(float x, float y, float z, Space relativeTo)
		{
			var d = new Vector3(x, y, z);
			position += relativeTo == Space.World ? d : rotation * d;
		}

		/// <summary>A direct child by name, active or not.</summary>
		public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
		public int GetChildCount() => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }
	public class AudioClip : Object { }
	public class Material : Object { public Texture mainTexture; }
	public class Renderer : Component { public Material material = new Material { name = "Default-Material" }; }
	public class TextMesh : Component { }
	public class GUITexture : Behaviour { public Texture texture; public Rect pixelInset; }
	public class GUIText : Behaviour { public string text = ""; public Font font; public Vector2 pixelOffset; }

	/// <summary>A box the size of the object's unit cube under its transform, as a world-aligned box.</summary>
	public class Collider : Component
	{
		internal (Vector3 min, Vector3 max) Bounds()
		{
			var t = transform;
			Vector3 c = t.position, s = t.lossyScale * 0.5f;
			var r = t.rotation;
			Vector3 ax = r * new Vector3(s.x, 0, 0), ay = r * new Vector3(0, s.y, 0), az = r * new Vector3(0, 0, s.z);
			var e = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
			return (c - e, c + e);
		}
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission;
		/// <summary>
		/// Only prints a line and emits nothing, where Unity starts the particle system.
		/// </summary>
		public void Play() => Engine.Print($"particles play at {transform.position} ({name})");
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		bool _mute;
		float _volume = 1;
		public bool isPlaying { get; private set; }
		public bool mute { get => _mute; set { if (_mute != value) Engine.Print($"audio {name}: mute {value}"); _mute = value; } }
		public float volume { get => _volume; set { if (_volume != value) Engine.Print($"audio {name}: volume {value}"); _volume = value; } }
		string Heard => _mute || _volume == 0 ? " (not heard)" : "";
		/// <summary>
		/// isPlaying stays true until Pause or Stop, while in Unity it turns false by itself when
		/// the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; Engine.Print($"audio {name}: play {clip?.name}{Heard}"); }
		public void Pause() { isPlaying = false; Engine.Print($"audio {name}: pause"); }
		public void Stop() { isPlaying = false; Engine.Print($"audio {name}: stop"); }
		public void PlayOneShot(AudioClip c) => Engine.Print($"sound {c?.name}{Heard}");
	}

	/// <summary>A perspective camera looking along its local +Z, over the whole Screen.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera mainCamera => GameObject.FindWithTag("MainCamera")?.camera;

		float H => (float)Math.Tan(fieldOfView * Math.PI / 360);
		float Aspect => (float)Screen.width / Screen.height;

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((v.x / (v.z * H * Aspect) + 1) / 2 * Screen.width, (v.y / (v.z * H) + 1) / 2 * Screen.height, v.z);
		}

		Vector3 Local(Vector3 s) => new Vector3((s.x / Screen.width * 2 - 1) * H * Aspect, (s.y / Screen.height * 2 - 1) * H, 1);

		public Vector3 ScreenToWorldPoint(Vector3 s) => transform.position + transform.rotation * (Local(s) * s.z);

		public Ray ScreenPointToRay(Vector3 s) => new Ray(transform.position, transform.rotation * Local(s));
	}
}
