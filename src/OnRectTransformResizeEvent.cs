/*
 * Re-raises Unity's RectTransform dimension-change callback as an inspector-assignable UnityEvent,
 * and does so in edit mode as well.
 */
using UnityEngine;
using UnityEngine.Events;

[ExecuteInEditMode]
public class OnRectTransformResizeEvent : MonoBehaviour
{
	public UnityEvent onRectTransformResize;

	void Start()
	{
	}

	void OnRectTransformDimensionsChange()
	{
		onRectTransformResize.Invoke ();
	}
}
