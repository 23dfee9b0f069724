/*
 * Draws the GUITexture's texture at guiDepth from a rectangle in screen fractions, optionally
 * offset each frame by the transform's position with y inverted. With isScaled the texture
 * stretches to fill the rectangle; otherwise it keeps its aspect ratio inside it.
 */
using UnityEngine;

[RequireComponent(typeof (GUITexture))]

public class GuiDepthTextureAnim : MonoBehaviour
{
	// orden en el nivel de profundidad
	public int guiDepth;
	public bool isAnimated;
	public Rect positionTexture;
	public bool isScaled= true;
	
	private Rect m_positionTexture;
	private Texture tex;

	
	
	// Use this for initialization
	void Start ()
	{
		tex = guiTexture.texture;
		// The GUITexture is hidden so that only the OnGUI copy is visible.
		guiTexture.enabled = false;
		m_positionTexture = positionTexture;
	}

	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnGUI()
	{
		GUI.depth = guiDepth;

		if(isScaled)
		{
			if(!isAnimated)
				GUI.DrawTexture(GUIHelper.ScreenRect(new Rect(positionTexture)), tex, ScaleMode.StretchToFill);
			else
			{
				m_positionTexture = new Rect(positionTexture.x + transform.position.x,positionTexture.y - transform.position.y, positionTexture.width, positionTexture.height);
				// Without a scale mode, DrawTexture stretches to fill, which matches the static
				// scaled case.
				GUI.DrawTexture(GUIHelper.ScreenRect(new Rect(m_positionTexture)), tex);

			}
		}
		else
		{
			if(!isAnimated)
				GUI.DrawTexture(GUIHelper.ScreenRect(new Rect(positionTexture)), tex, ScaleMode.ScaleToFit);
			else
			{
				m_positionTexture = new Rect(positionTexture.x + transform.position.x,positionTexture.y - transform.position.y, positionTexture.width, positionTexture.height);
				GUI.DrawTexture(GUIHelper.ScreenRect(new Rect(m_positionTexture)), tex, ScaleMode.ScaleToFit);

			}
		}
	}
}
