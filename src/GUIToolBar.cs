/*
 * Draws a toolbar of image buttons, text buttons and toggles placed in screen fractions, and
 * reports every click or toggle change through the static Clicked event with a name and index. The
 * style array is consumed in order: one style per image button, then one per text button, and the
 * next one is shared by all toggles. Awake loads the shared help and sound state and scales fonts.
 * Start builds default button contents from style names unless SetTextButtonName or
 * SetTextStyleName already filled them. OnGUI draws everything and raises the events.
 */
using System;
using UnityEngine;

public class GUIToolBar : MonoBehaviour {
	
	/// <summary>
	/// Static, so one handler hears clicks from every toolbar instance, with the sender telling
	/// them apart; it stays subscribed until removed.
	/// </summary>
	public static event EventHandler<MyEventArgs> Clicked;
	
	/*	STATIC: variables para ser usadas en varias escenas
	 */
	public static int contStep;
	public static int contTec;
	public static bool helpActivate;
	public static bool soundActivate;
	// Offset: desplazamiento a aplicar a todos los elementos de las ventanas de la Toolbar
	public float offsetX;
	public float offsetY;

	// GUIstyles: botones y posición de cada uno
	public GUIStyle[] style;
	protected GUIContent[] imageButtonsName; // para los botones con imagen
	protected GUIContent[] textButtonsName; // para los botones con texto
	public Rect[] posicionBoton;
	public Rect[] posicionBotonTexto;
	public Rect[] posicionBotonToggle;

	
	public bool toogleGroup;
	public int guiDepth;
	
	private int LevelIndex;

	protected bool[] m_ToggleValue;
	protected bool[] m_OldToggleValue;
	private static int indexActivo;

	private bool m_activeToolTip;
	private GUIStyle toolTipStyle;

	 //Checks to see if the Font needs to be scaled to match fit screen
	public bool CheckFontSize = true;

	//This is the reference screen size used to design the Font size
	public Vector2 screenSizeRef = new Vector2(768f, 1134f);
	
	protected virtual void Awake()
	{
		EstadoControl.getState(out contStep,out contTec,out helpActivate,out soundActivate);
		
		m_ToggleValue = new bool[posicionBotonToggle.Length];
		m_OldToggleValue = new bool[posicionBotonToggle.Length];

		if(CheckFontSize)
		{
			for(int i=0;i<style.Length;i++)
				GUIHelper.CheckFontSize(style[i], screenSizeRef);
		}

		// Para que sólo se ejecute una vez y si no depende del número de botones
				imageButtonsName = textButtonsName = new GUIContent[0];
	}
	
	
	// Use this for initialization
	void Start ()
	{
		LevelIndex = Application.loadedLevel;		
		CheckTextButtonName();

		if(toogleGroup)
		{
			m_ToggleValue[0] = true;
			CheckToggle(0);
		}

		foreach(GUIStyle g in style)
		{
			// A style named "ToolTip" turns on a tooltip label drawn with that style.
			if(g.name=="ToolTip")
			{
				m_activeToolTip = true;
				toolTipStyle = g;
				break;
			}
		}
	}
	
	// Update is called once per frame
	void Update (){}
	
	void OnEnable()
	{
		// The first two toggles mirror the stored help and sound flags; the old values are set
		// too, so no event fires.
		if(m_ToggleValue.Length>1)
		{
			EstadoControl.getState(out contStep,out contTec,out helpActivate,out soundActivate);
			m_ToggleValue[0] = helpActivate;
			m_ToggleValue[1] = soundActivate;
			m_OldToggleValue[0] = helpActivate;
			m_OldToggleValue[1] = soundActivate;
		}
	}
	
