/*
 * Loads the interface strings for the language stored in EstadoControl from an XML path built from
 * pathXml and fileXml. It stores any change back into EstadoControl. Awake creates the Lang
 * loader, runs the SetGameObjects hook, then applies the stored language.
 */
using UnityEngine;

using SgLib;

public class SelectLanguage : MonoBehaviour {

	public EstadoControl.languages language;

	string m_currentLang;
	protected Lang LMan;
	string m_path;
	public string pathXml = "Plantilla BELVONIA - PEG/Languages";
	public string fileXml = "stringsLang.xml";

	public EstadoControl.languages CurrentLang {
		get {return language;}
		set {language = value;}
	}

	void Awake() {
		language = EstadoControl.Language;
		m_currentLang = language.ToString();
		m_path = pathXml + "/" + fileXml;

		LMan = new Lang(m_path, m_currentLang, false);
		SetGameObjects();
		checkLanguage(language);
	}

	void OnGUI() {
		// The button swaps between Ingles and Español. Any other language goes to Aleman, and from
		// Aleman it stays Aleman.
		if(GUI.Button(new Rect(0, 426, 800, 24), "Language:  " + m_currentLang)) {
			if(language == EstadoControl.languages.Ingles) {
				language = EstadoControl.languages.Español;
			} else if (language == EstadoControl.languages.Español) {
				language = EstadoControl.languages.Ingles;
			} else {
				language = EstadoControl.languages.Aleman;
			}
			checkLanguage(language);
		}
	}

	/// <summary>
	/// Writing EstadoControl.Language keeps the choice for the rest of the app before the strings
	/// are reloaded for it.
	/// </summary>
	public virtual void checkLanguage(EstadoControl.languages Lang) {
		language = Lang;
		EstadoControl.Language = language;	// Guardamos el estado del usuario

		m_currentLang = language.ToString();
		LMan.setLanguage(m_path, m_currentLang, false);
	}

	protected virtual void SetGameObjects() {

	}
}
