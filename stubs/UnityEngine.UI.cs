// Stand-in for Unity's UI (UnityEngine.UI): Text, Button, Image and Slider as src/ uses them. Not Unity.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        /// <summary>Wired by the host, as a scene file would wire it.</summary>
        public Action onClick;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Slider : Behaviour
    {
        float current;
        public float minValue;
        public float maxValue = 1;
        /// <summary>Stays within minValue and maxValue.</summary>
        public float value { get => current; set => current = Math.Clamp(value, minValue, maxValue); }
    }
}
