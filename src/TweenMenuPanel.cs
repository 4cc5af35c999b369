using UnityEngine;
using System.Collections;

/// <summary>
/// A menu page: shows its items one after another.
/// </summary>
public class TweenMenuPanel : MonoBehaviour
{
	public float delay = 0.1f;

	public void TweenItems()
	{
		MenuItemStartTween[] items = GetComponentsInChildren<MenuItemStartTween>();

		foreach (MenuItemStartTween item in items)
		{
			item.HideItem();
		}

		StopAllCoroutines();
		StartCoroutine(StartTweens(items));
	}

	IEnumerator StartTweens(MenuItemStartTween[] items)
	{
		foreach (MenuItemStartTween item in items)
		{
			item.StartTween();
			yield return new WaitForSeconds(delay);
		}
	}
}
