// Stand-in for the analytics service (GoogleAnalyticsV4): logs each hit instead of sending it.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	static GoogleAnalyticsV4 instance;

	/// <summary>
	/// The tracker in the scene, or null when there is none.
	/// </summary>
	public static GoogleAnalyticsV4 getInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (ReferenceEquals(instance, this))
			instance = null;
	}

	public void LogScreen(string title)
	{
		Debug.Log("* GoogleAnalyticsV4.LogScreen: " + title);
	}

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Debug.LogFormat("* GoogleAnalyticsV4.LogEvent: cat:{0} act:{1} L:{2} V:{3}", eventCategory, eventAction, eventLabel, value);
	}

	public void LogException(string exceptionDescription, bool isFatal)
	{
		Debug.LogFormat("* GoogleAnalyticsV4.LogException: {0} fatal:{1}", exceptionDescription, isFatal);
	}

	public void LogTiming(string timingCategory, long timingInterval, string timingName, string timingLabel)
	{
		Debug.LogFormat("* GoogleAnalyticsV4.LogTiming: cat:{0} interval:{1} name:{2} label:{3}", timingCategory, timingInterval, timingName, timingLabel);
	}

	public void LogSocial(string socialNetwork, string socialAction, string socialTarget)
	{
		Debug.LogFormat("* GoogleAnalyticsV4.LogSocial: {0} {1} {2}", socialNetwork, socialAction, socialTarget);
	}
}
