/*
 * Implements ICanDrag by hit-testing alpha. The screen point becomes a 0–1 coordinate over the
 * element's pixel-adjusted rect, the sprite texture is sampled there, and a drag is allowed only
 * where alpha exceeds 0.05. The last sampled colour is kept in the public color field.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanDragImageAlfa : MonoBehaviour, ICanDrag {

    public bool en = true;

    public Color color;

    private RectTransform rt;
    private Canvas canvas;
    private Image image;

    void Start() {
        rt = GetComponent<RectTransform>();
        canvas = GetComponentInParent<Canvas>();
        image = GetComponent<Image>();
    }

    /// <summary>
    /// Returns true when there is no RectTransform or no sprite. Start must have run first to fill
    /// the cached components.
    /// </summary>
    public bool CanDrag(Vector2 screenPoint, Camera camera) {
        bool retVal = true;

        if (rt) {
            Vector2 local = GetLocalNormalizedPoint(screenPoint, camera);
            if (image && image.sprite) {
                color = image.sprite.texture.GetPixelBilinear(local.x, local.y);
                retVal = color.a > 0.05f;
            } else {
                color = Color.black;
            }
        }

        return retVal;
    }

    bool IsAlfaPoint(Vector2 uv) {
        color = image.sprite.texture.GetPixelBilinear(uv.x, uv.y);
        return false;
    }

    Vector2 GetLocalNormalizedPoint(Vector2 screenPoint, Camera camera) {
        Vector2 localPoint;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, screenPoint, camera, out localPoint);

        Rect pixelAdjustedRect = RectTransformUtility.PixelAdjustRect(rt, canvas);

        // Example: a local point (25, 50) in a rect at (0, 0) of size 100×200 gives (0.25, 0.25).
        return new Vector2((localPoint.x - pixelAdjustedRect.x) / pixelAdjustedRect.width,
                           (localPoint.y - pixelAdjustedRect.y) / pixelAdjustedRect.height);
    }

}
