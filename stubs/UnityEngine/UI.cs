// Stand-in for Unity's UI components: Text, Image, Slider and Button, holding what the game sets.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Slider : MonoBehaviour
    {
        [SerializeField] float m_Value;

        public SliderEvent onValueChanged = new SliderEvent();

        public float value
        {
            get { return m_Value; }
            set
            {
                if (m_Value == value)
                    return;
                // Stored unclamped; Unity's Slider clamps to minValue and maxValue, 0 to 1 by
                // default, and rounds when wholeNumbers is set.
                m_Value = value;
                onValueChanged.Invoke(value);
            }
        }

        public class SliderEvent
        {
            readonly List<Action<float>> listeners = new List<Action<float>>();

            public void AddListener(Action<float> call)
            {
                listeners.Add(call);
            }

            public void RemoveListener(Action<float> call)
            {
                listeners.Remove(call);
            }

            public void Invoke(float value)
            {
                foreach (Action<float> call in listeners.ToArray())
                    call(value);
            }
        }
    }
}
