// Stand-in for the Unity engine: UI components (graphics, toggles, dropdown, scroll rect, raycaster, layout).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;

        public RectTransform rectTransform { get { return transform as RectTransform; } }

        /// <summary>No fade over time: the alpha is taken at once.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { color.a = alpha; }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
    }

    public class Text : MaskableGraphic
    {
        public string text = "";
    }

    public class InputField : UIBehaviour
    {
        public string text = "";
    }

    public class ScrollRect : UIBehaviour
    {
        public RectTransform content;

        /// <summary>Only stored: the content does not move.</summary>
        public float horizontalNormalizedPosition { get; set; }
    }

    public class Toggle : UIBehaviour
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool> { }

        public ToggleEvent onValueChanged = new ToggleEvent();
        [SerializeField] private ToggleGroup m_Group;
        [SerializeField] private bool m_IsOn;

        public ToggleGroup group
        {
            get { return m_Group; }
            set { SetToggleGroup(value, true); }
        }

        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value)
                    return;
                m_IsOn = value;
                // In a group that allows no switch-off, the last toggle on stays on.
                if (m_Group != null && m_Group.isActiveAndEnabled && IsActive()
                    && (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff)))
                {
                    m_IsOn = true;
                    m_Group.NotifyToggleOn(this);
                }
                onValueChanged.Invoke(m_IsOn);
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            SetToggleGroup(m_Group, false);
        }

        protected override void OnDisable()
        {
            SetToggleGroup(null, false);
            base.OnDisable();
        }

        private void SetToggleGroup(ToggleGroup newGroup, bool setMemberValue)
        {
            if (m_Group != null)
                m_Group.UnregisterToggle(this);
            if (setMemberValue)
                m_Group = newGroup;
            if (newGroup != null && IsActive())
            {
                newGroup.RegisterToggle(this);
                if (m_IsOn)
                    newGroup.NotifyToggleOn(this);
            }
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        public bool allowSwitchOff;
        private readonly List<Toggle> m_Toggles = new List<Toggle>();

        internal void RegisterToggle(Toggle toggle)
        {
            if (!m_Toggles.Contains(toggle))
                m_Toggles.Add(toggle);
        }

        internal void UnregisterToggle(Toggle toggle) { m_Toggles.Remove(toggle); }

        internal bool AnyTogglesOn() { return m_Toggles.Exists(t => t.isOn); }

        /// <summary>Turns the group's other toggles off, raising their events.</summary>
        internal void NotifyToggleOn(Toggle toggle)
        {
            foreach (Toggle t in m_Toggles.ToArray())
                if (t != toggle)
                    t.isOn = false;
        }
    }

    public class Dropdown : UIBehaviour
    {
        [Serializable]
        public class OptionData
        {
            public string text;
            public Sprite image;

            public OptionData(string text, Sprite image)
            {
                this.text = text;
                this.image = image;
            }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int> { }

        public Text captionText;
        public List<OptionData> options = new List<OptionData>();
        public DropdownEvent onValueChanged = new DropdownEvent();
        [SerializeField] private int m_Value;

        public int value
        {
            get { return m_Value; }
            set
            {
                if (value == m_Value || options.Count == 0)
                    return;
                m_Value = Mathf.Clamp(value, 0, options.Count - 1);
                RefreshShownValue();
                onValueChanged.Invoke(m_Value);
            }
        }

        public void RefreshShownValue()
        {
            if (captionText != null)
                captionText.text = m_Value >= 0 && m_Value < options.Count ? options[m_Value].text ?? "" : "";
        }
    }

    public class GraphicRaycaster : BaseRaycaster
    {
        /// <summary>Hits topmost first: later siblings and children draw on top.</summary>
        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            var hits = new List<RaycastResult>();
            foreach (Graphic graphic in GetComponentsInChildren<Graphic>())
            {
                if (!graphic.raycastTarget || !graphic.IsActive() || IsBlocked(graphic.transform))
                    continue;
                Vector2 local;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(graphic.rectTransform, eventData.position, eventCamera, out local);
                if (graphic.rectTransform.rect.Contains(local))
                    hits.Add(new RaycastResult { gameObject = graphic.gameObject, screenPosition = eventData.position });
            }
            hits.Reverse();
            resultAppendList.AddRange(hits);
        }

        private static bool IsBlocked(Transform t)
        {
            // Any enabled CanvasGroup with blocksRaycasts off on any ancestor blocks the graphic,
            // whereas Unity stops the walk up at a group set to ignore parent groups.
            for (; t != null; t = t.parent)
                foreach (CanvasGroup group in t.GetComponents<CanvasGroup>())
                    if (group.enabled && !group.blocksRaycasts)
                        return true;
            return false;
        }
    }

    public interface ILayoutController
    {
        void SetLayoutHorizontal();
        void SetLayoutVertical();
    }

    public interface ILayoutSelfController : ILayoutController { }

    /// <summary>Lays out at once instead of at the canvas update.</summary>
    public static class LayoutRebuilder
    {
        public static void MarkLayoutForRebuild(RectTransform rect)
        {
            if (rect == null)
                return;
            // Lays out only this rect and what lies under it, unlike Unity, whose rebuild starts
            // from the topmost enclosing layout group above the rect.
            var controllers = new List<ILayoutController>();
            foreach (ILayoutController c in rect.GetComponentsInChildren<ILayoutController>())
                if (!(c is Behaviour b) || b.isActiveAndEnabled)
                    controllers.Add(c);
            // Controllers are called without first computing layout sizes, while Unity's rebuild
            // calculates the ILayoutElement inputs before each axis pass.
            foreach (ILayoutController c in controllers)
                c.SetLayoutHorizontal();
            foreach (ILayoutController c in controllers)
                c.SetLayoutVertical();
        }
    }
}
