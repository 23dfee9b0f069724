/*
 * Runs a step-by-step instrument choice exercise. Start picks the scene object, caches the menu
 * animations and hit area, builds the per-technique instrument lists and shows the intro message.
 * Option clicks go to CheckEquipment, which compares the chosen name with
 * stepsList[contTec][contStep]. A match raises an event and moves the help message id forward.
 * When Accion.Finished fires, the closing message is shown, and a click on that message loads
 * NextLevel. OnEnable adds the event handlers and OnDisable removes the same ones.
 */
using UnityEngine;

public class EventManager3 : EventManager
{
	public GameObject[] objetoEscena;
	public GuiWindowMsg guiWindowMsg;
	public int indexMsg;
	int m_indexMsg;
	GameObject m_objetoEscena;
	public int NextLevel;
	int id_control = -1;
	protected int idFinish;

	public FadeGUI EquipmentText;
	GuiAnimation[] anim;

	public string[] nameBG;
	GuiDepthText txtBG;
	
	GuiTextureHit menuContextualHit;
	bool m_activate;
	string nameControl;
	
	string[] instrumentos = new string[]{ "Scalpel", "Veress needle", "Trocar", "Insufflator" };
	protected System.Collections.Generic.List<System.Collections.Generic.List<string>> stepsList = 
		new System.Collections.Generic.List<System.Collections.Generic.List<string>> ();
	
	protected override void Start ()
	{
		if (m_objetoEscena == null) {
			m_objetoEscena = objetoEscena [0];
		}
		base.Start ();
		
		anim = m_background.GetComponentsInChildren<GuiAnimation> ();
		menuContextualHit = m_background.GetComponentInChildren<GuiTextureHit> ();
		nameControl = menuContextualHit.name;
		
		
		// Rows are techniques and columns are steps: technique 0 needs Scalpel, Veress needle,
		// Insufflator; technique 1 needs Scalpel, Trocar, Insufflator.
		stepsList.Add (new System.Collections.Generic.List<string>{ instrumentos [0], instrumentos [1], instrumentos [3] });
		stepsList.Add (new System.Collections.Generic.List<string>{ instrumentos [0], instrumentos [2], instrumentos [3] });
		
		// The intro message depends on the technique (indexMsg 4 with contTec 1 gives 5), except
		// on step 2, where both techniques share indexMsg.
		m_indexMsg = indexMsg + contTec;
		if (contStep == 2) {
			m_indexMsg = indexMsg;
		}
		guiWindowMsg.SetMsg (m_indexMsg);
		
		
		// CheckStepTec must run first because ShowHelpWindow shows id_control and then increments
		// it.
		CheckStepTec ();
		ShowHelpWindow ();
		// idFinish is 6 or 7 on step 2 for technique 0 or 1, and 0 otherwise; ShowHelp compares
		// id_control with it.
		idFinish = 0;
		if (contStep == 2 && contTec == 0) {
			idFinish = 6;
		}
		if (contStep == 2 && contTec == 1) {
			idFinish = 7;
		}
		
	}
	
	void CheckStepTec ()
	{
		// Message id is 10 or 11 on step 1 depending on technique, 13 on step 2, and 8 otherwise.
		id_control = 8;
		
		if (contStep == 1) {
			id_control = 10 + contTec;
		}
		if (contStep == 2) {
			id_control = 13;
		}
	}

	protected override void OnEnable ()
	{
		base.OnEnable ();
		
		GUIMenuContextual.Clicked += ShowMenu;
		MenuContextualHited += AnimacionVertical;
		
		GuiWindowMsg.Clicked += ShowHelp;
		
		Accion.Finished += OnFinish;
	}
	
	protected override void OnDisable ()
	{
		base.OnDisable ();
		
		GUIMenuContextual.Clicked -= ShowMenu;
		MenuContextualHited -= AnimacionVertical;
		
		GuiWindowMsg.Clicked -= ShowHelp;
		
		Accion.Finished -= OnFinish;
	}

