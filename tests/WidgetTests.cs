// Touch input, platform and persistence, shared state and the drawing widgets, run in the loop.
using System;
using UnityEngine;
using Xunit;

public class WidgetTests : EngineTest
{
	// Draws a health bar each way and a volume slider, as an options screen would.
	class Gauge : MonoBehaviour
	{
		/// <summary>
		/// volume is the slider's value in 0 to 100; result holds what SliderHelper returned on the
		/// last OnGUI.
		/// </summary>
		public float volume = 50, result;

		void OnGUI() {
			Texture empty = new Texture { name = "empty" }, full = new Texture { name = "full" };
			// At fill 0.25 of a 200-wide bar, the full texture covers 50 from x 10 and the empty
			// one the other 150 from x 60.
			GUIHelper.DrawHealthBar(new Rect(10, 20, 200, 30), 0.25f, empty, full);
			GUIHelper.DrawHealthBar(new Rect(10, 100, 30, 200), 0.5f, empty, full, false);
			// Only one vertical pair of textures appears in the drawn list for these two vertical
			// calls.
			GUIHelper.DrawHealthBar(new Rect(10, 100, 30, 200), 0.5f, empty, null);
			result = GUIHelper.SliderHelper(new Rect(0.1f, 0.5f, 0.5f, 0.05f), "Volume", ref volume, 0, 100, true);
		}
	}

	/// <summary>
	/// Each drawn control becomes its text, style and depth, so list comparisons check draw order
	/// as well.
	/// </summary>
	static string[] Drawn() { return Host.Controls.ConvertAll(c => c + " " + c.style + " " + c.depth).ToArray(); }

	static T Textured<T>(string name, int depth, params Rect[] at) where T : GuiDepthTexture {
		T t = Add<T>(name);
		t.guiTexture.texture = new Texture { name = name };
		t.guiDepth = depth;
		t.positionTexture = at;
		return t;
	}

	[Fact]
	public void MyInputsHandlerAnswersFromTouchesInMovilMode() {
		MyInputsHandler.setPlatform(MyInputsHandler.plataformas.movil);
		// speed scales touch movement: a touch moved by (4, 10) reads Mouse X 2 and Mouse Y 5.
		MyInputsHandler.speed = 0.5f;
		Vector2 a = new Vector2(300, 500), b = new Vector2(500, 500), c = new Vector2(400, 800), x = new Vector2(20, 0);
		Host.Touch(a);
		Host.Frame();
		Assert.True(MyInputsHandler.GetButtonDown("Seleccionar"));
		Assert.False(MyInputsHandler.GetButtonDown("Cancelar") || MyInputsHandler.GetMouseButton(0));
		Host.Touch(a + new Vector2(4, 10));
		Host.Frame();
		Assert.Equal(2f, MyInputsHandler.GetAxis("Mouse X"));
		Assert.Equal(5f, MyInputsHandler.GetAxis("Mouse Y"));
		Assert.True(MyInputsHandler.GetMouseButton(0) && MyInputsHandler.GetMouseButton(2));
		// One touch reports mouse buttons 0 and 2, two touches Fire1, and three Fire2; the next
		// frame with one fewer touch reports the matching button up.
		Host.Touch(a, b);
		Host.Frame();
		Assert.True(MyInputsHandler.GetButtonDown("Fire1"));
		Assert.False(MyInputsHandler.GetMouseButton(0));
		Host.Touch(a + x, b);
		Host.Frame();
		Assert.True(MyInputsHandler.GetButton("Fire1"));
		Host.Touch(a + x, b, c);
		Host.Frame();
		Assert.True(MyInputsHandler.GetButtonDown("Fire2"));
		Assert.False(MyInputsHandler.GetMouseButton(1));
		Host.Touch(a, b, c);
		Host.Frame();
		Assert.True(MyInputsHandler.GetMouseButton(1));
		Host.Touch(a, b);
		Host.Frame();
		Assert.True(MyInputsHandler.GetButtonUp("Fire2"));
		Host.Touch(a);
		Host.Frame();
		Assert.True(MyInputsHandler.GetButtonUp("Fire1"));
		Host.Touch(c - x, c + x);
		Host.Frame();
		// The first reading of the pinch is not checked; spreading the touches from 40 to 80 apart
		// then reads 2, and back to 40 reads -2.
		MyInputsHandler.GetAxis("Mouse ScrollWheel");
		Host.Touch(c - x * 2, c + x * 2);
		Host.Frame();
		Assert.Equal(2f, MyInputsHandler.GetAxis("Mouse ScrollWheel"), 4);
		Host.Touch(c - x, c + x);
		Host.Frame();
		Assert.Equal(-2f, MyInputsHandler.GetAxis("Mouse ScrollWheel"), 4);
		Host.Touch();
		Host.Frame(2);
		Assert.False(MyInputsHandler.GetButtonUp("Seleccionar"));
		// A single touch shortly after all touches are lifted reports Cancelar down.
		Host.Touch(a);
		Host.Frame();
		Assert.True(MyInputsHandler.GetButtonDown("Cancelar"));
		// After 20 idle frames, a two-finger touch alone gives no CancelarAux; it comes when the
		// two-finger touch follows a single touch.
		Host.Frame(20);
		Host.Touch(a, b);
		Host.Frame();
		Assert.False(MyInputsHandler.GetButtonDown("CancelarAux"));
		Host.Touch(a);
		Host.Frame();
		Host.Touch(a, b);
		Host.Frame();
		Assert.True(MyInputsHandler.GetButtonDown("CancelarAux"));
	}

