/*
 * Logs, on each pointer press, where the press falls inside this element. It gives the press both
 * as an offset from the pixel-adjusted rect's minimum corner and as a 0–1 fraction of the rect's
 * size. Both helpers convert the screen point with the press camera and subtract the rect origin;
 * the normalized one also divides by width and height.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PointerDownHandlerTest : MonoBehaviour, IPointerDownHandler {

    private RectTransform rt;
    private Canvas canvas;

    private Vector3 moveOffset3;

    private Vector2 point;

    // Use this for initialization
    void Start() {
        canvas = GetComponentInParent<Canvas>();
        rt = GetComponent<RectTransform>();
    }

    public void OnPointerDown(PointerEventData eventData) {
        Vector2 localPos = GetLocalNormalizedPoint(eventData);
        Debug.Log("* " + gameObject.name + " local: " + GetLocalPosition(eventData) + "  norm: (" + localPos.x + ", " + localPos.y + ")");
    }

    Vector2 GetLocalPosition(PointerEventData eventData) {
        Vector2 localPoint;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, eventData.position, eventData.pressEventCamera, out localPoint);

        Rect pixelAdjustedRect = RectTransformUtility.PixelAdjustRect(rt, canvas);

        // Example: a centred 100×50 rect has x = -50 and y = -25, so a press at local (0, 0) gives
        // (50, 25).
        return new Vector2(localPoint.x - pixelAdjustedRect.x,
                           localPoint.y - pixelAdjustedRect.y);
    }

    Vector2 GetLocalNormalizedPoint(PointerEventData eventData) {
        Vector2 localPoint;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, eventData.position, eventData.pressEventCamera, out localPoint);

        Rect pixelAdjustedRect = RectTransformUtility.PixelAdjustRect(rt, canvas);

        // The same press gives (0.5, 0.5). A zero width or height yields infinity or NaN.
        return new Vector2((localPoint.x - pixelAdjustedRect.x) / pixelAdjustedRect.width,
                           (localPoint.y - pixelAdjustedRect.y) / pixelAdjustedRect.height);
    }
}
