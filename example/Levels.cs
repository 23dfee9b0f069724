// The app's six levels, built as their scenes would hold them: the same objects and inspector values,
// portrait and landscape copies of each screen. Register(true) builds them with the iOS managers.
using System;
using UnityEngine;

/// <summary>
/// Register gives Host one builder per level index, from 0 for Home to 5 for Step 3. Build makes a
/// portrait (" P") and a landscape (" L") copy of each screen and stores them in two-element arrays
/// on the event manager, with index 0 for portrait and 1 for landscape.
/// </summary>
public static class Levels
{
	// The name of the link button on the authors' screen, as EventManager's handler answers it.
	public const string Link = "BELVONIA";

	/// <summary>
	/// The index of a technique is used the same way in every step. 0 is Veress and 1 is Hasson, in
	/// this array and in each row of folders.
	/// </summary>
	static readonly string[] techniques = { "Veress technique", "Hasson technique" };
	static readonly string[] equipment = { "Scalpel", "Veress needle", "Trocar", "Insufflator", "Close" };
	/// <summary>
	/// Indexed as folders[step][technique], where step runs from 0 to 2 for levels 3 to 5.
	/// </summary>
	static readonly string[][] folders = {
		new[] { "Incision/Veress", "Incision/Hasson" },
		new[] { "Insertion/Veress", "Insertion/Hasson" },
		new[] { "Insufflation/Veress", "Insufflation/Hasson" } };
	/// <summary>
	/// Holds the image sequence name of each step, in the same order as the rows of folders.
	/// </summary>
	static readonly string[] sequences = { "incision", "insertion", "insufflation" };

	public static void Register(bool iOS = false) {
		string[] names = { "Home", "Technique", "Steps", "Step 1", "Step 2", "Step 3" };
		for (int i = 0; i < names.Length; i++) {
			// The closures need this copy. C# shares one i across all passes of a for loop, so
			// capturing i would make every builder see 6.
			int level = i;
			Host.AddLevel(level, names[level], () => Build(level, iOS));
		}
	}

	static GameObject Obj(string name, GameObject parent) {
		GameObject go = new GameObject(name);
		// The null check uses Unity's bool conversion on Object, so a null parent leaves the new
		// object at the top of the hierarchy.
		if (parent) {
			go.transform.parent = parent.transform;
		}
		return go;
	}

	static T Add<T>(string name, GameObject parent) where T : Component {
		return Obj(name, parent).AddComponent<T>();
	}

	static GUIStyle[] Styles(params string[] names) {
		// Each style carries only a name and a font size of 20. Player.Find falls back to the
		// style name on its third pass, so controls without text or tooltip can still be found by
		// these names.
		return Array.ConvertAll(names, n => new GUIStyle { name = n, fontSize = 20 });
	}

	// n rects stacked downwards from (x, y), in screen fractions.
	static Rect[] Column(float x, float y, float w, float h, int n) {
		Rect[] r = new Rect[n];
		for (int i = 0; i < n; i++) {
			// Rows are 0.01 apart. For example, Column(0.3f, 0.3f, 0.4f, 0.08f, 3) gives y values
			// of 0.3, 0.39 and 0.48.
			r[i] = new Rect(x, y + i * (h + 0.01f), w, h);
		}
		return r;
	}

	/// <summary>
	/// The style names and the three rect arrays are assigned as they are given. An empty array
	/// stands for a kind of rect the bar does not use.
	/// </summary>
	static T ToolBar<T>(string name, GameObject parent, string[] styles, Rect[] images, Rect[] texts, Rect[] toggles) where T : GUIToolBar {
		T bar = Add<T>(name, parent);
		bar.style = Styles(styles);
		bar.posicionBoton = images;
		bar.posicionBotonTexto = texts;
		bar.posicionBotonToggle = toggles;
		return bar;
	}

	static GUIText Text(string name, GameObject parent, string text) {
		GUIText t = Add<GUIText>(name, parent);
		t.text = text;
		return t;
	}

