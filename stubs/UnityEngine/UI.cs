// Stands in for Unity's UI controls, with the fields the scripts read and set.
using System;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite;
        public Type type;
        public float fillAmount = 1f;
    }

    public class Slider : MonoBehaviour
    {
        public float minValue, maxValue = 1f;
        float current;

        /// <summary>Clamped to minValue..maxValue.</summary>
        public float value
        {
            get => current;
            set => current = Math.Clamp(value, minValue, maxValue);
        }
    }

    public class Dropdown : MonoBehaviour
    {
        public int value;
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn;
    }
}
