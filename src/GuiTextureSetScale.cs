/*
 * Positions and scales a GUITexture from one of several rectangles: x and y become local position,
 * width and height local scale. IndexPosition only records the requested index. Update applies it
 * on a following frame when it differs from the one shown.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class GuiTextureSetScale : MonoBehaviour {
		
	public Rect[] transforms;
	private int m_IndexPositionNew;
	private int m_IndexPositionOld;
	
	// Use this for initialization
	void Start () {	
		// Starts from rectangle 0, since both indices default to zero.
		transform.localPosition = new Vector3 (
			transforms[m_IndexPositionNew].x,
			transforms[m_IndexPositionNew].y,
			transform.localPosition.z);
		transform.localScale = new Vector3 (
			transforms[m_IndexPositionNew].width,
			transforms[m_IndexPositionNew].height,
			transform.localScale.z);
	}
	
	// Update is called once per frame
	void Update () {
		// Depth stays untouched; only x/y and the x/y scale are replaced.
		if(m_IndexPositionNew!=m_IndexPositionOld){
			m_IndexPositionNew = m_IndexPositionOld;
			transform.localPosition = new Vector3 (
				transforms[m_IndexPositionNew].x,
				transforms[m_IndexPositionNew].y,
				transform.localPosition.z);
			transform.localScale = new Vector3 (
				transforms[m_IndexPositionNew].width,
				transforms[m_IndexPositionNew].height,
				transform.localScale.z);
		}
	}
	
	public int IndexPosition {
		set { m_IndexPositionOld = value;}
	}
}
