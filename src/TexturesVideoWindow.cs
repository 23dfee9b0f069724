/*
 * Holds an index and an array of textures set in the inspector, and has no behaviour of its own.
 */
using UnityEngine;

public class TexturesVideoWindow : MonoBehaviour {

	public int index;
	public Texture[] textures;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
}
