// Replacement for SmartLocalization's LanguageManager: ChangeLanguage(code) reads that language's
// data file (Localization/<code>.txt beside the program, one "key=text" a line, shipped with src/),
// GetTextValue(key) gives its text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SmartLocalization
{
	public class LanguageManager
	{
		static LanguageManager instance;
		Dictionary<string, string> texts = new Dictionary<string, string> ();

		public static LanguageManager Instance { get { return instance ?? (instance = new LanguageManager ()); } }

		public void ChangeLanguage (string languageCode)
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Localization", languageCode + ".txt");
			texts = File.ReadAllLines (file).Where (l => l.Contains ('=')).ToDictionary (l => l.Substring (0, l.IndexOf ('=')), l => l.Substring (l.IndexOf ('=') + 1));
		}

		public string GetTextValue (string key)
		{
			string text;
			return texts.TryGetValue (key, out text) ? text : null;
		}
	}
}
