/*
 * Starts an animated transition to the scene chosen in the inspector by calling AppSceneLoader.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadLevel : MonoBehaviour
{
	[Tooltip("Вызываем эту сцену")] public AppScenes scene = AppScenes.Scene_Play;

	public float duration = 1;
	public bool useDefaultColor = true;
	public Color color = AppSceneLoader.DefaultColor;

	public void LoadLevelTransition()
	{
		// When useDefaultColor is set, the color field is ignored and the loader's own default is
		// used.
		if (useDefaultColor) {
			AppSceneLoader.LoadSceneTransition (scene);
		} else {
			AppSceneLoader.LoadSceneTransition (scene, color);
		}
	}
}
