// Stand-in for the Unity engine's event data (BaseEventData, PointerEventData, AxisEventData, MoveDirection):
// what an input module hands to the handlers of the selected object.
namespace UnityEngine.EventSystems
{
    public enum MoveDirection
    {
        Left,
        Up,
        Right,
        Down,
        None
    }

    public class BaseEventData
    {
        readonly EventSystem _EventSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            _EventSystem = eventSystem;
        }

        /// <summary>The selection of the EventSystem; setting it selects through that EventSystem.</summary>
        public GameObject selectedObject
        {
            get { return _EventSystem != null ? _EventSystem.currentSelectedGameObject : null; }
            set { if (_EventSystem != null) _EventSystem.SetSelectedGameObject(value, this); }
        }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }
    }

    public class AxisEventData : BaseEventData
    {
        public Vector2 moveVector;
        public MoveDirection moveDir;

        public AxisEventData(EventSystem eventSystem) : base(eventSystem)
        {
            moveDir = MoveDirection.None;
        }
    }
}
