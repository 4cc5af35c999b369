/*
 * Decides whether a drag may start on a UI element: it maps the screen point into the element's
 * rectangle and asks the attached puzzle part whether that spot of its mask is transparent.
 */
using UnityEngine;

public class CanDragPuzzlePart : MonoBehaviour, ICanDrag 
{
  private RectTransform rt;
  private Canvas canvas;
  PuzzlePart puzzlePart;
  public bool en = true; 

	// Use this for initialization
	void Start () 
  {
    rt = GetComponent<RectTransform>();
    canvas = GetComponentInParent<Canvas>();
    puzzlePart = GetComponent<PuzzlePart>();
	}

  #region ICanDrag implementation

  public bool CanDrag (Vector2 screenPoint, Camera camera)
  {

    // Dragging is allowed by default when there is no RectTransform or PuzzlePart.
    bool canDrag = true;

    if (rt) 
    {
      Vector2 local_point = GetLocalNormalizedPoint (screenPoint, camera);

      if (puzzlePart) 
      {
        canDrag = !puzzlePart.IsMaskTextelTransparent (local_point);
      }

    }
    return canDrag;
  }
  #endregion


  Vector2 GetLocalNormalizedPoint(Vector2 screenPoint, Camera camera)
  {
    Vector2 local;
    RectTransformUtility.ScreenPointToLocalPointInRectangle	(rt, screenPoint, camera, out local);


    Rect r = RectTransformUtility.PixelAdjustRect(rt, canvas);
    // Normalises to 0..1 across the pixel-adjusted rect; for example, local x 25 in a rect
    // starting at -50 with width 100 gives 0.75.
    return new Vector2((local.x - r.x) / r.width,  (local.y - r.y) / r.height);
  }


}
