/*
 * Draws the texture at positionTexture[0] in portrait and at positionTexture[1] in landscape, so
 * both entries are required.
 */
using UnityEngine;

public class GuiDepthTexture2 : GuiDepthTexture
{
	void OnGUI()
	{
		GUI.depth = guiDepth;

		tex = guiTexture.texture;

		if(Screen.height>Screen.width)
			GUI.DrawTexture(GUIHelper.ScreenRect(new Rect(positionTexture[0])), tex);
		else
			GUI.DrawTexture(GUIHelper.ScreenRect(new Rect(positionTexture[1])), tex);
	}

}
