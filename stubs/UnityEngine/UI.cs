// Stand-in for the Unity engine: the UI elements and the events that scenes bind to them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        /// <summary>
        /// In this stub anchoredPosition3D simply reads and writes localPosition, unlike Unity,
        /// where the anchored position is measured from the anchor reference point and differs from
        /// localPosition whenever the anchors or pivot do not coincide with the parent's pivot.
        /// </summary>
        public Vector3 anchoredPosition3D { get => localPosition; set => localPosition = value; }
    }

    // A canvas hides everything under it while it is disabled.
    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => transform as RectTransform;
        public bool IsActive() => isActiveAndEnabled;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic { }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Behaviour
    {
        public float minValue = 0, maxValue = 1;
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        // Kept within minValue..maxValue; a change is told to onValueChanged.
        public float value
        {
            get => Mathf.Clamp(current, minValue, maxValue);
            set
            {
                float before = this.value;
                current = Mathf.Clamp(value, minValue, maxValue);
                if (current != before) onValueChanged.Invoke(current);
            }
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T>(T arg);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (UnityAction call in calls.ToArray()) call(); }
    }

    public class UnityEvent<T>
    {
        readonly List<UnityAction<T>> calls = new List<UnityAction<T>>();
        public void AddListener(UnityAction<T> call) => calls.Add(call);
        public void Invoke(T arg) { foreach (UnityAction<T> call in calls.ToArray()) call(arg); }
    }
}
