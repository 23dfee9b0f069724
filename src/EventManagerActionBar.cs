/*
 * Extends the menu manager with an action bar, whose title follows the active panel and whose
 * animation slides on the ActionBar event, and with language selection. Start clones app_name into
 * the technique list before the base Start, because the base Start reaches CheckLanguage through
 * CheckBackground and ShowButtonOption, and CheckLanguage reads that list. Picking a language sets
 * the shared Lang, asks SelectLanguageMain to translate again and rewrites the titles. Each panel
 * change also re-applies the language and switches panning.
 */
using UnityEngine;

public class EventManagerActionBar : EventManager {

	public GameObject[] actionBar;
	protected GameObject m_actionBar;
	
	public string[] app_name;
	
	/// <summary>
	/// Copy of app_name, indexed by contTec when more than one name is given.
	/// </summary>
	private string[] strTecnique;
	
	private string m_nameBG;
	public string[] nameMenuOptions;
	public string[] instrumentos = new string[]{"Scalpel", "Veress needle", "Trocar", "Insufflator"};
	public string fadeText = " is not needed for this step";
	private GuiAnimation m_actionBarAnimation;

	private GuiAnimation m_langAnimation;
	private SelectLanguageMain LM;

	protected override void OnEnable() {
		
		base.OnEnable();

		SetTextTitle();
	}

	protected override void Start ()
	{
		// Expects SelectLanguageMain two levels up the hierarchy; without it, CheckLanguage only
		// refreshes the titles.
		LM = transform.parent.parent.GetComponent<SelectLanguageMain>();

		// With a single name, strTecnique stays null, and CheckLanguage then never indexes it.
		if(app_name.Length > 1){
			
			strTecnique = (string[])app_name.Clone();
		}
		
		base.Start();
	}

	protected override void CheckBackground (){

		base.CheckBackground();

		int index = (Screen.width > Screen.height) ? 1 : 0;
		
		// Set only once; later changes come through checkOrientation.
		if(!m_actionBar){

			m_actionBar = actionBar[index];

			m_actionBarAnimation = m_actionBar.GetComponentInChildren<GuiAnimation>();

		}
		
	}

	#region Interfaz de usuario"
	
