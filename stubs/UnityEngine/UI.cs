// Plain stand-in for the Unity engine's UI and event system: the state that the scripts read and
// write, and the callbacks that the host invokes for clicks and pointer presses. Nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public Action onClick;
    }

    public class Slider : Component
    {
        public float minValue, maxValue = 1;
        float current;

        public float value
        {
            get { return current; }
            set { current = Mathf.Clamp(value, minValue, maxValue); }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected)
        {
            currentSelectedGameObject = selected;
        }
    }

    /// <summary>
    /// Pointer down and up on an object, as the drive buttons bind them.
    /// </summary>
    public class EventTrigger : Component
    {
        public Action pointerDown, pointerUp;
    }
}

namespace UnityEngine.SocialPlatforms
{
    internal static class Social
    {
    }
}
