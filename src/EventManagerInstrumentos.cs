/*
 * Drives one action of an instrument in response to screen orientation changes, context-menu
 * clicks and equipment selection. An orientation event shows the scene object for that orientation
 * (index 1 when stateEvent is true, else 0). The first such event chooses the action from the step
 * counter, and every one reloads the animation folder and base name for the technique counter.
 * Selection and menu events then start or toggle that action, and the first real selection also
 * sets the static flag that lets Instrumento follow drags. The subclass also swaps the equipment
 * texture and frame count, and resumes an insufflation animation at its current frame.
 */
using UnityEngine;
using SgLib;

public class EventManagerInstrumentos : MonoBehaviour {

	public Instrumento instrumento;
	protected Accion m_Accion;
	public GameObject[] objetoEscena;
	public string[] folder;
	public string[] nameAnim;
	private bool m_state = false;

	public static int contStep;
	public static int contTec;
	public static bool helpActivate;
	public static bool soundActivate;

	/// <summary>
	/// The counters and flags are static, so every instance shares whatever EstadoControl held when
	/// the last one woke.
	/// </summary>
	void Awake() {
		EstadoControl.getState(out contStep, out contTec, out helpActivate, out soundActivate);
	}

	void OnEnable() {
		OrientationScreen.OrientationChanged += checkOrientation;
		GUIMenuContextual.Clicked += ActivateAnimation;
		EventManager.EquipmentSelected += ActivateAnimation;
	}

	void OnDisable() {
		OrientationScreen.OrientationChanged -= checkOrientation;
		GUIMenuContextual.Clicked -= ActivateAnimation;
		EventManager.EquipmentSelected -= ActivateAnimation;
	}

	/// <summary>
	/// Instrumento fills Accions in its Awake, which Unity runs before any Start, so the list is
	/// complete here and every action starts hidden.
	/// </summary>
	protected virtual void Start() {
		foreach(Accion a in instrumento.Accions) {
			a.Desactivar();
			a.gameObject.SetActive(false);
		}
	}
	void Update () {
	
	}

	/// <summary>
	/// Nothing happens until checkOrientation has chosen an action. Before the first selection,
	/// only a non-menu event with stateEvent true counts: it latches m_state and the static
	/// Instrumento.m_seleccionado, so every instrument becomes draggable. After that, menu events
	/// activate with the inverse of their state and any other event calls Activar() again.
	/// </summary>
	void ActivateAnimation(object sender, MyEventArgs e) {
		if(m_Accion) {
			if(m_state) {
				if(e.nameEvent == "MenuContextual") {
					m_Accion.Activar(!e.stateEvent);
				} else {
					m_Accion.Activar();
				}
			} else {
				if(e.stateEvent && e.nameEvent != "MenuContextual") {
					m_state = true;
					Instrumento.m_seleccionado = true;
					m_Accion.Activar();
				}
			}
		}
	}

	void checkOrientation(object sender, MyEventArgs e) {
		int indice = e.stateEvent ? 1 : 0;

		if(!objetoEscena[indice].activeSelf) {
			objetoEscena[indice].SetActive(true);
		}
		if(!m_Accion) {
			SetAccion();
		}

		SetAnimacion();
		m_Accion.SetTextureAnimation(objetoEscena[indice]);
	}

	/// <summary>
	/// The step maps to the action list in reverse: step 0 takes Accions[2] and step 2 takes
	/// Accions[0]. Any other step leaves m_Accion unchanged, and the list order comes from the
	/// child order under the instrument.
	/// </summary>
	void SetAccion() {
		switch(contStep) {
			case 0:
				m_Accion = instrumento.Accions[2];
			break;
			case 1:
				m_Accion = instrumento.Accions[1];
			break;
			case 2:
				m_Accion = instrumento.Accions[0];
			break;
			default:
			break;
		}
	}

	/// <summary>
	/// folder and nameAnim are indexed by contTec, so both need at least contTec + 1 entries.
	/// </summary>
	protected virtual void SetAnimacion() {
		foreach(GameObject obj in objetoEscena) {
			AnimacionGUI aG = obj.GetComponentInChildren<AnimacionGUI>();
			if(aG) {
				aG.SetFolder(folder[contTec]);
				aG.SetBaseName(nameAnim[contTec]);
			}
		}
	}
}
public class EventManagerInstrumentos5 : EventManagerInstrumentos {
	public Texture[] equipment;
	public int[] frameLength = new int[2]{97, 145};
	protected override void SetAnimacion() {
		// Rereads the technique from EstadoControl before indexing, so a change made since Awake
		// is used here.
		EventManagerInstrumentos.contTec = EstadoControl.ContTec;
		foreach(GameObject obj in objetoEscena) {
			GUITexture gT = obj.GetComponentInChildren<GUITexture>();
			if(gT) {
				gT.texture = equipment[contTec];
			}
			AnimacionGUI aG = obj.GetComponentInChildren<AnimacionGUI>();
			if(aG) {
				aG.frameLength = frameLength[contTec];
				aG.SetFolder(folder[contTec]);
				aG.SetBaseName(nameAnim[contTec]);
				if(m_Accion && m_Accion is Insuflar) {
					Insuflar insuflar = (Insuflar)m_Accion;
					if(insuflar.IsEnableIns) {
						// With the default lengths and contTec 1, the minimum frame is 145 - 97 =
						// 48. The counter then resumes at the insufflation's PosActual.
						aG.SetFrameMin(frameLength[contTec] - frameLength[0]);
						aG.SetFrameCounter(insuflar.PosActual);
					}
				}
			}
		}
	}
}
