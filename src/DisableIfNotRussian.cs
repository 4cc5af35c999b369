/*
 * Deactivates its GameObject on Start unless the current language is Russian.
 */
using UnityEngine;

public class DisableIfNotRussian : MonoBehaviour {

  private void Start()
  {
    if (MyLang.Language != JALMENIA.GoogleDoc.LangCode.ru)
    {
      this.gameObject.SetActive (false);
    }
  }
}
