// Stand-in for the Unity engine (not the engine itself): the immediate-mode GUI. Every control
// drawn is recorded for the host. A press goes to the one control on top under the pointer on the
// last frame drawn: windows above the rest, then the lower GUI.depth, then the last drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor = Color.white;
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public Font font;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public bool wordWrap;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIContent
	{
		public string text = "";
		public string tooltip = "";
		public Texture image;

		public GUIContent() {}
		public GUIContent(string text) { this.text = text; }
		public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
	}

	// One control as drawn on a frame, in screen pixels from the top left.
	public class DrawnControl
	{
		public string kind;
		public Rect rect;
		public string text;
		public string tooltip;
		public string style;
		public int depth;
		public bool inWindow;
		public bool value;
		internal MonoBehaviour owner;
		internal int ordinal;

		public bool interactive { get { return kind == "Button" || kind == "RepeatButton" || kind == "Toggle" || kind == "Slider"; } }

		internal bool Same(DrawnControl other) {
			return other != null && other.owner == owner && other.ordinal == ordinal && other.kind == kind;
		}

		public override string ToString() {
			return kind + " '" + (string.IsNullOrEmpty(text) ? (string.IsNullOrEmpty(tooltip) ? style : tooltip) : text) + "' " + rect
				+ (kind == "Toggle" ? (value ? " on" : " off") : "");
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static int depth;
		public static string tooltip = "";

		internal static List<DrawnControl> drawn = new List<DrawnControl>();
		internal static DrawnControl hot, click;
		internal static MonoBehaviour owner;
		internal static int ordinal;
		static Vector2 offset;
		static bool inWindow;

		internal static Vector2 Pointer { get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); } }

		// The control that a press at p reaches, on the controls of one frame.
		public static DrawnControl TopAt(List<DrawnControl> controls, Vector2 p) {
			DrawnControl best = null;
			foreach (DrawnControl d in controls) {
				if ((d.interactive || d.kind == "Window") && d.rect.Contains(p) && (best == null || !Above(best, d))) {
					best = d;
				}
			}
			return best != null && best.interactive ? best : null;
		}

		static bool Above(DrawnControl a, DrawnControl b) {
			bool aw = a.inWindow || a.kind == "Window", bw = b.inWindow || b.kind == "Window";
			if (aw != bw) {
				return aw;
			}
			return a.depth < b.depth;
		}

		internal static void Reset() {
			drawn = new List<DrawnControl>();
			hot = click = null;
			offset = new Vector2(0, 0);
			inWindow = false;
		}

		static DrawnControl Draw(string kind, Rect r, GUIContent c, GUIStyle s) {
			r.x += offset.x;
			r.y += offset.y;
			DrawnControl d = new DrawnControl();
			d.kind = kind;
			d.rect = r;
			d.text = c == null ? "" : c.text;
			d.tooltip = c == null ? "" : c.tooltip;
			d.style = s == null ? "" : s.name;
			d.depth = depth;
			d.inWindow = inWindow;
			d.owner = owner;
			d.ordinal = ordinal++;
			drawn.Add(d);
			if (!string.IsNullOrEmpty(d.tooltip) && r.Contains(Pointer)) {
				tooltip = d.tooltip;
			}
			return d;
		}

		public static bool Button(Rect position, GUIContent content, GUIStyle style) { return Draw("Button", position, content, style).Same(click); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, new GUIContent(text), style); }
		public static bool Button(Rect position, string text) { return Button(position, new GUIContent(text), null); }

		// True on every frame while the press that began on it is held.
		public static bool RepeatButton(Rect position, string text, GUIStyle style) {
			return Draw("RepeatButton", position, new GUIContent(text), style).Same(hot) && Input.GetMouseButton(0);
		}

		public static bool Toggle(Rect position, bool value, GUIContent content, GUIStyle style) {
			DrawnControl d = Draw("Toggle", position, content, style);
			if (d.Same(click)) {
				value = !value;
			}
			d.value = value;
			return value;
		}

		public static bool Toggle(Rect position, bool value, string text, GUIStyle style) { return Toggle(position, value, new GUIContent(text), style); }

		public static void Label(Rect position, string text) { Draw("Label", position, new GUIContent(text), null); }
		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, new GUIContent(text), style); }
		public static void Label(Rect position, GUIContent content, GUIStyle style) { Draw("Label", position, content, style); }

		public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill); }

		/// <summary>
		/// This stub ignores the scale mode and records only the texture's name as a Texture
		/// control. Unity instead draws the image fitted by that mode.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) {
			Draw("Texture", position, new GUIContent(image ? image.name : ""), null);
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) {
			DrawnControl d = Draw("Slider", position, null, null);
			if (d.Same(hot) && Input.GetMouseButton(0)) {
				value = leftValue + (rightValue - leftValue) * Mathf.Clamp((Pointer.x - d.rect.x) / d.rect.width, 0f, 1f);
			}
			d.text = value.ToString("0.##");
			return value;
		}

		// The window's function is called at once, its controls placed inside the window.
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) {
			DrawnControl d = Draw("Window", clientRect, new GUIContent(text), style);
			Vector2 savedOffset = offset;
			bool savedInWindow = inWindow;
			offset = new Vector2(d.rect.x, d.rect.y);
			inWindow = true;
			try {
				func(id);
			} finally {
				offset = savedOffset;
				inWindow = savedInWindow;
			}
			// This stub always returns the rect it was given, while Unity's GUI.Window returns the
			// window's rect, which may have been moved by GUI.DragWindow.
			return clientRect;
		}
	}
}
