/*
 * Drives a menu screen with three panels (background, settings and authors), each kept as a
 * portrait and landscape pair indexed 0 and 1. Clicks from GUIToolBar and MyInputs arrive in
 * showOption, which either switches m_screenState and calls ShowButtonOption to activate one
 * panel, or loads a scene. Awake copies the shared EstadoControl state into static fields, and
 * toggles and scene loads write it back. Orientation events swap the active panel pair, and
 * dragging on the authors hit area raises AuthorsHited, which scrolls the authors animation.
 */
using System;
using UnityEngine;

public class EventManager : MonoBehaviour {

	/// <summary>
	/// Static copies of EstadoControl, loaded in Awake so that subclasses read them directly.
	/// </summary>
	public static int contStep;
	public static int contTec;
	public static bool helpActivate;
	public static bool soundActivate;
	public static EstadoControl.languages Lang;

	public GameObject[] background;
	public GameObject[] settings;
	public GameObject[] authors;
	
	protected GameObject m_background;
	protected GameObject m_settings;
	protected GameObject m_authors;
	public GameObject loading;

	protected GuiTextureHit m_authorsHit;
	protected GuiAnimation m_authorsAnim;

	/// <summary>
	/// Visibility for background, authors and settings, in that order.
	/// </summary>
	protected bool[] show;

	public string urlName = "http://www.training-center.example";

	protected enum screenState{

		ActionBar,
		background,
		settings,
		authors
	};

	protected screenState m_screenState;

	event EventHandler<MyEventArgs> AuthorsHited;
	protected event EventHandler<MyEventArgs> MenuContextualHited;
	public static event EventHandler<MyEventArgs> EquipmentSelected;

	protected virtual void OnEnable() {

		// These subscriptions pair with the removals in OnDisable, so a disabled manager receives
		// no clicks.
		GUIToolBar.Clicked += showOption;
		MyInputs.Clicked += showOption;
		OrientationScreen.OrientationChanged += checkOrientation;
		AuthorsHited += AnimacionVertical;
	}
	
	protected virtual void OnDisable() {
		
		GUIToolBar.Clicked -= showOption;
		MyInputs.Clicked -= showOption;
		OrientationScreen.OrientationChanged -= checkOrientation;
		AuthorsHited -= AnimacionVertical;
	}
	
	void Awake () {

		EstadoControl.getState(out contStep, out contTec, out helpActivate, out soundActivate, out Lang);

		m_screenState = screenState.background;

	}
	
	protected virtual void Start () {

		if(loading){
			loading.SetActive(false);
		}

		show = new bool[]{ true, false, false };

		CheckBackground();
		
	}

	protected virtual void CheckBackground (){

		// Landscape picks index 1, portrait picks 0.
		int index = (Screen.width > Screen.height) ? 1 : 0;

		if(background != null){
			
			m_background = background[index];
			m_settings = settings[index];
			m_authors = authors[index];

			m_authorsHit = m_authors.GetComponentInChildren<GuiTextureHit>();
			m_authorsAnim = m_authors.GetComponentInChildren<GuiAnimation>();

			ShowButtonOption();
		}
	}
	
	protected virtual void Update () {

		// Fires every frame while the button is held over the authors area, so AnimacionVertical
		// keeps scrolling for the whole drag.
		if(Input.GetMouseButton(0) && m_authorsHit && m_authorsHit.HitTest()){

			CreateAuthorsHitArgs(m_authorsHit.name);
		}
	}

	protected virtual void showOption(object sender, MyEventArgs e)
	{
		// Back pressed on the main panel leaves the scene: it quits from scene 0, goes to scene 0
		// from scene 1, and goes to scene 1 otherwise. The switch below still runs for Back.
		if(e.nameEvent == "Back" && m_background.activeSelf){

			int level = Application.loadedLevel;

			// no es necesario el switch solo tomara dos valores al inicio 
			switch(level){

				case 0:{
					Application.Quit();
				}
				break;
                case 1:{
					OpenScene(0);
				}
				break;
				default:{
					OpenScene(1);
				}
				break;
			}

		}

		switch(e.nameEvent){

			#region Interfaz Principal

			case "Settings":{
				m_screenState = screenState.settings;
				ShowButtonOption();
			}
			break;

			case "Back":{
				m_screenState = screenState.background;
				ShowButtonOption();
			}
			break;

			case "authors":{
				m_screenState = screenState.authors;
				ShowButtonOption();
			}
			break;

			case "BELVONIA":{
				ShowUrl();
			}
			break;

			#endregion
		
			#region Configuracion

			case "toggle":{
				ShowToggleOption(e);
			}
			break;

			#endregion

			#region Panel Principal
			case "Step One":{
				OpenScene(2);
			}
			break;
			case "Step Two":{
				OpenScene(3);
			}
			break;
			case "Step Three":{
				OpenScene(4);
			}
			break;

			#endregion


			// Unmatched names open the scene whose index came with the event.
			default:
            ShowTextOption(e);
			break;
        }
	}

