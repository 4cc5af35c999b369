/*
 * Lets a UI element follow the pointer while the grabbed spot stays under it. OnBeginDrag stores
 * the offset from the pivot to the pressed world point, publishes the object in the static
 * itemBeingDragged, and turns off raycast blocking so objects beneath can still receive pointer
 * events. OnDrag moves the element and OnEndDrag releases it. OnPointerDown moves the element to
 * the end of its siblings so it draws on top.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragHandeler : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler , IPointerDownHandler {
    public static GameObject itemBeingDragged;

    public Vector3 startPosition;

    private RectTransform rt;
    private Canvas canvas;

    /// <summary>
    /// World-space offset from pivot to grab point. Example: grabbing 20 units right of the pivot
    /// with the pointer at x = 100 places the pivot at x = 80, so the element does not jump.
    /// </summary>
    private Vector3 moveOffset3;

    #region Implementation of IBeginDragHandler

    public void OnBeginDrag(PointerEventData eventData) {
        if (!canvas) {
            canvas = GetComponentInParent<Canvas>();
        }
        // Without a parent canvas the drag does not start, and itemBeingDragged stays unchanged.
        if (canvas == null) {
            return;
        }

        if (!rt) {
            rt = GetComponent<RectTransform>();
        }

        Debug.Log("* OnBeginDrag: " + eventData.position);
        RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, eventData.position, eventData.pressEventCamera, out moveOffset3);
        moveOffset3 = moveOffset3 - rt.TransformPoint(Vector3.zero);

        itemBeingDragged = gameObject;
        startPosition = transform.position;

        CanvasGroup cg = GetComponent<CanvasGroup>();
        if (!cg) {
            cg = gameObject.AddComponent<CanvasGroup>();
        }
        cg.blocksRaycasts = false;

        SetDraggedPosition(eventData);
    }

    #endregion
    #region Implementation of IDragHandler

    public void OnDrag(PointerEventData eventData) {
        SetDraggedPosition(eventData);
    }

    #endregion
    #region Implementation of IEndDragHandler

    public void OnEndDrag(PointerEventData eventData) {
        itemBeingDragged = null;
        // Relies on the CanvasGroup that OnBeginDrag found or added.
        GetComponent<CanvasGroup>().blocksRaycasts = true;
    }

    #endregion

    private void SetDraggedPosition(PointerEventData eventData) {
        Vector3 globalMousePos3;
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(canvas.transform as RectTransform, eventData.position, eventData.pressEventCamera, out globalMousePos3)) {
            transform.position = globalMousePos3 - moveOffset3;
            transform.rotation = canvas.transform.rotation;
        }
    }




#region Implementation of IPointerDownHandler

    public void OnPointerDown(PointerEventData eventData) {
        Debug.Log("* OnPointerDown: " + eventData.position);

        if (!rt) {
            rt = GetComponent<RectTransform>();
        }
        if (rt) {
            rt.SetAsLastSibling();
        }
    }

#endregion

}
