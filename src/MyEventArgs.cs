/*
 * Carries a button event's name, index and on/off state from GUI senders to listeners, and
 * ToString formats all three for logging.
 */
using UnityEngine;

public class MyEventArgs : System.EventArgs
{      
		public MyEventArgs (){}
		
		public bool stateEvent {get;set;}
		
		public string nameEvent	{
				get;
				set;
		}
		public int indexEvent {
				get;
				set;
		}
		public override string ToString() {
        	return "Button " + nameEvent + " with index: " + indexEvent + " State: " + stateEvent;
    	}
}
