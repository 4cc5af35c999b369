// Stand-in for the Unity engine: scene loading. Scenes are not files here: the host builds a scene's objects when sceneLoaded is raised.
using System;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
	}

	public enum LoadSceneMode
	{
		Single,
		Additive
	}

	public static class SceneManager
	{
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		/// <summary>
		/// At the end of the frame destroys all that DontDestroyOnLoad does not keep, then raises sceneLoaded.
		/// </summary>
		public static void LoadScene(int sceneBuildIndex)
		{
			Debug.Log("* SceneManager.LoadScene: " + sceneBuildIndex);
			Host.RequestScene(sceneBuildIndex);
		}

		internal static void Loaded(int buildIndex)
		{
			if (sceneLoaded != null)
				sceneLoaded(new Scene { buildIndex = buildIndex }, LoadSceneMode.Single);
		}

		internal static void Reset()
		{
			sceneLoaded = null;
		}
	}
}
