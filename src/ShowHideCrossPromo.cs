using UnityEngine;

public class ShowHideCrossPromo : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Deactivating in Start hides this object when cross-promotion is disabled.
		gameObject.SetActive(AdMan.IsCrossPromoEnabled());
	}
}
