/*
 * Picks the portrait or landscape rectangle and shifts it by the transform's position times speed,
 * with y inverted; speed 0.1 and x 2 move it right by a fifth of the screen width.
 */
using UnityEngine;

public class GuiDepthTexture3 : GuiDepthTexture
{
	public float speed;
	private Rect m_positionTexture;

	void OnGUI()
	{
		GUI.depth = guiDepth;

		if(Screen.height>Screen.width)
		{
		m_positionTexture = new Rect(positionTexture[0].x + transform.position.x*speed, positionTexture[0].y - transform.position.y*speed, positionTexture[0].width, positionTexture[0].height);

		}
		else
		{
			m_positionTexture = new Rect(positionTexture[1].x + transform.position.x*speed, positionTexture[1].y - transform.position.y*speed, positionTexture[1].width, positionTexture[1].height);

		}
		GUI.DrawTexture(GUIHelper.ScreenRect(new Rect(m_positionTexture)), tex);

	}
}
