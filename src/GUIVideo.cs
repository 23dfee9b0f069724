/*
 * Draws two buttons with the same style, the second directly below the first. Both raise the
 * static Clicked event with the style name: true for the upper button, false for the lower one.
 */
using UnityEngine;

public class GUIVideo : MonoBehaviour {

	public float offsetX;
	public float offsetY;
	public GUIStyle style;
	public Rect posicionBoton;
	
	public static event System.EventHandler<MyEventArgs> Clicked;
	
	void Start () {	
	}
	
	void Update () {
	}
	
	void OnGUI(){
		// x grows and y shrinks with the transform's position, so the pair follows the object.
		float x = offsetX+ transform.position.x;
		float y = offsetY- transform.position.y;
		Rect play = posicionBoton;
		if (GUI.Button(GUIHelper.ScreenRect(x+play.x, y+play.y, play.width, play.height),string.Empty, style)){
			CreateMyEventArgs(true, style.name);
		}
		// Shifted down by one button height, so the two buttons stack without overlapping.
		if (GUI.Button(GUIHelper.ScreenRect(x+posicionBoton.x, y+posicionBoton.y+posicionBoton.height, posicionBoton.width, posicionBoton.height),string.Empty, style)) {
			CreateMyEventArgs(false, style.name);
		}
	}
	
	private void OnClicked (MyEventArgs e) {
		var handler = Clicked;
		if (handler != null) {
			handler(this, e);
		}
	}
	
	private void CreateMyEventArgs(bool state, string s, int i=0) {
		MyEventArgs myEventArgs = new MyEventArgs ();
		myEventArgs.stateEvent = state;
		myEventArgs.nameEvent = s;
		myEventArgs.indexEvent = i;
		OnClicked (myEventArgs);
	}
}
