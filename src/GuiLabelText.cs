/*
 * Draws a text label in a screen-relative rectangle. The font size is adapted once in Awake
 * against a 768 by 1134 reference screen.
 */
using UnityEngine;

public class GuiLabelText : MonoBehaviour {

	public Vector2 screenSizeRef = new Vector2(768f, 1134f);	
	public string text;
	public Rect position;
	public GUIStyle guiStyle;
	
	void Awake(){
		GUIHelper.CheckFontSize(guiStyle, screenSizeRef, true);
	}
	
	void Start () {
	}
	
	void Update () {
	}
	
	void OnGUI() {
		GUI.Label(GUIHelper.ScreenRect(position), text, guiStyle);
	}
	
	public void setText(string t) {
		text = t;
	}
}
