using UnityEngine;

/**
 * This class opens a popup after the parental gate is accepted.
 */
public class ParentalGateOpenPopUp : MonoBehaviour {

	/**
	 * Parental gate popup prefab that should be instantiated.
	 */
	public GameObject popupParentalGate;

	/**
	 * This popup object opens after ParentalGate accepted.
	 */
	[Tooltip("This popup opens on ParentalGate Accept")]
	public GameObject popupPrefab;

	/**
	 * This popup object will be closed on ParentalGate Accept.
	 */
	[Tooltip("This popup will be closed on ParentalGate Accept")]
	public MyPopup popupToClose;

	public Canvas canvas;

    /// <summary>
    /// Ensures only the gate this object opened triggers the follow-up popup. A second Accept is
    /// ignored.
    /// </summary>
    private bool isActive;

    public float openPopupDelay = 0.5f;

	// Use this for initialization
	protected void Start () {
		// Falls back to the first object tagged "Main Canvas". If none exists, OpenPopup later
		// fails on a null canvas.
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
        isActive = true;
		// Sets the receiver on the prefab asset itself, so later instances report back to this
		// object.
		popupParentalGate.GetComponent<ParentalGate>().messageReceiver = this.gameObject;
		OpenPopup(popupParentalGate);
	}
	
	public void OpenPopup(GameObject popupPrefab) {
		GameObject popup = Instantiate(popupPrefab);
		popup.SetActive(true);
		// The popup starts at zero scale, presumably so MyPopup.Open can animate it in. SetParent
		// with false keeps the local values.
		popup.transform.localScale = Vector3.zero;
		popup.transform.SetParent (canvas.transform, false);
		MyPopup myPopup = popup.GetComponent<MyPopup>();
		myPopup.canvas = canvas;
        myPopup.Open(string.Empty, null);
	}

	void ParentalGateAccept() {
        if (isActive) {
            isActive = false;
            // The delay lets the gate popup close first.
            Invoke("OpenPopupDelayed", openPopupDelay);
        }
	}

	void ParentalGateCancel() {
        isActive = false;
	}

    void OpenPopupDelayed() {
        OpenPopup(popupPrefab);
        if (popupToClose) {
            popupToClose.Close();
        }
    }
}
