using UnityEngine;

/// <summary>
/// MyGraphicRaycaster drops a hit on an object whose ICanDrag says no at that point.
/// </summary>
public interface ICanDrag
{
  bool CanDrag(Vector2 screenPoint, Camera camera);
}
