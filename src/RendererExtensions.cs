/*
 * Tests the renderer's world bounding box against the camera's six frustum planes, so an object
 * hidden behind others still counts as visible.
 */
using UnityEngine;

public static class RendererExtensions
{
	/// <summary>
	/// Esta función aplica la extensión a Renderer, permitiendo usar isVisibleFrom (camera: Camera).
	/// Esta función devuelve verdadero si un componente Renderer es visible desde la cámara que se use en la llamada.
	/// </summary>
	public static bool IsVisibleFrom(this Renderer renderer, Camera camera)
	{
		Plane[] frustumPlanes = GeometryUtility.CalculateFrustumPlanes(camera);
		return GeometryUtility.TestPlanesAABB(frustumPlanes, renderer.bounds);
	}
}
