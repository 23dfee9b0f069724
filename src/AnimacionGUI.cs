/*
 * Plays an image sequence on the object's GUITexture, stepping frameCounter about once per delay
 * seconds according to estado. Play runs forward and stops at the last frame, Atras runs back and
 * stops at frameMin, and Bucle wraps around. With cargaInicial, every texture in Folder is loaded
 * up front by CargarTodo; otherwise each frame is loaded from Resources by baseName plus a
 * zero-padded number. Update starts a coroutine every frame, and each coroutine then stops by name
 * every copy still waiting, so the counter moves about once per delay rather than once per frame.
 */
using UnityEngine;
using System.Collections;
using System;

[RequireComponent(typeof(GUITexture))]
public class AnimacionGUI : MonoBehaviour {

	public enum State { Stop, Play, Atras, Bucle, Uno };

	/// <summary>
	/// The enum names double as numeric format strings: frame 7 with D3 becomes "007", so the
	/// resource loaded is Folder/name007.
	/// </summary>
	public enum FormatoDigitos { D1, D2, D3, D4, D5 }; //dimensiones para los digitos



	public Texture[] textures;
	public State estado = State.Play;
	public float delay = 0.04f;
	
	private UnityEngine.Object[] objects;
	private Texture m_texture;
	public int frameCounter;
	public int frameLength;
	public int frameMin;

	public string Folder;
	public string imageSequenceName;
	private string baseName;
	public bool cargaInicial = true;
	
	public FormatoDigitos formatoDigitos = FormatoDigitos.D5; 
	
	void Awake() {  
			// Built in Awake so that Start can already use it for the first lazy load.
			baseName = Folder + "/" + imageSequenceName;  
			frameCounter = frameMin; 
	}

	void Start () {
			if (cargaInicial) {
					CargarTodo();
			}else{
					m_texture = (Texture) Resources.Load (baseName + frameCounter.ToString (formatoDigitos.ToString("f")), typeof(Texture));		
			}
	}

	// Update is called once per frame
	void Update () {

			if (estado == State.Play) {
					StartCoroutine ("PlayIn", delay);				
			}
	
			if (estado == State.Atras) {
					StartCoroutine ("PlayOut", delay);				
			}

			if (estado == State.Bucle) {
					StartCoroutine ("PlayLoop", delay);				
			}
	}

	void CargarImagen() {
			// In preloaded mode frameCounter indexes textures directly; in lazy mode a failed load
			// keeps the previous texture on screen.
			if (cargaInicial)
			{
					if (textures.Length > 0) {
							GetComponent<GUITexture> ().texture = textures [frameCounter];
					}
			} else {
					m_texture = (Texture) Resources.Load (baseName + frameCounter.ToString (formatoDigitos.ToString("f")), typeof(Texture));
					if (m_texture)
					{
							GetComponent<GUITexture> ().texture = m_texture;
					}
			}
	}

	void CargarTodo(){
			objects = Resources.LoadAll(Folder, typeof(Texture));
			textures = new Texture[objects.Length];
			for (int i = 0; i < objects.Length; i++) {
					textures[i] = (Texture) objects[i];
			}

			frameCounter = frameMin;
			// frameLength becomes the number of textures loaded, which bounds all stepping.
			frameLength = objects.Length;
	}

	public void SetFolder (String folder)
	{
			Folder = folder;
			SetBaseName (imageSequenceName);
			if (cargaInicial) {
					CargarTodo ();
			}
	}

	public void SetBaseName (String name)
	{
			imageSequenceName = name;
			baseName = Folder + "/" + name;
	}

	IEnumerator PlayLoop (float delay) {
			yield return new WaitForSeconds(delay);
			// Wraps to 0 rather than frameMin: with frameLength 10, frame 9 becomes 10 % 10 = 0.
			frameCounter = ++frameCounter % frameLength; //loop to beginning after it reaches the last frame
			CargarImagen();			
			StopCoroutine("PlayLoop");	
	}

	/// <summary>
	/// Advances one frame, sets estado to Stop and shows the frame; at the last frame nothing
	/// changes.
	/// </summary>
	public IEnumerator PlayOneStep (float delay) {
			yield return new WaitForSeconds(delay);
			if(frameCounter < frameLength-1) {
					frameCounter++;
					estado = State.Stop;
					CargarImagen();						//play in onestep loop
			}
			StopCoroutine("PlayOneStep");	
	}

	/// <summary>
	/// Mirror of PlayOneStep that steps back and never goes below frameMin.
	/// </summary>
	public IEnumerator AtrasOneStep (float delay)	{
			yield return new WaitForSeconds(delay);
			if(frameCounter > frameMin) {
					frameCounter--;
					estado = State.Stop;
					CargarImagen();					//play in onestep loop
			} 
			StopCoroutine("AtrasOneStep");	
	}

	IEnumerator PlayIn (float delay)
	{
			yield return new WaitForSeconds(delay);
					if(frameCounter < frameLength-1) {
							frameCounter++;
					} else {
							estado = State.Stop;
					}
					CargarImagen();
					StopCoroutine("PlayIn");	
	}

	IEnumerator PlayOut (float delay)
	{
			yield return new WaitForSeconds(delay);
			if (frameCounter > frameMin){
					frameCounter--;
			} else {
					estado = State.Stop;
			}
					CargarImagen();						//play in do the reverse
					StopCoroutine("PlayOut");
	}

	public void SetEstado(State s)
	{
			estado = s;
	}
	/// <summary>
	/// Clamps the frame into the range frameMin to frameLength - 1 before showing it.
	/// </summary>
	public void SetFrameCounter(int frame) {
			if (frame > frameLength - 1) {
					frame = frameLength - 1;
			}

			if (frame < frameMin) {
					frame = frameMin;
			}
			frameCounter = frame;
			CargarImagen();
	}

	/// <summary>
	/// Keeps frameMin between 0 and frameLength - 1, and raises frameCounter to the new minimum if it
	/// was below.
	/// </summary>
	public void SetFrameMin(int frame) {
			if (frame > frameLength - 1) {
					frame = frameLength - 1;
			}			
			if (frame < 0) {
					frame = 0;
			}
			frameMin = frame;

			if (frameCounter < frame)
			{
					frameCounter = frame;
					CargarImagen();
			}
	}
}
