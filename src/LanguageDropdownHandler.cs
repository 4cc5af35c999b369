/*
 * Fills a UI Dropdown with one option per LangCode value, labelled with the translation of the
 * code's name and a flag sprite from Resources, then selects the current language. A user's choice
 * is written back to MyLang and logged as an analytics event.
 */
using UnityEngine;
using System;
using JALMENIA.GoogleDoc;
using UnityEngine.UI;

public class LanguageDropdownHandler : MonoBehaviour
{
  Dropdown dropdown;
	// Use this for initialization
	void Start () 
  {
    dropdown = GetComponent<Dropdown>();
    InitLanguages();
	}

  private void InitLanguages()
  {
    Array values = Enum.GetValues (typeof(LangCode));

    dropdown.options.Clear ();
    for (int i = 0; i < values.Length; i++)
    {
      Debug.Log ("* " + values.GetValue (i));
      string langCode = values.GetValue (i).ToString ();
      Dropdown.OptionData optionData = new Dropdown.OptionData( MyLang.Get( langCode), GetLanguageFlag( langCode));
      dropdown.options.Add (optionData);
    }

    UpdateLanguageValue ();
  }

  Sprite GetLanguageFlag(string lang)
  {
    return Resources.Load("Sprites/Flags/"+lang, typeof(Sprite)) as Sprite;
  }

  private void UpdateLanguageValue()
  {
    Array values = Enum.GetValues (typeof(LangCode));

  
    for (int i = 0; i < values.Length; i++)
    {
      if ((LangCode)(values.GetValue (i))== MyLang.Language)
      {
        // The option index equals the enum position because InitLanguages added the options in
        // Enum.GetValues order.
        dropdown.value = i;
        dropdown.RefreshShownValue ();
      }
    }
  }

  public void OnDropdownValueChanged()
  {
    Array values = Enum.GetValues (typeof(LangCode));

    // Maps the selected index back through the same GetValues order, so the options must not be
    // reordered.
    MyLang.Language = (LangCode)(values.GetValue (dropdown.value));

    GA.LogEvent ("Language", "Change to "+MyLang.Language, 
      Application.systemLanguage.ToString (), 0);

  }
}
