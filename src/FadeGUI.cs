/*
 * Fades the GUIText in, holds it for waitTime, then fades it out again; ActivarFade sets the text
 * and starts the cycle.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(GUIText))]
public class FadeGUI : MonoBehaviour
{
        // specify the color to fade to
	public Color endColor = new Color (1, 1, 1, 0);
	public float waitTime = 2f;
	public float FadeSpeed = 0.75f;
 
	private float FadeStartTime;
        private float FadeTime;
	private bool fadeIn;
	private bool fadeOut;

		public string text = "is not needed for this step";

		// Use this for initialization
		void Start ()
		{
		
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (fadeIn)
						FadeIn ();
		
				if (fadeOut)
						FadeOut ();
		}

		public void ActivarFade (string n)
		{
				guiText.text = n;
				Fade ();
		}

		void Fade ()
		{
				if (!fadeIn && !fadeOut) {
						FadeStartTime = Time.time;
						if (endColor.a == 1)
								fadeOut = true;
						else {
								guiText.enabled = true;
								fadeIn = true;
						}		
				} else {
						// Reversing mid-fade backdates the start so progress continues from the
						// mirror point. FadeTime 0.3 at speed 0.75 gives a start 0.933 s back and
						// a new FadeTime of 0.7, and because SmoothStep is symmetric the alpha
						// does not jump.
						FadeStartTime = Time.time - ((1 - FadeTime) / FadeSpeed);
						fadeIn = !fadeIn;
						fadeOut = !fadeOut;
				}
		}
	
		void FadeIn ()
		{
// Percentage of fade that's completed.
				FadeTime = (Time.time - FadeStartTime) * FadeSpeed;

// Interpolate current color based on endColor's original alpha amount.
				endColor.a = Mathf.SmoothStep (0, 1, FadeTime);

				guiText.material.color = endColor;
		
				// SmoothStep clamps its input, so alpha reaches exactly 1 once FadeTime passes 1,
				// which takes about 1.33 s at speed 0.75.
				if (endColor.a == 1) {
						fadeIn = false;
						StartCoroutine ("Esperar");
				}

		}

		void FadeOut ()
		{
				FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
				endColor.a = Mathf.SmoothStep (1, 0, FadeTime);
				guiText.material.color = endColor;

				if (endColor.a == 0) {
						fadeOut = false;
				}

		}
	
		IEnumerator Esperar ()
		{
				yield return new WaitForSeconds (waitTime);
				// With both flags cleared and alpha at 1, this Fade call starts the fade-out.
				Fade ();
				StopCoroutine ("Esperar");
		}
}
