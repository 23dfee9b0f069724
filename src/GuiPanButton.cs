/*
 * Draws a set of on-screen pan buttons and raises the shared static Clicked event, carrying the
 * pressed button's style name, on every GUI pass while a button is held. The inspector rectangles
 * in posicionBoton are copied once in Awake into m_posicionBoton, and only that copy is drawn. On
 * each OrientationChanged event, CheckScale rewrites the copy around the child
 * GuiDepthTextureScale's texture. The static activatePan flag turns drawing on or off for every
 * instance at once and also sets that texture's Activate.
 */
using UnityEngine;

public class GuiPanButton : MonoBehaviour
{
		public float offsetX, offsetY;

		public static bool activatePan = true;
		public static event System.EventHandler<MyEventArgs> Clicked;
		
		public GUIStyle[] style;
		public Rect[] posicionBoton;

		public Rect[] m_posicionBoton;


		public int guiDepth;
		private GuiDepthTextureScale guiDepthTextureScale;
		private Rect m_positionRef;
		
		public Vector2 screenSizeRef = new Vector2 (1136, 640);


		void OnEnable ()
		{
			
				OrientationScreen.OrientationChanged += checkOrientation;
		}

		void OnDisable ()
		{
			OrientationScreen.OrientationChanged -= checkOrientation;
		}

		void Awake ()
		{

				guiDepthTextureScale = GetComponentInChildren<GuiDepthTextureScale> ();			
				// Cloning keeps posicionBoton as the unscaled source sizes that CheckScale reads,
				// while only the copy is overwritten.
				m_posicionBoton = (Rect[])posicionBoton.Clone ();

		}
		// Use this for initialization
		void Start ()
		{

		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
	
		void OnGUI ()
		{	
				
				GUI.depth = guiDepth;
	
				if (activatePan) {
						guiDepthTextureScale.Activate = true;
						float x = offsetX;
						float y = offsetY;
						// The loop runs to posicionBoton.Length, so style and m_posicionBoton need
						// at least as many entries.
						for (int i =0; i < posicionBoton.Length; i++) {
								// RepeatButton reports true on each GUI event while held, so a
								// held button keeps raising Clicked instead of firing once per
								// press.
								if (GUI.RepeatButton (GUIHelper.ScreenRect (x + m_posicionBoton [i].x, y + m_posicionBoton [i].y, m_posicionBoton [i].width, m_posicionBoton [i].height), string.Empty, style [i])) {
										CreateMyEventArgs (true, style [i].name, 0);
								}
						}
				} else {
						guiDepthTextureScale.Activate = false;
				}
				
		}

		private void OnClicked (MyEventArgs e)
		{
				if (Clicked != null)
						Clicked (this, e);
		}


		private void CreateMyEventArgs (bool state, string s, int i = 0)
		{
				MyEventArgs myEventArgs = new MyEventArgs ();
				myEventArgs.stateEvent = state;
				myEventArgs.nameEvent = s;
				myEventArgs.indexEvent = i;
				
				OnClicked (myEventArgs);
		}

		/// <summary>
		/// Scales each button by the ratio of the current texture size to PositionRef. Button 0
		/// goes left of the texture centre, 1 right, 2 above (smaller y), 3 below and 4 on the
		/// centre, with each outer one shifted by its own size plus a 0.01 gap. For example, width
		/// 0.1 with xScal 1.5 gives ancho 0.15 and x = centre.x - 0.075 - 0.16. The local offsetX
		/// and offsetY hide the fields, which OnGUI still adds.
		/// </summary>
		void CheckScale () {
				// Read here, with the texture rescaled first, because the texture's Awake and
				// orientation handler may come after this component's.
				guiDepthTextureScale.CheckScale ();
				m_positionRef = guiDepthTextureScale.PositionRef;
				Rect textureRect = guiDepthTextureScale.TextureSize;
				Vector2  centroTexture = guiDepthTextureScale.PuntoMedio;
				float xScal = textureRect.width/m_positionRef.width;
				float yScal = textureRect.height/m_positionRef.height;
				float ancho = posicionBoton[0].width * xScal;
				float alto = posicionBoton[0].height * yScal;
				float offsetX = -ancho - 0.01f;
				float offsetY = 0;
				m_posicionBoton[0] = new Rect (centroTexture.x - ancho*0.5f + offsetX, centroTexture.y - alto*0.5f + offsetY, ancho, alto);
				
				ancho = posicionBoton[1].width * xScal;
				alto = posicionBoton[1].height * yScal;
				offsetX = ancho +  0.01f;
				offsetY = 0;
				m_posicionBoton[1] = new Rect (centroTexture.x - ancho*0.5f + offsetX, centroTexture.y - alto*0.5f + offsetY, ancho, alto);
				
				ancho = posicionBoton[2].width * xScal;
				alto = posicionBoton[2].height * yScal;
				offsetX = 0;
				offsetY = -alto - 0.01f;
				m_posicionBoton[2] = new Rect (centroTexture.x - ancho*0.5f + offsetX, centroTexture.y - alto*0.5f + offsetY, ancho, alto);

				ancho = posicionBoton[3].width * xScal;
				alto = posicionBoton[3].height * yScal;
				offsetX = 0;
				offsetY = alto + 0.01f;
				m_posicionBoton[3] = new Rect (centroTexture.x - ancho*0.5f + offsetX, centroTexture.y - alto*0.5f + offsetY, ancho, alto);

				ancho = posicionBoton[4].width * xScal;
				alto = posicionBoton[4].height * yScal;
				m_posicionBoton[4] = new Rect (centroTexture.x - ancho*0.5f, centroTexture.y - alto*0.5f, ancho, alto);
		}

		protected virtual void checkOrientation (object sender, MyEventArgs e)
		{
				CheckScale ();
		}
}
