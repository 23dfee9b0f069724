/*
 * Holds the information messages that SelectLanguageMain replaces with the list for the current
 * language.
 */
using UnityEngine;

public class MensajesInfo : MonoBehaviour {

	public string[] infoMsg;
}
