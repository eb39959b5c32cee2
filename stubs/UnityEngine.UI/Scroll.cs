// Stand-in for the Unity engine's UI Scrollbar and ScrollRect: a selectable bar, and a scroll view keeping the
// normalized position it is given (there is no content to lay out).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Scrollbar : Selectable
    {
    }

    public class ScrollRect : UIBehaviour
    {
        public enum MovementType
        {
            Elastic,
            Clamped
        }

        MovementType _MovementType = MovementType.Elastic;
        Vector2 _NormalizedPosition;

        public MovementType movementType
        {
            get { return _MovementType; }
            set { _MovementType = value; }
        }

        public Vector2 normalizedPosition
        {
            get { return _NormalizedPosition; }
            set { _NormalizedPosition = value; }
        }

        public float horizontalNormalizedPosition
        {
            get { return _NormalizedPosition.x; }
            set { _NormalizedPosition.x = value; }
        }

        public float verticalNormalizedPosition
        {
            get { return _NormalizedPosition.y; }
            set { _NormalizedPosition.y = value; }
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
        }
    }
}
