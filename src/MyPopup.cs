using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A popup window: opens scaling in, closes scaling out and is destroyed.
/// </summary>
public class MyPopup : MonoBehaviour {

	public delegate void OnDialogClosed();

	public Canvas canvas;

	/// <summary>
	/// Optional: shows the message given to Open.
	/// </summary>
	public Text messageText;

	private const float scaleTime = 0.2f;

	private OnDialogClosed onDialogClosed;

	// Open raised BackKeyEvent.backKeyLevel, so Close lowers it once.
	private bool isOpen = false;
	private bool isClosing = false;

	public void Open(string message, OnDialogClosed onDialogClosed) {
		if (messageText && !string.IsNullOrEmpty(message)) {
			messageText.text = message;
		}
		this.onDialogClosed = onDialogClosed;

		if (!isOpen) {
			isOpen = true;
			BackKeyEvent.backKeyLevel++;
		}

		StopAllCoroutines();
		StartCoroutine(ScaleTo(1, false));
	}

	public void Close() {
		if (isClosing)
			return;
		isClosing = true;

		if (isOpen) {
			isOpen = false;
			BackKeyEvent.backKeyLevel--;
		}

		StopAllCoroutines();
		StartCoroutine(ScaleTo(0, true));
	}

	IEnumerator ScaleTo(float scale, bool destroyAtEnd) {
		Vector3 from = transform.localScale;
		Vector3 to = Vector3.one * scale;

		for (float t = 0; t < scaleTime; t += Time.deltaTime) {
			transform.localScale = Vector3.Lerp(from, to, t / scaleTime);
			yield return null;
		}
		transform.localScale = to;

		if (destroyAtEnd) {
			Destroy(gameObject);
			if (onDialogClosed != null)
				onDialogClosed();
		}
	}
}
