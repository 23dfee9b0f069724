// The step levels (3, 4, 5) of the example, both techniques, driven by the player's commands.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StepTests : EngineTest
{
	static readonly string[][] right = { new[] { "Scalpel", "Scalpel" }, new[] { "Veress needle", "Trocar" }, new[] { "Insufflator", "Insufflator" } };

	static void Open(int level, int tec, bool help) {
		EstadoControl.setState(level - 3, tec, help, false, EstadoControl.languages.Ingles);
		Instrumento.m_seleccionado = false;
		Levels.Register();
		Host.LoadLevel(level);
		Host.Frame(Player.Settle);
	}

	static void Run(string commands) {
		foreach (string line in commands.Split('\n')) {
			Assert.Equal("", Player.Run(line));
		}
	}

	static T Get<T>(string name) where T : Component {
		foreach (GameObject go in Host.Objects) {
			if (go.name == name && go.GetComponent<T>()) {
				return go.GetComponent<T>();
			}
		}
		return null;
	}

	// The message window's text, or null while it is closed.
	static string Shown() {
		DrawnControl d = Host.Controls.Find(c => c.inWindow && c.kind == "Label");
		return d == null ? null : d.text;
	}

	static string Info(int i) { return Get<MensajesInfo>("Message").infoMsg[i]; }

	[Fact]
	public void InstrumentFollowsDragsInsideItsLimitsAndTheSequenceFollowsIt() {
		Open(4, 0, false);
		Run("click MenuContextual\nclick Veress needle\nat Sequence\ndrag 10 -20 2");
		Transform instrument = Get<Instrumento>("Instrument").transform;
		AnimacionGUI sequence = Get<AnimacionGUI>("Sequence");
		Assert.Equal(new Vector3(0.75f, -1.5f, 0), instrument.position);
		Assert.Equal((int)(1.5f * 32 / 7), sequence.frameCounter);
		Run("drag 200 0 10");
		Assert.Equal(1f, instrument.position.x, 4);
		Assert.Null(Shown());
		Run("drag 0 -40 1");
		Assert.Equal(11, sequence.frameCounter);
		Assert.Equal(Info(6), Shown());
	}
}
