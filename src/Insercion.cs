/*
 * Drag-driven insertion. While the action is active and the button is held on the hit texture, the
 * parent's height is mapped to an animation frame. Reaching the last frames raises Finished.
 * SetTextureAnimation must run before Activar or Update, which use the animation and the hit
 * texture it looks up.
 */
using UnityEngine;

public class Insercion : Accion {
	
	private Vector3 m_posInstrumento;
	private float posNew;
	private int posActual;
	private GuiTextureHit hit;
	public Vector2 offset = new Vector2(0f, 32f);
	public Range limit = new Range(0f, 7f);
	private bool firstTime;
	
	protected override void Start(){
		base.Start();
		m_posInstrumento = transform.parent.position;		
		firstTime = true;
	}
		
	void Update () {		
		if (m_Activate){
			if (Input.GetMouseButton(0) && hit.HitTest()){				
				// On the first held frame after a release, the parent is put back at the stored
				// position. Later held frames store the new position and update the frame.
				if (firstTime){
					transform.parent.position = m_posInstrumento;
					firstTime = false;
				} else {
					m_posInstrumento = transform.parent.position;
					posNew = PosicionBarra(transform.parent.position);
				}				
			}
			if(Input.GetMouseButtonUp(0))
				firstTime = true;
		}		
	}	
	
	public override void Activar(bool estado=true) {		
		base.Activar(estado);
		animacionGUI.SetFrameCounter(0);
	}
	
	public override void SetTextureAnimation(GameObject g){
		base.SetTextureAnimation(g);
		hit = g.GetComponentInChildren<GuiTextureHit> ();
		if (m_Activate){
			animacionGUI.SetFrameCounter(posActual);
		}
	}
	
	private float PosicionBarra(Vector3 inputPos){
		float y = inputPos.y;
		// With the defaults, offset (0, 32) and limit (0, 7), factor is 32/7 ≈ 4.57, so y = -3.5
		// gives posY 16 and frame 16; higher y moves toward frame 0.
		float factor = offset.y/limit.Max;
		float posY = offset.x + (limit.Min - y) * factor;
		
		posActual = (int)posY;
		// Any frame past frameLength-2 snaps to the last frame and raises Finished again on every
		// frame it stays there.
		if (posActual>animacionGUI.frameLength-2){
			posActual =animacionGUI.frameLength-1;
			CreateMyEventArgs (true,m_name);
		}
		if (posActual<1 ){
			posActual =0;
		}
		
		animacionGUI.SetFrameCounter(posActual);
		return posY;
	}	
	
}