	protected override void Update ()
	{
		base.Update ();
		
		// While the left button is held over the menu's hit area, this raises an event every
		// frame, named like nameControl, which AnimacionVertical matches.
		if (m_background.activeSelf && Input.GetMouseButton (0) && menuContextualHit.HitTest ()) {
			
			CreateEventArgs (0, menuContextualHit.name, true, 0);
		}
	}

	public override void ShowHelpWindow ()
	{
		if (EventManager.helpActivate) {
			guiWindowMsg.SetMsg (id_control);
			guiWindowMsg.ActiveMsg = true;
			m_screenState = screenState.authors;
			ShowButtonOption ();
		}
		// The increment runs even when help is off. Step 1 technique 0 goes from 10 to 12 and
		// technique 1 from 11 to 12, so both reach the same next message.
		id_control += 1;
		if (contStep == 1 && contTec == 0) {
			id_control += 1;
		}		
	}
	
	void OnFinish (object sender, MyEventArgs e)
	{	
		id_control = idFinish;
		
		Instrumento.m_seleccionado = false;
		guiWindowMsg.ChangeSize = true;
		guiWindowMsg.SetMsg (id_control);
		guiWindowMsg.ActiveMsg = true;
		m_screenState = screenState.authors;
		ShowButtonOption ();
	}
	
	void ShowMenu (object sender, MyEventArgs e)
	{	
		// m_activate tracks whether the menu animations are open, so ShowButtonOption and
		// ShowTextOption can close them again.
		m_activate = !m_activate;
		Activate ();
	}
	
	void ShowHelp (object sender, MyEventArgs e)
	{	
		// Closing a normal message returns to the background; closing the finish message loads
		// NextLevel.
		if (id_control != idFinish) {
			m_screenState = screenState.background;
			ShowButtonOption ();
		} else {
			OpenScene (NextLevel);
		}		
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
	
	protected override void showOption (object sender, MyEventArgs e)
	{
		base.showOption (sender, e);
		if (e.nameEvent == "About") {
			guiWindowMsg.SetMsg (m_indexMsg);
			guiWindowMsg.ActiveMsg = true;
		}
	}
	
	protected override void ShowButtonOption ()
	{
		
		base.ShowButtonOption ();
		if (m_activate) {
			Activate ();
			m_activate = !m_activate;
		}
		
		// The scene object's parent is hidden while the settings panel is shown.
		m_objetoEscena.transform.parent.gameObject.SetActive (!m_settings.activeSelf);
		
		if (!m_authors.activeSelf)
			guiWindowMsg.ActiveMsg = false;
	}
	
	protected override void ShowTextOption (MyEventArgs e)
	{
		if (m_activate) {
			Activate ();
			m_activate = !m_activate;
		}
		CheckEquipment (e.nameEvent);
	}
	
	protected override void checkOrientation (object sender, MyEventArgs e)
	{
		int i;
		if (e.stateEvent) {
			i = 1;
		} else {
			i = 0;
		}
		// stateEvent true selects object 1 and hides object 0, and false does the reverse. The
		// menu parts and background text are re-read after the base call.
		int other = (i + 1) % 2;
		objetoEscena [other].SetActive (false);
		m_objetoEscena = objetoEscena [i];
		base.checkOrientation (sender, e);
		if (m_background.activeSelf) {
			anim = m_background.GetComponentsInChildren<GuiAnimation> ();
			menuContextualHit = m_background.GetComponentInChildren<GuiTextureHit> ();
			txtBG = m_background.GetComponentInChildren<GuiDepthText> ();
			txtBG.setText (nameBG [contTec]);
		}
	}
	
	void CheckEquipment (string name)
	{		
		// For example, with contTec 1 and contStep 1 the expected name is Trocar. Picking Veress
		// needle shows the "not needed" text and raises a false event carrying the expected name.
		string s = stepsList [contTec] [contStep];
		if (s.Equals (name)) {
			EquipmentText.ActivarFade (name);
			CreateEventArgs (1, s, true, 0);
			ShowHelpWindow ();
		} else {
			EquipmentText.ActivarFade (name + " is not needed for this step");
			CreateEventArgs (1, s, false, 0);
		}
	}
}
