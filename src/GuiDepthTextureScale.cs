/*
 * Keeps a texture at the pixel size it had on the reference screen, anchored by its right margin
 * and top edge, and recomputes this whenever OrientationScreen reports a change.
 */
using UnityEngine;

public class GuiDepthTextureScale : GuiDepthTexture
{
	//This is the reference screen size used to design the Texture size
	public Vector2 screenSizeRef = new Vector2(1136f, 640f);

	private Rect m_position;

	/// <summary>
	/// Gets the original position of the texture, before scaling.
	/// </summary>
	public Rect PositionRef
	{
		get {return m_position;}
	}

	public Rect TextureSize
	{
		get {return positionTexture[0];}
	}
	
	public Vector2 PuntoMedio
	{
		get{
			float x = positionTexture[0].x + positionTexture[0].width*0.5f; 
			float y = positionTexture[0].y + positionTexture[0].height*0.5f; 

			return new Vector2(x,y);
		}
	}		

	void Awake()
	{
		// The design rect is saved first because CheckScale overwrites positionTexture[0].
		m_position = positionTexture[0];
	
		CheckScale();

	}

	void OnEnable()
	{
		OrientationScreen.OrientationChanged += checkOrientation;
	}
	
	void OnDisable()
	{
		OrientationScreen.OrientationChanged -= checkOrientation;
	}



	public void CheckScale()
	{
		// A design rect of (0.8, 0.1, 0.1, 0.2) on a 2272x1280 screen gives ratios of 0.5, width
		// 0.05, height 0.1 and x 0.85, keeping the 0.1 right margin.
		var screenWRatio = screenSizeRef.x / Screen.width;
		var screenHRatio = screenSizeRef.y / Screen.height;

		var right = 1 - m_position.x - m_position.width;
		var top = m_position.y;

		positionTexture[0].width = m_position.width * screenWRatio;
		positionTexture[0].height = m_position.height * screenHRatio;

		// right
		positionTexture[0].x =  1 - positionTexture[0].width - right;
		
		// top
		positionTexture[0].y = top;


	}


	protected virtual void checkOrientation(object sender, MyEventArgs e)
	{
		CheckScale();
	}
}
