/*
 * Recenters the toolbar's first text button under the depth texture's midpoint, on Start and on
 * each re-enable.
 */
using UnityEngine;

public class CorrectStartPosition : MonoBehaviour {

	public GuiDepthTextureScale guiDepthTextureScale;
	private GUIToolBar guiToolBars;

	// Use this for initialization
	void Start () {
		
		guiToolBars = GetComponent<GUIToolBar>();
		
		CheckPosition();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable(){
		// OnEnable runs before Start the first time, while guiToolBars is still unset.
		if(guiToolBars){
			CheckPosition();
		}
	}

	void CheckPosition ()
	{
		Vector2 medio = guiDepthTextureScale.PuntoMedio;
		Rect size = guiDepthTextureScale.TextureSize;

		Rect tmp = guiToolBars.posicionBotonTexto[0];

		// A midpoint x of 500 and a width of 100 give x = 430 and width 140, so the button spans
		// 430 to 570.
		float x = medio.x - (size.width*0.7f);

		guiToolBars.posicionBotonTexto[0] = new Rect(x, tmp.y, size.width*1.4f, tmp.height);
	}
}
