// J8: rotating the screen in the example's levels and in a scene with CorrectStartPosition;
// J15: the app's flow under the iOS managers.
using UnityEngine;
using Xunit;

public class RotationTests : EngineTest
{
	/// <summary>
	/// Reads activeSelf of the named object through StepTests' lookup.
	/// </summary>
	static bool Active(string name) { return StepTests.Get<Transform>(name).gameObject.activeSelf; }

	static Vector2 Centre(Rect r) { return new Vector2(r.x + r.width / 2, r.y + r.height / 2); }

	static Rect Drawn(string name) {
		// A control is looked up by its name first, then by its kind. For example, the pan texture
		// is found by the kind "Texture".
		DrawnControl d = Player.Find(name) ?? Host.Controls.Find(c => c.kind == name);
		return d.rect;
	}

	[Fact]
	public void ManagersSwapTheirObjectsAndThePanButtonsFollowTheTexture() {
		Levels.Register();
		Host.LoadLevel(1);
		Host.Frame(Player.Settle);
		// The first rotation lands on a width of 1024 and the " L" objects, the second on 768 and
		// the " P" ones.
		foreach (int width in new[] { 1024, 768 }) {
			Player.Rotate();
			string o = width > 768 ? " L" : " P", other = width > 768 ? " P" : " L";
			Assert.True(Active("Background" + o) && Active("ActionBar" + o));
			Assert.False(Active("Background" + other) || Active("ActionBar" + other));
			Rect t = Drawn("Texture");
			// The texture keeps 340.8 by 128 pixels, with its right edge at 95% of the width and
			// its top at 73% of the height. For example, at width 1024 it starts at x = 972.8 -
			// 340.8 = 632.
			Assert.Equal(new Rect(width * 0.95f - 340.8f, Screen.height * 0.73f, 340.8f, 128).ToString(), t.ToString());
			Vector2 c = Centre(t), left = Centre(Drawn("Left")), right = Centre(Drawn("Right"));
			Vector2 up = Centre(Drawn("Up")), down = Centre(Drawn("Down"));
			Assert.Equal(c.ToString(), Centre(Drawn("Reset")).ToString());
			Assert.True(left.x < c.x && c.x < right.x && up.y < c.y && c.y < down.y);
			// The pan buttons form a cross around the texture's centre, and Reset sits on that
			// centre, in either orientation.
			Assert.Equal(new[] { c.y, c.y, c.x, c.x }, new[] { left.y, right.y, up.x, down.x }, (a, b) => System.Math.Abs(a - b) < 0.01f);
		}

		// In level 3, choosing the scalpel and dragging Sequence up 300 pixels leads OK to level
		// 4, and a later rotation brings back the portrait step view.
		Host.LoadLevel(3);
		Host.Frame(Player.Settle);
		Player.Click("MenuContextual");
		Player.Click("Scalpel");
		Player.Rotate();
		Assert.True(Active("Step view L") && Active("Background L"));
		Assert.False(Active("Step view P") || Active("Background P"));
		Player.At("Sequence");
		Player.Drag(0, -300, 40);
		Player.Click("OK");
		Assert.Equal(4, Application.loadedLevel);
		Player.Rotate();
		Assert.True(Active("Step view P") && !Active("Step view L"));
	}

	[Fact]
	public void IOSManagersRunTheAppsFlow() {
		// A static flag, cleared so that a value left from an earlier test cannot satisfy the
		// later assertion.
		Instrumento.m_seleccionado = false;
		Levels.Register(true);
		Host.LoadLevel(0);
		Host.Frame(Player.Settle);
		Player.Click("ActionBar");
		Player.Click("About");
		Assert.True(Active("Authors P") && !Active("Background P"));
		Player.Click("Back");
		Player.Click("start");
		Player.Click("Hasson technique");
		Assert.Equal(1, EstadoControl.ContTec);
		Player.Click("STEP 1");
		Player.Click("MenuContextual");
		// The Trocar choice leaves the flag false, and the scalpel sets it.
		Player.Click("Trocar");
		Assert.False(Instrumento.m_seleccionado);
		Player.Click("MenuContextual");
		Player.Click("Scalpel");
		Assert.True(Instrumento.m_seleccionado);
		Player.At("Sequence");
		Player.Drag(0, -300, 40);
		Player.Click("OK");
		Assert.Equal(4, Application.loadedLevel);
	}

	// A logo kept at its pixel size, and the start button of each orientation's screen centred on it.
	[Fact]
	public void StartButtonIsCentredOnTheRescaledTextureAfterARotation() {
		GuiDepthTextureScale logo = null;
		Load(() => {
			Add<OrientationScreen>("orientation");
			logo = Add<GuiDepthTextureScale>("logo");
			logo.positionTexture = new[] { new Rect(0.6f, 0.1f, 0.3f, 0.2f) };
			EventManager m = Add<EventManager>("manager");
			m.background = new GameObject[2];
			m.settings = new[] { new GameObject("settings P"), new GameObject("settings L") };
			m.authors = new[] { new GameObject("authors P"), new GameObject("authors L") };
			// Each of the two backgrounds is a start toolbar whose CorrectStartPosition shares the
			// one logo.
			for (int i = 0; i < 2; i++) {
				GUIToolBar bar = Add<GUIToolBar>("start");
				bar.style = new[] { new GUIStyle { name = "start" } };
				bar.posicionBoton = bar.posicionBotonToggle = new Rect[0];
				bar.posicionBotonTexto = new[] { new Rect(0, 0.5f, 0.2f, 0.1f) };
				bar.gameObject.AddComponent<CorrectStartPosition>().guiDepthTextureScale = logo;
				m.background[i] = bar.gameObject;
			}
		});
		Host.Frame();
		for (int i = 0; i < 2; i++) {
			Player.Rotate();
			Rect t = Drawn("Texture"), b = Drawn("start");
			// The logo's rect ends at 0.6 + 0.3 = 0.9 of the screen width and keeps 340.8 pixels.
			// The start button is centred on it and is 1.4 times as wide, about 477 pixels.
			Assert.Equal(Screen.width * 0.9f - 340.8f, t.x, 2);
			Assert.Equal(Centre(t).x, Centre(b).x, 2);
			Assert.Equal(t.width * 1.4f, b.width, 2);
		}
	}
}
