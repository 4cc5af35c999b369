using UnityEngine;
using JALMENIA.GoogleDoc;

public static class MyLang
{
	public static readonly LangCode DefaultLanguage = LangCode.en;

	/// <summary>
	/// The phrase in the current language, else in DefaultLanguage, else the key itself.
	/// </summary>
	public static string Get(string key)
	{
		string phrase = Localization.Get(key, Language);
		if (phrase == null) {
			phrase = Localization.Get(key, DefaultLanguage);
		}
		if (phrase == null) {
			phrase = key;
		}
		return phrase;
	}

	/// <summary>
	/// Kept in PlayerPrefs; until the player chooses one, Russian for a Russian system language,
	/// else English.
	/// </summary>
	public static LangCode Language
	{
		get {
			LangCode lang;
			if (PlayerPrefs.HasKey("Language")) {
				lang = (LangCode)PlayerPrefs.GetInt("Language");
			} else {
				lang = Application.systemLanguage == SystemLanguage.Russian ? LangCode.ru : LangCode.en;
			}
			// Localization keeps its own copy: bring it in step (raises OnLanguageChanged only when
			// they differ).
			Localization.CurrentLanguage = lang;
			return lang;
		}
		set {
			// Saved first, so the OnLanguageChanged handlers read the new language.
			PlayerPrefs.SetInt("Language", (int)value);
			Localization.CurrentLanguage = value;
		}
	}

	public static LangCode CurrentLanguage()
	{
		return Language;
	}
}
