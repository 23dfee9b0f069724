/*
 * Shows a GUI window with a message and a button that opens urlVideo, drawn only after ActiveVideo
 * has been set true. The window rectangle is picked from postionWindows by IndexPositionWindow,
 * which must be a valid index, and its width and height are multiplied by the transform's local
 * scale.
 */
using UnityEngine;

public class EscenaVideo : MonoBehaviour {
	
	public string title = "Información";
	public Rect[] postionWindows;
	public GUIContent msg;
	public string urlVideo;
	private int m_IndexPositionWindow;

	public float m_sizeMinButton;
	public GUIStyle gs_button,gs_window,gs_label;

	private bool m_activeVideo;
	private Rect m_postionWindow;
	

	public int IndexPositionWindow {
		set { m_IndexPositionWindow = value;}
	}

	public Rect postionWindow { 
			get {
					// Flips y to 1 - y before conversion, so callers get the window measured from
					// the opposite screen edge.
					return GUIHelper.ScreenRect (new Rect (m_postionWindow.x, 1f - m_postionWindow.y, m_postionWindow.width, m_postionWindow.height));
			}
	}

	public bool ActiveVideo
	{
			set {m_activeVideo = value;}
	}
	
	// Use this for initialization
	void Start () {
		
	}


	void DoWindow(int id) {
		GUI.Label(GUIHelper.ScreenRect(new Rect(0,0, m_postionWindow.width, m_postionWindow.height)), msg, gs_label);
		// The button sits at 70% of the window's width and height, and its size is m_sizeMinButton
		// divided by the screen's pixel width and height.
		if (GUI.Button (GUIHelper.ScreenRect(new Rect(m_postionWindow.width *0.7f, m_postionWindow.height *0.7f, m_sizeMinButton/Screen.width, m_sizeMinButton/Screen.height)), string.Empty, gs_button)) {
			Debug.Log ("OK window");
			if (!string.IsNullOrEmpty(urlVideo)){
				Application.OpenURL(urlVideo);
			}
		}
    }
			
		// Update is called once per frame
	void Update () {
		
	}
	
 
    void OnGUI() {
    		if (m_activeVideo)
    		{
				m_postionWindow = new Rect (postionWindows [m_IndexPositionWindow].x, postionWindows [m_IndexPositionWindow].y, postionWindows [m_IndexPositionWindow].width * transform.localScale.x, postionWindows [m_IndexPositionWindow].height * transform.localScale.y);
				GUI.Window(0, GUIHelper.ScreenRect(m_postionWindow), DoWindow, title, gs_window);
			}
    }
}
