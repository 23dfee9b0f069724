// Builds the few objects a script needs inside a level load, as a scene would, and checks after
// each test that no script threw.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest : IDisposable
{
	// The engine and the input handler start afresh, as when the app starts.
	protected EngineTest() {
		Host.Reset();
		MyInputsHandler.setPlatform(MyInputsHandler.plataformas.editor);
		MyInputsHandler.speed = 0.1f;
		EstadoControl.setState(0, 0, false, false, EstadoControl.languages.Ingles);
	}

	// What the src classes' static events raised while a test listened with Record.
	protected readonly List<MyEventArgs> events = new List<MyEventArgs>();

	protected void Record(object sender, MyEventArgs e) { events.Add(e); }

	public void Dispose() {
		OrientationScreen.OrientationChanged -= Record;
		GUIToolBar.Clicked -= Record;
		EventManager.EquipmentSelected -= Record;
		GUIVideo.Clicked -= Record;
		GuiPanButton2.Clicked -= Record;
		Assert.Empty(Host.Errors);
	}

	protected static void Load(Action build, int level = 0) {
		Host.AddLevel(level, "test", build);
		Host.LoadLevel(level);
	}

	// A portrait and a landscape screen.
	protected static GameObject[] Pair(string name) { return new[] { new GameObject(name + 0), new GameObject(name + 1) }; }

	protected static bool[] Toggles() { return Host.Controls.FindAll(c => c.kind == "Toggle").ConvertAll(c => c.value).ToArray(); }

	// Presses the n-th control of that kind drawn on the last frame.
	protected static void Press(string kind, int n) { Player.Click(Host.Controls.FindAll(c => c.kind == kind)[n]); }

	protected static T Add<T>(string name, GameObject parent = null) where T : Component {
		GameObject go = new GameObject(name);
		if (parent) {
			go.transform.parent = parent.transform;
		}
		return go.AddComponent<T>();
	}
}
