using System.Collections;
using UnityEngine;
using Xunit;

public class UtilTests : GameTest
{
	[Fact]
	public void SoundOnEnablePlaysAtOnceOrAfterDelay()
	{
		GameObject go = Ui("Sounds");
		go.SetActive(false);
		go.AddComponent<PlaySoundOnEnable>().audioClip = Clip("now");
		PlaySoundOnEnable later = go.AddComponent<PlaySoundOnEnable>();
		later.audioClip = Clip("later");
		later.delay = 0.5f;
		go.SetActive(true);
		Assert.True(Logged("Play: now"));
		Frames(0.45f);
		Assert.False(Logged("Play: later"));
		Frames(0.1f);
		Assert.True(Logged("Play: later"));
	}

	[Fact]
	public void WordCountAndDoTask1()
	{
		Assert.Equal(3, "Hi.Yo?  you".WordCount());
		int steps = 0;
		IEnumerator Task()
		{
			steps++;
			yield return null;
			steps++;
		}
		Ui<MeasureUISpeed>("Runner").DoTask1(Task);
		Assert.Equal(1, steps);
		Host.Frame();
		Assert.Equal(2, steps);
	}
}
