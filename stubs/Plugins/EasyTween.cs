// Replacement for the EasyTween plug-in: opens (scales in) a hidden UI element and closes (scales out) a shown one.
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class EasyTween : MonoBehaviour
{
	public RectTransform rectTransform;

	const float Duration = 0.3f;

	/// <summary>
	/// Opens a hidden target (inactive, scaled to 0 or a graphic of zero alpha, as TweenOnEnableDelay,
	/// MenuItemStartTween and DisableAnimObjectsOnStart leave it): activates it, scales it from its scale to 1 and
	/// fades a hidden graphic back in. Else closes: scales to 0, then deactivates.
	/// </summary>
	public void OpenCloseObjectAnimation()
	{
		MaskableGraphic fade = rectTransform.GetComponent<MaskableGraphic>();
		if (fade && fade.color.a > 0f)
			fade = null;
		bool isOpen = !rectTransform.gameObject.activeSelf || rectTransform.localScale == Vector3.zero || fade;
		StopAllCoroutines();
		if (isOpen)
			rectTransform.gameObject.SetActive(true);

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
