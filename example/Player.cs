// The host's input and screen: one command a line, each run for enough frames to take effect.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Player
{
	// Frames run after each command, enough for the slides to end.
	public const int Settle = 30;

	static int shownReports;

	public static string Run(string line) {
		try {
			return Command(line);
		} catch (ArgumentException e) {
			return e.Message + "\n";
		}
	}

	static string Command(string line) {
		string[] w = line.Trim().Split(' ');
		string rest = line.Trim().Substring(w[0].Length).Trim();
		switch (w[0]) {
			case "show": return Show();
			case "click": Click(rest); break;
			case "hold": Hold(rest.Substring(0, rest.LastIndexOf(' ')), int.Parse(w[w.Length - 1])); break;
			case "at": At(rest); break;
			case "drag": Drag(Number(w[1]), Number(w[2]), w.Length > 3 ? int.Parse(w[3]) : 10); break;
			case "pinch": Pinch(Number(w[1])); break;
			case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); break;
			case "rotate": Rotate(); break;
			case "wait": Host.Frame(int.Parse(w[1])); break;
			case "": break;
			default: return "unknown command: " + w[0] + "\n";
		}
		return "";
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// The control on the screen showing that name on the last frame: its text, else its tooltip,
	// else its style; NAME#2 is the second of that name.
	public static DrawnControl Find(string name) {
		DrawnControl found = null;
		int skip = 0;
		if (name.Contains("#")) {
			skip = int.Parse(name.Substring(name.LastIndexOf('#') + 1)) - 1;
			name = name.Substring(0, name.LastIndexOf('#'));
		}
		Rect screen = new Rect(0, 0, Screen.width, Screen.height);
		for (int pass = 0; pass < 3 && found == null; pass++) {
			foreach (DrawnControl d in Host.Controls) {
				string shown = pass == 0 ? d.text : pass == 1 ? d.tooltip : d.style;
				Vector2 centre = new Vector2(d.rect.x + d.rect.width / 2, d.rect.y + d.rect.height / 2);
				if (d.interactive && shown == name && screen.Contains(centre) && found == null && skip-- == 0) {
					found = d;
				}
			}
		}
		return found;
	}

	// Where a control or a GUITexture of that name is, in pixels from the bottom left.
	static Vector2 Where(string name) {
		DrawnControl d = Find(name);
		if (d != null) {
			return Centre(d);
		}
		foreach (GameObject go in Host.Objects) {
			if (go.name == name && go.activeInHierarchy && go.GetComponent<GUITexture>()) {
				return new Vector2(go.transform.position.x * Screen.width, go.transform.position.y * Screen.height);
			}
		}
		throw new ArgumentException("nothing named " + name + " on the screen");
	}

	static Vector2 Centre(DrawnControl d) {
		return new Vector2(d.rect.x + d.rect.width / 2, Screen.height - (d.rect.y + d.rect.height / 2));
	}

	static Vector2 pointer = new Vector2(Screen.width / 2, Screen.height / 2);

	public static void At(string name) { pointer = Where(name); }

	public static void Click(string name) { Hold(name, 1); }

	public static void Hold(string name, int frames) {
		At(name);
		Press(frames);
	}

	// Presses and releases a control drawn on the last frame.
	public static void Click(DrawnControl d) {
		pointer = Centre(d);
		Press(1);
	}

	static void Press(int frames) {
		Host.Touch(pointer);
		Host.Frame(frames);
		Host.Touch();
		Host.Frame(Settle);
	}

	// One finger down where the pointer is, moved by dx, dy pixels over the frames, then lifted.
	public static void Drag(float dx, float dy, int frames) {
		Host.Touch(pointer);
		Host.Frame();
		for (int i = 1; i <= frames; i++) {
			Host.Touch(pointer + new Vector2(dx * i / frames, dy * i / frames));
			Host.Frame();
		}
		pointer = pointer + new Vector2(dx, dy);
		Host.Touch();
		Host.Frame(Settle);
	}

	// Two fingers about the screen's centre, moving apart by d pixels (together when negative).
	public static void Pinch(float d) {
		Vector2 c = new Vector2(Screen.width / 2, Screen.height / 2);
		for (int i = 0; i <= 10; i++) {
			Vector2 half = new Vector2(50 + d * i / 20, 0);
			Host.Touch(c - half, c + half);
			Host.Frame();
		}
		Host.Touch();
		Host.Frame(Settle);
	}

	public static void Key(KeyCode key) {
		Host.Key(key, true);
		Host.Frame();
		Host.Key(key, false);
		Host.Frame(Settle);
	}

	public static void Rotate() {
		Host.Rotate();
		Host.Frame(Settle);
	}

	// The level, the main camera, every control and text drawn on the last frame, and what the host
	// reported since.
	public static string Show() {
		StringBuilder s = new StringBuilder();
		s.AppendLine("level " + Application.loadedLevel + ", screen " + Screen.width + "x" + Screen.height);
		Camera camera = Camera.main;
		if (camera) {
			s.AppendLine("  camera " + camera.transform.position + " rotation " + camera.transform.eulerAngles);
		}
		foreach (DrawnControl d in Host.Controls) {
			s.AppendLine("  " + d);
		}
		foreach (GameObject go in Host.Objects) {
			GUIText t = go.GetComponent<GUIText>();
			if (t && t.enabled && go.activeInHierarchy) {
				s.AppendLine("  Text '" + t.text + "' alpha " + t.material.color.a.ToString("0.##"));
			}
			AudioSource a = go.GetComponent<AudioSource>();
			if (a && a.isPlaying) {
				s.AppendLine("  audio playing " + a.clip + " volume " + a.volume);
			}
		}
		if (shownReports > Host.Reports.Count) {
			shownReports = 0;
		}
		for (; shownReports < Host.Reports.Count; shownReports++) {
			s.AppendLine("  host: " + Host.Reports[shownReports]);
		}
		return s.ToString();
	}
}
