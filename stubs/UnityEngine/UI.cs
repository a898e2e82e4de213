// Stand-in for Unity's UI package (UnityEngine.UI): the Text, Image and Slider members that src/
// uses, as plain state; nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    /// <summary>The value is held between minValue and maxValue, as Unity's slider does.</summary>
    public class Slider : Component
    {
        public float minValue = 0;
        public float maxValue = 1;
        float current;

        public float value
        {
            get { return current; }
            set { current = Math.Clamp(value, minValue, maxValue); }
        }
    }
}
