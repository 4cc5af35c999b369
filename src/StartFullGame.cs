using UnityEngine;

/// <summary>
/// If current app is free version and full is installed open PopUpStartFullGame prefab
/// </summary>
public class StartFullGame : MonoBehaviour {

	public float openDialogDelay = 1.0f;

	/// <summary>
	/// Static, so the offer appears at most once per process, even across scene loads.
	/// </summary>
	static bool isFirstStart = true;

	// Use this for initialization
	void Start() {
		// Later starts and the full edition deactivate this object entirely.
		if (!isFirstStart || AppInfo.IsFullVersion) {
			gameObject.SetActive(false);
			return;
		}

		isFirstStart = false;
		
		AppInfo info = AppInfo.CurrentAppInfo.fullVersionAppInfo;
		if (info != null && info.isAppInstalled) {
			Invoke("OpenDialog", openDialogDelay);
		}
	}

	private void OpenDialog() {
		GetComponent<MyPopupOpener>().OpenPopup();
	}
}
