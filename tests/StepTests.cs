// The step levels (3, 4, 5) of the example, both techniques, driven by the player's commands.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StepTests : EngineTest
{
	/// <summary>
	/// Indexed as right[level - 3][tec]: the instrument the context menu must pick for each step
	/// and technique, used by the intro and full-run tests.
	/// </summary>
	static readonly string[][] right = { new[] { "Scalpel", "Scalpel" }, new[] { "Veress needle", "Trocar" }, new[] { "Insufflator", "Insufflator" } };

	/// <summary>
	/// EstadoControl's step is level - 3, so level 3 is step 0. Clearing Instrumento.m_seleccionado
	/// first stops a selection left by an earlier test from reaching the new level.
	/// </summary>
	internal static void Open(int level, int tec, bool help) {
		EstadoControl.setState(level - 3, tec, help, false, EstadoControl.languages.Ingles);
		Instrumento.m_seleccionado = false;
		Levels.Register();
		Host.LoadLevel(level);
		Host.Frame(Player.Settle);
	}

	internal static void Run(string commands) {
		// Every line must give an empty string from Player.Run, so any other result fails the test
		// at the command that produced it.
		foreach (string line in commands.Split('\n')) {
			Assert.Equal("", Player.Run(line));
		}
	}

	internal static T Get<T>(string name) where T : Component {
		// Returns the first object whose name matches and which has a T, so a same-named object
		// without T is skipped; null if none.
		foreach (GameObject go in Host.Objects) {
			if (go.name == name && go.GetComponent<T>()) {
				return go.GetComponent<T>();
			}
		}
		return null;
	}

	// The message window's text, or null while it is closed.
	internal static string Shown() {
		DrawnControl d = Host.Controls.Find(c => c.inWindow && c.kind == "Label");
		return d == null ? null : d.text;
	}

	/// <summary>
	/// Tests compare the shown text against these entries, not literal strings, so the assertions
	/// hold whatever the message text is.
	/// </summary>
	internal static string Info(int i) { return Get<MensajesInfo>("Message").infoMsg[i]; }

	[Fact]
	public void InstrumentFollowsDragsInsideItsLimitsAndTheSequenceFollowsIt() {
		Open(4, 0, false);
		Run("click MenuContextual\nclick Veress needle\nat Sequence\ndrag 10 -20 2");
		Transform instrument = Get<Instrumento>("Instrument").transform;
		AnimacionGUI sequence = Get<AnimacionGUI>("Sequence");
		Assert.Equal(new Vector3(0.75f, -1.5f, 0), instrument.position);
		// Insercion's bar: offset.y / limit.Max = 32 / 7 frames a unit down.
		Assert.Equal((int)(1.5f * 32 / 7), sequence.frameCounter);
		// A 200-unit sideways drag stops at x = 1, the instrument's limit.
		Run("drag 200 0 10");
		Assert.Equal(1f, instrument.position.x, 4);
		Assert.Null(Shown());
		// The message window stays closed until the sequence reaches frame 11; Info(6) then
		// appears.
		Run("drag 0 -40 1");
		Assert.Equal(11, sequence.frameCounter);
		Assert.Equal(Info(6), Shown());
	}

	/// <summary>
	/// help is the message shown on opening with help on, intro the one Information shows, and next
	/// the one after the right instrument is picked. Only level 4 differs by technique in help and
	/// intro.
	/// </summary>
	[Theory]
	[InlineData(3, 0, 8, 0, 9)]
	[InlineData(3, 1, 8, 1, 9)]
	[InlineData(4, 0, 10, 2, 12)]
	[InlineData(4, 1, 11, 3, 12)]
	[InlineData(5, 0, 13, 4, 14)]
	[InlineData(5, 1, 13, 4, 14)]
	public void StepOpensOnItsHelpAndInformationShowsTheIntro(int level, int tec, int help, int intro, int next) {
		Open(level, tec, true);
		Assert.Equal(Info(help), Shown());
		Run("click OK");
		Assert.Null(Shown());
		Run("click ActionBar\nclick Information");
		Assert.Equal(Info(intro), Shown());
		Run("click OK\nclick MenuContextual\nclick " + right[level - 3][tec]);
		Assert.Equal(Info(next), Shown());
	}

	[Theory]
	[InlineData(3, 0)]
	[InlineData(3, 1)]
	[InlineData(4, 0)]
	[InlineData(4, 1)]
	[InlineData(5, 0)]
	[InlineData(5, 1)]
	public void StepRunsFromItsStartToNextLevelOnCommands(int level, int tec) {
		Open(level, tec, false);
		Run("click MenuContextual\nclick " + right[level - 3][tec] + "\nat Sequence\ndrag 0 -250");
		if (level == 5) {
			// Level 5 also needs a wait and twelve presses of + before its end message appears.
			Run("wait 100");
			for (int i = 0; i < 12; i++) {
				Run("click +");
			}
		}
		// Only level 5 with technique 1 ends on message 7; every other case ends on 6.
		Assert.Equal(Info(level == 5 && tec == 1 ? 7 : 6), Shown());
		Run("click OK");
		// OK on level 5 loads level 2; the other steps load the next level.
		Assert.Equal(level == 5 ? 2 : level + 1, Application.loadedLevel);
	}

	[Fact]
	public void ContextMenuSlidesScrollsAndChecksTheEquipment() {
		// Subscribed before the level loads, so the assertions below see all EquipmentSelected
		// events raised in the test.
		EventManager.EquipmentSelected += Record;
		Open(3, 0, false);
		Assert.Null(Player.Find("Trocar"));
		Run("click MenuContextual");
		float y = Player.Find("Trocar").rect.y;
		// Dragging the menu 100 down moves the Trocar entry by 0.3 of the screen height.
		Run("at Menu hit\ndrag 0 -100");
		Assert.Equal(y + 0.3f * Screen.height, Player.Find("Trocar").rect.y, 2);
		GUIText fade = Get<GUIText>("Equipment text");
		Run("click Trocar");
		Assert.Equal("Trocar is not needed for this step", fade.text);
		// A wrong pick shows its refusal text and closes the menu.
		Assert.Null(Player.Find("Trocar"));
		Run("at Sequence\ndrag 0 -100\nclick MenuContextual\nclick Scalpel");
		Assert.Equal("Scalpel", fade.text);
		// Picking Trocar adds no event with its name; the two recorded events both name Scalpel,
		// false then true.
		Assert.Equal(new[] { false, true }, events.ConvertAll(e => e.stateEvent));
		Assert.Equal(new[] { "Scalpel", "Scalpel" }, events.ConvertAll(e => e.nameEvent));
		// The earlier drag on Sequence, made before any instrument was chosen, left the sequence
		// at frame 0.
		Assert.Equal(0, Get<AnimacionGUI>("Sequence").frameCounter);
		Assert.True(Instrumento.m_seleccionado);
	}

	[Theory]
	[InlineData(0, 0)]
	[InlineData(1, 48)]
	public void InsufflatorConnectsAtTheZoneAndPlusAndMinusStepUntilTheEnd(int tec, int start) {
		Open(5, tec, true);
		Run("click OK\nclick MenuContextual\nclick Insufflator\nclick OK\nat Sequence\ndrag 0 -250");
		AnimacionGUI sequence = Get<AnimacionGUI>("Sequence"), gauge = Get<AnimacionGUI>("Insufflator");
		Assert.Equal(Info(15), Shown());
		Assert.False(Instrumento.m_seleccionado);
		Assert.Equal(tec == 0, gauge.gameObject.activeSelf);
		Run("wait 100\nclick OK\nclick -");
		Assert.True(gauge.gameObject.activeSelf);
		Assert.Equal(new[] { start, 0 }, new[] { sequence.frameCounter, gauge.frameCounter });
		for (int i = 0; i < 11; i++) {
			Run("click +");
		}
		Run("click -");
		// Each gauge step moves the sequence 8 frames: after eleven + and one -, the gauge reads
		// 10 and the sequence start + 80.
		Assert.Equal(new[] { start + 80, 10 }, new[] { sequence.frameCounter, gauge.frameCounter });
		Run("click +");
		Assert.Null(Shown());
		Run("click +");
		// At gauge 12, start + 96, the end message appears; at 11 none was shown.
		Assert.Equal(new[] { start + 96, 12 }, new[] { sequence.frameCounter, gauge.frameCounter });
		Assert.Equal(Info(tec == 0 ? 6 : 7), Shown());
	}

	[Fact]
	public void AnimacionGUIPreloadsOrLoadsLazilyLoopsAndClamps() {
		AnimacionGUI a = null;
		Load(() => {
			a = Add<AnimacionGUI>("sequence");
			a.Folder = "Incision/Hasson";
			a.estado = AnimacionGUI.State.Stop;
		});
		Host.Frame();
		// One frame after load, the Incision/Hasson folder gives 12 frames.
		Assert.Equal(12, a.frameLength);
		a.SetFrameMin(12);
		// A minimum past the end is clamped to the last frame, 11.
		Assert.Equal(11, a.frameMin);
		a.SetFrameMin(0);
		a.SetFrameCounter(12);
		Assert.Equal("incision00011", a.guiTexture.texture.name);
		a.SetEstado(AnimacionGUI.State.Bucle);
		Host.Frame(3);
		// In Bucle, three frames from the last frame wrap round to frame 0.
		Assert.Equal("incision00000", a.guiTexture.texture.name);
		a.SetEstado(AnimacionGUI.State.Stop);
		a.cargaInicial = false;
		a.SetBaseName("insertion");
		a.SetFolder("Insertion/Veress");
		a.SetFrameMin(5);
		a.SetFrameCounter(2);
		// With cargaInicial off, a counter of 2 below the minimum of 5 shows frame 5.
		Assert.Equal("insertion00005", a.guiTexture.texture.name);
		a.SetFolder("Insufflation/Veress");
		a.SetBaseName("insufflation");
		a.SetFrameCounter(7);
		Assert.Equal(7, a.frameCounter);
		// Setting the folder before the base name stores counter 7, yet the texture shown stays
		// insertion00005.
		Assert.Equal("insertion00005", a.guiTexture.texture.name);
	}
}
