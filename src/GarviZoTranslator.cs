using System.Collections.Generic;
using UnityEngine;

namespace GarviZoTranslator {
	public static class Translator {
		public static string usedLanguage;
		static Dictionary<string, string> texts = new Dictionary<string, string>();

		// Loads the key=text lines of Resources/Lang/code; an unknown language has no texts.
		public static void UseLanguage(string code) {
			usedLanguage = code;
			texts.Clear();
			TextAsset lang = Resources.Load("Lang/" + code, typeof(TextAsset)) as TextAsset;
			foreach (string line in lang == null ? new string[0] : lang.text.Split('\n')) {
				string[] pair = line.Split('=', 2);
				if (pair.Length == 2)
					texts[pair[0]] = pair[1].Trim();
			}
		}

		// The key's text, or the key itself where there is none.
		public static string GetText(string key) => texts.GetValueOrDefault(key, key);
	}

	public class TextTranslator : MonoBehaviour {
		public string key;

		public void Refresh() {
			GetComponent<TextMesh>().text = Translator.GetText(key);
		}
	}
}