	protected virtual void ShowButtonOption(){

		switch(m_screenState){

			case screenState.settings:{
				show = new bool[]{ false, false, true };
			}
			break;

			case screenState.background:{
				show = new bool[]{ true, false, false };
			}
			break;

			case screenState.authors:{
				show = new bool[]{ false, true, false };
			}
			break;

			default:
			break;
		}

		m_background.SetActive(show[0]);
		m_authors.SetActive(show[1]);
		m_settings.SetActive(show[2]);

		// The hit and animation components are fetched again because the authors object may have
		// changed with orientation.
		if(m_authors.activeSelf){

			m_authorsHit = m_authors.GetComponentInChildren<GuiTextureHit>();
			m_authorsAnim = m_authors.GetComponentInChildren<GuiAnimation>();

		}
	}

	protected virtual void ShowUrl (){

		if(!string.IsNullOrEmpty(urlName)){
			Application.OpenURL(urlName);
		}
	}

	protected virtual void ShowTextOption(MyEventArgs e){

		OpenScene(e.indexEvent);
	}
	
	protected virtual void ShowToggleOption(MyEventArgs e){
		
		// Index 0 is help and 1 is sound; each writes the shared state at once so the next scene
		// sees it.
		if(e.indexEvent == 0){
			
			helpActivate = e.stateEvent;
			
			EstadoControl.setState(contStep, contTec, helpActivate);
			
		}
		
		if(e.indexEvent == 1){
			
			soundActivate = e.stateEvent;
			
			EstadoControl.setState(contStep, contTec, helpActivate, soundActivate);
			
		}
		
	}

	protected void OpenScene(string levelName){

		if(Application.CanStreamedLevelBeLoaded(levelName)){
			Application.LoadLevel(levelName);
		}
		else{
			Debug.Log("levelName : " + levelName + " no existe");
		}

	}
	
	/// <summary>
	/// Loads only if the index can be streamed. It also stores levelIndex minus 3 as the step, so
	/// scene 3 becomes step 0 and scene 5 becomes step 2.
	/// </summary>
	protected void OpenScene(int levelIndex){

		if(Application.CanStreamedLevelBeLoaded(levelIndex)){

			Cargando(levelIndex);

			contStep = levelIndex - 3;

			EstadoControl.setState(contStep);

			Application.LoadLevel(levelIndex);
		}
		else{
			Debug.Log("levelIndex : " + levelIndex + " no existe");
		}
		
	}

	/// <summary>
	/// Hides all three panels and shows the loading object, if one is assigned.
	/// </summary>
	void Cargando (int levelIndex)
	{
		if(loading){

			m_background.SetActive(false);
			m_authors.SetActive(false);
			m_settings.SetActive(false);

			loading.SetActive(true);

			Debug.Log("Loading complete");
		}
	}

	protected virtual void checkOrientation (object sender, MyEventArgs e)
	{

		// stateEvent true means landscape; the other pair is hidden, and ShowButtonOption then
		// shows the new one.
		int index = (e.stateEvent == true)? 1 : 0;  
		int other = (index+1) % 2; 

		background[other].SetActive(false);
		settings[other].SetActive(false);
		authors[other].SetActive(false);
		
		m_background = background[index];
		m_settings = settings[index];
		m_authors = authors[index];
		
		ShowButtonOption();

	}

	void OnAuthorsHit(MyEventArgs e)
	{
		// Copying to a local keeps the call valid if the last handler unsubscribes between the
		// check and the call.
		var handler = AuthorsHited;
		if (handler != null) handler(this, e);
	}

	protected void OnMenuContextualHit(MyEventArgs e)
	{
		var handler = MenuContextualHited;
		if (handler != null) handler(this, e);
	}

	protected void OnEquipmentSelect(MyEventArgs e)
	{
		var handler = EquipmentSelected;
		if (handler != null) handler(this, e);
	}

	void CreateAuthorsHitArgs (string s, int i=0, bool state = true){

		MyEventArgs e = new MyEventArgs();
		e.stateEvent = state;
		e.nameEvent = s;
		e.indexEvent = i;

		OnAuthorsHit(e);
	}

	/// <summary>
	/// The scroll speed is one hundredth of the vertical mouse axis, applied only when the event
	/// names the authors hit area.
	/// </summary>
	protected virtual void AnimacionVertical (object sender, MyEventArgs e)
	{

		float speed = 0.01f * MyInputsHandler.GetAxis("Mouse Y");

		if(e.nameEvent == m_authorsHit.name){

			m_authorsAnim.MovimientoVertical(speed);

		}

	}

	/// <summary>
	/// tipo 0 raises MenuContextualHited and 1 raises EquipmentSelected; other values build the
	/// arguments and raise nothing.
	/// </summary>
	protected void CreateEventArgs (int tipo, string s, bool state = true, int i=0){

		MyEventArgs e = new MyEventArgs();
		e.stateEvent = state;
		e.nameEvent = s;
		e.indexEvent = i;
		
		switch(tipo){
			
			case 0:{
				OnMenuContextualHit(e);
			}break;
			
			case 1:{
				OnEquipmentSelect(e);
			}break;
			
			default:
			break;
			
		}
		
	}
	
	public virtual void ShowHelpWindow (){

	}
}