	// The title and a column of buttons from at, in screen fractions.
	static GameObject Background(string o, GameObject root, string[] buttons, Vector2 at) {
		GameObject bg = Obj("Background" + o, root);
		GUIText title = Text("Title", bg, "");
		title.gameObject.AddComponent<GuiDepthText>();
		title.transform.position = new Vector3(0.05f, 0.95f, 0);
		// Each button name gets one text rect, 0.4 wide and 0.08 high. Levels 3 to 5 pass no
		// names, so they get no rects.
		ToolBar<GUIToolBar>("GuiBackground", bg, buttons, new Rect[0], Column(at.x, at.y, 0.4f, 0.08f, buttons.Length), new Rect[0]);
		return bg;
	}

	static GameObject Settings(string o, GameObject root) {
		GameObject st = Obj("Settings" + o, root);
		Text("txt Settings", st, "Settings");
		Text("txt Help", st, "Help messages");
		Text("txt Sound", st, "Background sound");
		Text("txt Language", st, "Language");
		// This bar has two styles, one text rect and two toggle rects at x 0.7, placed at y 0.2
		// and 0.27.
		ToolBar<GUIToolBar>("Segmented_Control", st, new[] { "Lang", "Toggle" }, new Rect[0],
			new[] { new Rect(0.3f, 0.5f, 0.4f, 0.08f) }, Column(0.7f, 0.2f, 0.1f, 0.06f, 2));
		GuiAnimation menu = Add<GuiAnimation>("LangMenu", st);
		// The bar gets one button per member of EstadoControl.languages, so changing that enum
		// changes this menu.
		string[] languages = Enum.GetNames(typeof(EstadoControl.languages));
		ToolBar<GUIToolBar>("LangMenuContextual", menu.gameObject, languages, new Rect[0],
			Column(0.3f, 0.6f, 0.4f, 0.06f, languages.Length), new Rect[0]);
		return st;
	}

	static GameObject Authors(string o, GameObject root) {
		GameObject au = Obj("Authors" + o, root);
		GuiTextureHit hit = Add<GuiTextureHit>("Credits hit", au);
		// The hit area is centred on the screen and covers the full width and half the height.
		hit.transform.position = new Vector3(0.5f, 0.5f, 0);
		hit.transform.localScale = new Vector3(1, 0.5f, 1);
		GuiAnimation credits = Add<GuiAnimation>("Credits", au);
		credits.startPos = Vector3.zero;
		credits.limit = new Range(0, 1);
		// Each credit line is a GUIText whose name and text are the same string.
		foreach (string s in new[] { "Authors", "Desing and animation", "Software development", "Version of the application", "ISBN", "Depósito legal", "Version id Num.", "Copyright" }) {
			Text(s, credits.gameObject, s);
		}
		// The Link constant is the only style name here, given one image rect and no text rect.
		ToolBar<GUIToolBar>("Links", au, new[] { Link }, new[] { new Rect(0.3f, 0.85f, 0.4f, 0.08f) }, new Rect[0], new Rect[0]);
		return au;
	}

	static GameObject ActionBar(string o, GameObject root, bool step) {
		GameObject ab = Obj("ActionBar" + o, root);
		ab.tag = "ActionBar";
		GUIToolBarAction bar = ToolBar<GUIToolBarAction>("Bar", ab, new[] { "ActionBar" },
			new[] { new Rect(0, 0, 0.12f, 0.06f) }, new Rect[0], new Rect[0]);
		bar.BackButton = new GUIContent("");
		bar.BackButtonPosition = new Rect(0.12f, 0, 0.6f, 0.06f);
		bar.BackStyle = new GUIStyle { name = "Back", fontSize = 20 };
		GuiAnimation menu = Add<GuiAnimation>("Menu", ab);
		// Only the step levels, 3 to 5, add the Information option.
		string[] options = step ? new[] { "Settings", "About", "Information" } : new[] { "Settings", "About" };
		ToolBar<GUIToolBar>("ActionBar Menú contextual", menu.gameObject, options, new Rect[0],
			Column(0, 0.07f, 0.4f, 0.06f, options.Length), new Rect[0]);
		return ab;
	}

