// Stand-in for Unity's UnityEngine.UI and UnityEngine.Events. Not Unity's code; only what the game's
// scripts and its start call. Nothing is laid out or drawn: the console's show prints each element.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray())
                call();
        }

        /// <summary>
        /// For a copied object: listeners on components of the original call the copy's.
        /// </summary>
        internal UnityEvent Remap(Dictionary<Object, Object> map)
        {
            UnityEvent copy = (UnityEvent)MemberwiseClone();
            copy.calls = calls.Select(c => c.Target is Object o && map.TryGetValue(o, out Object m)
                ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), m, c.Method)
                : c).ToList();
            return copy;
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            calls.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray())
                call(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Component
    {
        public Color color = Color.white;

        protected string ColorShown() => color.Equals(Color.white) ? "" : " color=" + color;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;

        internal override string Shown()
        {
            return (sprite == null ? "image" : sprite.name) + (fillAmount != 1 ? " fill=" + fillAmount.ToString("0.##") : "") + ColorShown();
        }
    }

    public class Text : Graphic
    {
        public string text = "";

        internal override string Shown() => "\"" + text + "\"" + ColorShown();
    }

    public class Selectable : Component
    {
        public bool interactable = true;
    }

    /// <summary>
    /// The console's click calls onClick only while the button is active and interactable.
    /// </summary>
    public class Button : Selectable
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : UnityEvent
        {
        }

        internal override string Shown() => interactable ? "button" : "button off";
    }

    public class Toggle : Selectable
    {
        bool on;
        public ToggleEvent onValueChanged = new ToggleEvent();

        public class ToggleEvent : UnityEvent<bool>
        {
        }

        /// <summary>
        /// A change calls onValueChanged, as in Unity.
        /// </summary>
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value)
                    return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }

        internal override string Shown() => isOn ? "toggle on" : "toggle off";
    }

    public class Slider : Selectable
    {
        public float value;

        internal override string Shown() => "slider=" + value.ToString("0.###");
    }
}