	protected virtual void OnGUI()
	{
		GUI.depth = guiDepth;
		LevelIndex = Application.loadedLevel;
		
		// posición del conjunto de la Toolbar
		float GUIPosX = offsetX + transform.position.x;
		// The transform's y is subtracted because GUI y grows downward, so raising the object
		// raises the toolbar.
		float GUIPosY = offsetY - transform.position.y;
			
		// Dibujo de los botones con imágenes
		int i = 0; 
		foreach (Rect p in posicionBoton)
		{			
			if (GUI.Button(GUIHelper.ScreenRect(GUIPosX+p.x, GUIPosY+p.y, p.width, p.height), imageButtonsName[i], style[i]))
			{
				// Image buttons carry their style name as tooltip, and that name becomes the event
				// name.
				CreateMyEventArgs(true,imageButtonsName[i].tooltip);
			}
			i++;
		}

		if(m_activeToolTip)
		{
			// Mouse y is measured from the bottom, so it is flipped into GUI space, which puts the
			// label 25 pixels above the pointer.
			GUI.Label(new Rect(Input.mousePosition.x,Screen.height-(25+Input.mousePosition.y),100,50), GUI.tooltip, toolTipStyle);
	
		}

		// Dibujo de los botones con textos
		int j = 0; 

		
		foreach (Rect p in posicionBotonTexto)
		{
			// Each text button reports the loaded level plus its position counted from one: in
			// level 2 the second text button reports 4.
			LevelIndex ++;
			if (GUI.Button(GUIHelper.ScreenRect(GUIPosX+p.x, GUIPosY+p.y, p.width, p.height), textButtonsName[j], style[i]))
			{
				CreateMyEventArgs(true, style[i].name, LevelIndex);		
			}
			j++;
			i++;
		}

		// Dibujo de los toggles
		j = 0; 
		foreach (Rect t in posicionBotonToggle)
		{
			m_ToggleValue[j] = GUI.Toggle(GUIHelper.ScreenRect(GUIPosX+t.x, GUIPosY+t.y, t.width, t.height), m_ToggleValue[j], string.Empty, style[i]);
	
			CheckToggle(j);
			j++;
		}
	
	}
	
	/*	Esta funcion es la encargada de generar los eventos recogidos por los escuchadores en las escenas que utilizan esta Toolbar
	 */
	void OnClicked(MyEventArgs e)
	{
		var handler = Clicked;
		if (handler != null) handler(this, e);
	}

	/*	Esta función se encarga de crear el evento que se manda a los listeners incluyendo la información que proceda
	 */
	protected void CreateMyEventArgs(bool state, string s, int i = 0)
	{
         MyEventArgs myArgs = new MyEventArgs();
        myArgs.stateEvent = state;
		myArgs.nameEvent = s;
		myArgs.indexEvent = i;
        OnClicked(myArgs);
	}

	public bool GetToggleValue(int k)
	{
		return m_ToggleValue[k];
	}



	private void CheckToggle(int n)
	{
		// In a toggle group any change resets all toggles and leaves only n on, so clicking the
		// active toggle off keeps it on and still raises an event with state true.
		if(m_ToggleValue[n] != m_OldToggleValue[n])
		{
			if(toogleGroup)
			{
				int length = m_OldToggleValue.Length;
				
				m_OldToggleValue = new bool[length];
				m_ToggleValue = new bool[length];
				
				m_ToggleValue[n] = true;
			}
			
			m_OldToggleValue[n] = m_ToggleValue[n];
			CreateMyEventArgs(m_ToggleValue[n],"toggle", n);
		}
	}

	private void CheckTextButtonName()
	{
		if(imageButtonsName.Length<1)
		{
			// número de botones con imagenes en el menu
			imageButtonsName= new GUIContent[posicionBoton.Length];
		
			for(int i=0;i< posicionBoton.Length;i++)
			{
				GUIContent a = new GUIContent(string.Empty,style[i].name);
				imageButtonsName[i]=a;
			}
		}
		
		if(textButtonsName.Length<1)
		{
			// número de botones de texto en el menu
			textButtonsName= new GUIContent[posicionBotonTexto.Length];
		
			for(int i=0;i< posicionBotonTexto.Length;i++)
			{
				GUIContent a = new GUIContent(style[posicionBoton.Length + i].name);
				textButtonsName[i]=a;
			}
		}
	}
	

	public void SetTextButtonName(string[] s)
	{
		textButtonsName=new GUIContent[s.Length];
		
		for(int i=0;i< s.Length;i++)
		{
			GUIContent a = new GUIContent(s[i]);
			textButtonsName[i]=a;
		}
	}
	public void SetTextStyleName(string[] s)
	{
		imageButtonsName=new GUIContent[s.Length];
		
		for(int i=0;i< s.Length;i++)
		{
			GUIContent a = new GUIContent(string.Empty,s[i]);
			imageButtonsName[i]=a;
		}
	}
	
}
