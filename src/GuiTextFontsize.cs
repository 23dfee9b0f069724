using UnityEngine;

[RequireComponent(typeof(GUIText))]
public class GuiTextFontsize : MonoBehaviour {

	public Vector2 screenSizeRef = new Vector2(768f, 1134f);

	// Use this for initialization
	void Awake () {
		GUIStyle guiStyle = new GUIStyle();
		guiStyle.fontSize = guiText.fontSize;
		GUIHelper.CheckFontSize(guiStyle, screenSizeRef, true);
		guiText.fontSize = guiStyle.fontSize;
	}
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
