// Stand-in for UnityEngine.UI.Selectable, Button, Toggle, ToggleGroup, Slider and InputField (Unity UI), written from the
// game's calls. EventSystem turns mouse input into clicks and drags on them (see EventSystem.cs).
using System;
using System.Text;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable = true;

        /// Interactable itself and no enabled CanvasGroup above it with interactable off.
        internal bool IsInteractable()
        {
            if (!interactable) return false;
            for (Transform t = transform; t != null; t = t.parent)
                foreach (CanvasGroup g in t.gameObject.GetComponents<CanvasGroup>())
                    if (g.enabled && !g.interactable) return false;
            return true;
        }

        /// Makes this the EventSystem's selected object.
        public virtual void Select() => EventSystem.current?.SetSelected(gameObject);

        /// A click (pointer pressed and released over it) while active and interactable.
        internal virtual void Click() { }
        /// The pointer pressed on it or dragged while pressed, at a screen point.
        internal virtual void Drag(Vector2 point) { }
    }

    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        internal override void Click() => onClick.Invoke();
    }

    public class Toggle : Selectable
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }

        bool on;
        public ToggleEvent onValueChanged = new ToggleEvent();
        public ToggleGroup group;

        /// Setting a different value raises onValueChanged with it; turned on, it turns the other toggles of its group off.
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
                if (value && group != null)
                    foreach (Toggle t in Object.FindObjectsOfType<Toggle>())
                        if (t != this && t.group == group) t.isOn = false;
            }
        }

        /// A click turns it over, but one that is on stays on in a group that does not allow switching off.
        internal override void Click() { if (!on || group == null || group.allowSwitchOff) isOn = !isOn; }
    }

    /// The toggles whose group it is: at most one of them is on.
    public class ToggleGroup : UIBehaviour
    {
        public bool allowSwitchOff;
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }

        float min, max = 1f, current;
        bool whole;
        public SliderEvent onValueChanged = new SliderEvent();

        public float minValue { get => min; set { min = value; Set(current); } }
        public float maxValue { get => max; set { max = value; Set(current); } }
        public bool wholeNumbers { get => whole; set { whole = value; Set(current); } }

        /// Kept within minValue..maxValue (rounded when wholeNumbers); a change raises onValueChanged.
        public float value { get => current; set => Set(value); }

        void Set(float v)
        {
            v = Mathf.Clamp(v, min, max);
            if (whole) v = Mathf.Round(v);
            if (current == v) return;
            current = v;
            onValueChanged.Invoke(v);
        }

        /// Left to right across the slider's own screen rectangle.
        internal override void Drag(Vector2 point)
        {
            Rect r = StandIn.UIGeometry.ScreenRect((RectTransform)transform);
            if (r.width > 0) value = Mathf.Lerp(min, max, Mathf.Clamp01((point.x - r.xMin) / r.width));
        }
    }

    public class InputField : Selectable
    {
        public enum ContentType { Standard, IntegerNumber }

        string value = "";
        bool focused;
        public ContentType contentType;

        /// With IntegerNumber only digits are kept, and a '-' in front.
        public string text
        {
            get => value;
            set
            {
                value ??= "";
                if (contentType == ContentType.IntegerNumber)
                {
                    var sb = new StringBuilder();
                    foreach (char c in value)
                        if (char.IsDigit(c) || (c == '-' && sb.Length == 0)) sb.Append(c);
                    value = sb.ToString();
                }
                this.value = value;
            }
        }

        /// Focused: activated and still the selected object.
        public bool isFocused => focused && EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject;

        /// Nothing is drawn, so there is no label to refresh.
        public void ForceLabelUpdate() { }

        public void ActivateInputField()
        {
            Select();
            focused = true;
        }

        internal override void Click() => ActivateInputField();
    }
}
