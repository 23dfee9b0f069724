// Builds the few objects a script needs inside a level load, as a scene would, and checks after
// each test that no script threw.
using System;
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

	public virtual void Dispose() {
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
