/*
 * Draws the GUITexture's texture stretched over positionTexture[0], given in screen fractions, at
 * guiDepth; the GUITexture itself is hidden in Start, and Activate switches drawing off.
 */
using UnityEngine;

[RequireComponent(typeof (GUITexture))]
public class GuiDepthTexture : MonoBehaviour
{
	// orden en el nivel de profundidad
	public int guiDepth;
	//Array localizaciones de la texture
	public Rect[] positionTexture;

	protected Texture tex;

	private bool m_Activate = true;

	public bool Activate
	{
		set {m_Activate = value;}
	}

	// Use this for initialization
	void Start ()
	{
		tex = guiTexture.texture;
		guiTexture.enabled = false;
	}


	// Update is called once per frame
	void Update () 
	{
	}

	void OnGUI()
	{
		if(m_Activate)
		{
			GUI.depth = guiDepth;

			// Read every frame so that texture changes on the GUITexture show up.
			tex = guiTexture.texture;

			GUI.DrawTexture(GUIHelper.ScreenRect(new Rect(positionTexture[0])), tex, ScaleMode.StretchToFill);
		}
	}
	
}
