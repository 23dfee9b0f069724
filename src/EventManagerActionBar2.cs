/*
 * Enables cameraMax only while the main panel shows. On text events it records the chosen
 * technique, with index 2 mapping to 0 and 3 mapping to 1, then loads the next scene.
 */
using UnityEngine;

public class EventManagerActionBar2 : EventManagerActionBar {

	public maxCamera cameraMax;

	#region Interfaz de usuario"

	protected override void ShowButtonOption(){
		base.ShowButtonOption();

		if(cameraMax){
			cameraMax.enabled = m_background.activeSelf;
		}
	}

	protected override void ShowTextOption(MyEventArgs e){

		int Level = Application.loadedLevel;
		
		Debug.Log(e);
		
		if(e.nameEvent != "start"){

			switch(e.indexEvent){
				
				case 2:
				contTec = 0;
				break;
				case 3:
				contTec = 1;
				break;
				default:
				break;
			}
			
			EstadoControl.setState(contStep, contTec);
		}

		OpenScene(Level + 1);
	}
	
	#endregion
}
