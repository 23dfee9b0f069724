/*
 * Draws held-down repeat buttons that raise the static Clicked event, at most once per seconds
 * interval. Half of posicionBoton is drawn, starting at 0 in portrait and 2 in landscape. With
 * four rectangles, portrait uses 0–1 and landscape 2–3.
 */
using UnityEngine;
using System.Collections;

public class GUIToolRepeat : MonoBehaviour {

	public bool animActivate;
	public float	offsetX;
	public float	offsetY;	
    public GUIStyle[] style;
	public Rect[] posicionBoton;
	public int guiDepth;
	private bool controlbool=false;
	public float seconds;
	private int m_IndexPositionButtons;
	
    public static event System.EventHandler<MyEventArgs> Clicked;
	
	void OnGUI(){
		GUI.depth = guiDepth;
		float x,y;
		// With animActivate the buttons follow the transform; otherwise they stay at the fixed
		// offsets.
		if (animActivate) {
			x = offsetX+ transform.position.x;
			y = offsetY- transform.position.y;
		}else {
			x = offsetX;
			y = offsetY;
		}
		m_IndexPositionButtons = (Screen.height>Screen.width)?0:2;
		for(int i = m_IndexPositionButtons; i<(posicionBoton.Length*0.5f+m_IndexPositionButtons);i++){
			// j indexes the styles from 0 whichever layout is drawn.
			int j = i-m_IndexPositionButtons;
			if (GUI.RepeatButton(GUIHelper.ScreenRect(x+posicionBoton[i].x, y+posicionBoton[i].y, posicionBoton[i].width, posicionBoton[i].height),string.Empty, style[j])) {
				if (!controlbool){	
					// stateEvent is true only for a style named "+", so any other button reports
					// false.
					CreateMyEventArgs(style[j].name.Equals("+"), style[j].name);
					// Blocks further events until the Wait coroutine clears the flag after
					// seconds, although RepeatButton returns true on every held frame.
					controlbool=true;
					StartCoroutine("Wait");					
				}
			}
		}
	}

	private void OnClicked (MyEventArgs e) {
		var handler = Clicked;
		if (handler != null) {
			handler(this, e);
		}
	}

	protected void CreateMyEventArgs(bool state, string s, int i=0) {
		MyEventArgs myEventArgs = new MyEventArgs ();
		myEventArgs.stateEvent = state;
		myEventArgs.nameEvent = s;
		myEventArgs.indexEvent = i;
		OnClicked (myEventArgs);
	}
	
	
	IEnumerator Wait(){
		yield return new WaitForSeconds(seconds);
		controlbool=false;
	}
}
