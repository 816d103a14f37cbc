// Stand-in for Unity's UI components (UnityEngine.UI: Text, Image, Button, Slider) and the
// UnityEvent that a slider raises.
using System;

namespace UnityEngine.Events
{
    public class UnityEvent<T0>
    {
        event Action<T0> listeners;
        public void AddListener(Action<T0> call) => listeners += call;
        public void Invoke(T0 arg) => listeners?.Invoke(arg);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        float fill = 1f;
        public Sprite sprite;
        public Sprite overrideSprite;

        // Clamped to 0..1, as Unity's Image does it.
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }

        public void SetNativeSize() { }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Slider : Behaviour
    {
        float current;
        public readonly Events.UnityEvent<float> onValueChanged = new Events.UnityEvent<float>();

        // Clamped to 0..1; a change, from code too, raises onValueChanged.
        public float value
        {
            get => current;
            set
            {
                float v = Math.Clamp(value, 0f, 1f);
                if (v == current)
                    return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }
}
