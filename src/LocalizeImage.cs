using UnityEngine;
using UnityEngine.UI;
using JALMENIA.GoogleDoc;


// Заменяет спрайт в Image на объекте
// В том случае если для текущего языка есть свой спрайт в папке Resources/Sprites/XX

// Путь к спрайтам для разных языков : Resources/Sprites/XX 
// где XX - код языка - HUN

// Имя спрайта присваивается в string spriteResName;
public class LocalizeImage : MonoBehaviour 
{
  private const string BASE_PATH = "Sprites/";
  [Tooltip("Имя спрайта. Должен быть в папке Resources/Sprites/XX")]
  public string spriteResName;
  private LangCode? mLanguage;

  /// <summary>
  /// Subscribed in Awake and removed in OnDestroy, so a disabled object still follows language
  /// changes.
  /// </summary>
  public void Awake()
  {
    Localize();
    Localization.OnLanguageChanged += Localization_OnLanguageChanged;
  }

  public void Localize()
  {
    // Skips reloading when the cached language is unchanged; the null check makes the first call
    // always load.
    if (mLanguage == MyLang.CurrentLanguage() && mLanguage != null) {
      return;
    }

    mLanguage = MyLang.CurrentLanguage();

    Image image = GetComponent<Image>();
    Sprite sprite = Resources.Load<Sprite>( BASE_PATH + mLanguage + "/"+spriteResName);
    // Falls back to the default language folder; if neither sprite exists the image keeps its
    // current sprite.
    if (!sprite) {
      sprite = Resources.Load<Sprite>( BASE_PATH + MyLang.DefaultLanguage + "/"+spriteResName);
    }

    if(sprite){
      image.sprite = sprite;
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
