/*
 * Instantiates a popup prefab under a canvas and opens it with a message and a close callback. The
 * canvas comes from the inspector or, if it is unset at Start, from the first object tagged "Main
 * Canvas".
 */
using UnityEngine;

public class MyPopupOpener : MonoBehaviour
{
	public GameObject popupPrefab;
	public Canvas canvas;

	// Use this for initialization
	protected void Start()
	{
		if (!canvas) {
			FindMainCanvas ();
		}
	}

	public void FindMainCanvas()
	{
		GameObject[] objs = GameObject.FindGameObjectsWithTag ("Main Canvas");
		if (objs.Length > 0) {
			canvas = objs [0].GetComponent<Canvas> ();
		} else {
			Debug.LogError ("Main Canvas tag not found!");
		}
	}

    public virtual void OpenPopup()
    {
        OpenPopup(string.Empty, null);
    }

	public virtual void OpenPopup(string message = "", MyPopup.OnDialogClosed onDialogClosed = null)
	{
		GameObject go = GameObject.Instantiate (popupPrefab);
		go.SetActive (true);
		go.transform.localScale = Vector3.zero;
		// Passing false for worldPositionStays keeps the prefab's local layout relative to the
		// canvas.
		go.transform.SetParent (canvas.transform, false);

		MyPopup popup = go.GetComponent<MyPopup> ();
		popup.canvas = canvas;
		popup.Open (message, onDialogClosed);
    }
}
