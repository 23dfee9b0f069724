/*
 * Shows a message window while active. Its rectangle is chosen by screen orientation and size
 * mode. It holds the current text above an OK button. OK hides the window and raises the static
 * Clicked event. SetMsg loads texts from the MensajesInfo on the same object, so that component
 * must exist before SetMsg is called.
 */
using UnityEngine;

public class GuiWindowMsg : MonoBehaviour {

	public bool CheckFontSize=true;
	public bool m_ActiveMsg = false;
	private bool m_changeSize = false;
	public Vector2 screenSizeRef = new Vector2(768f, 1134f);	
	public string title = "Información", msg = "Performance of a smalllaparotomy";	
	public Rect[] postionWindows;
	private Rect m_postionWindow;
	/// <summary>
	/// In each pair, x is the label's share of the window height (and where the button starts) and
	/// y is the button's share; the second pair is for the enlarged mode.
	/// </summary>
	public Vector2[] buttonHeight = new Vector2[] {new Vector2(0.647f, 0.353f), new Vector2(0.776f,0.224f)};
	private Vector2 m_buttonHeight;
	private int m_IndexPositionWindow;
	public int guiDepth;
	public GUIStyle gs_button;
	public GUIStyle gs_window;
	public GUIStyle gs_label;
	private MensajesInfo mensajesInfo;
	
	public static event System.EventHandler<MyEventArgs> Clicked;
	
	public bool ActiveMsg {
		set { m_ActiveMsg = value; }
	}
	
	public bool ChangeSize {
		set { 
			// Ignored unless the enlarged layouts exist, that is more than three window rectangles
			// and two height pairs, so OnGUI never indexes past the arrays.
			if (postionWindows.Length>3 && buttonHeight.Length>1){
				m_changeSize = value;
			}
		}
	}
	
	void Awake(){
		mensajesInfo = GetComponent<MensajesInfo> ();
		// Label and button font sizes are adapted once against screenSizeRef unless CheckFontSize
		// is off.
		if (CheckFontSize) {
			GUIHelper.CheckFontSize(gs_label, screenSizeRef, false);
			GUIHelper.CheckFontSize(gs_button, screenSizeRef, false);
		}		
	}
	
	// Update is called once per frame
	void Update () {
	}


void OnGUI() {
		GUI.depth = guiDepth;
		if (m_ActiveMsg){
			// Index 0 is portrait and 1 landscape, plus 2 in enlarged mode. postionWindows is
			// therefore ordered portrait, landscape, enlarged portrait, enlarged landscape.
			if (Screen.height > Screen.width){
				m_IndexPositionWindow = 0;
			}else{
				m_IndexPositionWindow = 1;
			}			
			if (m_changeSize){
				m_IndexPositionWindow+=2;
			}
			// Only width and height follow the transform's local scale, so scaling this object
			// resizes the window without moving it.
			m_postionWindow = new Rect(
				postionWindows[m_IndexPositionWindow].x,
        		postionWindows[m_IndexPositionWindow].y,
				postionWindows[m_IndexPositionWindow].width*transform.localScale.x,
				postionWindows[m_IndexPositionWindow].height*transform.localScale.y
				);
			GUI.Window(0, GUIHelper.ScreenRect(m_postionWindow), DoWindow, title, gs_window);
		}
	}
	
	void DoWindow(int id) {
		if(!m_changeSize){
			m_buttonHeight = buttonHeight[0];
		}else {
			m_buttonHeight = buttonHeight[1];
		}
		// Coordinates are relative to the window. With the default pair 0.647/0.353 and a window
		// 0.5 high, the label is 0.3235 high, and the button starts there and is 0.1765 high.
		GUI.Label(GUIHelper.ScreenRect(new Rect(
                    0, 
					0, 
					m_postionWindow.width, 
					m_buttonHeight.x*m_postionWindow.height
					)), msg, gs_label);
		if (GUI.Button(GUIHelper.ScreenRect(new Rect(
                    0,
					m_postionWindow.height*m_buttonHeight.x,
					m_postionWindow.width,  
					m_buttonHeight.y*m_postionWindow.height)), 
					"OK",gs_button)) {
			// The window is only drawn while active, so this toggle always hides it.
			m_ActiveMsg = !m_ActiveMsg;
			CreateMyEventArgs(true, "OK window");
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
	
	/// <summary>
	/// index must fall within mensajesInfo.infoMsg; callers pass computed help and finish indices.
	/// </summary>
	public void SetMsg(int index) {
		msg = mensajesInfo.infoMsg[index];
	}
}
