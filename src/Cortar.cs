/*
 * Insertion action whose position is first raised or lowered by the positionY entry for the
 * current EstadoControl.ContTec.
 */
using UnityEngine;

public class Cortar : Insercion {
	
	private int contTec;
	public float[] positionY;
	
	protected override void Start () {		
		contTec = EstadoControl.ContTec;
		transform.position = new Vector3 (transform.position.x, 
			transform.position.y+positionY[contTec], 
			transform.position.z);
		
		base.Start();
	}	
}
