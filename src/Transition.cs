/*
 * Covers a scene change with a full-screen overlay. LoadLevel builds a canvas and image that are
 * kept across loads. FadeAndLoad raises the overlay's alpha over half the duration, loads the
 * scene, lowers the alpha over the other half and then removes itself.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Loads a scene behind a full-screen overlay of one colour: fades in, loads, fades out.
/// </summary>
public class Transition : MonoBehaviour {

  private Image image;
  private Color color;

  public static void LoadLevel(AppScenes scene, float duration, Color color) {
    Debug.Log("* Transition.LoadLevel: " + scene);

    Vector2 screenSize = new Vector2(Screen.width, Screen.height);

    GameObject go = new GameObject("Transition", typeof(RectTransform), typeof(Canvas));
    ((RectTransform)go.transform).sizeDelta = screenSize;
    // Kept across the load so that this object and its running coroutine survive when the old
    // scene unloads.
    DontDestroyOnLoad(go);

    GameObject imageGo = new GameObject("Overlay", typeof(RectTransform), typeof(Image));
    imageGo.transform.SetParent(go.transform, false);
    ((RectTransform)imageGo.transform).sizeDelta = screenSize;

    Transition transition = go.AddComponent<Transition>();
    transition.image = imageGo.GetComponent<Image>();
    transition.color = color;
    transition.SetAlpha(0);
    transition.StartCoroutine(transition.FadeAndLoad(scene, duration));
  }

  IEnumerator FadeAndLoad(AppScenes scene, float duration) {
    float halfTime = duration / 2;

    for (float t = 0; t < halfTime; t += Time.deltaTime) {
      SetAlpha(t / halfTime);
      yield return null;
    }
    SetAlpha(1);

    SceneManager.LoadScene((int)scene);
    // LoadScene finishes on the next frame, so this wait lets the new scene appear before the fade
    // out.
    yield return null;

    for (float t = 0; t < halfTime; t += Time.deltaTime) {
      SetAlpha(1 - t / halfTime);
      yield return null;
    }
    SetAlpha(0);

    Destroy(gameObject);
  }

  void SetAlpha(float alpha) {
    image.color = new Color(color.r, color.g, color.b, alpha);
  }
}
