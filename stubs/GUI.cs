// Stand-in for the game engine's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin, GUIContent,
// GUIUtility). Every control call is recorded for the frame with its screen rect; groups, scroll
// views and windows offset the rects, and GUILayout flows rows and columns. A mouse press goes to the
// first enabled control drawn in that frame whose rect holds it (a window from the last frame takes
// presses inside it first), and that control keeps the press: a Button fires when the press ends on
// it, a RepeatButton while the press is held on it, a slider follows it. A control is known from one
// frame to the next by its place in the drawing order, its kind and its rect. The text field clicked
// last receives typed text.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GUIContent
	{
		public string text, tooltip;
		public Texture image;
		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(Texture image) { this.image = image; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
		public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name = "";
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState();

		public GUIStyle() { }
		public GUIStyle(GUIStyle other)
		{
			name = other.name; font = other.font; fontSize = other.fontSize;
			normal = other.normal; active = other.active; focused = other.focused;
		}
		/// <summary>A style name is looked up in the current skin.</summary>
		public static implicit operator GUIStyle(string styleName) { return GUI.skin.GetStyle(styleName); }

		float Scale { get { return fontSize > 0 ? fontSize / 12f : 1; } }
		/// <summary>A simple, fixed text size: 7 pixels a character, 16 a line, at 12 points.</summary>
		public Vector2 CalcSize(GUIContent content)
		{
			string[] lines = (content?.text ?? "").Split('\n');
			if (content?.text == null || content.text == "")
				return content?.image != null ? new Vector2(content.image.width, content.image.height) : Vector2.zero;
			return new Vector2(lines.Max(l => l.Length) * 7 * Scale, lines.Length * 16 * Scale);
		}
		public float CalcHeight(GUIContent content, float width)
		{
			int perLine = Math.Max(1, (int)(width / (7 * Scale)));
			return (content?.text ?? "").Split('\n').Sum(l => Math.Max(1, (l.Length + perLine - 1) / perLine)) * 16 * Scale;
		}
	}

	/// <summary>A skin answers GetStyle for any style name; a skin file lists the names it holds, one a line.</summary>
	public class GUISkin : Object
	{
		readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();
		public GUISkin(IEnumerable<string> styleNames) { foreach (string s in styleNames.Select(n => n.Trim()).Where(n => n != "")) GetStyle(s); }
		public GUIStyle GetStyle(string styleName)
		{
			if (!styles.TryGetValue(styleName, out GUIStyle style)) styles[styleName] = style = new GUIStyle { name = styleName };
			return style;
		}
	}

	public class GUILayoutOption
	{
		internal bool isWidth;
		internal float value;
	}

	public static class GUIUtility
	{
		public static int keyboardControl
		{
			get { return GUI.focus != null ? 1 : 0; }
			set { if (value == 0) GUI.focus = null; }
		}
	}

	public static class GUI
	{
		/// <summary>One control drawn in a frame, where it is on the screen (origin top-left).</summary>
		public class Control
		{
			public string kind, text, style, image;
			public Texture texture;
			public Rect rect;
			public bool enabled;
			internal int order;
		}

		public delegate void WindowFunction(int id);

		static GUISkin currentSkin;
		static readonly GUISkin defaultSkin = new GUISkin(new string[0]);
		public static bool enabled = true, changed;
		public static Color color = Color.white;
		internal static string focus;
		static string nextName, typed = "";
		static List<Control> drawing = new List<Control>();
		static List<Rect> windows = new List<Rect>(), lastWindows = new List<Rect>();
		struct Clip { public Rect rect; public Vector2 outerOffset; }
		static readonly Stack<Clip> clips = new Stack<Clip>();
		static Vector2 offset;
		static Vector2? pointer;
		static bool pressed, held, released, consumed, pressInWindow;
		static int inWindow, order;
		// The control that the press began on.
		static Control hot;

		/// <summary>The controls of the last frame, in the order they were drawn.</summary>
		public static List<Control> drawn { get; private set; } = new List<Control>();

		public static GUISkin skin { get { return currentSkin ?? defaultSkin; } set { currentSkin = value; } }

		/// <summary>Host side: text typed on the keyboard ('\b' is backspace), given to the focused text field on its next draw.</summary>
		public static void Type(string text) { typed += text; }

		internal static void Reset() { currentSkin = null; focus = null; typed = ""; drawn = new List<Control>(); lastWindows.Clear(); enabled = true; }

		internal static void BeginFrame()
		{
			drawing = new List<Control>();
			windows = new List<Rect>();
			held = Input.GetMouseButton(0);
			pressed = Input.GetMouseButtonDown(0);
			released = Input.GetMouseButtonUp(0);
			pointer = held || released ? new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) : (Vector2?)null;
			if (pressed || pointer == null) hot = null;
			consumed = false;
			order = 0;
			pressInWindow = pointer != null && lastWindows.Any(w => w.Contains(pointer.Value));
		}

		/// <summary>Each script's OnGUI starts with no offset, an empty layout and nothing changed.</summary>
		internal static void BeginScript()
		{
			offset = Vector2.zero; clips.Clear(); inWindow = 0; changed = false; enabled = true;
			GUILayout.Reset();
		}

		internal static void EndFrame() { drawn = drawing; lastWindows = windows; }

		static Rect Place(Rect r) { return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height); }

		static Control Record(string kind, Rect position, string text, Texture image, GUIStyle style)
		{
			var c = new Control { kind = kind, rect = Place(position), text = text ?? "", style = style?.name ?? "", image = image?.name, texture = image, enabled = enabled, order = order++ };
			// Only the part inside the groups and scroll views it is drawn in shows.
			foreach (Clip clip in clips)
			{
				float x = Math.Max(c.rect.x, clip.rect.x), y = Math.Max(c.rect.y, clip.rect.y);
				c.rect = new Rect(x, y, Math.Min(c.rect.xMax, clip.rect.xMax) - x, Math.Min(c.rect.yMax, clip.rect.yMax) - y);
			}
			if (c.rect.width > 0 && c.rect.height > 0) drawing.Add(c);
			return c;
		}

		/// <summary>On the frame of a press: true when it is on this control and no control drawn before it took it; the control then keeps the press.</summary>
		static bool Hit(Control c)
		{
			if (!pressed || consumed || !enabled || pressInWindow && inWindow == 0 || !c.rect.Contains(pointer.Value)) return false;
			consumed = true;
			hot = c;
			return true;
		}

		/// <summary>True when the press began on this control, the same kind in the same place of the drawing order and on the screen.</summary>
		static bool Holds(Control c) { return hot != null && hot.order == c.order && hot.kind == c.kind && hot.rect.Equals(c.rect) && enabled; }

		static string Name()
		{
			string n = nextName;
			nextName = null;
			return n;
		}

		public static void Box(Rect position, string text) { Record("Box", position, text, null, "box"); }
		public static void Box(Rect position, string text, GUIStyle style) { Record("Box", position, text, null, style); }
		public static void Box(Rect position, Texture image) { Record("Box", position, null, image, "box"); }
		public static void Box(Rect position, Texture image, GUIStyle style) { Record("Box", position, null, image, style); }
		public static void Box(Rect position, GUIContent content, GUIStyle style) { Record("Box", position, content?.text, content?.image, style); }
		public static void DrawTexture(Rect position, Texture image) { Record("DrawTexture", position, null, image, null); }
		public static void Label(Rect position, string text) { Record("Label", position, text, null, "label"); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text, null, style); }
		public static void Label(Rect position, Texture image) { Record("Label", position, null, image, "label"); }
		public static void Label(Rect position, GUIContent content, GUIStyle style) { Record("Label", position, content?.text, content?.image, style); }

		static bool Press(string kind, Rect position, string text, Texture image, GUIStyle style, bool repeat)
		{
			Name();
			Control c = Record(kind, position, text, image, style);
			Hit(c);
			return (repeat ? held : released) && Holds(c) && c.rect.Contains(pointer.Value);
		}
		public static bool Button(Rect position, string text) { return Press("Button", position, text, null, "button", false); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Press("Button", position, text, null, style, false); }
		public static bool Button(Rect position, Texture image) { return Press("Button", position, null, image, "button", false); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Press("Button", position, null, image, style, false); }
		public static bool Button(Rect position, GUIContent content, GUIStyle style) { return Press("Button", position, content?.text, content?.image, style, false); }
		public static bool RepeatButton(Rect position, GUIContent content, GUIStyle style) { return Press("RepeatButton", position, content?.text, content?.image, style, true); }
		public static bool RepeatButton(Rect position, string text, GUIStyle style) { return Press("RepeatButton", position, text, null, style, true); }

		public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
		{
			// As in the engine, a text longer than maxLength is cut to it, typed or not.
			if (text != null && text.Length > maxLength) text = text.Substring(0, maxLength);
			string key = Name() ?? "field" + Place(position);
			Control c = Record("TextField", position, text, null, style);
			if (Hit(c)) focus = key;
			if (focus == key && typed != "" && enabled)
			{
				foreach (char ch in typed) text = ch == '\b' ? (text ?? "").Substring(0, Math.Max(0, (text ?? "").Length - 1)) : (text ?? "") + ch;
				if (text.Length > maxLength) text = text.Substring(0, maxLength);
				typed = "";
				changed = true;
				c.text = text;
			}
			return text;
		}
		public static string TextField(Rect position, string text) { return TextField(position, text, int.MaxValue, "textfield"); }

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Name();
			Control c = Record("Slider", position, value.ToString("0.##"), null, "horizontalslider");
			Hit(c);
			if (!held || !Holds(c)) return value;
			float t = Mathf.Clamp01((pointer.Value.x - c.rect.x) / c.rect.width);
			changed = true;
			return leftValue + (rightValue - leftValue) * t;
		}

		public static void SetNextControlName(string name) { nextName = name; }
		public static void FocusControl(string name) { focus = name; }

		static void Enter(Rect position, Vector2 scroll)
		{
			Rect r = Place(position);
			clips.Push(new Clip { rect = r, outerOffset = offset });
			offset = new Vector2(r.x - scroll.x, r.y - scroll.y);
		}
		public static void BeginGroup(Rect position) { Enter(position, Vector2.zero); }
		public static void EndGroup() { offset = clips.Pop().outerOffset; }

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			Record("ScrollView", position, null, null, "scrollview");
			scrollPosition.x = Mathf.Clamp(scrollPosition.x, 0, Mathf.Max(0, viewRect.width - position.width));
			scrollPosition.y = Mathf.Clamp(scrollPosition.y, 0, Mathf.Max(0, viewRect.height - position.height));
			Enter(position, scrollPosition);
			return scrollPosition;
		}
		public static void EndScrollView() { EndGroup(); }

		/// <summary>Draws the window's contents in its rect; a press inside a window of the last frame goes to the window first.</summary>
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Record("Window", clientRect, text, null, "window");
			windows.Add(Place(clientRect));
			BeginGroup(clientRect);
			inWindow++;
			try { func(id); }
			finally { inWindow--; EndGroup(); }
			return clientRect;
		}

		internal static Control LayoutControl(string kind, GUIContent content, GUIStyle style, GUILayoutOption[] options, bool press)
		{
			Vector2 size = style.CalcSize(content);
			foreach (GUILayoutOption o in options) if (o.isWidth) size.x = o.value; else size.y = o.value;
			Rect r = GUILayout.Next(size);
			Control c = Record(kind, r, content?.text, content?.image, style);
			if (press) Hit(c);
			return press && released && Holds(c) && c.rect.Contains(pointer.Value) ? c : null;
		}
	}

	/// <summary>Automatic layout: controls flow down a column or along a row from where the group starts.</summary>
	public static class GUILayout
	{
		class Group { public bool horizontal; public Vector2 start, cursor, extent; }
		static readonly Stack<Group> groups = new Stack<Group>();
		static Group top = new Group();

		internal static void Reset() { groups.Clear(); top = new Group(); }
		static Group Current { get { return groups.Count > 0 ? groups.Peek() : top; } }

		internal static Rect Next(Vector2 size)
		{
			Group g = Current;
			var r = new Rect(g.cursor.x, g.cursor.y, size.x, size.y);
			Advance(g, size);
			return r;
		}
		static void Advance(Group g, Vector2 size)
		{
			if (g.horizontal) { g.cursor.x += size.x; g.extent.y = Math.Max(g.extent.y, size.y); g.extent.x = g.cursor.x - g.start.x; }
			else { g.cursor.y += size.y; g.extent.x = Math.Max(g.extent.x, size.x); g.extent.y = g.cursor.y - g.start.y; }
		}

		static void Begin(bool horizontal)
		{
			Vector2 at = Current.cursor;
			groups.Push(new Group { horizontal = horizontal, start = at, cursor = at });
		}
		static void End() { Group g = groups.Pop(); Advance(Current, g.extent); }

		public static void BeginVertical(params GUILayoutOption[] options) { Begin(false); }
		public static void EndVertical() { End(); }
		public static void BeginHorizontal(params GUILayoutOption[] options) { Begin(true); }
		public static void EndHorizontal() { End(); }
		public static void Space(float pixels) { Advance(Current, Current.horizontal ? new Vector2(pixels, 0) : new Vector2(0, pixels)); }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption { isWidth = true, value = width }; }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption { value = height }; }
		public static void Box(GUIContent content, GUIStyle style, params GUILayoutOption[] options) { GUI.LayoutControl("Box", content, style, options, false); }
		public static void Label(GUIContent content, GUIStyle style, params GUILayoutOption[] options) { GUI.LayoutControl("Label", content, style, options, false); }
		public static bool Button(GUIContent content, GUIStyle style, params GUILayoutOption[] options) { return GUI.LayoutControl("Button", content, style, options, true) != null; }
	}
}
