// The anatomy, toggle and video scenes: their managers and widgets built as a scene holds them,
// driven by input.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SceneTests : EngineTest
{
	readonly List<string> events = new List<string>();
	maxCamera cam;
	GuiTextureSetScale pan;
	readonly List<GuiAnimation> menus = new List<GuiAnimation>();
	Collider probe;

	void Record(object sender, MyEventArgs e) { events.Add(e.nameEvent + " " + e.stateEvent); }

	public override void Dispose() {
		GUIVideo.Clicked -= Record;
		GuiPanButton2.Clicked -= Record;
		base.Dispose();
	}

	static GameObject[] Pair(string name) { return new[] { new GameObject(name + 0), new GameObject(name + 1) }; }

	// A manager with portrait and landscape screens; an OrientationScreen must come before it.
	static T Manager<T>(GameObject[] background) where T : EventManager {
		T m = Add<T>("manager");
		m.background = background;
		m.settings = Pair("settings");
		m.authors = Pair("authors");
		return m;
	}

	// Text buttons whose style names are the event names, then toggles.
	static GUIToolBar Bar(GameObject parent, int toggles, params string[] names) {
		GUIToolBar bar = Add<GUIToolBar>("bar", parent);
		bar.posicionBoton = new Rect[0];
		bar.posicionBotonTexto = new Rect[names.Length];
		bar.posicionBotonToggle = new Rect[toggles];
		bar.style = new GUIStyle[names.Length + 1];
		for (int i = 0; i < names.Length; i++) {
			bar.posicionBotonTexto[i] = new Rect(0.1f, 0.1f * (i + 1), 0.3f, 0.05f);
			bar.style[i] = new GUIStyle { name = names[i] };
		}
		bar.style[names.Length] = new GUIStyle();
		for (int i = 0; i < toggles; i++) {
			bar.posicionBotonToggle[i] = new Rect(0.5f, 0.1f * (i + 1), 0.1f, 0.05f);
		}
		return bar;
	}

	// Presses the n-th control of that kind drawn on the last frame.
	static void Press(string kind, int n) {
		Rect r = Host.Controls.FindAll(d => d.kind == kind)[n].rect;
		Host.Touch(new Vector2(r.x + r.width / 2, Screen.height - r.y - r.height / 2));
		Host.Frame();
		Host.Touch();
		Host.Frame(Player.Settle);
	}

	EventManagerScene3 Anatomy() {
		EventManagerScene3 m = null;
		Load(() => {
			Add<OrientationScreen>("orientation");
			GameObject root = new GameObject("scene");
			cam = Add<maxCamera>("camera", root);
			cam.gameObject.AddComponent<Camera>();
			cam.tag = "MainCamera";
			cam.transform.position = new Vector3(1, 2, -10);
			cam.DistanceZoom = new Range(0.3f, 3000);
			cam.target = new GameObject("target").transform;
			cam.target.parent = root.transform;
			cam.target.position = new Vector3(1, 2, 0);
			Add<Renderer>("body", root).transform.localScale = new Vector3(100, 100, 10000);
			pan = Add<GuiTextureSetScale>("pan", root);
			pan.transforms = new[] { new Rect(0.5f, 0.5f, 1, 1), new Rect(0.4f, 0.5f, 2, 1) };
			GameObject[] bg = Pair("background");
			foreach (GameObject b in bg) {
				GuiAnimation menu = Add<GuiAnimation>("menu", b);
				menu.tag = "MenuContextual";
				menu.limit = new Range(-1, 1);
				menus.Add(menu);
				Add<GuiTextureHit>("menuHit", menu.gameObject).transform.localPosition = new Vector3(0.5f, 0.5f, 0);
				Bar(menu.gameObject, 0, "Cardia", "Home");
			}
			m = Manager<EventManagerScene3>(bg);
			m.camara = cam;
			m.cursor = new GameObject("cursor");
			m.positions = new[] { new Vector2(), new Vector2(), new Vector2(3, 4) };
			GUIMenuContextual c = Add<GUIMenuContextual>("context");
			c.style = new GUIStyle { name = "Menu" };
			c.posicionBoton = new Rect(0.8f, 0.9f, 0.1f, 0.1f);
		});
		Host.Frame();
		return m;
	}

	[Fact]
	public void ChoosingALocationMovesCameraAndCursorThereAndOtherNamesBackToStart() {
		EventManagerScene3 m = Anatomy();
		Player.Click("Menu");
		Assert.False(cam.ZRPEnable);
		Assert.Equal(Vector3.zero, menus[0].transform.position);
		Player.Click("Cardia");
		Assert.True(cam.ZRPEnable);
		Assert.Equal(new Vector3(-1, 0, 0), menus[0].transform.position);
		Assert.Equal(25f, cam.DesiredDistance);
		Assert.Equal(new Vector3(3, 4, 0), cam.DesiredPosition);
		Assert.Equal(new Vector3(3, 4, 0), m.cursor.transform.position);
		Player.Click("Menu");
		Player.Click("Home");
		Assert.Equal(3000f, cam.DesiredDistance);
		Assert.Equal(new Vector3(1, 2, 0), cam.DesiredPosition);
		Assert.Equal(new Vector3(1, 2, 0), m.cursor.transform.position);
	}
}
