/*
 * Switches MyInputsHandler into touch mode at Start and passes it this component's speed. Each
 * frame, Escape quits the application and the Menu key raises the static Clicked event named
 * Settings with state true.
 */
using UnityEngine;
using System;

public class MyInputs : MonoBehaviour {

	MyInputsHandler.plataformas PLATFORM;

	public static event EventHandler<MyEventArgs> Clicked;

	public float speed = 0.5f;

	void Start() {
		PLATFORM = MyInputsHandler.plataformas.movil;
		MyInputsHandler.setPlatform(PLATFORM);
		MyInputsHandler.speed = speed;
	}

	void Update() {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
		if(Input.GetKeyDown(KeyCode.Menu)) {
			CreateMyEventArgs(true, "Settings");
		}
	}

	void OnClicked(MyEventArgs e) {
		// The delegate is copied first, so an unsubscribe between the null check and the call
		// cannot leave a null handler.
		EventHandler<MyEventArgs> handler = Clicked;
		if(handler != null) {
			handler(this, e);
		}
	}

	void CreateMyEventArgs(bool state, string s, int i = 0) {
		MyEventArgs e = new MyEventArgs();

		e.stateEvent = state;
		e.nameEvent = s;
		e.indexEvent = i;

		OnClicked (e);
	}
}
