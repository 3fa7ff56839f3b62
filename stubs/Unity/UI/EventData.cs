// Stand-in for UnityEngine.EventSystems.BaseEventData and PointerEventData (Unity engine): plain data handed to the handlers.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1,
            Middle = 2
        }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public InputButton button { get; set; }

        public bool dragging { get; set; }

        public GameObject pointerDrag { get; set; }
    }
}
