/*
 * Draws repeat buttons placed relative to this object's transform. Every frame a button is held,
 * it raises the static Clicked event with that button's style name. posicionBoton holds two
 * layouts back to back, and IndexPositionButtons picks where the drawn half starts.
 */
using UnityEngine;

public class GuiPanButton2 : MonoBehaviour
{
	
	public float offsetX;
	public float offsetY;

	public GUIStyle[] style;
	public static bool activatePan = true;
	public Rect[] posicionBoton;
	public int guiDepth;
	
	public static event System.EventHandler<MyEventArgs> Clicked;
	
	int m_IndexPositionButtons;
	
	public int IndexPositionButtons {
		set {
			m_IndexPositionButtons = value;
		}
	}
	
	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnGUI ()
	{				
		GUI.depth = guiDepth;
		if (activatePan) {
			
			float x = offsetX + transform.position.x;
			// Subtracting transform y accounts for GUI coordinates growing downward.
			float y = offsetY - transform.position.y;
			// Covers half the array from the start index; for example, with 6 rects and start 3, i
			// runs 3 to 5 and k runs 0 to 2 to pick each style.
			for (int i=m_IndexPositionButtons; i<posicionBoton.Length*0.5f+m_IndexPositionButtons; i++) {
				int k = i - m_IndexPositionButtons;
				if (GUI.RepeatButton (GUIHelper.ScreenRect (x + posicionBoton [i].x, y + posicionBoton [i].y, posicionBoton [i].width, posicionBoton [i].height), string.Empty, style [k])) {
					CreateMyEventArgs (true, style [k].name);
				}
			}
		}
	}
	
	void OnClicked (MyEventArgs e)
	{
		
		// The local copy keeps the null check and the call on the same subscriber list.
		System.EventHandler<MyEventArgs> handler = Clicked;
		if (handler != null) {
			handler (this, e);
		}
	}
	
	void CreateMyEventArgs (bool state, string s, int i = 0)
	{
		MyEventArgs args = new MyEventArgs ();
		args.stateEvent = state;
		args.nameEvent = s;
		args.indexEvent = i;
		OnClicked (args);
	}
}
