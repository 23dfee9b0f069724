/*
 * Polls the screen each frame and raises the static OrientationChanged event whenever width and
 * height swap order, plus once in Start with the initial state; stateEvent is true for landscape.
 */
using System;
using UnityEngine;

public class OrientationScreen : MonoBehaviour 
{
	public static event EventHandler<MyEventArgs> OrientationChanged;
	
	// true --> landscape
	// false --> portrait
	private bool m_orientation;

	// Use this for initialization
	void Start ()
	{
		m_orientation = Screen.width>Screen.height;
		// Listeners that subscribe after this call only hear later changes.
		CreateMyEventArgs(m_orientation, "orientation");
	}

	// Update is called once per frame
	void Update () 
	{
		CheckOrientation();
	}

	void CheckOrientation()
	{
		// A square screen counts as portrait.
		bool orientationScreen = Screen.width>Screen.height;

		if(m_orientation != orientationScreen)
		{
			m_orientation = orientationScreen;
			CreateMyEventArgs(m_orientation,"orientation");
		}
	}

	void OnOrientationChanged(MyEventArgs e)
	{
		var handler = OrientationChanged;
		if (handler != null) handler(this, e);
	}
	
	/*	Esta función se encarga de crear el evento que se manda a los listeners incluyendo la información que proceda
	 */
	void CreateMyEventArgs(bool state, string s, int i = 0)
	{
		MyEventArgs myArgs = new MyEventArgs();
		myArgs.stateEvent = state;
		myArgs.nameEvent = s;
		myArgs.indexEvent = i;
		OnOrientationChanged(myArgs);
	}


}