	public static void Build(int level, bool iOS) {
		// Orientation, like the level 0 music and platform objects, is created without a parent,
		// outside the Android root.
		Add<OrientationScreen>("Orientation", null);
		GameObject root = Obj("Android", null);
		root.tag = "Android";
		root.AddComponent<SelectLanguageMain>().pathXml = "Languages";
		Add<MyInputs>("Inputs", root);

		// The buttons are indexed by level and are used only for levels 0 to 2.
		string[][] buttons = { new[] { "start" }, techniques, new[] { "STEP 1", "STEP 2", "STEP 3" } };
		// The managers are picked with Math.Min(level, 3). Levels 0 and 1 share the first type,
		// level 2 uses the second, which is the same type as the third, and levels 3 to 5 all use
		// the fourth.
		Type[] managers = iOS
			? new[] { typeof(EventManagerActionBar_iOS2), typeof(EventManagerActionBar_iOS2), typeof(EventManagerActionBar_iOS), typeof(EventManagerActionBar_iOS3) }
			: new[] { typeof(EventManagerActionBar2), typeof(EventManagerActionBar2), typeof(EventManagerActionBar), typeof(EventManagerActionBar3) };
		// The cast throws InvalidCastException unless the chosen type is an EventManagerActionBar.
		// Step later places Instruments on this object's parent, Managers.
		EventManagerActionBar m = (EventManagerActionBar)Obj("EventManager", Obj("Managers", root)).AddComponent(managers[Math.Min(level, 3)]);
		m.background = new GameObject[2];
		m.settings = new GameObject[2];
		m.authors = new GameObject[2];
		m.actionBar = new GameObject[2];
		// Level 1 keeps its buttons at the bottom left, clear of the model that drags turn.
		Vector2 at = level == 1 ? new Vector2(0.05f, 0.75f) : new Vector2(0.3f, 0.3f);
		for (int i = 0; i < 2; i++) {
			string o = i == 0 ? " P" : " L";
			// Levels 3 to 5 must not index buttons, because buttons[3] would throw
			// IndexOutOfRangeException.
			m.background[i] = Background(o, root, level < 3 ? buttons[level] : new string[0], at);
			m.settings[i] = Settings(o, root);
			m.authors[i] = Authors(o, root);
			m.actionBar[i] = ActionBar(o, root, level >= 3);
		}
		// Levels 0 and 1 show a single name. Later levels get a copy of techniques, so changes to
		// app_name leave the shared array alone.
		m.app_name = level < 2 ? new[] { "Laparotomy trainer" } : (string[])techniques.Clone();
		m.nameMenuOptions = new[] { "About", "Settings" };

		// Only level 0 creates the music and platform objects.
		if (level == 0) {
			GameObject music = Obj("Music", null);
			music.AddComponent<MusicManagement>().music = new AudioClip { name = "theme" };
			music.GetComponent<MusicManagement>().volume = 0.8f;
			music.AddComponent<MyUnitySingleton>();
			Add<SelectPlatform>("Platform", null);
		} else if (level == 1) {
			((dynamic)m).cameraMax = Model(root);
		} else if (level >= 3) {
			// Level 2 gets nothing beyond the common screens.
			Step(level, m, root);
		}
	}

