/*
 * Turns option index 2 or 3 into technique 0 or 1, stores it with the step, then opens scene 2.
 */
using UnityEngine;

public class EventManager2 : EventManager
{

	protected override void ShowTextOption (MyEventArgs e)
	{
		switch (e.indexEvent) {
		case 2:
			contTec = 0;
			break;
		case 3:				
			contTec = 1;
			break;
		}
		
		EstadoControl.setState (contStep, contTec);
		
		OpenScene (2);
	}
}
