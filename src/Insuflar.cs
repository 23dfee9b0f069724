/*
 * Insufflation action. When TriggerZone reports a connection, it hides the current cable and shows
 * the insufflator. For technique 1 it first plays minAnim frames of the main animation. It then
 * advances the help window. Each throttled press from GUIToolRepeat then steps the main animation
 * by numStep frames and the insufflator's pressure frame by one. Reaching the end of the main
 * animation raises Finished.
 */
using UnityEngine;
using System.Collections;

public class Insuflar : Accion {

	private int m_posActual;
	private int m_pressure;
	private int contTec;	
	private bool m_referenceCollision;	
	private bool isEnableIns;
	public EventManager eventManager;
	
	/// <summary>
	/// Static and reset to false in Start; Do works from its own parameter of the same name.
	/// </summary>
	public static bool isConnected;	
	
	public int PosActual {		
		get {return m_posActual;}		
	}
	
	public bool IsEnableIns {	
		get {return isEnableIns;}
	}
	
	public int minAnim=76;
	public int rangeAnim=96;
	private int numStep;
	public GameObject[] Cable;
	public GameObject insuflador;
	private AnimacionGUI animacionInsuflador;
	
    void OnEnable() { 
        GUIToolRepeat.Clicked += Insufflated;
		TriggerZone.Triggered += Connected;
    }
	
	void OnDisable() { 
        GUIToolRepeat.Clicked -= Insufflated;
		TriggerZone.Triggered -= Connected;
    }
	
	protected override void Start(){
		base.Start();
		isConnected = false;
		contTec = EstadoControl.ContTec;
		if (Cable.Length>0){
			// Indexes 0 and 1, so a non-empty Cable array needs both entries.
			int other = (contTec+1)%2;				
			Cable[other].SetActive(false);	
			Cable[contTec].SetActive(true);
		}		
		// With rangeAnim 96, numStep is 8 frames per press, so twelve presses cover the range.
		numStep = rangeAnim/12;		
	}
	
	#region Eventos

	private void Connected (object sender, MyEventArgs e){
		Do(true);
	}	
	
	private void Insufflated (object sender, MyEventArgs e){
		// stateEvent is true for the "+" button, which plays forward; any other button plays
		// backward.
		if (e.stateEvent){
			StartCoroutine (Play(animacionGUI));
			PosicionInsufflator(1);
		}else{
			StartCoroutine(Atras(animacionGUI));
			PosicionInsufflator(-1);
		}
	}
	
	#endregion
	
	#region Funciones Privadas

	private void Do(bool isConnected){
		m_referenceCollision = isConnected;							
		if (m_referenceCollision){			
			Instrumento.m_seleccionado = false;			
			Cable[contTec].SetActive(false);
			// Once the insufflator is shown, later triggers only deselect the instrument and hide
			// the cable.
			if(!isEnableIns){
				animacionGUI.SetFrameCounter(0);			
				if (contTec==1){
					// Technique 1 first plays minAnim frames, then shows the insufflator;
					// technique 0 shows it at once.
					StartCoroutine(Play(animacionGUI, minAnim));
				} else {
					MostrarInsuflador(true);
				}
				eventManager.ShowHelpWindow();				
			}
		}		
	}

	private void MostrarInsuflador(bool isEnable){
		insuflador.SetActive(isEnable);
		animacionInsuflador = insuflador.GetComponent<AnimacionGUI>();					
		isEnableIns = isEnable;
	}
	
	private void PosicionInsufflator(int delta){		
		m_pressure += delta;
		// Pressure is kept between 0 and frameLength-1; any value below 1 becomes 0.
		if (m_pressure > animacionInsuflador.frameLength-1){
			m_pressure = animacionInsuflador.frameLength-1;
		}
		if (m_pressure < 1){
			m_pressure = 0;
		}
		animacionInsuflador.SetFrameCounter(m_pressure);		
	}
	
	private IEnumerator Play(AnimacionGUI animacion){
		int i=0;
		while(i<numStep){
			// Each step waits for the animation's own 0.04 s step coroutine, so one press spans
			// numStep of them.
			yield return StartCoroutine(animacion.PlayOneStep(0.04f));
			i++;
		}		
		// The counter grows only while below frameLength-numStep+1. For example, starting from 0
		// with numStep 8 and frameLength 97, it reaches 96 after twelve presses, which exceeds 95
		// and raises Finished.
		if (m_posActual < animacion.frameLength-numStep+1){
			m_posActual+=numStep;
		}		
		if (m_posActual > animacion.frameLength-2){
			CreateMyEventArgs(true, m_name);
		}
	}
	
	private IEnumerator Play(AnimacionGUI animacion, int num){
		int i=0;
		while(i<num){
			yield return StartCoroutine(animacion.PlayOneStep(0.04f));
			i++;
		}	
		// After num frames, num goes to SetFrameMin and becomes m_posActual, the starting point
		// for later presses.
		animacion.SetFrameMin(num);		
		MostrarInsuflador(true);		
		m_posActual = num;	
	}
	
	private IEnumerator Atras(AnimacionGUI animacion){
		int i=0;
		while(i<numStep){
			yield return StartCoroutine(animacion.AtrasOneStep(0.04f));		
			i++;
		}
		// Lowers the counter only if the result stays at or above frameMin.
		if (m_posActual > animacion.frameMin+numStep-1){
			m_posActual-=numStep;
		}
	}	
	
	#endregion
}