	protected override void showOption (object sender, MyEventArgs e)
	{
		if(e.nameEvent == "Back" && m_background.activeSelf){

			// Leaving from the main panel clears the step and technique counters before the scene
			// changes.
			EstadoControl.reset();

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

			case "ActionBar":{

				// ActionBar only slides the bar animation, so the panel state is restored right
				// afterwards and the visible panel stays as it was.
				screenState savedState = m_screenState;
				m_screenState = screenState.ActionBar;
				ShowButtonOption();
				m_screenState = savedState;

			}
			break;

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
			
			case "About":{
				m_screenState = screenState.authors;
				ShowButtonOption();
			}
			break;
			
			case "Information":{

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
			case "STEP 1":{
				OpenScene(3);
			}
			break;
			case "STEP 2":{
				OpenScene(4);
			}
			break;
			case "STEP 3":{
				OpenScene(5);
			}
			break;
			case "Lang":{
				
				// Caches the settings animation, which the language cases below reuse to close the
				// list.
				m_langAnimation = m_settings.GetComponentInChildren<GuiAnimation>();
				m_langAnimation.Activate();

			}
			break;
			case "Español":{

				EventManager.Lang = EstadoControl.languages.Español;
				CheckLanguage();
				m_langAnimation.Activate();
			}
			break;

			case "Ingles":{
				
				EventManager.Lang = EstadoControl.languages.Ingles;
				CheckLanguage();
				m_langAnimation.Activate();
			}
			break;
			
			case "Aleman":{
				
				EventManager.Lang = EstadoControl.languages.Aleman;
				CheckLanguage();
				m_langAnimation.Activate();
			}
			break;
			case "Frances":{
				
				EventManager.Lang = EstadoControl.languages.Frances;
				CheckLanguage();
				m_langAnimation.Activate();
			}
			break;
			case "Portugues":{
				
				EventManager.Lang = EstadoControl.languages.Portugues;
				CheckLanguage();
				m_langAnimation.Activate();
			}
			break;

			#endregion
			
			
			default:
			ShowTextOption(e);
			break;
		}
	}

	protected override void ShowButtonOption(){

		switch(m_screenState){
			
			case screenState.settings:{
				show = new bool[]{ false, false, true };
				// nameMenuOptions holds the authors title at index 0 and the settings title at
				// index 1.
				CheckBarAnimation(nameMenuOptions[1]);
			}
			break;
			
			case screenState.background:{
				show = new bool[]{ true, false, false };
				CheckBarAnimation(m_nameBG);
			}
			break;
			
			case screenState.authors:{
				show = new bool[]{ false, true, false };
				CheckBarAnimation(nameMenuOptions[0]);
			}
			break;
			
			case screenState.ActionBar:{
				m_actionBarAnimation.Activate();
			}
			break;
			
			default:
			break;
		}
		
		m_background.SetActive(show[0]);
		m_authors.SetActive(show[1]);
		m_settings.SetActive(show[2]);
		
		CheckLanguage();

		// Panning is allowed only while the main panel is showing.
		if(m_background.activeSelf){
		
			GuiPanButton.activatePan = true;

		}else{

			GuiPanButton.activatePan = false;

			if(m_authors.activeSelf){

				m_authorsHit = m_authors.GetComponentInChildren<GuiTextureHit>();
				m_authorsAnim = m_authors.GetComponentInChildren<GuiAnimation>();		
			}
		}

	}
	
	protected override void checkOrientation (object sender, MyEventArgs e)
	{
		// Both the hidden and the visible bar are set explicitly, and the animations are fetched
		// again from the new pair.
		int index = (e.stateEvent == true)? 1 : 0; 
		int other = (index+1) % 2;

		background[other].SetActive(false);
		settings[other].SetActive(false);
		authors[other].SetActive(false);
		actionBar[other].SetActive(false);

		actionBar[index].SetActive(true);

		m_actionBar = actionBar[index];
		m_background = background[index];
		m_settings = settings[index];
		m_authors = authors[index];

		m_langAnimation = m_settings.GetComponentInChildren<GuiAnimation>();
		m_actionBarAnimation = m_actionBar.GetComponentInChildren<GuiAnimation>();
		
		CheckBarAnimation();
		ShowButtonOption();
	}

	/// <summary>
	/// Calls Activate on the bar and language animations whose state is set, then sets the bar
	/// title when s is not empty.
	/// </summary>
	protected virtual void CheckBarAnimation (string s = null)
	{
		if(m_actionBarAnimation){

			if(m_actionBarAnimation.state){
				m_actionBarAnimation.Activate();
			}

			if(!string.IsNullOrEmpty(s)){	
				m_actionBar.GetComponentInChildren<GUIToolBarAction>().setTextContent(s);
			}
		}

		if(m_langAnimation && m_langAnimation.state){
			m_langAnimation.Activate();
		}
	}

	/// <summary>
	/// The main title is app_name[0] with a leading space, or app_name[1] when exactly two names
	/// exist and the panel has a depth text. A non-empty s overrides the bar title; otherwise the
	/// title follows the visible panel, and the authors panel leaves it unchanged.
	/// </summary>
	public void SetTextTitle (string s = null) {

		m_nameBG = " " + app_name[0];

		if(m_background){

			GuiDepthText res =  m_background.GetComponentInChildren<GuiDepthText>();

			if(res){
				
				if(app_name.Length == 2){

					m_nameBG = app_name[1];
				}
				res.setText(m_nameBG);
			}
		}
		
		if(m_actionBarAnimation){

			if(!string.IsNullOrEmpty(s)){

				m_actionBar.GetComponentInChildren<GUIToolBarAction>().setTextContent(s);
				
			}else{
				if(m_background.activeSelf){
					
					m_actionBar.GetComponentInChildren<GUIToolBarAction>().setTextContent(m_nameBG);
					
				}else if(m_settings.activeSelf){
					
					m_actionBar.GetComponentInChildren<GUIToolBarAction>().setTextContent(nameMenuOptions[1]);
				}
			}
		}
	}

	protected virtual void CheckLanguage(){

		if(LM){

			// One app name means no technique suffix; otherwise the suffix is the name for the
			// current technique, so contTec 1 picks strTecnique[1].
			if(app_name.Length == 1){
				LM.checkLanguage(Lang, string.Empty);
			}else{
				LM.checkLanguage(Lang, strTecnique[contTec]);
			}
		}

		SetTextTitle();
	}
	#endregion
}
