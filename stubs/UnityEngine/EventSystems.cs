// Stand-in for the Unity engine: the UI event system's classes and handler interfaces.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }

        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    /// <summary>Holds no input module: tests and the start call the handlers themselves.</summary>
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        public int pixelDragThreshold = 10;

        protected override void OnEnable()
        {
            base.OnEnable();
            // The last one enabled becomes current here; Unity keeps the first enabled one
            // current.
            current = this;
        }

        protected override void OnDisable()
        {
            // Leaves no current one, while Unity falls back to another enabled event system.
            if (ReferenceEquals(current, this))
                current = null;
            base.OnDisable();
        }

        internal static void Reset() { current = null; }
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public int pointerId { get; set; }
        public InputButton button { get; set; }
        public Camera pressEventCamera { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
        public Vector2 screenPosition;
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public abstract class BaseRaycaster : UIBehaviour
    {
        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);

        public virtual Camera eventCamera { get { return null; } }
    }
}
