/*
 * Adds a back button, drawn after the inherited toolbar, that raises a "Back" event, and lets two
 * styles swap places.
 */
using UnityEngine;

public class GUIToolBarAction : GUIToolBar
{
	public GUIContent BackButton;
	public Rect BackButtonPosition;
	public GUIStyle BackStyle;
	public bool activateBackBtn = true;


	protected override void Awake()
	{
		base.Awake();

		// The back style is scaled even when CheckFontSize is false.
		GUIHelper.CheckFontSize(BackStyle, screenSizeRef);
	}

	protected override void OnGUI()
	{
		base.OnGUI();
		if(activateBackBtn)
		{
			if (GUI.Button(GUIHelper.ScreenRect(BackButtonPosition), BackButton, BackStyle))
			{
				CreateMyEventArgs(true,"Back"); 
			}
		}
	}

	public void setTextContent(string text)
	{
		BackButton.text = text;
	}


	/// <summary>
	/// Allows to change the style names for each style associate to the buttons
	/// </summary>
	public void ChangeStyle(string name1, string name2)
	{
		int i = 0;
		int pos1 = -1;
		int pos2 = -1;
		foreach (GUIStyle g in style)
		{
			if(name1.Equals(g.name))
				pos1 = i;
			
			if(name2.Equals(g.name))
				pos2 = i;
			
			i++;
		}
		
		// Buttons pick styles by index, so swapping changes which button gets which look; if
		// either name is absent nothing changes, and with duplicate names the last match is used.
		if(pos1>-1 && pos2>-1)
		{
			GUIStyle aux = style[pos1];
			style[pos1] = style[pos2];
			style[pos2] = aux;
		}
		
	}

}
