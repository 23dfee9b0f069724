/*
 * Event source that is not a component. CreateMyEventArgs packs a state, name and optional index
 * into MyEventArgs and raises this instance's Clicked event when it has subscribers.
 */
using UnityEngine;

public class MyEventArgsManager {

	public event System.EventHandler<MyEventArgs> Clicked;
	
	private void OnClicked (MyEventArgs e) {
		var handler = Clicked;
		if (handler != null) {
			handler(this, e);
		}
	}
	
	public void CreateMyEventArgs(bool state, string s, int i=0) {
		MyEventArgs myEventArgs = new MyEventArgs ();
		myEventArgs.stateEvent = state;
		myEventArgs.nameEvent = s;
		myEventArgs.indexEvent = i;
		OnClicked (myEventArgs);
	}
}
