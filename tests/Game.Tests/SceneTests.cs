using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SceneTests : GameTest
{
	[Fact]
	public void LoadLevelFadesInTheColourThenLoadsTheScene()
	{
		int loaded = -1;
		SceneManager.sceneLoaded += (s, m) => loaded = s.buildIndex;
		LoadLevel level = new GameObject("Level").AddComponent<LoadLevel>();
		level.useDefaultColor = false;
		level.color = Color.red;
		level.LoadLevelTransition();
		Assert.Equal(AppScenes.Scene_Play, AppSceneLoader.currentScene);

		Frames(0.2f);
		GameObject overlay = Array.Find(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "Overlay");
		Color c = overlay.GetComponent<Image>().color;
		Assert.Equal(Color.red.r, c.r);
		Assert.InRange(c.a, 0.3f, 0.9f);
		Assert.Equal(-1, loaded);
		Frames(0.2f);
		Assert.Equal(1, loaded);
		Assert.False(level);
		Frames(0.4f);
		Assert.False(overlay);

		AppSceneLoader.LoadScene(AppScenes.Scene_Main);
		Host.Frame();
		Assert.Equal(0, loaded);
		Assert.Equal(AppScenes.Scene_Main, AppSceneLoader.currentScene);
	}
}
