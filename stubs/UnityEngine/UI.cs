// Stand-in for the Unity engine: the UI components and events the scripts use. Clicks and typing
// come from the host (Host.Click, Host.Type).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    /// <summary>
    /// UI components here only hold their values; no setter raises an event, and listeners run only
    /// when Invoke is called.
    /// </summary>
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }

        internal UnityEvent CopyTo(UnityEvent copy)
        {
            copy.listeners.AddRange(listeners);
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color { get; set; } = new Color(1, 1, 1);
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        float fill = 1f;

        public Sprite sprite { get; set; }
        public bool fillClockwise { get; set; } = true;

        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp(value, 0, 1);
        }
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; internal set; } = new ButtonClickedEvent();
    }

    public class InputField : Selectable
    {
        public string text { get; set; } = "";

        public void DeactivateInputField()
        {
        }
    }

    public class ScrollRect : Behaviour
    {
        Vector2 position = new Vector2(0, 1);

        public bool vertical { get; set; } = true;

        public Vector2 normalizedPosition
        {
            get => position;
            set => position = new Vector2(Mathf.Clamp(value.x, 0, 1), Mathf.Clamp(value.y, 0, 1));
        }

        public float verticalNormalizedPosition
        {
            get => position.y;
            set => position.y = Mathf.Clamp(value, 0, 1);
        }
    }

    public class Slider : Selectable
    {
        float current;

        /// <summary>Kept in the slider's range, 0 to 1.</summary>
        public float value
        {
            get => current;
            // The range is fixed; Unity's comes from minValue and maxValue, and its setter also
            // raises onValueChanged, which this stub lacks.
            set => current = Mathf.Clamp(value, 0, 1);
        }
    }

    public class Toggle : Selectable
    {
        bool on;
        ToggleGroup toggleGroup;

        public ToggleGroup group
        {
            get => toggleGroup;
            set
            {
                toggleGroup?.toggles.Remove(this);
                toggleGroup = value;
                value?.toggles.Add(this);
            }
        }

        /// <summary>Turning a toggle on turns the others of its group off.</summary>
        public bool isOn
        {
            get => on;
            set
            {
                // No onValueChanged is raised for this toggle or for the others switched off
                // below, unlike Unity.
                on = value;
                if (value && toggleGroup != null)
                    foreach (Toggle other in toggleGroup.toggles)
                        if (other != this)
                            other.on = false;
            }
        }
    }

    public class ToggleGroup : Behaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();

        public IEnumerable<Toggle> ActiveToggles()
        {
            return toggles.Where(t => t.isOn);
        }
    }
}
