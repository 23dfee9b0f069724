/*
 * Draws the attached GUIText's text through OnGUI so it can be layered by guiDepth. Awake copies
 * and scales the font size; Start copies the font, style, anchor and color and hides the GUIText
 * itself.
 */
using UnityEngine;

[RequireComponent(typeof(GUIText))]
public class GuiDepthText : MonoBehaviour {

	public int guiDepth;

	private GUIStyle guiStyle;

	//Checks to see if the Font needs to be scaled to match fit screen
	public bool CheckFontSize = true;

	//This is the reference screen size used to design the Font size
	public Vector2 screenSizeRef = new Vector2(768f, 1134f);
	
	void Awake ()
	{
		guiStyle = new GUIStyle();

		guiStyle.fontSize = guiText.fontSize;

		if(CheckFontSize)
			GUIHelper.CheckFontSize(guiStyle, screenSizeRef);
	}


	// Use this for initialization
	void Start ()
	{
		guiStyle.font = guiText.font;
		guiStyle.fontStyle = guiText.fontStyle;
		guiStyle.alignment = guiText.anchor;
		guiStyle.normal.textColor =guiText.color;
		guiStyle.wordWrap = true;
		guiText.enabled = false;


	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI()
	{
		var text = guiText.text;

		GUI.depth = guiDepth;

		guiStyle.normal.textColor = guiText.color;
		// Position works like a viewport with y flipped: (0.1, 0.8) on 1000x800 gives a 1000x200
		// label at (100, 160).
		GUI.Label(GUIHelper.ScreenRect(new Rect(transform.position.x,1-transform.position.y,1,0.25f)), text, guiStyle);
	}

	public void setText(string t)
	{
		guiText.text = t;
	}
	

}
