/*
 * Static helpers for screen-relative immediate-mode GUI: a DPI-based scale, font resizing against
 * a reference screen, conversion of screen fractions to pixel rectangles, a two-texture progress
 * bar and a labelled slider.
 */
using UnityEngine;

public static class GUIHelper
{
	// DPI de referencia: resolucion de iPad y iPhone con alta resolucion igual a 300
	static float DEFAULT_DPI = 300.0f;

	public static float GetDPI()
	{
		//check if on reference machine
		return Screen.dpi == 0 ? DEFAULT_DPI : Screen.dpi;
	}

	public static float GetScale()
	{
		return GetDPI() / DEFAULT_DPI;
	}

	public static void CheckFontSize(GUIStyle style, Vector2 screenSizeRef, bool check = true)
	{
		//first rename members to something more sensible and more readable
		float x = screenSizeRef.x; // width of the original platform where the game was created
		float y = screenSizeRef.y; // height of the original platform where the game was created
		float fontSize = style.fontSize;
		
		// correccion para evitar uso exacto de toda la pantalla disponible
		float epsilon = 0.95f;

		// In portrait, a 1536 wide screen against reference width 768 gives 2 × 0.95 = 1.9, so
		// font size 20 becomes 38.
		float screenWRatio = Screen.width/x; 
		screenWRatio *= epsilon;

		// Si es horizontal
		if (Screen.width>Screen.height)
		{
			if(check)
				screenWRatio = Screen.width/y;
			else
				screenWRatio = Screen.height/x;

			screenWRatio *= epsilon;
		}

		// The style is changed in place, so scaling the same style twice compounds the factor.
		style.fontSize = (int)(fontSize*screenWRatio);

	}

	public static Rect ScreenRect(float left, float top, float width, float height)
	{
		// (0.1, 0.2, 0.5, 0.1) on a 1000x800 screen gives (100, 160, 500, 80).
		return new Rect(left * Screen.width, top * Screen.height, width * Screen.width, height * Screen.height);
	}
	
	public static Rect ScreenRect(Rect r)
	{
		return ScreenRect(r.x, r.y, r.width, r.height);
	}

	/// <summary>
	/// Esta función dibuja dos texturas diferenciando por color entre las dos. Se utiliza, por ejemplo, para barras de salud
	/// </summary>
	public static void DrawHealthBar(Rect r, float val, Texture t0, Texture t1, bool horizontal = true)
	{
		Rect me = r;
		
		if(t0 && t1)
		{
			if(horizontal)
			{
				// Width 200 at x 10 with val 0.25 draws t1 over x 10..60 and t0 over the other 150
				// pixels; nothing is drawn unless both textures are set.
				float me_h = val * r.width;
				float yo_h = r.width - me_h;

				me.x += me_h;
				me.width = yo_h;
				GUI.DrawTexture(me, t0);
				
				if(me_h>0)
				{
					me.x = r.x;
					me.width = me_h;
					GUI.DrawTexture(me, t1);
				}
			}
			else
			{
				float me_v = val * r.height;
				float yo_v = r.height - me_v;

				me.y += me_v;
				me.height = yo_v;
				GUI.DrawTexture(me, t0);
				
				if(me_v>0)
				{
					me.y = r.y;
					me.height = me_v;
					GUI.DrawTexture(me, t1);
				}
			}
		}
	}
	
	/// <summary>
	/// Esta función dibuja un texto y un slider debajo de éste. Utilizado habitualmente en los menús de Opciones y que tiene relación con el volúmen y la música de fondo.
	/// </summary>
	public static float SliderHelper(float left, float top, float width, float height, string labelString, ref float val, float minVal, float maxVal, bool scale = false)
	{
		int toInt = (int)val;
		// El texto se dibuja por encima del slider
		GUI.Label(ScreenRect(left, top-0.05f, width, height), labelString+" "+toInt.ToString()+" %");
		val = GUI.HorizontalSlider(ScreenRect(left, top, width, height), val, minVal, maxVal);
		
		var useVal = val;
		// With scale, a value of 50 with maxVal 100 returns 0.5.
		if(scale)
			useVal /= maxVal;
		
		return useVal;
	}
	/// <summary>
	///  Esta función dibuja un texto y un slider debajo de éste. Utilizado habitualmente en los menús de Opciones y que tiene relación con el volúmen y la música de fondo.
	/// </summary>
	public static float SliderHelper(Rect r, string labelString, ref float val, float minVal, float maxVal, bool scale = false)
	{
		return SliderHelper(r.x, r.y, r.width, r.height, labelString, ref val, minVal, maxVal, scale);
	}

}
