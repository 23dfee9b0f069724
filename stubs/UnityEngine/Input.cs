// Stand-in for the Unity engine (not the engine itself): input as a phone feeds it. The host sets
// which fingers are down, keys and extra mouse buttons; each frame turns that into touch phases,
// and the first finger also drives the mouse.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape, Menu, LeftAlt, LeftControl }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}

	public static class Input
	{
		// A second tap of a finger counts as a double tap within this time.
		const float tapTime = 0.3f;
		// The engine's default sensitivity for the mouse axes.
		const float mouseSensitivity = 0.1f;

		static readonly List<Touch> touches = new List<Touch>();
		static List<Vector2> lastFingers = new List<Vector2>();
		static readonly int[] taps = new int[10];
		static readonly float[] lastTapEnd = { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
		static Vector3 mouse;
		static Vector2 mouseDelta;
		static bool[] buttons = new bool[3], lastButtons = new bool[3];
		static HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();
		static float scroll;

		// What the host holds down from the next frame on.
		internal static readonly List<Vector2> fingers = new List<Vector2>();
		internal static readonly bool[] heldButtons = new bool[3];
		internal static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
		internal static float nextScroll;

		internal static void Reset() {
			touches.Clear();
			lastFingers.Clear();
			fingers.Clear();
			heldKeys.Clear();
			keys.Clear();
			lastKeys.Clear();
			buttons = new bool[3];
			lastButtons = new bool[3];
			System.Array.Clear(heldButtons, 0, 3);
			for (int i = 0; i < lastTapEnd.Length; i++) {
				lastTapEnd[i] = -1f;
			}
			mouse = Vector3.zero;
			mouseDelta = new Vector2(0, 0);
			scroll = nextScroll = 0;
		}

		internal static void BeginFrame() {
			touches.Clear();
			for (int i = 0; i < System.Math.Max(fingers.Count, lastFingers.Count); i++) {
				Touch t = new Touch();
				t.fingerId = i;
				if (i >= fingers.Count) {
					t.position = lastFingers[i];
					t.phase = TouchPhase.Ended;
					lastTapEnd[i] = Time.time;
				} else if (i >= lastFingers.Count) {
					t.position = fingers[i];
					t.phase = TouchPhase.Began;
					taps[i] = lastTapEnd[i] >= 0 && Time.time - lastTapEnd[i] <= tapTime ? taps[i] + 1 : 1;
				} else {
					t.position = fingers[i];
					t.deltaPosition = fingers[i] - lastFingers[i];
					t.phase = t.deltaPosition.magnitude > 0 ? TouchPhase.Moved : TouchPhase.Stationary;
				}
				t.tapCount = taps[i];
				touches.Add(t);
			}
			lastFingers = new List<Vector2>(fingers);

			lastButtons = buttons;
			buttons = (bool[])heldButtons.Clone();
			mouseDelta = new Vector2(0, 0);
			if (touches.Count > 0) {
				mouseDelta = touches[0].deltaPosition;
				mouse = touches[0].position;
				buttons[0] = touches[0].phase != TouchPhase.Ended;
			}
			lastKeys = keys;
			keys = new HashSet<KeyCode>(heldKeys);
			scroll = nextScroll;
			nextScroll = 0;
		}

		public static Vector3 mousePosition { get { return mouse; } }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		public static bool GetMouseButton(int button) { return buttons[button]; }
		public static bool GetMouseButtonDown(int button) { return buttons[button] && !lastButtons[button]; }
		public static bool GetMouseButtonUp(int button) { return !buttons[button] && lastButtons[button]; }

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !lastKeys.Contains(key); }

		public static float GetAxis(string axisName) {
			switch (axisName) {
				case "Mouse X": return mouseDelta.x * mouseSensitivity;
				case "Mouse Y": return mouseDelta.y * mouseSensitivity;
				case "Mouse ScrollWheel": return scroll;
				default: return 0;
			}
		}

		// The engine's default buttons Fire1, Fire2 and Fire3 are the three mouse buttons.
		static int Button(string name) { return name == "Fire1" ? 0 : name == "Fire2" ? 1 : name == "Fire3" ? 2 : -1; }

		public static bool GetButton(string name) { int b = Button(name); return b >= 0 && GetMouseButton(b); }
		public static bool GetButtonDown(string name) { int b = Button(name); return b >= 0 && GetMouseButtonDown(b); }
		public static bool GetButtonUp(string name) { int b = Button(name); return b >= 0 && GetMouseButtonUp(b); }
	}
}
