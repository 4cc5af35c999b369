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
		static Scene active;

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		/// <summary>
		/// At the end of the frame destroys all that DontDestroyOnLoad does not keep, then raises sceneLoaded.
		/// </summary>
		public static void LoadScene(int sceneBuildIndex)
		{
			Debug.Log("* SceneManager.LoadScene: " + sceneBuildIndex);
			Host.RequestScene(sceneBuildIndex);
		}

		public static Scene GetActiveScene()
		{
			return active;
		}

		internal static void Loaded(int buildIndex)
		{
			active = new Scene { buildIndex = buildIndex };
			if (sceneLoaded != null)
				sceneLoaded(active, LoadSceneMode.Single);
		}

		internal static void Reset()
		{
			active = new Scene();
			sceneLoaded = null;
		}
	}
}
