// The first manager family, EManager and the scene switcher, built as their scenes hold them and
// driven through the toolbars' buttons.
using System;
using UnityEngine;
using Xunit;

public class ManagerTests : EngineTest
{
	/// <summary>
	/// Static so that Menu, which runs inside the level build, can hand the credits animation to
	/// the test that reads it after Load.
	/// </summary>
	static GuiAnimation credits;

	// Stands for the instruments' actions, which raise Finished at the end of their sequence.
	class Finisher : Accion
	{
		/// <summary>
		/// Raises the completion event with state true and this action's m_name.
		/// </summary>
		public void Finish() { CreateMyEventArgs(true, m_name); }
	}

	// Image buttons report the first names, text buttons the next ones; toggles take the rest.
	static T Bar<T>(int images, int texts, int toggles, params string[] names) where T : GUIToolBar {
		// Styles follow names in order, and the three kinds fill consecutive rows. For example,
		// Bar(1, 0, 2, "authors", "toggle") puts the authors image in row 0 and toggles in rows 1
		// and 2, and only the first toggle gets a name.
		T bar = Add<T>("toolbar");
		bar.style = Array.ConvertAll(names, n => new GUIStyle { name = n });
		bar.posicionBoton = Rows(0, images);
		bar.posicionBotonTexto = Rows(images, texts);
		bar.posicionBotonToggle = Rows(images + texts, toggles);
		return bar;
	}

	static Rect[] Rows(int first, int count) {
		Rect[] r = new Rect[count];
		for (int i = 0; i < count; i++) {
			// Each row is 0.05 high and placed 0.06 apart, so neighbouring buttons leave a 0.01
			// gap. Row i of a kind starts after the earlier kinds' rows.
			r[i] = new Rect(0.8f, 0.06f * (first + i), 0.2f, 0.05f);
		}
		return r;
	}

	// The manager starts before the OrientationScreen: CheckBackground hands it the portrait screens.
	static T Manager<T>() where T : EventManager {
		T m = Add<T>("manager");
		m.background = Pair("background");
		m.settings = Pair("settings");
		m.authors = Pair("authors");
		Add<OrientationScreen>("orientation");
		return m;
	}


	static void Menu() {
		EventManager m = Manager<EventManager>();
		// The credits sit under the first authors screen with a hit area, start at y 0.5 and are
		// limited to the 0 to 1 range.
		credits = Add<GuiAnimation>("credits", m.authors[0]);
		credits.gameObject.AddComponent<GuiTextureHit>();
		credits.startPos = new Vector3(0.5f, 0.5f, 0);
		credits.limit = new Range(0, 1);
		Bar<GUIToolBar>(0, 3, 0, "Step One", "Step Two", "Step Three");
		Bar<GUIToolBar>(1, 0, 2, "authors", "toggle").offsetX = -0.4f;
	}

	static T Step<T>(params string[] equipment) where T : EventManager3 {
		T m = Manager<T>();
		GameObject scene = new GameObject("scene");
		m.objetoEscena = Pair("model");
		// Both model objects go under one "scene" parent.
		m.objetoEscena[0].transform.parent = m.objetoEscena[1].transform.parent = scene.transform;
		Add<GuiTextureHit>("menu", m.background[0]);
		Add<GuiDepthText>("title", m.background[0]);
		m.nameBG = new[] { "Open", "Laparoscopic" };
		m.EquipmentText = Add<FadeGUI>("fade");
		m.guiWindowMsg = Add<GuiWindowMsg>("window");
		m.guiWindowMsg.gs_button = m.guiWindowMsg.gs_label = m.guiWindowMsg.gs_window = new GUIStyle();
		// All four window positions are the same rectangle.
		m.guiWindowMsg.postionWindows = new Rect[4];
		for (int i = 0; i < 4; i++) {
			m.guiWindowMsg.postionWindows[i] = new Rect(0.1f, 0.3f, 0.6f, 0.4f);
		}
		// Sixteen numbered messages keep the indexes the tests expect (8, 9 and 0) in range, and
		// their text shows which one is open.
		string[] msgs = new string[16];
		for (int i = 0; i < 16; i++) {
			msgs[i] = "msg " + i;
		}
		m.guiWindowMsg.gameObject.AddComponent<MensajesInfo>().infoMsg = msgs;
		Bar<GUIToolBar>(0, equipment.Length, 0, equipment);
		return m;
	}

	static bool Shown(string text) { return Host.Controls.Exists(c => c.text == text); }

	[Fact]
	public void EventManagerStepButtonsOpenLevelsTwoToFour() {
		// Only levels 2 and 4 exist at first. Step Two logs that level 3 is missing and stays at
		// level 0, and the step buttons then open levels 2, 3 and 4 once level 3 is added.
		Host.AddLevel(2, "one", Menu);
		Host.AddLevel(4, "three", Menu);
		Load(Menu);
		Host.Frame();
		Player.Click("Step Two");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Contains("log: levelIndex : 3 no existe", Host.Reports);
		Host.AddLevel(3, "two", Menu);
		Player.Click("Step One");
		Assert.Equal(2, Application.loadedLevel);
		Player.Click("Step Two");
		Assert.Equal(3, Application.loadedLevel);
		Player.Click("Step Three");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(1, EstadoControl.ContStep);
	}