	// The 3D model under maxCamera, and the pan buttons that move it.
	static maxCamera Model(GameObject root) {
		GameObject model = Obj("Model", root);
		GameObject body = Obj("Body", model);
		body.AddComponent<Renderer>();
		body.transform.localScale = new Vector3(2, 2, 2);
		Transform target = Obj("Target", model).transform;

		maxCamera cam = Add<maxCamera>("Main Camera", root);
		// The MainCamera tag together with a Camera component is what lets Camera.main, and so
		// Player.Show, find this camera.
		cam.gameObject.tag = "MainCamera";
		cam.gameObject.AddComponent<Camera>();
		// The camera sits 10 units back on z, facing Target at the model's origin.
		cam.transform.position = new Vector3(0, 0, -10);
		cam.target = target;
		cam.rectScreen = new Rect(0, 0.1f, 1, 0.8f);

		// The buttons' Awake comes before the background's, which saves the size they scale by.
		GameObject panObject = Obj("Pan", root);
		GuiPanButton pan = panObject.AddComponent<GuiPanButton>();
		GuiDepthTextureScale back = Add<GuiDepthTextureScale>("Pan background", panObject);
		back.positionTexture = new[] { new Rect(0.65f, 0.73f, 0.3f, 0.2f) };
		// The styles pair with the rects in order. Left is at (0.65, 0.8), Right at (0.87, 0.8),
		// Up at (0.76, 0.73), Down at (0.76, 0.87) and Reset in the middle at (0.76, 0.8). All of
		// them lie inside the background rect, which spans x 0.65 to 0.95 and y 0.73 to 0.93.
		pan.style = Styles("Left", "Right", "Up", "Down", "Reset");
		pan.posicionBoton = new[] {
			new Rect(0.65f, 0.8f, 0.08f, 0.06f), new Rect(0.87f, 0.8f, 0.08f, 0.06f), new Rect(0.76f, 0.73f, 0.08f, 0.06f),
			new Rect(0.76f, 0.87f, 0.08f, 0.06f), new Rect(0.76f, 0.8f, 0.08f, 0.06f) };
		// Where the pan buttons lie, in screen fractions from the bottom left.
		pan.transform.position = new Vector3(0.8f, 0.17f, 0);
		// The scale matches the 0.3 by 0.2 size of the background rect.
		pan.transform.localScale = new Vector3(0.3f, 0.2f, 1);
		cam.panButton = pan.transform;

		EventManagerPanCamara panManager = Add<EventManagerPanCamara>("Pan manager", root);
		panManager.camara = cam;
		panManager.panSpeed = 0.5f;
		return cam;
	}

