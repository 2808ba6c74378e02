// Stand-in for Unity's UI (UnityEngine.UI): only the members that the game's scripts call.
// A press comes from the host (Host.Press).
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
