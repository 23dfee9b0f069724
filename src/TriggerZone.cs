/*
 * Reports colliders tagged tagTrigger entering this object's trigger (stateEvent true) or leaving
 * it (false) through the static Triggered event, with the collider's name as nameEvent.
 */
using UnityEngine;

public class TriggerZone : MonoBehaviour
{
	
	public static event System.EventHandler<MyEventArgs> Triggered;
	
	public string tagTrigger = "tagTrigger";
	
	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerExit (Collider col)
	{
		if (col.gameObject.tag == tagTrigger) {
			CreateTriggerEventArgs (false, col.name);
		}
	}

	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == tagTrigger) {
			CreateTriggerEventArgs (true, col.name);
		}
	}

	private void OnTriggered (MyEventArgs e)
	{
		// Copying the delegate first keeps the null check and the call on the same subscriber
		// list.
		System.EventHandler<MyEventArgs> handler = Triggered;
		if (handler != null) {
			handler (this, e);
		}
	}
	
	private void CreateTriggerEventArgs (bool state, string s, int i = 0)
	{
		MyEventArgs args = new MyEventArgs ();
		args.stateEvent = state;
		args.nameEvent = s;
		args.indexEvent = i;
		OnTriggered (args);
	}

}