	// A step: the equipment menu, the messages, the instrument and its actions, the image sequences.
	static void Step(int level, EventManagerActionBar m, GameObject root) {
		// Levels 3, 4 and 5 become steps 0, 1 and 2.
		int step = level - 3;
		// Both the portrait and the landscape background get their own hit area, context menu and
		// equipment menu.
		foreach (GameObject bg in m.background) {
			GuiTextureHit hit = Add<GuiTextureHit>("Menu hit", bg);
			hit.transform.position = new Vector3(0.85f, 0.65f, 0);
			hit.transform.localScale = new Vector3(0.3f, 0.4f, 1);
			GUIMenuContextual context = Add<GUIMenuContextual>("Context menu", bg);
			context.style = new GUIStyle { name = "MenuContextual" };
			context.posicionBoton = new Rect(0.85f, 0.07f, 0.15f, 0.06f);
			GuiAnimation menu = Add<GuiAnimation>("Equipment menu", bg);
			menu.tag = "MenuContextual";
			menu.startPos = new Vector3(1, 0, 0);
			menu.limit = new Range(-0.3f, 0.3f);
			// The equipment image rects sit at x 0.7 and y 0.15, 0.25, 0.35 and 0.45.
			ToolBar<GUIToolBar>("Menú contextual", menu.gameObject, equipment, Column(0.7f, 0.15f, 0.3f, 0.09f, 4), new Rect[0], new Rect[0]);
		}

		GuiWindowMsg message = Add<GuiWindowMsg>("Message", root);
		message.gameObject.AddComponent<MensajesInfo>().infoMsg = new string[0];
		// The message window has four possible rects, each centred horizontally and starting at y
		// 0.3.
		message.postionWindows = new[] { new Rect(0.1f, 0.3f, 0.8f, 0.3f), new Rect(0.2f, 0.3f, 0.6f, 0.3f), new Rect(0.1f, 0.3f, 0.8f, 0.4f), new Rect(0.2f, 0.3f, 0.6f, 0.4f) };
		message.gs_button = new GUIStyle { name = "OK" };
		message.gs_window = new GUIStyle { name = "Window" };
		message.gs_label = new GUIStyle { name = "Message", fontSize = 20 };
		FadeGUI fade = Add<FadeGUI>("Equipment text", root);

		GameObject scene = Obj("Scene", root);
		GameObject[] views = new GameObject[2];
		// The two step views, portrait and landscape, are passed both to the instrument manager
		// and, through s.objetoEscena, to the event manager.
		for (int i = 0; i < 2; i++) {
			views[i] = Obj(i == 0 ? "Step view P" : "Step view L", scene);
			Add<GuiDepthTexture>("Equipment picture", views[i]).positionTexture = new[] { new Rect(0.05f, 0.1f, 0.2f, 0.1f) };
			AnimacionGUI sequence = Add<AnimacionGUI>("Sequence", views[i]);
			sequence.gameObject.AddComponent<GuiTextureHit>();
			sequence.gameObject.AddComponent<GuiDepthTexture>().positionTexture = new[] { new Rect(0, 0.2f, 1, 0.6f) };
			sequence.transform.position = new Vector3(0.5f, 0.5f, 0);
			sequence.transform.localScale = new Vector3(1, 0.6f, 1);
			sequence.estado = AnimacionGUI.State.Stop;
			// Steps 0 and 1 set cargaInicial to true, and step 2 sets it to false.
			sequence.cargaInicial = step < 2;
			// Each view starts on the Veress folder of its step, while the instrument manager
			// receives the folders of both techniques.
			sequence.Folder = folders[step][0];
			sequence.imageSequenceName = sequences[step];
		}

		Instrumento instrument = Add<Instrumento>("Instrument", scene);
		instrument.tag = "tagTrigger";
		instrument.gameObject.AddComponent<Collider>();
		// The limits span x from -1 to 1 and y from -8 to 0. In step 2 the trigger zone is placed
		// at y -5, inside this range.
		instrument.m_limites = new Rect(-1, -8, 2, 8);
		Insuflar insufflate = Add<Insuflar>("Insuflar", instrument.gameObject);
		insufflate.Cable = new GameObject[0];
		Add<Insercion>("Insercion", instrument.gameObject);
		Add<Cortar>("Cortar", instrument.gameObject).positionY = new[] { 0, 0.5f };

		// Instruments is placed on Managers, the parent of the EventManager object.
		EventManagerInstrumentos5 instruments = Add<EventManagerInstrumentos5>("Instruments", m.transform.parent.gameObject);
		instruments.instrumento = instrument;
		instruments.objetoEscena = views;
		instruments.folder = folders[step];
		// Both techniques use the same sequence name. Only the folder tells them apart.
		instruments.nameAnim = new[] { sequences[step], sequences[step] };
		instruments.equipment = new[] { new Texture { name = "Veress kit" }, new Texture { name = "Hasson kit" } };

		// Only level 5 gets the trigger zone, the cables and the insufflator gauge.
		if (step == 2) {
			TriggerZone zone = Add<TriggerZone>("Trigger zone", scene);
			zone.gameObject.AddComponent<Collider>();
			zone.transform.position = new Vector3(0, -5, 0);
			insufflate.eventManager = m;
			// This replaces the empty array set above. The cables follow the technique order,
			// Veress first and then Hasson.
			insufflate.Cable = new[] { Obj("Cable Veress", scene), Obj("Cable Hasson", scene) };
			insufflate.minAnim = 48;
			AnimacionGUI gauge = Add<AnimacionGUI>("Insufflator", scene);
			gauge.cargaInicial = false;
			gauge.estado = AnimacionGUI.State.Stop;
			gauge.frameLength = 13;
			gauge.Folder = "Gauge";
			gauge.imageSequenceName = "gauge";
			GUIToolRepeat buttons = gauge.gameObject.AddComponent<GUIToolRepeat>();
			buttons.style = Styles("+", "-");
			// The four rects repeat the + and - pair twice.
			buttons.posicionBoton = new[] { new Rect(0.1f, 0.85f, 0.15f, 0.08f), new Rect(0.3f, 0.85f, 0.15f, 0.08f), new Rect(0.1f, 0.85f, 0.15f, 0.08f), new Rect(0.3f, 0.85f, 0.15f, 0.08f) };
			buttons.seconds = 0.3f;
			insufflate.insuflador = gauge.gameObject;
			// The gauge is built inactive and can be reached through insufflate.insuflador.
			gauge.gameObject.SetActive(false);
		}

		// These members are bound at run time against the concrete manager type, and a missing one
		// throws RuntimeBinderException while the level is built.
		dynamic s = m;
		s.objetoEscena = views;
		// NextLevel moves 3 to 4 and 4 to 5, and 5 returns to 2, the Steps screen.
		s.NextLevel = level == 5 ? 2 : level + 1;
		s.guiWindowMsg = message;
		// indexMsg is 0, 2 or 4 for steps 0, 1 and 2.
		s.indexMsg = 2 * step;
		s.EquipmentText = fade;
	}
}
