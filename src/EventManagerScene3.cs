/*
 * Moves an orbiting camera to anatomical landmarks picked from a menu and places a cursor marker
 * on each one. ShowTextOption maps each landmark name to an entry of positions and sets the
 * camera's target distance and position through setCamara, then moves the cursor. Unknown names
 * send the camera back to its starting position at distance 3000. setCamara also toggles the menu
 * animations together with the camera's ZRPEnable flag, so a pick made from the open menu closes
 * it and flips the flag back.
 */
using UnityEngine;

public class EventManagerScene3 : EventManager
{	
	public maxCamera camara;
	public GameObject cursor;
	/// <summary>
	/// Needs at least 17 entries, one for each landmark case, indexed 0 to 16.
	/// </summary>
	public Vector2[] positions;		
	/// <summary>
	/// Camera position captured in Start, before any landmark moves it, and used by the default
	/// case.
	/// </summary>
	Vector3 m_positionInitial;	
	string nameControl;	
	GuiAnimation[] anim;
	GuiTextureSetScale panBG;	
	GuiTextureHit menuContextualHit;
	bool m_activate;
	/// <summary>
	/// Camera distance used for every landmark.
	/// </summary>
	public int zoom = 25;
	
	protected override void Start ()
	{
		base.Start ();
		
		anim = m_background.GetComponentsInChildren<GuiAnimation> ();
		menuContextualHit = m_background.GetComponentInChildren<GuiTextureHit> ();
		nameControl = menuContextualHit.name;
		m_positionInitial = camara.transform.position;
		// The cursor stays hidden until the first landmark is selected.
		cursor.SetActive (false);
	}
	
	protected override void Update ()
	{
		base.Update ();
		// panBG is looked up in OnEnable, which Unity runs before Update, and is shown only while
		// the background is active.
		if (m_background.activeSelf) {
			panBG.gameObject.SetActive (true);
			if (Input.GetMouseButton (0) && menuContextualHit.HitTest ()) {
				
				CreateEventArgs (0, menuContextualHit.name, true, 0);
			}
		} else {
			panBG.gameObject.SetActive (false);
		}
	}
	
	protected override void OnEnable ()
	{
		base.OnEnable ();
		// The pan control is searched among the children of the camera's parent.
		panBG = camara.transform.parent.GetComponentInChildren<GuiTextureSetScale> ();
		
		GUIMenuContextual.Clicked += ShowMenu;
		MenuContextualHited += AnimacionVertical;
	}
	
	protected override void OnDisable ()
	{		
		base.OnDisable ();
		
		GUIMenuContextual.Clicked -= ShowMenu;
		MenuContextualHited -= AnimacionVertical;
	}
	
	void ShowMenu (object sender, MyEventArgs e)
	{	
		m_activate = !m_activate;
		// The menu and the camera's ZRPEnable flag are flipped together, so they stay paired only
		// if they start paired.
		camara.ZRPEnable = !camara.ZRPEnable;
		Activate ();
	}	
	/// <summary>
	/// Parameterless overload with the same toggling, called by setCamara after each camera move.
	/// </summary>
	void ShowMenu ()
	{			
		m_activate = !m_activate;
		camara.ZRPEnable = !camara.ZRPEnable;
		Activate ();
	}
	
	protected override void AnimacionVertical (object sender, MyEventArgs e)
	{
		if (e.nameEvent == nameControl) {
			float movement = 0.01f * MyInputsHandler.GetAxis ("Mouse Y");
			foreach (GuiAnimation g in anim) {
				if (g.tag == "MenuContextual")
					g.MovimientoVertical (movement);
			}			
		} else {
			base.AnimacionVertical (sender, e);
		}
	}
	
	void Activate ()
	{
		foreach (GuiAnimation g in anim) {
			g.Activate ();
		}
	}
	
	protected override void ShowButtonOption ()
	{
		// Closes an open menu before the base class changes screens.
		if (m_activate) {
			Activate ();
			m_activate = !m_activate;
		}
		base.ShowButtonOption ();	
	}
	
