// The project's own scripts running in the engine stand-in's loop.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LoopTests : EngineTest
{
	[Fact]
	public void RotationRaisesOrientationChanged() {
		// The Dispose method unsubscribes Record, so the events list holds only this test's
		// events.
		OrientationScreen.OrientationChanged += Record;
		Load(() => Add<OrientationScreen>("orientation"));
		Host.Frame();
		Host.Rotate();
		Host.Frame(2);
		Host.Rotate();
		Host.Frame();
		// Expected sequence: false when the script starts, true after the first rotation, false
		// after the second.
		Assert.Equal(new[] { false, true, false }, events.ConvertAll(e => e.stateEvent));
	}

	[Fact]
	public void AnimacionGUIStepsOnePerDelayForwardAndBack() {
		AnimacionGUI a = null;
		Load(() => {
			a = Add<AnimacionGUI>("sequence");
			a.cargaInicial = false;
			a.frameLength = 5;
		});
		Host.Frame(2);
		Assert.Equal(0, a.frameCounter);
		Host.Frame(2);
		Assert.Equal(1, a.frameCounter);
		Host.Frame(20);
		Assert.Equal(4, a.frameCounter);
		Assert.Equal(AnimacionGUI.State.Stop, a.estado);
		a.SetFrameMin(2);
		a.SetEstado(AnimacionGUI.State.Atras);
		Host.Frame(20);
		Assert.Equal(2, a.frameCounter);
	}

	[Fact]
	public void FadeGUIFadesItsTextInAndOutAgain() {
		FadeGUI f = null;
		Load(() => f = Add<FadeGUI>("fade"));
		Host.Frame();
		f.ActivarFade("Trocar");
		// The text is at full alpha after 75 frames and still after 155, then fully faded after
		// 255.
		Host.Frame(75);
		Assert.Equal("Trocar", f.guiText.text);
		Assert.Equal(1f, f.guiText.material.color.a);
		Host.Frame(80);
		Assert.Equal(1f, f.guiText.material.color.a);
		Host.Frame(100);
		Assert.Equal(0f, f.guiText.material.color.a);
	}

	[Fact]
	public void GuiAnimationSlidesInAndBack() {
		GuiAnimation bar = null, open = null;
		Load(() => {
			bar = Add<GuiAnimation>("bar");
			open = Add<GuiAnimation>("open");
			open.activate = true;
		});
		Host.Frame();
		// An inactive animation rests at x = -1. After 12 frames of sliding the bar is about
		// halfway, and after 32 it is at 0.
		Assert.Equal(new Vector3(-1, 0, 0), bar.transform.position);
		bar.Activate();
		Host.Frame(12);
		Assert.InRange(bar.transform.position.x, -0.6f, -0.4f);
		Host.Frame(20);
		Assert.Equal(Vector3.zero, bar.transform.position);
		bar.Activate();
		open.Activate();
		// Calling Activate again on the open bar, and on the animation that started active, slides
		// both back to -1.
		Host.Frame(30);
		Assert.Equal(new Vector3(-1, 0, 0), bar.transform.position);
		Assert.Equal(new Vector3(-1, 0, 0), open.transform.position);
	}

	[Fact]
	public void ToolBarPressReachesClickedWithNameAndIndex() {
		GUIToolBar.Clicked += Record;
		Load(() => {
			GUIToolBar bar = Add<GUIToolBar>("bar");
			bar.style = new[] { new GUIStyle { name = "ActionBar" }, new GUIStyle { name = "STEP 1" }, new GUIStyle { name = "STEP 2" } };
			bar.posicionBoton = new[] { new Rect(0, 0, 0.1f, 0.1f) };
			bar.posicionBotonTexto = new[] { new Rect(0, 0.2f, 0.5f, 0.1f), new Rect(0, 0.5f, 0.5f, 0.1f) };
			bar.posicionBotonToggle = new Rect[0];
		}, 2);
		Host.Frame();
		Player.Click("STEP 2");
		Player.Click("STEP 1");
		Assert.Equal(new[] { "STEP 2", "STEP 1" }, events.ConvertAll(e => e.nameEvent));
		// The drawn names and indexes come back in press order: STEP 2 with index 4, then STEP 1
		// with index 3.
		Assert.Equal(new[] { 4, 3 }, events.ConvertAll(e => e.indexEvent));
	}
}
