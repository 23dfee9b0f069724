/*
 * Logs "+" and "-" options; all other options go to EventManager3's instrument check.
 */
using UnityEngine;

public class EventManager5: EventManager3
{
	
	protected override void ShowTextOption (MyEventArgs e)
	{
		switch (e.nameEvent) {
		case "+":
			Debug.Log (e);
			break;
		case "-":
			Debug.Log (e);
			break;
		default:
			base.ShowTextOption (e);			
			break;
		}
	}
	
}