	protected override void ShowTextOption (MyEventArgs e)
	{
		Debug.Log (e.ToString ());
		
		switch (e.nameEvent) {
		case "Cranial esophageal sphincter":
			setCamara (zoom, new Vector3 (positions [0].x, positions [0].y, 0.0f), 0.0f);
			// positions holds Vector2 values, so the cursor's z becomes 0 for these landmarks.
			OnSelected (positions [0]);
			break;
		case "Cervical esophagus":
			setCamara (zoom, new Vector3 (positions [1].x, positions [1].y, 0.0f), 0.0f);	
			OnSelected (positions [1]);
			break;
		case "Cardia":
			setCamara (zoom, new Vector3 (positions [2].x, positions [2].y, 0.0f), 0.0f);	
			OnSelected (positions [2]);
			break;
		case "Retroversion maneuver. Cardia":
			setCamara (zoom, new Vector3 (positions [3].x, positions [3].y, 0.0f), 0.0f);	
			OnSelected (positions [3]);
			break;
		case "Fundus of the stomach":
			setCamara (zoom, new Vector3 (positions [4].x, positions [4].y, 0.0f), 0.0f);	
			OnSelected (positions [4]);
			break;
		case "Gastric body":
			setCamara (zoom, new Vector3 (positions [5].x, positions [5].y, 0.0f), 0.0f);
			OnSelected (positions [5]);
			break;
		case "Pyloric antrum":
			setCamara (zoom, new Vector3 (positions [6].x, positions [6].y, 0.0f), 0.0f);
			OnSelected (positions [6]);
			break;
		case "Pylorus":
			setCamara (zoom, new Vector3 (positions [7].x, positions [7].y, 0.0f), 0.0f);
			OnSelected (positions [7]);
			break;
		case "Major and minor duodenal papilla":
			setCamara (zoom, new Vector3 (positions [8].x, positions [8].y, 0.0f), 0.0f);
			OnSelected (positions [8]);			
			break;
		case "Descending duodenum":
			setCamara (zoom, new Vector3 (positions [9].x, positions [9].y, 0.0f), 0.0f);	
			OnSelected (positions [9]);		
			break;
			
		// From Cecum onward, each landmark gives the cursor its own depth, for example 8.7 here.
		case "Cecum":
			setCamara (zoom, new Vector3 (positions [10].x, positions [10].y, 0.0f), 0.0f);
			OnSelected (new Vector3 (positions [10].x, positions [10].y, 8.7f));
			break;
			
		case "Ileum":
			setCamara (zoom, new Vector3 (positions [11].x, positions [11].y, 0.0f), 0.0f);
			OnSelected (new Vector3 (positions [11].x, positions [11].y, 15.47f));
			break;
			
		case "Ileocolic orifice":
			setCamara (zoom, new Vector3 (positions [12].x, positions [12].y, 0.0f), 0.0f);
			OnSelected (new Vector3 (positions [12].x, positions [12].y, 4.15f));
			break;
			
		case "Cecocolic orifice":
			setCamara (zoom, new Vector3 (positions [13].x, positions [13].y, 0.0f), 0.0f);
			OnSelected (new Vector3 (positions [13].x, positions [13].y, 4.15f));
			break;
			
		case "Descending colon":
			setCamara (zoom, new Vector3 (positions [14].x, positions [14].y, 0.0f), 0.0f);
			OnSelected (new Vector3 (positions [14].x, positions [14].y, 10.8f));
			break;
			
		case "Rectal solitary limph follicles":
			setCamara (zoom, new Vector3 (positions [15].x, positions [15].y, 0.0f), 0.0f);
			OnSelected (new Vector3 (positions [15].x, positions [15].y, 11.0f));
			break;
			
		case "Retroversion maneuver rectum":
			setCamara (zoom, new Vector3 (positions [16].x, positions [16].y, 0.0f), 0.0f);
			OnSelected (new Vector3 (positions [16].x, positions [16].y, 16.0f));
			break;
			
		default:
			// Wide reset view; the cursor goes to the start x and y, with z dropped to 0 by the
			// Vector2 conversion.
			setCamara (3000.0f, m_positionInitial, 0.0f);
			OnSelected (new Vector2 (m_positionInitial.x, m_positionInitial.y));
			break;			
		}				
	}
	
	/// <summary>
	/// Sets only the camera's target distance and position, then toggles the menu through ShowMenu.
	/// </summary>
	void setCamara (float zoom = 1.5f, Vector3 pos = new Vector3 (), float rotate = 0)
	{
		camara.DesiredDistance = zoom;	
		camara.DesiredPosition = pos;
		
		ShowMenu ();
	}

	/// <summary>
	/// Packs a name, index and state into MyEventArgs and raises it through OnMenuContextualHit.
	/// </summary>
	void CreateMenuContextualHitArgs (string s, int i = 0, bool state = true)
	{
		MyEventArgs args = new MyEventArgs ();
		args.stateEvent = state;
		args.nameEvent = s;
		args.indexEvent = i;
		OnMenuContextualHit (args);
	}
	
	void OnSelected (Vector3 pos)
	{
		cursor.SetActive (true);
		cursor.transform.position = pos;		
	}		
	protected override void checkOrientation (object sender, MyEventArgs e)
	{				
		// stateEvent true selects pan layout 1, false layout 0; the menu parts are re-read after
		// the base call.
		if (e.stateEvent) {
			panBG.IndexPosition = 1;
		} else {
			panBG.IndexPosition = 0;		
		}		
		base.checkOrientation (sender, e);
		anim = m_background.GetComponentsInChildren<GuiAnimation> ();
		menuContextualHit = m_background.GetComponentInChildren<GuiTextureHit> ();
	}
}
