using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A puzzle piece: its sprite is the image's rect of the piece, its shape the piece's colour in
/// the mask.
/// </summary>
[RequireComponent(typeof(Image))]
public class PuzzlePart : MonoBehaviour
{
  public PuzzlePartInfo puzzlePartInfo;

  public bool flexi = false;


  /// <summary>
  /// localNormalized is 0..1 across the piece; outside it, or where the mask has another colour,
  /// the piece is see-through.
  /// </summary>
  public bool IsMaskTextelTransparent(Vector2 localNormalized)
  {
    if (localNormalized.x < 0 || localNormalized.x > 1 || localNormalized.y < 0 || localNormalized.y > 1)
    {
      return true;
    }

    PuzzleControl puzzleControl = GetComponentInParent<PuzzleControl>();
    if (!puzzleControl || !puzzleControl.puzzleMask)
    {
      return false;
    }

    Texture2D mask = puzzleControl.puzzleMask;

    float u = Mathf.Lerp(puzzlePartInfo.maskPosLeftBottom.x, puzzlePartInfo.maskPosRightUp.x, localNormalized.x);
    float v = Mathf.Lerp(puzzlePartInfo.maskPosLeftBottom.y, puzzlePartInfo.maskPosRightUp.y, localNormalized.y);

    Color c = mask.GetPixel((int)(u * mask.width), (int)(v * mask.height));

    return c != puzzlePartInfo.maskColor;
  }
}
