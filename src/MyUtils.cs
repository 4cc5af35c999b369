using UnityEngine;

public static class MyUtils
{
	// one source for all sounds, kept across scenes
	private static AudioSource audioSource;

	/// <summary>
	/// A new clip cuts off the one playing. A null clip does nothing.
	/// </summary>
	public static void PlayClip(AudioClip clip, bool loop)
	{
		if (clip == null) {
			return;
		}
		if (audioSource == null) {
			GameObject go = new GameObject("MyUtilsAudio", typeof(AudioSource));
			Object.DontDestroyOnLoad(go);
			audioSource = go.GetComponent<AudioSource>();
		}
		audioSource.clip = clip;
		audioSource.loop = loop;
		audioSource.Play();
	}

	public static void PlaySound(AudioClip clip)
	{
		PlayClip(clip, false);
	}

	public static string GetDeviceModel()
	{
		return SystemInfo.deviceModel;
	}

	/// <summary>
	/// True once timeout seconds have passed since startTime; startTime then restarts from now.
	/// </summary>
	public static bool IsTimeoutReached(ref float startTime, float timeout)
	{
		float now = Time.realtimeSinceStartup;
		if (now - startTime >= timeout) {
			startTime = now;
			return true;
		}
		return false;
	}

	/// <summary>
	/// There is no editor here to show a dialog, so the message goes to the log as an error.
	/// </summary>
	public static void DisplayEditorDialog(string title, string message, string ok)
	{
		Debug.LogError("* " + title + ": " + message);
	}
}
