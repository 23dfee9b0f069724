/*
 * Animates the object's position or local scale between a start and an end value over moveTime
 * seconds, chosen by anim. LateUpdate advances one step per frame until m_done is set. enable and
 * disable take the target from endPos and, when the run is finished, snap to the start or end
 * value. MovimientoVertical retargets the y position within limit.
 */
using UnityEngine;

public class GuiAnimation : BaseGUI
{
	// tipo de animacion:
	// Lineal: movimiento horizontal o vertical
	// Escala: reescalado del objeto
	public enum Animacion {lineal,escala};
	public Animacion anim;
	public Range limit;
		
	public GuiAnimation ()
	{}

	public override void Start ()
	{
		base.Start();
		// si no esta activo la posicion se pone por defecto a la posicion inicial
		if(!activate)
		{
			if(anim==Animacion.lineal)
				transform.position = m_startPos;
			else
				transform.localScale = m_startPos;
		}
	}


	// Update is called once per frame
	void Update () 
	{
	}

	void LateUpdate()
	{
		// si no ha llegado a la posición final
		if(!m_done)
		{
			// si es movimiento lineal
			if(anim==Animacion.lineal)
				AnimacionLineal();
			else
				AnimacionEscala();
		}
	}

	protected override void enable()
	{
		m_endPos = endPos;
		base.enable ();
		if(m_done)
		{
			if(anim==Animacion.lineal)
				transform.position = m_startPos;
			else
				transform.localScale = m_startPos;
		}

	}

	protected override void disable()
	{
		m_endPos = endPos;
		base.disable ();
		if(m_done)
		{
			if(anim==Animacion.lineal)
				transform.position = m_endPos;
			else
				transform.localScale = m_endPos;
		}
	}

	void AnimacionLineal()
	{
		// animacion progresiva de la posición del objeto
		float deltaTime = Time.realtimeSinceStartup - m_moveTime;
		
		// t is the elapsed fraction: moveTime 0.5 and 0.25 s since m_moveTime give t 0.5, which is
		// halfway; real time ignores Time.timeScale.
		float t = deltaTime/moveTime;
		
		if(t>1.0f)
		{
			t=1.0f;
			m_done = true;
		}

		// A positive m_dir plays from start to end; otherwise the same curve runs backwards from
		// end to start.
		if(m_dir>0)
			transform.position = Vector3.Lerp(m_startPos,m_endPos,t);
		else
			transform.position = Vector3.Lerp(m_endPos,m_startPos,t);
	}

	void AnimacionEscala()
	{
		// animacion progresiva del escalado del objeto
		float deltaTime = Time.realtimeSinceStartup - m_moveTime;
		
		float t = deltaTime/moveTime;
		
		if(t>1.0f)
		{
			t=1.0f;
			m_done = true;
		}

		if(m_dir>0)
			transform.localScale = Vector3.Lerp(m_startPos,m_endPos,t);
		else
			transform.localScale = Vector3.Lerp(m_endPos,m_startPos,t);
	}

	public void MovimientoVertical(float f_endPos)
	{
		// The target is the current y plus the offset, clamped: y 2, offset 5 and limit 0..4 give
		// a target y of 4.
		float ePos = CheckLimit(transform.position.y+f_endPos);
		m_endPos = new Vector3(transform.position.x,ePos,transform.position.z);
		AnimacionLineal();
	}

	float CheckLimit(float f)
	{
		if(f>limit.Max)
			return limit.Max;

		if(f<limit.Min)
			return limit.Min;

		return f;
	}



}
