// Stands in for Unity's engine so that these scripts run here: immediate-mode GUI and GL lines,
// kept as text so that the start can print what a frame drew.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill }
	public enum FocusType { Native }
	public enum EventType { Repaint }

	// One GUI pass a frame, which both draws and takes the mouse.
	public class Event
	{
		public EventType type = EventType.Repaint;
		/// <summary>
		/// This stub keeps one shared event whose type stays Repaint, whereas Unity's Event.current
		/// changes with each event, such as Layout or a mouse press.
		/// </summary>
		public static readonly Event current = new Event();
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name;
		public Font font;
		public GUIStyleState normal = new GUIStyleState();

		public static GUIStyle none { get { return new GUIStyle { name = "none" }; } }
		public static implicit operator GUIStyle(string name) { return GUI.skin.GetStyle(name); }
	}

	public class GUISkin : Object
	{
		readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>(StringComparer.OrdinalIgnoreCase);
		public Font font;

		public GUIStyle GetStyle(string name)
		{
			GUIStyle style;
			if (!styles.TryGetValue(name, out style)) styles[name] = style = new GUIStyle { name = name };
			return style;
		}

		public GUIStyle box { get { return GetStyle("box"); } }
		public GUIStyle label { get { return GetStyle("label"); } }
		public GUIStyle button { get { return GetStyle("button"); } }
		public GUIStyle verticalSlider { get { return GetStyle("verticalslider"); } }
		public GUIStyle verticalSliderThumb { get { return GetStyle("verticalsliderthumb"); } }
	}

	public static class GUIUtility
	{
		// The control that a press started on, until its release.
		public static int hotControl;
		/// <summary>
		/// Both arguments are ignored here, and the id is just the next value of a count that
		/// BeginFrame resets; Unity uses the hint and focus type.
		/// </summary>
		public static int GetControlID(int hint, FocusType focus) { return ++GUI.lastId; }
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		static GUISkin current;
		static readonly GUISkin builtin = new GUISkin { name = "builtin" };
		public static GUISkin skin { get { return current ?? builtin; } set { current = value; } }
		public static Color color = Color.white;
		public static int depth;

		// What the last whole frame drew, a line an item.
		public static List<string> drawn = new List<string>();
		static List<string> drawing = new List<string>();
		static Vector2 offset;
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static bool inWindow;
		internal static int lastId;
		static int pressed;
		static long pressedRank;

		static Vector2 Mouse { get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); } }

		internal static void BeginFrame() { drawing = new List<string>(); lastId = 0; pressed = 0; pressedRank = long.MinValue; }

		internal static void BeginScript() { current = null; color = Color.white; depth = 0; offset = new Vector2(0, 0); groups.Clear(); }

		internal static void EndFrame()
		{
			if (Input.GetMouseButtonUp(0)) GUIUtility.hotControl = 0;
			if (Input.GetMouseButtonDown(0) && pressed != 0) GUIUtility.hotControl = pressed;
			drawn = drawing;
		}

		static Rect Absolute(Rect r) { return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height); }

		// A press goes to the topmost control under it: windows first, then the lowest depth, then
		// the last drawn.
		static int Press(int id, Rect r)
		{
			long rank = (inWindow ? 1L << 40 : 0) + (100000L - depth) * 100000L + id;
			if (Input.GetMouseButtonDown(0) && Absolute(r).Contains(Mouse) && rank > pressedRank) { pressed = id; pressedRank = rank; }
			return id;
		}

		static void Draw(string kind, Rect r, string text, Texture texture, GUIStyle style)
		{
			string line = kind + " " + Absolute(r);
			if (!string.IsNullOrEmpty(text)) line += " \"" + text + "\"";
			if (texture == null && style != null) texture = style.normal.background;
			if (texture != null) line += " texture " + texture.name;
			Font font = style == null ? null : style.font ?? skin.font;
			if (font != null && !string.IsNullOrEmpty(text)) line += " font " + font.name;
			if (color.a < 1) line += " alpha " + color.a.ToString("0.##");
			if (depth != 0) line += " depth " + depth;
			drawing.Add(line);
		}

		public static bool Button(Rect r, string text) { return Button(r, text, skin.button); }

		public static bool Button(Rect r, string text, GUIStyle style)
		{
			int id = Press(++lastId, r);
			Draw("button", r, text, null, style);
			return GUIUtility.hotControl == id && Input.GetMouseButtonUp(0) && Absolute(r).Contains(Mouse);
		}

		public static bool RepeatButton(Rect r, string text)
		{
			int id = Press(++lastId, r);
			Draw("repeat button", r, text, null, skin.button);
			return GUIUtility.hotControl == id && Input.mouseHeld && Absolute(r).Contains(Mouse);
		}

		public static void Box(Rect r, string text) { Draw("box", r, text, null, skin.box); }
		public static void Label(Rect r, string text) { Draw("label", r, text, null, skin.label); }
		public static void DrawTexture(Rect r, Texture texture, ScaleMode mode) { Draw("texture", r, null, texture, null); }

		public static void BeginGroup(Rect r) { groups.Push(offset); offset = new Vector2(offset.x + r.x, offset.y + r.y); }
		public static void EndGroup() { offset = groups.Pop(); }

		// Drawn on top of the rest, as Unity's windows are.
		public static Rect Window(int id, Rect r, WindowFunction func, string title)
		{
			Draw("window", r, title, null, skin.GetStyle("window"));
			BeginGroup(r);
			inWindow = true;
			func(id);
			inWindow = false;
			EndGroup();
			return r;
		}

		// While pressed, the value follows the finger from start (top or left) to end.
		public static float Slider(Rect r, float value, float size, float start, float end, GUIStyle slider, GUIStyle thumb, bool horizontal, int id)
		{
			Press(id, r);
			if (GUIUtility.hotControl == id)
			{
				Rect a = Absolute(r);
				float t = horizontal ? (Mouse.x - a.x) / a.width : (Mouse.y - a.y) / a.height;
				value = start + (end - start) * Mathf.Clamp(t, 0, 1);
			}
			Draw("slider", r, value.ToString("0.##"), null, slider);
			return value;
		}
	}

	public static class GL
	{
		public const int LINES = 1;
		// The lines drawn this frame, in GUI pixels from the top left.
		public static readonly List<string> lines = new List<string>();
		static readonly List<Vector3> vertices = new List<Vector3>();

		/// <summary>
		/// These three do nothing in this stub, while Unity's save, restore and set the drawing
		/// matrix, so Vertex here always reads the 0-to-1 space that LoadOrtho gives.
		/// </summary>
		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void LoadOrtho() { }
		/// <summary>
		/// The mode is ignored: End reads the vertices as pairs, one line each, and drops a last
		/// unpaired vertex.
		/// </summary>
		public static void Begin(int mode) { vertices.Clear(); }
		public static void Vertex(Vector3 v) { vertices.Add(new Vector3(v.x * Screen.width, (1 - v.y) * Screen.height, 0)); }

		public static void End()
		{
			for (int i = 0; i + 1 < vertices.Count; i += 2)
				lines.Add("line from " + (Vector2)vertices[i] + " to " + (Vector2)vertices[i + 1]);
		}
	}
}
