/*
 * Decides, at most once per app session, whether to open the "do you like this app" popup, and
 * keeps three flags in PlayerPrefs. Start schedules OpenDialog after openDialogDelay when the
 * run-day threshold is positive, the user was never asked, and DaysFromInstall reports at least
 * that many run days. A remote settings update can replace the threshold.
 */
using UnityEngine;

public class DoYouLikeThisApp : MonoBehaviour {

	public float openDialogDelay = 1.0f;

	/// <summary>
	/// Static, so only the first Start in the process can open the dialog; later instances skip it.
	/// </summary>
	private static bool isFirstStart = true;

	/// <summary>
	/// Defaults to 3; a value of 0 or below disables the prompt here and in
	/// HideRateButtonIfDisliked.
	/// </summary>
	public static int DoYouLikeThisGameRundays {
		get {
			return PlayerPrefs.GetInt("DoYouLikeThisGameRundays", 3);
		}
		set {
			PlayerPrefs.SetInt("DoYouLikeThisGameRundays", value);
			Debug.Log("* Set DoYouLikeThisGameRundays = " + DoYouLikeThisGameRundays);
		}
	}

	public static bool IsUserAskedForRating {
		get {
			return PlayerPrefs.GetInt("IsAskedForRating", 0) != 0;
		}
		set {
			PlayerPrefs.SetInt("IsAskedForRating", value ? 1 : 0);
		}
	}
	
	public static bool UserDislikeTheApp {
		get {
			return PlayerPrefs.GetInt("UserDislikeTheApp", 0) != 0;
		}
		set {
			PlayerPrefs.SetInt("UserDislikeTheApp", value ? 1 : 0);
		}
	}

    // Use this for initialization
    void Start() {
        if (isFirstStart && DoYouLikeThisGameRundays > 0 && !IsUserAskedForRating && DaysFromInstall.GetRunDayCount() >= DoYouLikeThisGameRundays) {
            Invoke("OpenDialog", openDialogDelay);
        }

        isFirstStart = false;

		RemoteSettings.Updated += RemoteSettingsUpdated;
	}
	void OnDestroy() {
		RemoteSettings.Updated -= RemoteSettingsUpdated;
	}

	private void RemoteSettingsUpdated() {
		DoYouLikeThisGameRundays = MyRS.GetInt("DoYouLikeThisGameRundays", DoYouLikeThisGameRundays);
	}
	
	private void OpenDialog() {
        GetComponent<MyPopupOpener>().OpenPopup();
	}
}
