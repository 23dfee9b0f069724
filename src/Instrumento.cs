/*
 * Moves an instrument in the world plane while any instrument is selected and the primary button
 * or touch is held. It also collects the actions found on its children. The step is the input
 * delta times speed, and a step that would cross an edge of m_limites is cut short to end on
 * that edge.
 */
using UnityEngine;
using System.Collections.Generic;

public class Instrumento : MonoBehaviour {

	public string Nombre;

	List<Accion> m_Accions = new List<Accion>();

	public List<Accion> Accions {
		get {
			return m_Accions;
		}
	}

	/// <summary>
	/// Static, so one selection set by EventManagerInstrumentos lets every instrument in the scene
	/// move.
	/// </summary>
	public static bool m_seleccionado = false;
	public Rect m_limites;
	public float speed = 0.15f;

	/// <summary>
	/// Only direct children are scanned, in hierarchy order, and EventManagerInstrumentos picks
	/// actions from this list by index.
	/// </summary>
	void Awake() {
		foreach (Transform child in transform) {
			Accion aux = child.gameObject.GetComponent<Accion>();
			if(aux != null) {
				m_Accions.Add(aux);
			}
		}
	}

	void Update () {
		if(m_seleccionado) {
			if(Input.GetMouseButton(0)) {
				// MyInputsHandler already scales touch deltas by its own speed, so both factors
				// apply: a 10-pixel move at 0.5 and 0.15 gives 0.75 world units.
				float auxX = MyInputsHandler.GetAxis("Mouse X") * speed;
				float auxY = MyInputsHandler.GetAxis("Mouse Y") * speed;

				if(transform.position.x + auxX > m_limites.x + m_limites.width) {
					auxX = -transform.position.x + (m_limites.x + m_limites.width);
				}
				if(transform.position.x + auxX < m_limites.x) {
					auxX = -transform.position.x + m_limites.x;
				}
				if(transform.position.y + auxY > m_limites.y + m_limites.height) {
					auxY = -transform.position.y + (m_limites.y + m_limites.height);
				}
				if(transform.position.y + auxY < m_limites.y) {
					auxY = -transform.position.y + m_limites.y;
				}
				transform.Translate(auxX, auxY, 0, Space.World);
			}
		}
	}
}