	[Fact]
	public void MyInputsHandlerPassesInputOnInEditorMode() {
		MyInputsHandler.setPlatform(MyInputsHandler.plataformas.editor);
		Host.MouseButton(1, true);
		Host.Touch(new Vector2(100, 100));
		Host.Scroll(0.5f);
		Host.Frame();
		Assert.True(MyInputsHandler.GetMouseButton(1) && MyInputsHandler.GetButtonDown("Fire2") && MyInputsHandler.GetButton("Fire1"));
		Assert.Equal(0.5f, MyInputsHandler.GetAxis("Mouse ScrollWheel"));
		Host.MouseButton(1, false);
		Host.Touch(new Vector2(110, 100));
		Host.Frame();
		// In editor mode a 10-pixel pointer move reads Mouse X 1.
		Assert.Equal(1f, MyInputsHandler.GetAxis("Mouse X"), 4);
		Assert.True(MyInputsHandler.GetButtonUp("Fire2"));
	}

	[Fact]
	public void SelectPlatformLeavesTheChosenObjectAndTheSingletonOutlivesLevelLoads() {
		GameObject iPad = null, android = null;
		Action scene = () => {
			iPad = new GameObject("iPad");
			iPad.tag = "iPad";
			android = new GameObject("Android");
			android.tag = "Android";
			// Level 0 chooses Android, level 1 the iPad.
			Add<SelectPlatform>("platform").resol = (SelectPlatform.Resolucion)Application.loadedLevel;
			Add<MyUnitySingleton>("music");
		};
		// Level 1 uses the same scene builder, so loading it creates a new platform object and a
		// second MyUnitySingleton.
		Host.AddLevel(1, "next", scene);
		Load(scene);
		MyUnitySingleton first = MyUnitySingleton.Instance;
		Assert.False(iPad.activeSelf);
		Assert.True(android.activeSelf);
		Application.LoadLevel(1);
		Host.Frame(2);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(iPad.activeSelf);
		Assert.False(android.activeSelf);
		// The instance made on level 0 survives the load, and only one object with
		// MyUnitySingleton remains.
		Assert.Same(first, MyUnitySingleton.Instance);
		Assert.Single(Host.Objects, o => o.GetComponent<MyUnitySingleton>() != null);
	}

	[Fact]
	public void EstadoControlKeepsWhatEachOverloadSetsUntilReset() {
		int step, tec;
		bool help, sound;
		EstadoControl.languages lang;
		EstadoControl.setState(0, 0, false, false, EstadoControl.languages.Frances);
		// Each shorter overload sets only the leading fields; language and sound keep what the
		// longer calls set.
		EstadoControl.setState(0, 0, false, true);
		EstadoControl.setState(0, 0, true);
		EstadoControl.setState(new object[] { 0, 1 });
		EstadoControl.setState(2);
		EstadoControl.getState(out step, out tec, out help, out sound, out lang);
		Assert.Equal(new object[] { 2, 1, true, true, EstadoControl.languages.Frances }, new object[] { step, tec, help, sound, lang });
		// reset brings step and technique to 0 and help and sound to true.
		EstadoControl.reset();
		EstadoControl.getState(out step, out tec, out help, out sound);
		Assert.Equal(new object[] { 0, 0, true, true }, new object[] { step, tec, help, sound });
	}

