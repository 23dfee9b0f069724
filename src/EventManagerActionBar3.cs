/*
 * Runs a step scene in which the user picks instruments while a message window guides them. Start
 * builds, for each technique, the ordered instruments for steps 0 to 2, then shows the intro and
 * the first help message. Text events are checked against stepsList[contTec][contStep]: a match
 * fades in its name, raises EquipmentSelected and advances the help, while a miss shows the fade
 * text. Accion.Finished switches to the finish message, and clicking the window then loads
 * NextLevel.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventManagerActionBar3 : EventManagerActionBar {
	
	public GameObject[] objetoEscena;
	private GameObject m_objetoEscena;
	public int NextLevel;
	public GuiWindowMsg guiWindowMsg;
	public int indexMsg;
	private int m_indexMsg;
	public int indexFinishMsg = 6;
	public int indexHelpMsg = 8;
	private int m_idControl = -1;
	private int m_idFinish;
	public FadeGUI EquipmentText;

	/// <summary>
	/// One row per technique and one column per step; rebuilt after each language check so it picks
	/// up the current instrumentos.
	/// </summary>
	protected List< List<string> > stepsList = new List<List<string>>();

	GuiAnimation[] anim;
	GuiDepthText txtBG;
	GuiTextureHit menuContextualHit;

	bool m_activate;
	string nameControl;

	#region Interfaz de usuario"

	protected override void OnEnable() {

		base.OnEnable();
		
		GUIMenuContextual.Clicked += ShowMenu;
		MenuContextualHited += AnimacionVertical;
		GuiWindowMsg.Clicked += ShowHelp;
		Accion.Finished += OnFinish;
	}
	
	protected override void OnDisable() {

		base.OnDisable();
		
		GUIMenuContextual.Clicked -= ShowMenu;
		MenuContextualHited -= AnimacionVertical;
		GuiWindowMsg.Clicked -= ShowHelp;
		Accion.Finished -= OnFinish;
	}
	
	protected override void Start () {
		
		base.Start();

		anim = m_background.GetComponentsInChildren<GuiAnimation>();
		menuContextualHit = m_background.GetComponentInChildren<GuiTextureHit>();

		nameControl = menuContextualHit.name;

		// With the default names, technique 0 uses scalpel, Veress needle and insufflator, and
		// technique 1 uses scalpel, trocar and insufflator, in step order.
		this.stepsList.Add( new List<string> { instrumentos[0], instrumentos[1], instrumentos[3] } );
		this.stepsList.Add( new List<string> { instrumentos[0], instrumentos[2], instrumentos[3] } );

		// The intro message is offset by the technique, except at step 2, which uses indexMsg
		// alone.
		m_indexMsg = indexMsg + contTec;

		if(contStep == 2){
			m_indexMsg = indexMsg;
		}

		guiWindowMsg.SetMsg(m_indexMsg);
		
		CheckStepTec ();
		
		ShowHelpWindow ();

		m_idFinish = indexFinishMsg;

		// At step 2 the finish message is 6 or 7 depending on the technique, overriding
		// indexFinishMsg.
		if(contStep == 2 && contTec == 0){		
			m_idFinish = 6;
		}
		if(contStep == 2 && contTec == 1){		
			m_idFinish = 7;
		}

	}

	protected override void CheckBackground (){

		base.CheckBackground();
		
		int index = (Screen.width > Screen.height) ? 1 : 0;

		if(m_objetoEscena){

			m_objetoEscena = objetoEscena[index];

		}
	}
	
	/// <summary>
	/// Picks the first help message: step 1 uses 10 plus the technique, step 2 uses 13, and any
	/// other step uses indexHelpMsg.
	/// </summary>
	void CheckStepTec (){
		
		m_idControl = indexHelpMsg;
		
		if(contStep == 1){
			
			m_idControl = 10 + contTec;
		}
		
		if(contStep == 2){
			
			m_idControl = 13;
		}
	}
	
	protected override void Update () {
		
		base.Update();

		if(m_background.activeSelf && Input.GetMouseButton(0) && menuContextualHit.HitTest()){
			
			CreateEventArgs(0, menuContextualHit.name);
		}
		
	}
	
	public override void ShowHelpWindow (){

		guiWindowMsg.SetMsg(m_idControl);
		
		guiWindowMsg.ActiveMsg = helpActivate;
		
		// Moves to the next message; step 1 with technique 0 skips one more, so message 10 is
		// followed by 12.
		m_idControl++;

		if(contStep == 1 && contTec == 0){
			
			m_idControl++;
		}
		
	}

	private void OnFinish(object sender, MyEventArgs e)
	{
		// Setting m_idControl to the finish id makes ShowHelp load NextLevel on the next window
		// click.
		m_idControl = m_idFinish;

		Instrumento.m_seleccionado = false;

		guiWindowMsg.ChangeSize = true;
		guiWindowMsg.SetMsg(m_idControl);
		guiWindowMsg.ActiveMsg = true;

		
	}

	void ShowMenu (object sender, MyEventArgs e)
	{

		// Each menu click flips m_activate and calls Activate on every animation under the
		// background.
		m_activate = !m_activate;
		Activate();
	}

	void ShowHelp (object sender, MyEventArgs e)
	{
		if(m_idControl != m_idFinish){

			m_screenState = screenState.background;
			ShowButtonOption();

		}else{
			OpenScene(NextLevel);
		}
	}
	
	protected override void AnimacionVertical (object sender, MyEventArgs e)
	{

		// Drags on the contextual menu area move only animations tagged MenuContextual; other
		// drags fall back to the authors scroll.
		if(e.nameEvent != nameControl){
			
			base.AnimacionVertical(sender, e);
			
		}else{

			float speed = 0.01f * MyInputsHandler.GetAxis("Mouse Y");
			
			foreach(var v in anim){
				
				if(v.tag == "MenuContextual"){
					
					v.MovimientoVertical(speed);
				}
				
			}
		}
		
	}

	void Activate (){
		foreach(var v in anim){
			v.Activate();
		}
	}
	
	protected override void showOption (object sender, MyEventArgs e)
	{		
		
		// Base handling runs first, so Information shows the main panel again before it reopens
		// the intro message.
		base.showOption(sender, e);
			
		if(e.nameEvent == "Information"){

			m_screenState = screenState.background;
			ShowButtonOption();
			guiWindowMsg.SetMsg(m_indexMsg);
			guiWindowMsg.ActiveMsg = true;
			
		}else if(e.nameEvent == "ActionBar"){

			guiWindowMsg.ActiveMsg = false;

		}
		
	}

	protected override void ShowButtonOption(){

		base.ShowButtonOption();

		// A panel change closes an open contextual menu and clears the flag.
		if(m_activate){		
		
			Activate();
			m_activate = !m_activate;

		}

		if(m_objetoEscena){

			m_objetoEscena.transform.parent.gameObject.SetActive(m_background.activeSelf);

		}
		
	}

	protected override void ShowTextOption(MyEventArgs e){
		
		if(m_activate){
			
			Activate();
			m_activate = !m_activate;
		}	

		CheckEquipment(e.nameEvent);
		
	}
	
	protected override void checkOrientation (object sender, MyEventArgs e)
	{
		int index = (e.stateEvent == true)? 1 : 0; 
		int other = (index+1) % 2; 

		// The scene object pair is switched before the base call so that ShowButtonOption sees the
		// new one.
		objetoEscena[other].SetActive(false);

		m_objetoEscena = objetoEscena[index];

		base.checkOrientation(sender, e);

		if(m_background.activeSelf){
			anim = m_background.GetComponentsInChildren<GuiAnimation>();
			menuContextualHit = m_background.GetComponentInChildren<GuiTextureHit>();
		}
	}

	void CheckEquipment (string name)
	{
		string equip = stepsList[contTec][contStep];

		if(equip.Equals(name)){
			
			EquipmentText.ActivarFade(name);
			CreateEventArgs(1, equip);
			ShowHelpWindow();
			
		}else{

			EquipmentText.ActivarFade(name + fadeText);
			CreateEventArgs(1, equip, false);
		}

	}

	protected override void CheckLanguage ()
	{
		base.CheckLanguage ();

		stepsList.Clear();

		this.stepsList.Add( new List<string> { instrumentos[0], instrumentos[1], instrumentos[3] } );
		this.stepsList.Add( new List<string> { instrumentos[0], instrumentos[2], instrumentos[3] } );
	}

	#endregion
}
