/*
 * Extends the language selector so a change of language rewrites visible texts. These include
 * named GUIText labels, the action bar title, menu names and equipment list, toolbar button labels
 * and the information messages, all found as children of m_LanguageManager. Each lookup goes
 * through the base class's Lang object once the new language has been loaded. An empty or missing
 * translation generally keeps the text already shown.
 */
using UnityEngine;

using SgLib;
public class SelectLanguageMain : SelectLanguage {

	public GameObject m_LanguageManager;
	private string[] LanguagesSupport;

	/// <summary>
	/// The base Awake calls this before its first language load, so the manager object and the
	/// language names are ready. The names follow the declaration order of EstadoControl.languages.
	/// </summary>
	protected override void SetGameObjects() {
		if(!m_LanguageManager) {
			m_LanguageManager = this.gameObject;
		}
		LanguagesSupport = System.Enum.GetNames(typeof(EstadoControl.languages));
	}

	void OnGUI() {
	}

	/// <summary>
	/// This is a new overload, not an override. The base Awake and OnGUI call the one-argument
	/// virtual method, which only reloads the language, so the refresh below runs only when a
	/// caller uses this overload. The base call comes first so that LMan answers in the new
	/// language.
	/// </summary>
	public void checkLanguage(EstadoControl.languages Lang, string str = "") {
		base.checkLanguage(Lang);
		CheckGUITexts();
		CheckEventManagers(str);
		CheckToolBar();
		CheckMensajesInfo();
	}

	/// <summary>
	/// Labels are matched by GameObject name. Legal and version labels come from getVersion instead
	/// of getString, and names not listed are left untouched.
	/// </summary>
	private void CheckGUITexts() {
		GUIText[] guitext = m_LanguageManager.GetComponentsInChildren<GUIText>();
		string str;
		foreach(GUIText gT in guitext) {
			switch(gT.name) {
				case "txt Help":
					str = LMan.getString("help_text");
					if(!string.IsNullOrEmpty(str)) {
						gT.text = str;
					}
				break;
				case "txt Sound":
					str = LMan.getString("sound_text");
					if(!string.IsNullOrEmpty(str)) {
						gT.text = str;
					}
				break;
				case "txt Language":
					str = LMan.getString("language_text");
					if(!string.IsNullOrEmpty(str)) {
						gT.text = str;
					}
				break;
				case "txt Settings":
					str = LMan.getString("Settings");
					if(!string.IsNullOrEmpty(str)) {
						gT.text = str;
					}
				break;
				case "Authors":
					str = LMan.getString("Authors");
					if(!string.IsNullOrEmpty(str)) {
						gT.text = str;
					}
				break;
				case "Desing and animation":
					str = LMan.getString("Desing and animation");
					if(!string.IsNullOrEmpty(str)) {
						gT.text = str;
					}
				break;
				case "Software development":
					str = LMan.getString("Software development");
					if(!string.IsNullOrEmpty(str)) {
						gT.text = str;
					}
				break;
				case "Version of the application":
					str = LMan.getString("Version of the application");
					if(!string.IsNullOrEmpty(str)) {
						gT.text = str;
					}
				break;
				case "txt Information":
					str = LMan.getString("info_button");
					if(!string.IsNullOrEmpty(str)) {
						gT.text = str;
					}
				break;
				case "ISBN":
					str = LMan.getVersion("ISBN");
					if(!string.IsNullOrEmpty(str)) {
						gT.text = str;
					}
				break;
				case "Depósito legal":
					str = LMan.getVersion("Depósito legal");
					if(!string.IsNullOrEmpty(str)) {
						gT.text = str;
					}
				break;
				case "Version id Num.":
					str = LMan.getVersion("Version id Num.");
					if(!string.IsNullOrEmpty(str)) {
						gT.text = str;
					}
				break;
				case "Copyright":
					str = LMan.getVersion("Copyright");
					if(!string.IsNullOrEmpty(str)) {
						gT.text = str;
					}
				break;
				default:
				break;
			}
		}
	}

