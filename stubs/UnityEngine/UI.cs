// Stand-in for the engine's UI controls, event system and assertions: values are held, nothing is drawn.

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class Slider : Behaviour
    {
        public float value;
        public float maxValue = 1f;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        static readonly EventSystem instance = new EventSystem();

        public static EventSystem current => instance;

        /// <summary>
        /// Answers a host-set flag; Unity instead tests the pointer against UI objects.
        /// </summary>
        public bool IsPointerOverGameObject() => StandIn.Host.PointerOverUI;
    }
}

namespace UnityEngine.Assertions
{
    public static class Assert { }
}
