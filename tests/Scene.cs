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

	protected static T Add<T>(string name, GameObject parent = null) where T : Component {
		GameObject go = new GameObject(name);
		if (parent) {
			go.transform.parent = parent.transform;
		}
		return go.AddComponent<T>();
	}
}
