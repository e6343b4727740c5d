// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI. Nothing is drawn: each
// Button and Label is recorded (style name, text, background), and a Button answers true when the
// host has asked to click a button with that style name or text. Layout calls do nothing.
namespace UnityEngine
{
	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState(), onNormal = new GUIStyleState(), onActive = new GUIStyleState();
		public RectOffset margin = new RectOffset();
		public Font font;

		public GUIStyle() { }

		/// <summary>A blank style named after its field, each background a blank texture named after it.</summary>
		public GUIStyle(string name)
		{
			this.name = name;
			normal.background = new Texture2D { name = name + ".normal" };
			onNormal.background = new Texture2D { name = name + ".onNormal" };
			onActive.background = new Texture2D { name = name + ".onActive" };
		}

		public static implicit operator GUIStyle(string name) => new GUIStyle { name = name };
	}

	public sealed class GUILayoutOption { }

	public static class GUILayout
	{
		static bool Record(string kind, string text, GUIStyle style)
		{
			Engine.drawing.Add((kind, style?.name ?? "", text, style?.normal.background?.name));
			if (kind != "button" || Engine.click == null) return false;
			if (Engine.click != text && (style == null || Engine.click != style.name)) return false;
			Engine.click = null;
			return true;
		}

		public static bool Button(string text, params GUILayoutOption[] options) => Record("button", text, null);
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) => Record("button", text, style);
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) => Record("label", text, style);
		public static GUILayoutOption Width(float width) => new GUILayoutOption();
		public static GUILayoutOption Height(float height) => new GUILayoutOption();
		public static void BeginArea(Rect area) { }
		public static void BeginArea(Rect area, GUIStyle style) { }
		public static void EndArea() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static void FlexibleSpace() { }
		public static void Space(float pixels) { }
		public static Vector2 BeginScrollView(Vector2 position, GUIStyle horizontal, GUIStyle vertical, params GUILayoutOption[] options) => position;
		public static void EndScrollView() { }
	}
}
