/*
 * Shows its GameObject only when the translation for the key, or for the object's name if the key
 * is empty, reads YES ignoring case and surrounding spaces. The check runs on Awake, OnEnable and
 * each language change.
 */
using UnityEngine;
using UnityEngine.UI;
using JALMENIA.GoogleDoc;



public class LocalizeShowHideObj : MonoBehaviour 
{
  public string key; 

  private LangCode? mLanguage;

  public void Awake()
  {
    ShowHideObj();
    Localization.OnLanguageChanged += Localization_OnLanguageChanged;
  }

  public void ShowHideObj()
  {
    // Skips the work when the language has not changed since the last check.
    if (mLanguage == MyLang.CurrentLanguage() && mLanguage != null) {
      return;
    }

    mLanguage = MyLang.CurrentLanguage();

    string keyName = string.IsNullOrEmpty(key) ? this.name : key; 
    string translationReference = MyLang.Get(keyName).ToUpper().Trim();

    this.gameObject.SetActive (translationReference == "YES");

  }

  void Localization_OnLanguageChanged ()
  {
    ShowHideObj ();
  }

  void OnEnable ()
  {
    ShowHideObj ();
  }

  void OnDestroy ()
  {
    Localization.OnLanguageChanged -= Localization_OnLanguageChanged;
  }
}