	/// <summary>
	/// The title comes from app_name, or from the key in str when one is given. The activity name
	/// is written only when app_name has exactly two slots. Menu option 0 takes About and option 1
	/// takes Settings.
	/// </summary>
	private void CheckEventManagers(string str = "") {
		EventManagerActionBar EMgr = m_LanguageManager.GetComponentInChildren<EventManagerActionBar>();

		// Sobreescribimos el array app_name de EventManagerActionBar
		string _app_name = LMan.getString("app_name");
		if(!string.IsNullOrEmpty(str)) {
			_app_name = LMan.getString(str);
		}
		if(!string.IsNullOrEmpty(_app_name)) {
			EMgr.app_name[0] = _app_name;
		}
		string _activ_name = LMan.getString("activity_name");
		if(EMgr.app_name.Length == 2 && !string.IsNullOrEmpty(_activ_name)) {
			EMgr.app_name[1] = _activ_name;
		}

		// Settings y Acerca de...
		string _Settings = LMan.getString("Settings");
		if(!string.IsNullOrEmpty(_Settings)) {
			EMgr.nameMenuOptions[1] = _Settings;
		}
		string _Aboutme = LMan.getString("About");
		if(!string.IsNullOrEmpty(_Aboutme)) {
			EMgr.nameMenuOptions[0] = _Aboutme;
		}


		// Sobreescribimos el texto fadeText de EventManagerActionBar
		string _fadeText = LMan.getString("fadeText");
		if(!string.IsNullOrEmpty(_fadeText)) {
			EMgr.fadeText = _fadeText;
		}

		// Actualizar los nombres de los instrumentos
		string[] instru = LMan.getStrings("Equipment");
		// The equipment array is replaced as a whole, and only when the lookup returned entries.
		// Otherwise the old names stay and the missing list is logged.
		if(instru != null && instru.Length > 0) {
			EMgr.instrumentos = instru;
		} else {
			Debug.Log("Equipment array is not initialized or Equipment array is empty Language: " + EstadoControl.Language);
		}
	}

	/// <summary>
	/// Toolbars are matched by object name. The background, the action bar menu and the segmented
	/// control share the same generic translation.
	/// </summary>
	private void CheckToolBar() {
		GUIToolBar[] guiTb = m_LanguageManager.GetComponentsInChildren<GUIToolBar>();
		foreach(GUIToolBar g in guiTb) {
			switch(g.name) {
				case "GuiBackground":
					CheckGUIToolBar(g);
				break;
				case "Menú contextual":
					CheckGUIToolBarMContext(g);
				break;
				case "ActionBar Menú contextual":
					CheckGUIToolBar(g);
				break;
				case "Segmented_Control":
					CheckGUIToolBar(g);
				break;
				case "LangMenuContextual":
					CheckLangMenuContextual(g);
				break;
				default:
				break;
			}
		}
	}

	/// <summary>
	/// Each style's name is the lookup key. A missing translation leaves null in that slot of the
	/// array handed to SetTextButtonName.
	/// </summary>
	protected virtual void CheckGUIToolBar(GUIToolBar gTb) {
		int Size = gTb.style.Length;
		string[] actionBarOptions = new string[Size];
		for(int i = 0; i < Size; i++) {
			string aux = LMan.getString(gTb.style[i].name);
			if(!string.IsNullOrEmpty(aux)) {
				actionBarOptions[i] = aux;
			}
		}
		gTb.SetTextButtonName(actionBarOptions);
	}

	protected virtual void CheckGUIToolBarMContext(GUIToolBar gTb) {
		int Size = gTb.style.Length;
		string[] auxActionBarOptions = new string[Size];	// Excluimos el volver
		// The loop stops one short of the end, so the last slot always stays null. A toolbar with
		// a single style gets no translations.
		for(int i = 0; i < Size - 1; i++) {
			string aux = LMan.getString(gTb.style[i].name);
			if(!string.IsNullOrEmpty(aux)) {
				auxActionBarOptions[i] = aux;
			}
		}
		gTb.SetTextStyleName(auxActionBarOptions);
	}

	/// <summary>
	/// Button i is labelled with the translation of the i-th language name, or with its style name
	/// when none exists. For three styles, the first three enum names are used, so the enum needs
	/// at least as many names as there are styles.
	/// </summary>
	protected virtual void CheckLangMenuContextual(GUIToolBar gTb) {
		int Size = gTb.style.Length;
		string[] auxActionBarOptions = new string[Size];

		for(int i = 0; i < auxActionBarOptions.Length; i++) {
			string aux = LMan.getString(LanguagesSupport[i]);
			if(!string.IsNullOrEmpty(aux)) {
				auxActionBarOptions[i] = aux;
			} else {
				auxActionBarOptions[i] = gTb.style[i].name;
			}
		}
		gTb.SetTextButtonName(auxActionBarOptions);
	}

	/// <summary>
	/// Does nothing when no MensajesInfo child exists. An empty lookup keeps the old messages and
	/// logs the language.
	/// </summary>
	private void CheckMensajesInfo() {
		// Actualizar la información de los instrumentos
		MensajesInfo mInfo = m_LanguageManager.GetComponentInChildren<MensajesInfo>();
		if(mInfo) {
			string[] strArray = LMan.getStrings("MensagesInfo");
			if(strArray != null && strArray.Length > 0) {
				mInfo.infoMsg = strArray;
			} else {
				Debug.Log("List Message is not initialized or List Message is empty Language: " + EstadoControl.Language);
			}
		}
	}
}
