// Replacement for the EasyTween plug-in: opens (scales in) and closes (scales out) a UI element, in turn.
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class EasyTween : MonoBehaviour
{
	public RectTransform rectTransform;

	const float Duration = 0.3f;
	bool isOpen = false;

	/// <summary>
	/// The first call opens: activates the target and scales it from its scale to 1 (a graphic hidden by a zero
	/// alpha, as TweenOnEnableDelay leaves it, fades back in). The next call closes: scales to 0, then deactivates.
	/// </summary>
	public void OpenCloseObjectAnimation()
	{
		isOpen = !isOpen;
		StopAllCoroutines();
		if (isOpen)
			rectTransform.gameObject.SetActive(true);

		MaskableGraphic fade = null;
		if (isOpen) {
			fade = rectTransform.GetComponent<MaskableGraphic>();
			if (fade && fade.color.a > 0f)
				fade = null;
		}
		IEnumerator tween = Tween(rectTransform.localScale, isOpen ? Vector3.one : Vector3.zero, fade, !isOpen);
		if (isActiveAndEnabled) {
			StartCoroutine(tween);
		} else {
			// A coroutine can't run on an inactive object: jump to the end.
			while (tween.MoveNext()) { }
		}
	}

	IEnumerator Tween(Vector3 from, Vector3 to, MaskableGraphic fade, bool deactivateAtEnd)
	{
		float t = 0f;
		while (t < 1f) {
			if (isActiveAndEnabled) {
				yield return null;
				t += Time.deltaTime / Duration;
			} else {
				t = 1f;
			}
			t = Mathf.Min(t, 1f);
			rectTransform.localScale = Vector3.Lerp(from, to, t);
			if (fade) {
				Color c = fade.color;
				c.a = t;
				fade.color = c;
			}
		}
		// Last, since the component may sit on the target and stop with it.
		if (deactivateAtEnd)
			rectTransform.gameObject.SetActive(false);
	}
}
