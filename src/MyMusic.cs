using UnityEngine;

/// <summary>
/// The background music, in the main scene and kept across scenes. A copy from a reloaded main
/// scene destroys itself, so one keeps playing.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class MyMusic : MonoBehaviour {

	private static MyMusic instance;

	void Awake () {
		if (instance != null && instance != this) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start () {
		MusicOnOff();
	}

	/// <summary>
	/// Plays or stops the music by AppSettings.MusicOn.
	/// </summary>
	public static void MusicOnOff () {
		if (instance == null) {
			return;
		}
		AudioSource audioSource = instance.GetComponent<AudioSource>();
		if (AppSettings.MusicOn) {
			if (!audioSource.isPlaying) {
				audioSource.loop = true;
				audioSource.Play();
			}
		} else {
			audioSource.Stop();
		}
	}

	public static bool IzSafariPuzzles () {
		return AppInfo.Id == AppInfo.ID.SafariPuzzles;
	}
}
