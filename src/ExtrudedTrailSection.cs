/*
 * Holds one trail sample: a point, its matrix and a time.
 */
using UnityEngine;

//for Circular Trail
class ExtrudedTrailSection
{
	
	public Vector3 point;
	public Matrix4x4 matrix;
	public float time;
}
