/*
 * Switches Unity scenes, either at once by build index or through a timed colour transition, and
 * records the requested scene in a shared static field.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public enum AppScenes {
  Scene_Main = 0, 
  Scene_Play = 1,
}

public static class AppSceneLoader
{
  public static float LoadLevelDuration = 0.7f;
  public static UnityEngine.Color DefaultColor = new UnityEngine.Color( 0.207f, 0.686f, 0.971f, 1.0f);
  public static AppScenes currentScene = AppScenes.Scene_Main;


  public static void LoadScene(AppScenes scene)
  {
    currentScene = scene;
    // The enum value is used directly as the build-settings index, so Scene_Play must sit at index
    // 1.
    SceneManager.LoadScene((int)scene);
  }

  public static void LoadSceneTransition(AppScenes scene)
  {
    LoadSceneTransition(scene, DefaultColor);
  }

  public static void LoadSceneTransition(AppScenes scene, Color color)
  {
    currentScene = scene;
    Transition.LoadLevel(scene, LoadLevelDuration, color);
  }
}