	[Fact]
	public void DepthWidgetsDrawTheirTextureOrTextWhereTheirFieldsSay() {
		GuiDepthTexture plain = null;
		GuiDepthText title = null;
		GuiLabelText label = null;
		Load(() => {
			// The screen here is 768 by 1024: the rect (0.1, 0.2, 0.5, 0.25) is drawn at (76.8,
			// 204.8, 384, 256).
			plain = Textured<GuiDepthTexture>("plain", 1, new Rect(0.1f, 0.2f, 0.5f, 0.25f));
			// Two rects: the first is drawn in portrait, the second after Host.Rotate.
			Textured<GuiDepthTexture2>("turning", 2, new Rect(0, 0, 0.5f, 0.5f), new Rect(0.5f, 0, 0.5f, 0.5f));
			GuiDepthTexture3 moving = Textured<GuiDepthTexture3>("moving", 3, new Rect(0, 0.5f, 0.25f, 0.25f), new Rect(0.5f, 0.5f, 0.25f, 0.25f));
			// speed times position shifts the rect by 0.2 of the width right and 0.1 of the height
			// up, from (0, 512) to (153.6, 409.6).
			moving.speed = 0.1f;
			moving.transform.position = new Vector3(2, 1, 0);
			GuiDepthTextureAnim anim = Add<GuiDepthTextureAnim>("anim");
			anim.guiTexture.texture = new Texture { name = "anim" };
			anim.guiDepth = 4;
			anim.positionTexture = new Rect(0, 0, 0.25f, 0.25f);
			anim.isAnimated = true;
			anim.transform.position = new Vector3(0.5f, -0.25f, 0);
			title = Add<GuiDepthText>("title");
			title.guiText.text = "Hello";
			title.guiDepth = 5;
			title.transform.position = new Vector3(0.1f, 0.8f, 0);
			label = Add<GuiLabelText>("label");
			label.text = "Note";
			label.position = new Rect(0.5f, 0.75f, 0.5f, 0.25f);
			label.guiStyle = new GUIStyle { name = "note", fontSize = 20 };
		});
		Host.Frame();
		Assert.Equal(new[] {
			"Texture 'plain' (76.8, 204.8, 384, 256)  1",
			"Texture 'turning' (0, 0, 384, 512)  2",
			"Texture 'moving' (153.6, 409.6, 192, 256)  3",
			"Texture 'anim' (384, 256, 192, 256)  4",
			"Label 'Hello' (76.8, 204.8, 768, 256)  5",
			"Label 'Note' (384, 768, 384, 256) note 0" }, Drawn());
		// The widgets disable the engine's own text and texture, so only their OnGUI drawing
		// appears.
		Assert.False(title.guiText.enabled || plain.guiTexture.enabled);
		Assert.Equal(19, label.guiStyle.fontSize);
		// Deactivated, plain is absent from the second drawn list.
		plain.Activate = false;
		title.setText("Bye");
		// After rotation the screen is 1024 by 768, so the moving texture lands at (512 + 204.8,
		// 384 - 76.8).
		Host.Rotate();
		Host.Frame();
		Assert.Equal(new[] {
			"Texture 'turning' (512, 0, 512, 384)  2",
			"Texture 'moving' (716.8, 307.2, 256, 192)  3",
			"Texture 'anim' (512, 192, 256, 192)  4",
			"Label 'Bye' (102.4, 153.6, 1024, 192)  5",
			"Label 'Note' (512, 576, 512, 192) note 0" }, Drawn());
	}

	[Fact]
	public void GUIHelperDrawsBarsAndSliderAndScalesFonts() {
		Gauge g = null;
		Load(() => g = Add<Gauge>("gauge"));
		Host.Frame();
		Assert.Equal(new[] {
			"Texture 'empty' (60, 20, 150, 30)  0",
			"Texture 'full' (10, 20, 50, 30)  0",
			"Texture 'empty' (10, 200, 30, 100)  0",
			"Texture 'full' (10, 100, 30, 100)  0",
			"Label 'Volume 50 %' (76.8, 460.8, 384, 51.2)  0",
			"Slider '50' (76.8, 512, 384, 51.2)  0" }, Drawn());
		// The touch is three quarters along the slider and at its vertical middle (512 + 25.6),
		// with touch y counted up from the bottom of the 1024-high screen.
		Host.Touch(new Vector2(76.8f + 384 * 0.75f, 1024 - 537.6f));
		Host.Frame(2);
		Assert.Equal(0.75f, g.result, 4);
		Assert.Equal("Label 'Volume 75 %' (76.8, 460.8, 384, 51.2)  0", Drawn()[4]);
		GuiTextFontsize text = null;
		Action scene = () => {
			text = Add<GuiTextFontsize>("text");
			text.guiText.fontSize = 20;
		};
		Load(scene);
		Assert.Equal(19, text.guiText.fontSize);
		Host.Rotate();
		Load(scene);
		// The same font size of 20 becomes 19 in portrait and 17 after rotation.
		Assert.Equal(17, text.guiText.fontSize);
	}

	[Fact]
	public void HitTestLookAtAndArgsManagerAnswer() {
		GuiTextureHit hit = null;
		transformLookAt eye = null;
		Load(() => {
			hit = Add<GuiTextureHit>("button");
			// The button covers a quarter of the screen around (0.25, 0.25), so a touch at (100,
			// 100) hits and one at (600, 900) does not.
			hit.transform.position = new Vector3(0.25f, 0.25f, 0);
			hit.transform.localScale = new Vector3(0.5f, 0.5f, 1);
			eye = Add<transformLookAt>("eye");
			eye.target = new GameObject("target").transform;
			eye.target.position = new Vector3(3, 0, 0);
		});
		Host.Touch(new Vector2(100, 100));
		Host.Frame();
		Assert.True(hit.HitTest());
		// The eye turns toward the target at (3, 0, 0), so its forward vector is Vector3.right.
		Assert.Equal(Vector3.right, eye.transform.forward);
		Host.Touch(new Vector2(600, 900));
		Host.Frame();
		Assert.False(hit.HitTest());
		MyEventArgsManager m = new MyEventArgsManager();
		MyEventArgs got = null;
		m.Clicked += (s, e) => got = e;
		m.CreateMyEventArgs(true, "Play", 3);
		Assert.Equal("Button Play with index: 3 State: True", got.ToString());
	}
}
