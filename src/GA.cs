using UnityEngine;
using System;

/// <summary>
/// Wrapper around GoogleAnalyticsV4 that logs each call to the console and never lets a tracker
/// exception escape to the caller.
/// </summary>
public static class GA
{   
	// These are the methods you can call from your own scripts.  The Instance, which will be of type GoogleAnalyticsV4, contains
	// many others.

	#region GoogleAnalyticsV4 calls

	// Cache the object.
	static private GoogleAnalyticsV4 ga;
	/// <summary>
	/// Re-fetches the instance on every call, so a tracker created after startup is picked up and a
	/// missing one is simply skipped.
	/// </summary>
	static bool CheckInstance()
	{
		ga = GoogleAnalyticsV4.getInstance();
		return ga != null;
	}

	/// <para><c>LogScreen</c> logs an app screen for <c>GoogleAnalyticsV4</c> to track.</para>
	/// <para><c>title</c> parameter is the <c>string</c> title of this screen in your app.</para>
	public static void LogScreen(string title)
	{
		Debug.Log("GA.LogScreen: " + title);
		// Any exception from the tracker is logged and swallowed, so analytics failures cannot
		// break game logic.
		try {
			if (CheckInstance()) 
			{
				ga.LogScreen(title);			
			}
		} catch (Exception e) { Debug.LogException(e); }
	}
		
	/// <para><c>LogEvent</c> logs an in-app event for <c>GoogleAnalyticsV4</c> to track.</para>
	/// <para><c>eventCategory</c> string is the event category (e.g., 'ui', 'click', 'game')</para>
	/// <para><c>eventAction</c> string is the event action (e.g., 'targetCursor', 'playerShot', 'treasureCollected')</para>
	/// <para><c>eventLabel</c> string is the event label.</para>
	/// <para><c>value</c> string is the event value (a <c>long</c>, just use 0 if not applicable).</para>
	public static void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
        // The console line omits value; only category, action and label are printed.
        Debug.LogFormat("GA.LogEvent: cat:{0} act:{1} L:{2}", eventCategory, eventAction, eventLabel);
		try {
			if (CheckInstance()) 
			{
				ga.LogEvent(eventCategory, eventAction, eventLabel, value);
			}
		} catch (Exception e) { Debug.LogException(e); }
	}

	/// <para><c>LogException</c> logs an exception for <c>GoogleAnalyticsV4</c> to track.</para>
	/// <para><c>exceptionDescription</c> string is the description fo the exception.</para>
	/// <para><c>isFatal</c> bool whether the exception is fatal.</para>
	public static void LogException(string exceptionDescription, bool isFatal)
	{
		// Unlike the other log methods, this one writes no console line before tracking.
		try {
			if (CheckInstance()) 
			{
				ga.LogException(exceptionDescription, isFatal);
			}
		} catch (Exception e) { Debug.LogException(e); }
	}
	
	/// <para><c>LogTiming</c> logs how long something takes, for example, <c>GoogleAnalyticsV4</c> to track.</para>
	/// <para><c>timingCategory</c> string is the category of the event (e.g., 'ui', 'click', 'game').</para>
	/// <para><c>timingInterval</c> <c>long</c> is the milliseconds elapsed between the start and end of this event.</para>
	/// <para><c>timingName</c> string is the name of the event.</para>
	/// <para><c>timingLabel</c> string is the label of the event.</para>
	public static void LogTiming(string timingCategory, long timingInterval, string timingName, string timingLabel)
	{
        Debug.LogFormat("GA.LogTiming: cat:{0} interval:{1} name:{2} label:{3}", timingCategory, timingInterval, timingName, timingLabel);
		try {
			if (CheckInstance()) 
			{
				ga.LogTiming(timingCategory, timingInterval, timingName, timingLabel);
			}
		} catch (Exception e) { Debug.LogException(e); }
	}
	
	/// <para><c>LogSocial</c> logs a social event, for example, <c>GoogleAnalyticsV4</c> to track.</para>
	/// <para><c>socialNetwork</c> string is the social networking website being tracked (e.g., 'facebook', 'twitter')</para>
	/// <para><c>socialAction</c> string is the social action being tracked (e.g., 'like', 'share', 'tweet')</para>
	/// <para><c>socialTarget</c> string is the URL being tracked.</para>
	public static void LogSocial(string socialNetwork, string socialAction, string socialTarget)
	{
        Debug.LogFormat("GA.LogSocial({0}, {1}, {2})", socialNetwork,  socialAction, socialTarget);
		try {
			if (CheckInstance()) 
			{
				ga.LogSocial(socialNetwork, socialAction, socialTarget);
			}
		} catch (Exception e) { Debug.LogException(e); }
	}
	
	#endregion

	#region Other functions


	/// <summary>
	/// Same referrer builder as FBA.GetGooglePlayParamString; keep both in step when changing
	/// campaign parameters.
	/// </summary>
	public static string GetGooglePlayParamString(string content_LinkName = "", string keyword = "")
    {
        string param = "&referrer=utm_source%3Dtorvotor-app";

        param += "%26utm_medium%3D" + AppInfo.AppNameExt;

        if (!string.IsNullOrEmpty(content_LinkName))
        {
            param += "%26utm_content%3D" + content_LinkName;
        }
        // With no keyword, utm_term falls back to the days-since-install string, so it is never
        // omitted.
        if (!string.IsNullOrEmpty(keyword))
        {
            param += "%26utm_term%3D" + keyword;
        } else 
        {
            param += "%26utm_term%3D" + DaysFromInstall.GetDaysStr();
        }
    
        return param;
    }
    #endregion

	/// <summary>
	/// Records the link as the event label and uses 0 as the value before handing the URL to the
	/// OS.
	/// </summary>
	public static void OpenURL(string url, string eventAction) 
	{
        LogEvent("OpenURL", eventAction, url, 0);
        Application.OpenURL(url);
    }
}
