// Stand-in for the Unity engine (not the engine itself): application, time, screen, resources and
// the built-in components that src/ calls. What the engine would show or do outside the scripts
// (quit, open a URL, log) is reported to the host.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type type) { this.type = type; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) {}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) {}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		// The src folder stands for the project's Assets folder.
		public static string dataPath { get; set; } = FindSrc();

		static string FindSrc() {
			for (string dir = AppContext.BaseDirectory; dir != null; dir = Path.GetDirectoryName(dir)) {
				if (File.Exists(Path.Combine(dir, "src", "Assembly-CSharp.csproj"))) {
					return Path.Combine(dir, "src");
				}
			}
			return Path.Combine(Directory.GetCurrentDirectory(), "src");
		}

		public static void LoadLevel(int index) { Host.nextLevel = index; }

		public static void LoadLevel(string name) { Host.nextLevel = Host.LevelIndex(name); }

		public static bool CanStreamedLevelBeLoaded(int index) { return Host.levels.ContainsKey(index); }

		public static bool CanStreamedLevelBeLoaded(string name) { return Host.LevelIndex(name) >= 0; }

		public static void Quit() { Host.Report("quit"); }

		public static void OpenURL(string url) { Host.Report("open url: " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Report("log: " + message); }
	}

	public static class Time
	{
		public static float deltaTime { get { return Host.step; } }
		public static float time { get { return Host.frameCount * Host.step; } }
		public static float realtimeSinceStartup { get { return time; } }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 768;
		public static int height { get; internal set; } = 1024;
		public static float dpi { get; internal set; }
	}

	// Files under dataPath/Resources, named by their path without the extension.
	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance) {
			string dir = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path) ?? "");
			if (Directory.Exists(dir)) {
				foreach (string f in Directory.GetFiles(dir, Path.GetFileName(path) + ".*")) {
					if (Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)) {
						return new Texture { name = Path.GetFileName(path) };
					}
				}
			}
			return null;
		}

		public static Object[] LoadAll(string path, Type systemTypeInstance) {
			string dir = Path.Combine(Application.dataPath, "Resources", path);
			List<string> files = Directory.Exists(dir) ? new List<string>(Directory.GetFiles(dir)) : new List<string>();
			files.RemoveAll(f => f.EndsWith(".meta"));
			files.Sort(StringComparer.Ordinal);
			return files.ConvertAll(f => (Object)new Texture { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
		}
	}

	public class Texture : Object {}

	public class AudioClip : Object {}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Font : Object {}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		// The first enabled camera tagged MainCamera.
		public static Camera main {
			get {
				foreach (GameObject go in Host.objects) {
					Camera c = go.GetComponent<Camera>();
					if (c && c.enabled && go.tag == "MainCamera" && go.activeInHierarchy) {
						return c;
					}
				}
				return null;
			}
		}
	}

	// Renderers and colliders are boxes centred on the object, as large as its world scale.
	public class Renderer : Component
	{
		public Bounds bounds { get { return Host.Box(transform); } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	// Drawn by the engine itself while enabled; the host reads it to show the screen.
	public sealed class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Font font;
		public FontStyle fontStyle;
		public TextAnchor anchor;
		public Color color = Color.white;
		Material m_material;

		public Material material { get { return m_material ?? (m_material = new Material()); } }
	}

	public sealed class GUITexture : Behaviour
	{
		public Texture texture;

		// The object's position is the centre and its scale the size, both in screen fractions
		// measured from the bottom left, as the pointer is.
		public bool HitTest(Vector3 screenPosition) {
			Vector3 p = transform.position, s = transform.lossyScale;
			Rect r = new Rect((p.x - s.x / 2) * Screen.width, (p.y - s.y / 2) * Screen.height, s.x * Screen.width, s.y * Screen.height);
			return r.Contains(screenPosition);
		}
	}
}
