// Stand-in for the engine: canvas and UI components, which hold state and draw nothing.
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// The root of a UI. Has no behaviour of its own here.
    /// </summary>
    public class Canvas : Behaviour
    {
    }

    /// <summary>
    /// Fades and blocks input for a UI subtree; here its values are only stored.
    /// </summary>
    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1f;

        public bool interactable { get; set; } = true;

        public bool blocksRaycasts { get; set; } = true;
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// A text label.
    /// </summary>
    public class Text : Behaviour
    {
        public string text { get; set; } = string.Empty;
    }

    /// <summary>
    /// An image, which can be partly filled.
    /// </summary>
    public class Image : Behaviour
    {
        private float fill = 1f;

        /// <summary>
        /// How much of the image shows, kept between 0 and 1.
        /// </summary>
        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp01(value); }
        }

        /// <summary>
        /// Shown in place of the image's own sprite when set.
        /// </summary>
        public Sprite overrideSprite { get; set; }

        /// <summary>
        /// The tint; nothing is drawn, so it is not kept.
        /// </summary>
        public Color color
        {
            set { }
        }
    }

    /// <summary>
    /// A clickable button. A click is onClick.Invoke().
    /// </summary>
    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        public bool interactable { get; set; } = true;
    }

    /// <summary>
    /// An on/off switch. Setting isOn to a different value fires onValueChanged.
    /// </summary>
    public class Toggle : Behaviour
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        private bool on;

        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

        public bool isOn
        {
            get
            {
                return on;
            }
            set
            {
                if (on == value)
                {
                    return;
                }
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    /// <summary>
    /// A value between 0 and 1. Setting a different value fires onValueChanged.
    /// </summary>
    public class Slider : Behaviour
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        private float current;

        public SliderEvent onValueChanged { get; set; } = new SliderEvent();

        /// <summary>
        /// Clamped between 0 and 1 when set.
        /// </summary>
        public float value
        {
            get
            {
                return current;
            }
            set
            {
                float clamped = Mathf.Clamp01(value);
                if (current == clamped)
                {
                    return;
                }
                current = clamped;
                onValueChanged.Invoke(clamped);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Sends input to the UI; does nothing here.
    /// </summary>
    public class EventSystem : Behaviour
    {
    }
}
