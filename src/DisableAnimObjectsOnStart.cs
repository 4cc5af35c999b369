/*
 * At start, deactivates the target RectTransform object of each EasyTween on this object or its
 * active children.
 */
using UnityEngine;

public class DisableAnimObjectsOnStart : MonoBehaviour {

	// Use this for initialization
	void Start () {
		EasyTween[] animObjs = GetComponentsInChildren<EasyTween>();
		foreach (EasyTween obj in animObjs) {
			obj.rectTransform.gameObject.SetActive(false);
		}
	}

}
