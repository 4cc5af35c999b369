using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : GameTest
{
	static Toggle Setting<T>() where T : Component
	{
		Toggle toggle = Ui("Setting", null, typeof(Toggle), typeof(T)).GetComponent<Toggle>();
		((dynamic)toggle.GetComponent<T>()).toggleSound = Clip("click");
		return toggle;
	}

	[Fact]
	public void TogglesSaveSettingClickAndSwitchMusic()
	{
		AppSettings.ShowPuzzleGrid = false;
		AudioSource music = new GameObject("Music", typeof(MyMusic)).GetComponent<AudioSource>();
		music.clip = Clip("song");
		Toggle musicOn = Setting<SetMusicOnOff>(), grid = Setting<SetPuzzleGridOnOff>(), back = Setting<SetPuzzleBackgroundOnOff>();
		GameObject copy = new GameObject("Music", typeof(MyMusic));
		Host.Frame();
		Assert.False(copy);
		Assert.True(music.isPlaying && musicOn.isOn && back.isOn);
		Assert.False(grid.isOn || Logged("click"));

		musicOn.isOn = false;
		Assert.False(AppSettings.MusicOn || music.isPlaying);
		musicOn.isOn = true;
		Assert.True(AppSettings.MusicOn && music.isPlaying);
		grid.isOn = true;
		back.isOn = false;
		Assert.True(AppSettings.ShowPuzzleGrid);
		Assert.False(AppSettings.ShowPuzzleBackground);
		Assert.Equal(4, CountLogged("Play: click"));
	}
}
