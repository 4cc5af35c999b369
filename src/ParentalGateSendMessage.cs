/*
 * Shows a parental gate popup and passes its outcome on to targetObject through SendMessage.
 * OpenParentalGate marks a gate as pending and makes this object the prefab's message receiver.
 * ParentalGateAccept or ParentalGateCancel then sends msgAccept or msgCancel once and clears the
 * pending flag.
 */
using UnityEngine;

/**
 * This class sends a message to an object.
 */
public class ParentalGateSendMessage : MonoBehaviour {

	/**
	 * Parental gate popup prefab that should be instantiated.
	 */
	public GameObject parentalGatePrefab;
	
	public Canvas canvas;
	
	public GameObject targetObject;

	public string msgAccept = "OnParentalGateAccept";

	public string msgCancel = "OnParentalGateCancel";

    /// <summary>
    /// Ignores gate results this component did not request, and stops a second send for the same
    /// gate.
    /// </summary>
    private bool active;
	
	// Use this for initialization
	protected void Start () {
		// Falls back to the first object tagged Main Canvas; if there is none, it only logs an
		// error.
		if (!canvas) {
			GameObject[] objs = GameObject.FindGameObjectsWithTag("Main Canvas");
			if (objs.Length>0) {
				canvas = objs[0].GetComponent<Canvas>();
			} else {
				Debug.LogError("Main Canvas tag not found!");
			}
		}
	}
	
	public void OpenParentalGate() {
        active = true;
		parentalGatePrefab.GetComponent<ParentalGate>().messageReceiver = this.gameObject;
		OpenPopup(parentalGatePrefab);
	}
	
	public void OpenPopup(GameObject popupPrefab) {
		GameObject popup = Instantiate(popupPrefab);
		popup.SetActive(true);
		popup.transform.localScale = Vector3.zero;
		popup.transform.SetParent (canvas.transform, false);
		MyPopup myPopup = popup.GetComponent<MyPopup>();
		myPopup.canvas = canvas;
		myPopup.Open(string.Empty, null);
	}

	void ParentalGateAccept() {
        if (active) {
            active = false;
            // A missing target or an empty message name skips the send, but the pending flag is
            // still cleared.
            if (targetObject && !string.IsNullOrEmpty(msgAccept)) {
                targetObject.SendMessage(msgAccept);
            }
        }
	}

	void ParentalGateCancel() {
        if (active) {
            active = false;
            if (targetObject && !string.IsNullOrEmpty(msgCancel)) {
                targetObject.SendMessage(msgCancel);
            }
        }
	}
}
