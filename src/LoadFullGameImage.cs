/*
 * Sets this object's Image sprite from the Resources path AdIcons/ plus the full version's app id.
 * A missing full-version AppInfo or a missing sprite only logs an error.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class LoadFullGameImage : MonoBehaviour {
	void Start () {
		AppInfo info = AppInfo.CurrentAppInfo.fullVersionAppInfo;
		if (info == null) {
			Debug.LogError ("AppInfo.CurrentAppInfo.fullVersionAppInfo != null");
			return;
		}
		LoadImage (info.id.ToString());
	}

	public void LoadImage(string imgName) {
        string path = "AdIcons/" + imgName;
		Sprite sprt = Resources.Load <Sprite>(path);
		if (sprt != null) {
			GetComponent<Image>().sprite = sprt;
		} else {
			Debug.LogError("* Sprite not found: " + path);
		}
	}
}
