using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class GuiTextureHit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public bool HitTest() {
		if (guiTexture.HitTest (Input.mousePosition)) {
			return true;
		}
		return false;
	}
}
