/*
 * Drives one scene step on top of the iOS action bar. It listens to context-menu clicks, menu
 * drags, message-window OK clicks and any Accion finishing. It picks help and finish message
 * indices from EventManager.contStep and contTec. It checks each chosen instrument against the
 * sequence expected for the current technique and step. A finished action shows the finish
 * message, and its OK loads NextLevel. Start must run CheckStepTec before ShowHelpWindow, because
 * the help index is set there and then advanced on every display.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventManagerActionBar_iOS3 : EventManagerActionBar_iOS
{
	public GameObject[] objetoEscena;
	private GameObject m_objetoEscena;
	public int NextLevel;
	/// <summary>
	/// One instrument sequence per technique (contTec), indexed by step (contStep); it is rebuilt
	/// after CheckLanguage so the names follow the current instrumentos array.
	/// </summary>
	protected List<List<string>> stepsList = new List<List<string>> ();
	public GuiWindowMsg guiWindowMsg;
	public int indexMsg;
	private int m_indexMsg;
	public int indexFinishMsg = 6;
	public int indexHelpMsg = 8;
	/// <summary>
	/// Index of the next help message: -1 until CheckStepTec runs, then advanced by ShowHelpWindow
	/// and replaced by m_idFinish when an action finishes.
	/// </summary>
	private int m_idControl = -1;
	private int m_idFinish;
	public FadeGUI EquipmentText;
	private GuiAnimation[] anim;
	private GuiTextureHit menuContextualHit;
	private bool m_activate;
	private string nameControl;
	
	/// <summary>
	/// Every static subscription here is undone in OnDisable; otherwise a disabled or destroyed
	/// instance would keep receiving events.
	/// </summary>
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
	
	protected override void Start(){
		base.Start();
		anim = m_background.GetComponentsInChildren<GuiAnimation>();
		menuContextualHit = m_background.GetComponentInChildren<GuiTextureHit> ();
		nameControl = menuContextualHit.name;

		// Technique 0 expects instruments 0, 1, 3 and technique 1 expects 0, 2, 3, so contTec 1 at
		// contStep 1 expects instrumentos[2].
		stepsList.Add (new List<string> () {instrumentos[0],instrumentos[1],instrumentos[3]});
		stepsList.Add (new List<string> () {instrumentos[0],instrumentos[2],instrumentos[3]});
		// The intro message is offset by technique, e.g. indexMsg 3 with contTec 1 gives 4, except
		// at step 2 where both techniques share indexMsg.
		m_indexMsg = indexMsg + EventManager.contTec;
		if (EventManager.contStep==2){
			m_indexMsg = indexMsg;
		}
		guiWindowMsg.SetMsg(m_indexMsg);
		CheckStepTec();
		ShowHelpWindow();
		
		m_idFinish = indexFinishMsg;
		// At step 2 the finish message is fixed per technique, 6 or 7, overriding indexFinishMsg.
		if (EventManager.contStep == 2 && EventManager.contTec == 0) {
			m_idFinish = 6;
		}
		
		if (EventManager.contStep == 2 && EventManager.contTec == 1) {
			m_idFinish = 7;
		}
	}
	
	protected override void CheckBackground () {
		base.CheckBackground ();
		// Index 1 is landscape and 0 portrait; the swap only happens once a scene object has been
		// set by checkOrientation.
		int index = (Screen.width>Screen.height)?1:0;
		if (m_objetoEscena) {
			m_objetoEscena = objetoEscena[index];
		}
	}
	
	/// <summary>
	/// Step 1 starts at 10 plus the technique (10 or 11), step 2 at 13, and any other step at
	/// indexHelpMsg.
	/// </summary>
	private void CheckStepTec() {
		m_idControl = indexHelpMsg;
		if (EventManager.contStep == 1) {
			m_idControl = 10 + EventManager.contTec;
		}
		if (EventManager.contStep == 2) {
			m_idControl = 13;
		}
	}
	
	protected override void Update(){
		base.Update();
		if (m_background.activeSelf) {
			// Reports a hit named after the context menu on every frame the button is held over
			// it; AnimacionVertical treats events with that name as drags.
			if (Input.GetMouseButton (0) && menuContextualHit.HitTest ()) {			
				CreateEventArgs(0, menuContextualHit.name,true);
			}
		}
	}
	
	/// <summary>
	/// Shows the current help message, then advances. At step 1 with technique 0 it advances twice,
	/// so 10 is followed by 12, and 11 belongs to technique 1.
	/// </summary>
	public override void ShowHelpWindow() {
		guiWindowMsg.SetMsg (m_idControl);
		guiWindowMsg.ActiveMsg = EventManager.helpActivate;
		m_idControl++;
		if (EventManager.contStep == 1 && EventManager.contTec == 0){
			m_idControl++;
		}
	}
	
	/// <summary>
	/// Deselects the instrument and shows the finish message in the enlarged window; ShowHelp later
	/// compares m_idControl with m_idFinish to decide what OK does.
	/// </summary>
	private void OnFinish(object sender, MyEventArgs e) {
		m_idControl = m_idFinish;
		Instrumento.m_seleccionado=false;
		guiWindowMsg.ChangeSize = true;
		guiWindowMsg.SetMsg(m_idControl);
		guiWindowMsg.ActiveMsg = true;
	}
	
	private void ShowMenu(object sender, MyEventArgs e) {
		m_activate=!m_activate;
		Activate();
	}
	
	/// <summary>
	/// OK on an ordinary help message returns to the background screen; OK on the finish message
	/// opens NextLevel.
	/// </summary>
	private void ShowHelp(object sender, MyEventArgs e) {
		if (m_idControl!=m_idFinish){
			m_screenState = EventManager.screenState.background;
			ShowButtonOption();
		}else {
			OpenScene(NextLevel);
		}
	}
	
	override protected void AnimacionVertical(object sender, MyEventArgs e) {
		if (e.nameEvent != nameControl) {
			base.AnimacionVertical(sender, e);
		} else {
			// A drag moves every GuiAnimation tagged MenuContextual by one hundredth of the
			// vertical mouse axis.
			float y = 0.01f * MyInputsHandler.GetAxis ("Mouse Y");
			foreach (GuiAnimation item in anim) {
				if (item.tag == "MenuContextual") {
					item.MovimientoVertical (y);
				}
			}
		}
	}
	
	private void Activate() {
		foreach (GuiAnimation item in anim) {
			item.Activate();
		}
	}
	
	override protected void showOption(object sender, MyEventArgs e){
		base.showOption(sender, e);
		// Information reopens the intro message over the background; Settings hides the message
		// window.
		if (e.nameEvent == "Information") {
			m_screenState = EventManager.screenState.background;
			ShowButtonOption();
			guiWindowMsg.SetMsg (m_indexMsg);
			guiWindowMsg.ActiveMsg = true;						
		} else if (e.nameEvent == "Settings") {
			guiWindowMsg.ActiveMsg = false;			
		}
	}
	
	override protected void ShowButtonOption () {
		base.ShowButtonOption();
		// If the context menu was toggled open, it is collapsed and m_activate is flipped back,
		// keeping the flag in step with the animations.
		if (m_activate) {
			Activate();
			m_activate = !m_activate;
		}
		if (m_objetoEscena) {
			m_objetoEscena.transform.parent.gameObject.SetActive (m_background.activeSelf);
		}
	}
	
	override protected void ShowTextOption(MyEventArgs e) {
		if (m_activate) {
			Activate();
			m_activate = !m_activate;
		}
		CheckEquipment(e.nameEvent);
	}
	
	/// <summary>
	/// stateEvent true selects scene object 1 (landscape), false selects 0, and the other is
	/// hidden. The animations and hit texture are fetched again after the base call, so they come
	/// from the current m_background.
	/// </summary>
	override protected void checkOrientation(object sender, MyEventArgs e) {
		int index, other;
		if (e.stateEvent) {
			index = 1;
		} else {
			index = 0;
		}
		other = (index+1)%2;
		objetoEscena[other].SetActive(false);
		m_objetoEscena = objetoEscena[index];
		base.checkOrientation(sender, e);
		if (m_background.activeSelf) {
			anim = m_background.GetComponentsInChildren<GuiAnimation>();
			menuContextualHit = m_background.GetComponentInChildren<GuiTextureHit> ();
		}
	}
	
	/// <summary>
	/// A match fades in the instrument's name, reports success and advances the help text. A miss
	/// fades the name with fadeText appended and reports failure, carrying the expected name.
	/// </summary>
	private void CheckEquipment(string name) {
		string equip = stepsList[EventManager.contTec][EventManager.contStep];
		if (equip.Equals(name)) {
			EquipmentText.ActivarFade (name);
			CreateEventArgs(1, equip,true);
			ShowHelpWindow();			
		} else {
			EquipmentText.ActivarFade (name+fadeText);
			CreateEventArgs(1, equip, false);
		}
	}
	
	override protected void CheckLanguage() {
		base.CheckLanguage();
		stepsList.Clear();
		stepsList.Add (new List<string> () {instrumentos[0],instrumentos[1],instrumentos[3]});
		stepsList.Add (new List<string> () {instrumentos[0],instrumentos[2],instrumentos[3]});
	}
		
}
