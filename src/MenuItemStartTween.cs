/*
 * Wraps an EasyTween on the same object: HideItem collapses its scale to zero, and StartTween
 * plays its open/close animation.
 */
using UnityEngine;

public class MenuItemStartTween : MonoBehaviour
{
	
	private EasyTween tween=null;
	
	// Use this for initialization
	void Awake ()
	{
		
		tween = GetComponent<EasyTween>();
	}
	
	public void HideItem()
	{
		tween.rectTransform.localScale = Vector2.zero;
		
	}
	public void StartTween()
	{
		tween.OpenCloseObjectAnimation();
	}
}
