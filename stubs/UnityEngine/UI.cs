// Stand-in for the Unity engine's UI and events (UnityEngine.UI, UnityEngine.Events): only the members
// the game's scripts call. Nothing is drawn; Host.Click presses a button.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray())
                call(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
        public bool interactable = true;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Slider : Behaviour
    {
        float sliderValue;

        /// <summary>Kept between 0 and 1.</summary>
        public float value
        {
            get => sliderValue;
            // The range is fixed at 0 to 1 and no change event fires; Unity's Slider clamps to
            // minValue and maxValue (default 0 and 1) and raises onValueChanged.
            set => sliderValue = Math.Clamp(value, 0, 1);
        }
    }
}
