/*
 * Plays the assigned clip while the shared sound flag is on, checking the flag in Awake and every
 * frame, and applies the inspector volume every frame.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]

public class MusicManagement : MonoBehaviour {
	
	public AudioClip music;

	private bool activateSound;

	private GameObject go;
	
	[Range(0.0f,1.0f)]
	public float volume = 1.0f;


	// Use this for initialization
	void Awake () {

		go = gameObject;

		go.audio.clip = music;
	
		activateSound = EstadoControl.SoundActivate;
		
		if(activateSound){

			go.audio.Play();
		}
		else{
			go.audio.Stop();
		}
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		audio.volume = volume;

		// Only a change in the flag starts or stops playback.
		if(activateSound != EstadoControl.SoundActivate){

			activateSound = EstadoControl.SoundActivate;

			if(activateSound){

				go.audio.Play();
			}
			else{
				go.audio.Stop();
			}

		}
	}
}