	[Fact]
	public void EventManagerStoresTogglesAndScrollsAuthorsOnDrag() {
		Load(Menu);
		Host.Frame();
		// "toggle" names only the first toggle. The second has no style name, so Press selects it
		// as the Toggle at index 1.
		Player.Click("toggle");
		Press("Toggle", 1);
		Assert.True(EstadoControl.HelpActivate && EstadoControl.SoundActivate);
		Player.Click("toggle");
		Assert.False(EstadoControl.HelpActivate);
		Assert.True(EstadoControl.SoundActivate);
		Player.Click("authors");
		Assert.True(credits.gameObject.activeInHierarchy);
		Player.At("credits");
		// A 100-pixel drag is expected to move the credits from their start y of 0.5 to 0.6.
		Player.Drag(0, 100, 10);
		Assert.Equal(0.6, credits.transform.position.y, 4);
	}

	[Fact]
	public void EventManager2TechniqueButtonsSetTheTechniqueAndOpenLevelTwo() {
		// The same builder is loaded twice at level 1, so each technique button is tried from a
		// fresh scene.
		Action scene = () => {
			Manager<EventManager2>();
			Bar<GUIToolBar>(0, 2, 0, "Open", "Laparoscopic");
		};
		Host.AddLevel(2, "step", () => {});
		Load(scene, 1);
		Host.Frame();
		Player.Click("Laparoscopic");
		Assert.Equal(1, EstadoControl.ContTec);
		Assert.Equal(2, Application.loadedLevel);
		Load(scene, 1);
		Host.Frame();
		Player.Click("Open");
		Assert.Equal(0, EstadoControl.ContTec);
	}

	[Fact]
	public void EventManager3ShowsHelpChecksEquipmentAndAfterTheFinishOpensNextLevel() {
		// Sets the state this test needs, under which the first frame shows msg 8.
		EstadoControl.setState(0, 0, true, false);
		Host.AddLevel(4, "next", () => {});
		EventManager3 m = null;
		Finisher cut = null;
		Load(() => {
			m = Step<EventManager3>("Trocar", "Scalpel");
			m.NextLevel = 4;
			cut = Add<Finisher>("cut");
		}, 3);
		Host.Frame();
		Assert.True(Shown("msg 8"));
		Player.Click("OK");
		Assert.False(Shown("msg 8"));
		// Trocar shows the "not needed" text and no OK window. Scalpel shows its name and msg 9.
		// OK keeps level 3 until the Finisher raises its event, after which msg 0 appears and OK
		// opens NextLevel 4.
		Player.Click("Trocar");
		Assert.Equal("Trocar is not needed for this step", m.EquipmentText.guiText.text);
		Assert.False(Shown("OK"));
		Player.Click("Scalpel");
		Assert.Equal("Scalpel", m.EquipmentText.guiText.text);
		Assert.True(Shown("msg 9"));
		Player.Click("OK");
		Assert.Equal(3, Application.loadedLevel);
		cut.Finish();
		Host.Frame();
		Assert.True(Shown("msg 0"));
		Player.Click("OK");
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void EventManager5LogsPlusAndMinusAndChecksOtherNames() {
		EventManager5 m = null;
		// The + and - buttons are logged with indexes 4 and 5, while any other name is checked as
		// equipment.
		Load(() => m = Step<EventManager5>("+", "-", "Scalpel"), 3);
		Host.Frame();
		Player.Click("+");
		Player.Click("-");
		Player.Click("Scalpel");
		Assert.Contains("log: Button + with index: 4 State: True", Host.Reports);
		Assert.Contains("log: Button - with index: 5 State: True", Host.Reports);
		Assert.Equal("Scalpel", m.EquipmentText.guiText.text);
	}

	[Fact]
	public void EManagerTogglesTheBarOtherNamesCloseItAndBackLeaves() {
		GuiAnimation bar = null;
		Action scene = () => {
			Add<EManager>("manager");
			GameObject actionBar = new GameObject("action bar");
			// The bar is parented under an object tagged ActionBar.
			actionBar.tag = "ActionBar";
			bar = Add<GuiAnimation>("bar", actionBar);
			Bar<GUIToolBar>(0, 3, 0, "ActionBar", "Other", "Back");
		};
		// Level 0 gets the same scene, so the first Back from level 2 lands at level 0 and the
		// second Back reports quit.
		Host.AddLevel(0, "menu", scene);
		Load(scene, 2);
		Host.Frame();
		Player.Click("ActionBar");
		Assert.True(bar.state);
		Assert.Equal(Vector3.zero, bar.transform.position);
		Player.Click("ActionBar");
		Assert.False(bar.state);
		Player.Click("ActionBar");
		Player.Click("Other");
		Assert.False(bar.state);
		Assert.Equal(new Vector3(-1, 0, 0), bar.transform.position);
		Player.Click("Other");
		Assert.False(bar.state);
		Player.Click("Back");
		Assert.Equal(0, Application.loadedLevel);
		Assert.DoesNotContain("quit", Host.Reports);
		Player.Click("Back");
		Assert.Contains("quit", Host.Reports);
	}

	[Fact]
	public void SceneControlStartsOnTheCurrentStepAndOpensTheLevelOfItsIndex() {
		// The stored state of 1 makes Scene B, index 1, the checked toggle on start. Clicking
		// Scene B logs that level 1 is missing and stays at level 4, while Scene C opens level 2.
		EstadoControl.setState(1);
		Host.AddLevel(2, "step", () => {});
		Load(() => {
			Manager<EventManager>();
			Bar<GUIToolBarSceneControl>(0, 0, 3, "Scene A", "Scene B", "Scene C").toogleGroup = true;
		}, 4);
		Host.Frame();
		Assert.Equal(new[] { false, true, false }, Toggles());
		Player.Click("Scene B");
		Assert.Equal(new[] { false, true, false }, Toggles());
		Assert.Contains("log: levelIndex : 1 no existe", Host.Reports);
		Assert.Equal(4, Application.loadedLevel);
		Player.Click("Scene C");
		Assert.Equal(2, Application.loadedLevel);
	}
}
