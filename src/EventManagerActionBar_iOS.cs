/*
 * Action bar manager that adds style and button-position fields and passes CheckBarAnimation
 * straight to the base.
 */
using UnityEngine;

public class EventManagerActionBar_iOS : EventManagerActionBar {

	public string[] nameStyles;

	Rect[] m_posicionBoton;
	Rect[] m_posicionBotonNew;
	GUIStyle[] m_styles;
    public bool activateBackBtn;
	bool inicial;

    protected override void CheckBarAnimation (string s = null){

        base.CheckBarAnimation(s);
    }
}
