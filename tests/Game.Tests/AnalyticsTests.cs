/*
 * Calls the GA and FBA logging entry points directly and through the four screen-logging
 * components, then checks the log for each expected GA, FBA and V4 line. It also checks the Google
 * Play referrer string that both helpers build.
 */
using UnityEngine;
using Xunit;

public class AnalyticsTests : GameTest
{
	[Fact]
	public void HitsLoggedAndPassedToTrackerAndScreensLogged()
	{
		new GameObject("GA", typeof(GoogleAnalyticsV4));
		GA.LogScreen("S");
		GA.LogEvent("c", "a", "l", 2);
		GA.LogTiming("c", 5, "n", "l");
		GA.LogException("x", true);
		GA.LogSocial("fb", "like", "t");
		FBA.LogScreen("F");
		FBA.LogEvent("c", "a", "l", 2);
		Ui<FBALogScreen>("1").screenName = "Fbs";
		Ui<GALogScreen>("2").screenName = "Gas";
		GALogScreenByRequest req = Ui<GALogScreenByRequest>("3");
		req.screenName = "Req";
		GALogScreenOnDestroy end = Ui<GALogScreenOnDestroy>("4");
		end.screenName = "End";
		Host.Frame();
		// One frame is not enough for "Gas"; it is expected to appear only after the further 0.5
		// s.
		Assert.False(Logged("Gas"));
		Frames(0.5f);
		req.LogScreenNow();
		// Destroying the object is what should produce the "V4.LogScreen: End" line checked below.
		Object.Destroy(end.gameObject);
		Host.Frame();
		foreach (string s in new[] { "GA.LogScreen: S", "V4.LogScreen: S", "GA.LogEvent: cat:c act:a L:l", "V4.LogEvent: cat:c act:a L:l V:2",
			"GA.LogTiming: cat:c interval:5 name:n label:l", "V4.LogTiming: cat:c interval:5 name:n label:l", "V4.LogException: x fatal:True",
			"GA.LogSocial(fb, like, t)", "V4.LogSocial: fb like t", "FBA.LogScreen: F", "FBA.LogEvent: cat:c act:a L:l",
			"FBA.LogScreen: Fbs", "V4.LogScreen: Gas", "V4.LogScreen: Req", "V4.LogScreen: End" })
			Assert.True(Logged(s), s);

		// A URL-encoded utm query whose content part is the argument "link"; GA and FBA must give
		// the identical string.
		string param = "&referrer=utm_source%3Dtorvotor-app%26utm_medium%3DSafariPuzzlesFree%26utm_content%3Dlink%26utm_term%3D0";
		Assert.Equal(param, GA.GetGooglePlayParamString("link"));
		Assert.Equal(param, FBA.GetGooglePlayParamString("link"));
	}
}
