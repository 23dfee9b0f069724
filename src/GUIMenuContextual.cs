/*
 * Draws one button placed relative to this object's transform. Each click flips an on/off state
 * and raises the static Clicked event with that state and the style's name.
 */
using UnityEngine;

public class GUIMenuContextual : MonoBehaviour {

	public float	offsetX;
	public float	offsetY;
	private bool	m_state = false;	
    public GUIStyle style;
	public Rect posicionBoton;
	public int guiDepth;
	
    public static event System.EventHandler<MyEventArgs> Clicked;
    
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnGUI(){				
		GUI.depth = guiDepth;
		// The button follows the transform, so moving the object moves the button.
		float x = transform.position.x - offsetX;
		float y = transform.position.y - offsetY;
		if (GUI.Button(GUIHelper.ScreenRect(x+posicionBoton.x, y+posicionBoton.y, posicionBoton.width, posicionBoton.height),string.Empty, style)) {
			// The first click reports true, the next false, and so on; nothing in this class
			// resets the state.
			m_state=!m_state;
			CreateMyEventArgs(m_state, style.name);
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
