// The anatomy, toggle and video scenes: their managers and widgets built as a scene holds them,
// driven by input.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SceneTests : EngineTest
{
	/// <summary>
	/// Filled inside the Anatomy and Videos builders so that tests can reach the camera, pan
	/// texture, menus and probe.
	/// </summary>
	maxCamera cam;
	GuiTextureSetScale pan;
	/// <summary>
	/// One menu per background, portrait first, so menus[1] is the one shown after a rotation.
	/// </summary>
	readonly List<GuiAnimation> menus = new List<GuiAnimation>();
	Collider probe;


	// A manager with portrait and landscape screens; the level also holds an OrientationScreen.
	static T Manager<T>(GameObject[] background) where T : EventManager {
		// Unlike the manager helper in ManagerTests, this one takes its backgrounds and adds no
		// OrientationScreen; each builder adds it.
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
		// The style array has one more slot than names, and that last style stays unnamed. Text
		// button i sits at y 0.1 × (i + 1).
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

	/// <summary>
	/// Camera at (1,2,-10) looking at a target at (1,2,0), with a zoom range of 0.3 to 3000. There
	/// are two pan layouts and a contextual menu with Cardia and Home on each background.
	/// </summary>
	EventManagerScene3 Anatomy() {
		EventManagerScene3 m = null;
		Load(() => {
			Add<OrientationScreen>("orientation");
			Add<MyInputs>("inputs");
			GameObject root = new GameObject("scene");
			cam = Add<maxCamera>("camera", root);
			cam.gameObject.AddComponent<Camera>();
			cam.tag = "MainCamera";
			cam.transform.position = new Vector3(1, 2, -10);
			cam.DistanceZoom = new Range(0.3f, 3000);
			cam.target = new GameObject("target").transform;
			cam.target.parent = root.transform;
			cam.target.position = new Vector3(1, 2, 0);
			// The body is scaled far larger than the view.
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
			// The third position, (3,4), is where choosing Cardia moves the camera and cursor in
			// the test.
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
		// Opening the menu disables ZRPEnable and slides menu 0 to x = 0. Choosing Cardia
		// re-enables it, slides the menu back to -1, and sets distance 25 and position (3,4,0).
		// Home sets 3000, the top of DistanceZoom, and the start point (1,2,0).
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

	[Fact]
	public void DragOnTheOpenMenuScrollsIt() {
		Anatomy();
		Player.Click("Menu");
		Player.At("menuHit");
		// A 20-pixel drag on the open menu is expected to move it to about y 0.1.
		Player.Drag(0, 20, 10);
		Assert.InRange(menus[0].transform.position.y, 0.09f, 0.11f);
	}

	[Fact]
	public void RotationSwitchesPanLayoutAndMenu() {
		Anatomy();
		// After the rotation the pan texture takes the second rect. Width 2 and height 1 become
		// the scale (2,1,1), and x 0.4, y 0.5 become its position.
		Player.Rotate();
		Assert.Equal(new Vector3(2, 1, 1), pan.transform.localScale);
		Assert.Equal(new Vector3(0.4f, 0.5f, 0), pan.transform.localPosition);
		Player.Click("Menu");
		Assert.Equal(Vector3.zero, menus[1].transform.position);
	}

	[Fact]
	public void ToggleRecoloursTextsAndSwapsLabelPairs() {
		EventManagerScene4 m = null;
		Load(() => {
			Add<OrientationScreen>("orientation");
			m = Manager<EventManagerScene4>(Pair("background"));
			m.toggleTextColor = new[] { new Color(1, 0, 0), new Color(0, 0, 1) };
			// Four strings in two pairs. Toggle 1 shows the b pair in all four labels and swaps
			// the two colours, and toggle 0 restores the a pair and the first order.
			m.stringText = new[] { "a0", "a1", "b0", "b1" };
			m.m_toggleText = new GUIText[4];
			m.labelText = new GuiLabelText[4];
			for (int i = 0; i < 4; i++) {
				m.m_toggleText[i] = Add<GUIText>("text" + i);
				m.labelText[i] = Add<GuiLabelText>("label" + i);
				m.labelText[i].guiStyle = new GUIStyle();
			}
			// A grouped bar with no named buttons and just the two toggles.
			Bar(null, 2).toogleGroup = true;
		});
		Host.Frame();
		Press("Toggle", 1);
		Assert.Equal(new[] { "b0", "b1", "b0", "b1" }, Host.Controls.FindAll(d => d.kind == "Label").ConvertAll(d => d.text));
		Color[] c = m.toggleTextColor;
		Assert.Equal(new[] { c[1], c[0], c[1], c[0] }, System.Array.ConvertAll(m.m_toggleText, t => t.color));
		Press("Toggle", 0);
		Assert.Equal(new[] { "a0", "a1", "a0", "a1" }, Host.Controls.FindAll(d => d.kind == "Label").ConvertAll(d => d.text));
		Assert.Equal(new[] { c[0], c[1], c[0], c[1] }, System.Array.ConvertAll(m.m_toggleText, t => t.color));
	}

	EventManagerScene5 Videos(int pictures) {
		EventManagerScene5 m = null;
		Load(() => {
			Add<OrientationScreen>("orientation");
			// The zone sits at the origin while the tagged probe starts at x = 5, outside it.
			// Move(0) enters and Move(5) leaves.
			Add<Collider>("zone").gameObject.AddComponent<TriggerZone>();
			probe = Add<Collider>("probe");
			probe.tag = "tagTrigger";
			probe.transform.position = new Vector3(5, 0, 0);
			EscenaVideo v = Add<EscenaVideo>("video");
			v.postionWindows = new[] { new Rect(0.1f, 0.4f, 0.8f, 0.5f), new Rect(0.1f, 0.1f, 0.5f, 0.8f) };
			v.msg = new GUIContent();
			v.urlVideo = "http://video.example";
			v.m_sizeMinButton = 100;
			v.gs_button = new GUIStyle { name = "watch" };
			// The window's scale animates from zero to one, so its drawn width is 0 until the zone
			// is entered.
			GuiAnimation a = v.gameObject.AddComponent<GuiAnimation>();
			a.anim = GuiAnimation.Animacion.escala;
			a.startPos = Vector3.zero;
			a.endPos = Vector3.one;
			m = Manager<EventManagerScene5>(Pair("background"));
			m.escenaVideo = v;
			m.gameObject.AddComponent<TexturesVideoWindow>().textures = new Texture[pictures];
			for (int i = 0; i < pictures; i++) {
				m.GetComponent<TexturesVideoWindow>().textures[i] = new Texture { name = "picture" + i };
			}
			Bar(null, 0, "Settings", "Back");
		});
		Host.Frame();
		return m;
	}

	void Move(float x) {
		probe.transform.position = new Vector3(x, 0, 0);
		// Settling frames let the trigger and the window animation finish before the test checks
		// them.
		Host.Frame(Player.Settle);
	}

	static DrawnControl Window() { return Host.Controls.Find(d => d.kind == "Window"); }

	[Fact]
	public void EnteringTheZoneSlidesInTheVideoWindowWithTheNextPicture() {
		EventManagerScene5 m = Videos(2);
		TexturesVideoWindow t = m.GetComponent<TexturesVideoWindow>();
		Assert.Equal(0f, Window().rect.width);
		Move(0);
		// Fully shown, the window is 0.8 of a 768-pixel width, 614.4 pixels.
		Assert.Equal(0.8f * 768, Window().rect.width, 2);
		Assert.Same(t.textures[0], m.escenaVideo.msg.image);
		// The watch button reports opening urlVideo.
		Player.Click("watch");
		Assert.Contains("open url: http://video.example", Host.Reports);
		Move(5);
		Assert.Equal(0f, Window().rect.width);
		Move(0);
		Assert.Same(t.textures[1], m.escenaVideo.msg.image);
		// Settings hides the window, and Back draws it again.
		Player.Click("Settings");
		Assert.Null(Window());
		Player.Click("Back");
		Assert.NotNull(Window());
	}

	[Fact]
	public void LastPictureStaysUntilBackOnTheBackgroundResetsTheIndex() {
		// With one picture, a second entry raises the index to 1 but keeps showing picture 0. Back
		// on the background resets the index to 0 without quitting.
		EventManagerScene5 m = Videos(1);
		TexturesVideoWindow t = m.GetComponent<TexturesVideoWindow>();
		Move(0);
		Move(5);
		Move(0);
		Assert.Same(t.textures[0], m.escenaVideo.msg.image);
		Assert.Equal(1, t.index);
		Player.Click("Back");
		Assert.Equal(0, t.index);
		Assert.DoesNotContain("quit", Host.Reports);
	}

	[Fact]
	public void VideoButtonsRaisePlayAndStopAndPanButtonRaisesWhileHeld() {
		// Set before the level loads so that the pan button is drawn.
		GuiPanButton2.activatePan = true;
		GUIVideo.Clicked += Record;
		GuiPanButton2.Clicked += Record;
		Load(() => {
			GUIVideo v = Add<GUIVideo>("player");
			v.style = new GUIStyle { name = "video" };
			v.posicionBoton = new Rect(0.1f, 0.1f, 0.2f, 0.1f);
			GuiPanButton2 p = Add<GuiPanButton2>("pan");
			p.style = new[] { new GUIStyle { name = "Left" } };
			p.posicionBoton = new[] { new Rect(0.5f, 0.5f, 0.1f, 0.1f), new Rect(0.5f, 0.7f, 0.1f, 0.1f) };
		});
		Host.Frame();
		Press("Button", 0);
		Press("Button", 1);
		Player.Hold("Left", 5);
		// The two button presses yield video True and then video False. Holding Left with a count
		// of 5 yields Left True five times.
		Assert.Equal(new[] { "video True", "video False", "Left True", "Left True", "Left True", "Left True", "Left True" }, events.ConvertAll(e => e.nameEvent + " " + e.stateEvent));
	}
}
