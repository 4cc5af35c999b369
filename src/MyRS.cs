/*
 * Reads integers from Unity RemoteSettings, logging each value it finds and logging an error for
 * absent keys.
 */
using UnityEngine;

public class MyRS
{
	public static int GetInt(string key, int defaultValue = 0)
	{
		int rsValue = defaultValue;
		if (RemoteSettings.HasKey (key)) {
			rsValue = RemoteSettings.GetInt (key);
			Debug.LogFormat ("* RS: {0} == {1}", key, rsValue);
		} else {
			Debug.LogError ("* RS: NO Key: " + key);
		}
		return rsValue;
	}

	/// <summary>
	/// Leaves value untouched and returns false when the key is absent, unlike GetInt, which falls
	/// back to defaultValue.
	/// </summary>
	public static bool UpdateValue(string key, ref int value)
	{
		if (RemoteSettings.HasKey (key)) {
			value = RemoteSettings.GetInt (key);
			Debug.LogFormat ("* RS: {0} == {1}", key, value);
			return true;
		}
		Debug.LogError ("* RS: NO Key: " + key);
		return false;
	}
}
