using UnityEngine;

public class DisableIfFullVersion : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Hidden for the full edition, shown in the free one.
		gameObject.SetActive(!AppInfo.CurrentAppInfo.isFullVersion);
	}
}
