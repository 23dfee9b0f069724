/*
 * Base component for a scene action. It keeps an on/off flag and an AnimacionGUI found under an
 * object passed to SetTextureAnimation. It also owns a static Finished event, which subclasses
 * raise through CreateMyEventArgs when their action completes. If m_name is left blank, Start
 * falls back to the GameObject's name.
 */
using UnityEngine;

public class Accion : MonoBehaviour {

	public string m_name;
	protected bool m_Activate = false;
	protected AnimacionGUI animacionGUI;

    /// <summary>
    /// Static, so one subscriber hears every Accion instance; the sender tells which one finished.
    /// </summary>
    public static event System.EventHandler<MyEventArgs> Finished;
    
	protected virtual void Start () {
		if (string.IsNullOrEmpty(m_name)) {
			m_name = name;
		}
	}
	
	void Update () {		
	}
	
	/// <summary>
	/// Passing false still enables an inactive GameObject but leaves the action marked inactive.
	/// </summary>
	public virtual void Activar(bool estado=true) {
		if (!gameObject.activeSelf) {
			gameObject.SetActive(true);
		}
		m_Activate = estado;
	}
	
	public virtual void Desactivar(){
		m_Activate = false;
	}
	
	public virtual void SetTextureAnimation(GameObject g){
		animacionGUI = g.GetComponentInChildren<AnimacionGUI>();
	}
	
	#region Events_Functions OjO con el orden de process
	
  	private void OnFinished (MyEventArgs e) {
		var handler = Finished;
		if (handler != null) {
			handler(this, e);
		}
	}
    
    protected void CreateMyEventArgs(bool state, string s, int i=0){
		MyEventArgs myEventArgs = new MyEventArgs ();
		myEventArgs.stateEvent = state;
		myEventArgs.nameEvent = s;
		myEventArgs.indexEvent = i;
		OnFinished (myEventArgs);
	}
  #endregion
}
