// A small replacement for the SgLib library's Lang class, written from its callers in src/ (SelectLanguage.cs, SelectLanguageMain.cs).
/*
 * Reads a strings file of this form:
 *   <languages>
 *     <version> <string name="...">...</string> ... </version>
 *     <language name="Ingles"> <string name="...">...</string> <array name="..."><item>...</item></array> ... </language>
 *     ...
 *   </languages>
 * and answers lookups for one language section. A missing key answers null.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;

using UnityEngine;

namespace SgLib {

	public class Lang {

		XElement m_language;	// the <language> section in use, or null
		XElement m_version;		// the <version> section, or null

		public Lang(string path, string language, bool web) {
			setLanguage(path, language, web);
		}

		/// <summary>
		/// Reads the file at path (a relative path is taken under Application.dataPath) and keeps the
		/// section of the given language. The web flag is ignored: the file is always read from disk.
		/// </summary>
		public void setLanguage(string path, string language, bool web) {
			if(!Path.IsPathRooted(path)) {
				path = Path.Combine(Application.dataPath, path);
			}
			XElement root = XDocument.Load(path).Root;
			m_version = root.Element("version");
			m_language = Find(root, "language", language);
		}

		public string getString(string name) {
			XElement e = Find(m_language, "string", name);
			return e == null ? null : e.Value;
		}

		public string[] getStrings(string name) {
			XElement e = Find(m_language, "array", name);
			return e == null ? null : e.Elements("item").Select(i => i.Value).ToArray();
		}

		public string getVersion(string name) {
			XElement e = Find(m_version, "string", name);
			return e == null ? null : e.Value;
		}

		static XElement Find(XElement section, string tag, string name) {
			if(section == null) {
				return null;
			}
			return section.Elements(tag).FirstOrDefault(e => (string)e.Attribute("name") == name);
		}
	}
}
