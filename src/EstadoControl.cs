/*
 * Holds static state that outlives scene loads: the step and technique counters, the help and
 * sound flags, and the chosen language. Callers read it through getState or the properties and
 * write it through setState, whose params overload fills fields in a fixed order up to the number
 * of arguments passed.
 */
using UnityEngine;

public class EstadoControl {

	public enum languages {

		Español,
		Ingles,
		Aleman,
		Frances,
		Portugues
	};

	private static int m_contStep;
	private static int m_contTec;

	private static bool m_helpActivate = false; // "mensajes informativos"
	private static bool m_soundActivate = false; // "sonido de fondo"

	private static languages m_language = languages.Ingles;

	public static int ContStep{get { return m_contStep; }}
	public static int ContTec{get { return m_contTec; }}
	public static bool HelpActivate{get { return m_helpActivate; }}
	public static bool SoundActivate{get { return m_soundActivate; }}
	public static languages Language{get{ return m_language;} set{ m_language = value; }}

	public static void getState(out int step, out int tec, out bool help, out bool sound){

		step = m_contStep;
		tec = m_contTec;
		help = m_helpActivate;
		sound = m_soundActivate;

	}

	public static void getState(out int step, out int tec, out bool help, out bool sound, out languages Lang){
		
		step = m_contStep;
		tec = m_contTec;
		help = m_helpActivate;
		sound = m_soundActivate;
		Lang = m_language;
	}

	/// <summary>
	/// Clears only the counters; the flags and the language keep their values.
	/// </summary>
	public static void reset(){

		m_contStep = 0;
		m_contTec = 0;
	}

	public static void setState(int step, int tec, bool help, bool sound)
	{
		m_contStep = step;
		m_contTec = tec;
		m_helpActivate = help;
		m_soundActivate = sound;
	}

	/// <summary>
	/// The argument count decides how many leading fields change: one sets only the step, two adds
	/// the technique, three help, four sound, five the language. Any other count, including zero,
	/// changes nothing. Each value must be the exact boxed type or its cast throws.
	/// </summary>
	public static void setState(params object[] list)
	{
		switch(list.Length){

            case 1:{
				m_contStep = (int)list[0];
			}
			break;
			case 2:{
				m_contStep = (int)list[0];
				m_contTec = (int)list[1];
			}
			break;
			case 3:{
				m_contStep = (int)list[0];
				m_contTec = (int)list[1];
				m_helpActivate = (bool)list[2];
			}
			break;
			case 4:{
				m_contStep = (int)list[0];
				m_contTec = (int)list[1];
				m_helpActivate = (bool)list[2];
				m_soundActivate = (bool)list[3];

			}
			break;
			case 5:{
				m_contStep = (int)list[0];
				m_contTec = (int)list[1];
				m_helpActivate = (bool)list[2];
				m_soundActivate = (bool)list[3];
				m_language = (languages)list[4];
				
			}
			break;

			default:
            break;
		}
	}
}
