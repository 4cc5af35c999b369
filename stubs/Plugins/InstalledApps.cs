// Stand-in for Android's package manager: which app ids are installed (none unless the host adds one) and launching one.
using System.Collections.Generic;
using UnityEngine;

public static class InstalledApps
{
	static readonly HashSet<string> installed = new HashSet<string>();

	public static bool IsInstalled(string appId)
	{
		return !string.IsNullOrEmpty(appId) && installed.Contains(appId);
	}

	/// <summary>
	/// For the host and tests: marks the app as installed.
	/// </summary>
	public static void Add(string appId)
	{
		if (!string.IsNullOrEmpty(appId))
			installed.Add(appId);
	}

	/// <summary>
	/// Logs the launch; false (and nothing launched) when the app isn't installed.
	/// </summary>
	public static bool Launch(string appId)
	{
		if (!IsInstalled(appId)) {
			Debug.Log("* InstalledApps.Launch: " + appId + " is not installed");
			return false;
		}
		Debug.Log("* InstalledApps.Launch: " + appId);
		return true;
	}

	/// <summary>
	/// For tests, between runs: no app installed.
	/// </summary>
	public static void Clear()
	{
		installed.Clear();
	}
}
