using JALMENIA.GoogleDoc;
using UnityEngine;
using Xunit;

public class QuitTests : GameTest
{
	static void Back()
	{
		Input.PressKey(KeyCode.Escape);
		Host.Frame();
	}

	[Fact]
	public void TwoBacksQuitOneShowsToastNoneUnderPopup()
	{
		MyLang.Language = LangCode.en;
		Ui<QuitOnDoubleBackKey>("Quit");
		Host.Frame();
		Back();
		Frames(0.6f);
		Assert.True(Logged("Toast: Press again to Exit"));
		Assert.False(Logged("* Application.Quit"));

		Back();
		Back();
		Assert.Equal(1, CountLogged("* Application.Quit"));
		Assert.True(Logged("GA.LogScreen: Application.Quit"));

		Ui<MyPopup>("Popup").Open("", null);
		Back();
		Back();
		Assert.Equal(1, CountLogged("* Application.Quit"));
	}
}
