/*
 * Scales the EventSystem drag threshold by screen DPI relative to 160 and never lowers it. For
 * example, a threshold of 10 at 320 DPI becomes 20.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SetUIDragThreshold : MonoBehaviour
{
	void Start()
	{
		int v = EventSystem.current.pixelDragThreshold;
		EventSystem.current.pixelDragThreshold = Mathf.Max (v, (int)(v * Screen.dpi / 160f));
		Debug.LogFormat ("* DPI: {0}, Set Drag Threshold: {1}", Screen.dpi, EventSystem.current.pixelDragThreshold);
	}
}
