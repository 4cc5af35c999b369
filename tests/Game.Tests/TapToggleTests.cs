using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TapToggleTests : GameTest
{
	static void Tap(UnityEngine.EventSystems.IPointerClickHandler h, int times)
	{
		for (int i = 0; i < times; i++)
			h.OnPointerClick(Pointer(1, 1));
	}

	[Fact]
	public void TapsToggleEditorProfilerAndObjects()
	{
		SetStatic(typeof(StartProfiler), "startProfiler", null);
		SetStatic(typeof(StartProfiler), "currentProfilerCanvas", null);
		GameObject editor = Ui("Editor"), stats = Ui("Stats"), extra = Ui("Extra");
		ShowHidePuzzleEditor ed = Ui<ShowHidePuzzleEditor>("Bg");
		ed.GameObjectsToOnOff = new[] { editor };
		ProfilerOnOffClick5Times prof = Ui<ProfilerOnOffClick5Times>("Bg5");
		prof.GameObjectsToOnOff = new[] { stats };
		Ui<StartProfiler>("SP").profilerCanvas = Ui<Canvas>("Profiler");
		ShowHideObjects sho = Ui<ShowHideObjects>("SH");
		sho.GameObjectsToOnOff = new[] { extra };
		Host.Frame();
		Assert.False(editor.activeSelf || stats.activeSelf || extra.activeSelf);

		Tap(ed, 6);
		Frames(5.1f);
		Tap(ed, 1);
		Assert.False(editor.activeSelf);
		Tap(ed, 7);
		Assert.True(editor.activeSelf);
		sho.OnOffObjects();
		Assert.True(extra.activeSelf);

		Tap(prof, 5);
		Assert.True(AppInfo.IsProfilerOn);
		Assert.True(stats.activeSelf);
		Canvas made = (Canvas)typeof(StartProfiler).GetField("currentProfilerCanvas", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		Assert.Equal("Profiler(Clone)", made.name);
		SceneManager.LoadScene(1);
		Host.Frame();
		Assert.True(made);
		prof = Ui<ProfilerOnOffClick5Times>("Bg5");
		Host.Frame();
		Tap(prof, 5);
		Host.Frame();
		Assert.False(AppInfo.IsProfilerOn);
		Assert.False(made);
	}
}
