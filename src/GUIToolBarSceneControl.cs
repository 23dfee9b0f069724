/*
 * Draws a row of toggles from posicionBotonToggle, with one GUIStyle per toggle. Each change
 * raises the base class's event with the toggle's state, style name and index. In group mode only
 * one toggle stays on. When GUIToolBar.contStep is 0 or more, it preselects that toggle.
 */
using UnityEngine;

public class GUIToolBarSceneControl : GUIToolBar {
	
	void OnEnable(){
		textButtonsName = new GUIContent[style.Length];
		if (toogleGroup) {
			m_ToggleValue = new bool[posicionBotonToggle.Length];
			m_OldToggleValue = new bool[posicionBotonToggle.Length];		
			// contStep must then be a valid toggle index, or the arrays are indexed out of range.
			if (GUIToolBar.contStep>-1){
				m_ToggleValue[GUIToolBar.contStep] = true;
				m_OldToggleValue[GUIToolBar.contStep] = true;
			}
		}
	}
	
	// Use this for initialization
	void Start () {
		m_ToggleValue = new bool[posicionBotonToggle.Length];
		m_OldToggleValue = new bool[posicionBotonToggle.Length];
		if (GUIToolBar.contStep>-1){
			m_ToggleValue[GUIToolBar.contStep] = true;	
			m_OldToggleValue[GUIToolBar.contStep] = true;
		}
	}
	
	override protected void OnGUI(){	
		GUI.depth = guiDepth;
		float x = offsetX + transform.position.x;
		float y = offsetY - transform.position.y;
		int i = 0;
		foreach (Rect posicion in posicionBotonToggle) {
			// Each toggle is checked right after it is drawn, so a group reset inside CheckToggle
			// already applies to later toggles in the same pass.
			m_ToggleValue[i] = GUI.Toggle(GUIHelper.ScreenRect(x+posicion.x, y+posicion.y, posicion.width,posicion.height), m_ToggleValue[i], textButtonsName[i], style[i]);
			CheckToggle(i);
			i++;
		}
	}
	
	#region Events_Functions OjO con el orden de process
	
	private void CheckToggle(int n){
		if (m_ToggleValue[n] != m_OldToggleValue[n]) {
			// Both arrays are replaced with all false and only n set. Clicking the selected toggle
			// off therefore turns it back on and reports true again.
			if(toogleGroup){
				int count = m_OldToggleValue.Length;						
				m_OldToggleValue = new bool[count];		
				m_ToggleValue = new bool[count];
				m_ToggleValue[n] = true;						
			}
			m_OldToggleValue[n] = m_ToggleValue[n];
			CreateMyEventArgs(m_ToggleValue[n], style[n].name, n);			
		}
	}
	#endregion
}
