/*
 * Listens to GUIToolBar.Clicked while enabled and routes each event by button name. "Back" loads
 * scene 0, or quits when already in scene 0. "ActionBar" toggles the action bar animation. Any
 * other name closes an open action bar and passes the event to ShowTextOption, which does nothing
 * here and is left for subclasses to override.
 */
using UnityEngine;

public class EManager : MonoBehaviour
{
		protected enum screenState
		{
				ActionBar,
				background,
				settings,
				authors
		};
		protected GameObject m_actionBar;

		GuiAnimation m_actionBarAnimation;
		protected screenState m_screenState;

		
		protected virtual void OnEnable (){
			
			
				GUIToolBar.Clicked += showOption;
				
		}

		protected virtual void OnDisable (){
				
				GUIToolBar.Clicked -= showOption;
				
		}
	
	
		// Use this for initialization
		void Start ()
		{
				m_actionBar = GameObject.FindGameObjectWithTag ("ActionBar");
				m_actionBarAnimation = m_actionBar.GetComponentInChildren<GuiAnimation> ();
				m_screenState = screenState.background;
		}
	
		// Update is called once per frame
		void Update ()
		{
			
		}
	
		protected virtual void showOption (object sender, MyEventArgs e)
		{
			// "Back" also reaches the switch's default branch after loading or quitting.
			if (e.nameEvent == "Back")
			{
					int levelIndex = Application.loadedLevel;
					if (levelIndex != 0)
					{
						OpenScene (0);
					}
					else
					{
						Application.Quit ();
					}
			}

			switch (e.nameEvent)
			{
				case "ActionBar":
						// The state becomes ActionBar only for this one call, so ShowButtonOption
						// toggles the bar, and is then restored.
						screenState savedState = m_screenState;
						m_screenState = screenState.ActionBar;
						ShowButtonOption (e);
						m_screenState = savedState;
						break;
				default:
						ShowButtonOption (e);
						break;	
			}
		}

		protected virtual void ShowButtonOption (MyEventArgs e)
		{
				switch (m_screenState)
				{
						
						case screenState.ActionBar:
								m_actionBarAnimation.Activate ();
								break;
						default:
								CheckBarAnimation ();
								ShowTextOption (e);
								break;
				}
		
		}

		protected virtual void ShowTextOption (MyEventArgs e)
		{
		
		}
		
		protected void OpenScene (int levelIndex)
		{
				// Logs a message instead of loading when the index cannot be loaded.
				if (Application.CanStreamedLevelBeLoaded (levelIndex))
				{
						Application.LoadLevel (levelIndex);
				}
				else
				{
						Debug.Log ("levelIndex : " + levelIndex + " no existe");
				}
		}

		/// <summary>
		/// Only ever closes the bar: Activate toggles, so it is called only when state reports the
		/// bar open. When s is given, the toolbar's text is also set.
		/// </summary>
		protected virtual void CheckBarAnimation (string s = null)
		{
				if (m_actionBarAnimation)
				{
						if (m_actionBarAnimation.state)
						{
								m_actionBarAnimation.Activate ();
						}
						if (!string.IsNullOrEmpty (s))
						{
								m_actionBar.GetComponentInChildren<GUIToolBarAction> ().setTextContent (s);
						}
				}
		}
	
}
