/*
 * Puts a parental gate popup in front of opening a URL. OpenParentalGateURL stores the URL, makes
 * this object the gate prefab's message receiver, and shows a copy of the prefab on the canvas.
 * ParentalGateAccept opens the stored URL after openUrlDelay. ParentalGateCancel clears the URL,
 * so a later accept does nothing.
 */
using UnityEngine;

public class ParentalGateOpenURL : MonoBehaviour {

	/**
	 * Parental gate popup prefab that should be instantiated.
	 */
	public GameObject parentalGatePrefab;
    
	public Canvas canvas;

	public float openUrlDelay = 0.5f;

    private string _url = string.Empty;

	// Use this for initialization
	protected void Start () {
		if (!canvas) {
			GameObject[] objs = GameObject.FindGameObjectsWithTag("Main Canvas");
			if (objs.Length>0) {
				canvas = objs[0].GetComponent<Canvas>();
			} else {
				Debug.LogError("Main Canvas tag not found!");
			}
		}
	}
	
	public void OpenParentalGateURL(string url) {
        _url = url;
		// Set on the prefab before Instantiate, so the new copy carries this receiver.
		parentalGatePrefab.GetComponent<ParentalGate>().messageReceiver = this.gameObject;
		OpenPopup(parentalGatePrefab);
	}

	public void OpenPopup(GameObject popupPrefab) {
		GameObject popup = Instantiate(popupPrefab);
		popup.SetActive(true);
		popup.transform.localScale = Vector3.zero;
		// Passing false keeps the popup's local values when it is parented to the canvas.
		popup.transform.SetParent (canvas.transform, false);
		MyPopup myPopup = popup.GetComponent<MyPopup>();
		myPopup.canvas = canvas;
		myPopup.Open(string.Empty, null);
	}
    
	void ParentalGateAccept() {
        if (!string.IsNullOrEmpty(_url)) {
            Invoke("OpenUrlDelayed", openUrlDelay);
        }

	}
	
	void ParentalGateCancel() {
        _url = string.Empty;
	}

    void OpenUrlDelayed() {
        Application.OpenURL (_url);
        GA.LogEvent("ParentalGate", "OpenUrl", _url, 0);
    }
}
