/*
 * Pans or resets the camera when a GuiPanButton raises Clicked, but only while the camera's
 * ZRPEnable is set. Start records the camera's position, rotation and distance, and Reset sets
 * those values back.
 */
using UnityEngine;

public class EventManagerPanCamara : MonoBehaviour {

	public maxCamera camara;
	public float panSpeed;
	private Vector3 m_desiredPosition;
    private Vector3 m_desiredPositionInicial;
	private Vector3 m_RotacionInicial;
	private float zoom;

	protected virtual void OnEnable() {
		GuiPanButton.Clicked += setCamara;
	}

	protected virtual void OnDisable() {
		GuiPanButton.Clicked -= setCamara;
	}
	void Start () {
		m_desiredPositionInicial = camara.DesiredPosition;
		m_RotacionInicial = camara.transform.eulerAngles;
		zoom = camara.DesiredDistance;
	}
	
	void Update () {
	
	}

	/// <summary>
	/// Left and Down pass a positive pan speed and Right and Up a negative one. Event names outside
	/// the listed cases are ignored.
	/// </summary>
	void setCamara(object sender, MyEventArgs e) {
		if(camara.ZRPEnable) {
			switch(e.nameEvent) {
				case "Left":
					camara.SetTranslate(panSpeed, 0);
					break;
				case "Right":
					camara.SetTranslate(-panSpeed, 0);
					break;
				case "Up":
					camara.SetTranslate(0, -panSpeed);
					break;
				case "Down":
					camara.SetTranslate(0, panSpeed);
					break;
				case "Reset":        // Datos de la camara cuando inicia la aplicación
                    camara.DesiredRotation = m_RotacionInicial;
                    camara.DesiredPosition = m_desiredPositionInicial;
                    camara.DesiredDistance = zoom;
					break;
				default:
				break;
			}
		}
	}
}
