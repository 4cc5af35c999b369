/*
 * Puts the translation for the key, or for the object's name when the key is empty, into a sibling
 * Text component on Awake, OnEnable and each language change.
 */
using UnityEngine;
using UnityEngine.UI;
using JALMENIA.GoogleDoc;

public class LocalizeText : MonoBehaviour 
{
  public string key; 

  private LangCode? mLanguage;

  public void Awake()
  {
    Localize();
    Localization.OnLanguageChanged += Localization_OnLanguageChanged;
  }

  public void Localize()
  {
    // The null test makes the first call always run; later calls do nothing until MyLang reports a
    // different language.
    if (mLanguage == MyLang.CurrentLanguage() && mLanguage != null) {
      return;
    }

    mLanguage = MyLang.CurrentLanguage();

    Text txt = GetComponent<Text>();

    string keyName = string.IsNullOrEmpty(key) ? this.name : key; 

    string translationReference = MyLang.Get(keyName);

    if (txt) {
      txt.text = translationReference; 
    }

  }

  void Localization_OnLanguageChanged ()
  {
    Debug.Log ("Localization Chnaged: " + Localization.CurrentLanguage);
    Localize ();
  }

  void OnEnable ()
  {
    Localize ();
  }

  void OnDestroy ()
  {
    Localization.OnLanguageChanged -= Localization_OnLanguageChanged;
  }
}
