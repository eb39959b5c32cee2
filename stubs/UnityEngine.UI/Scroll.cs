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
        /// <summary>
        /// Without Unrestricted, Elastic is 0 here (Unity: 1).
        /// </summary>
        public enum MovementType
        {
            Elastic,
            Clamped
        }

        public MovementType movementType = MovementType.Elastic;
        public Vector2 normalizedPosition;

        public float horizontalNormalizedPosition
        {
            get { return normalizedPosition.x; }
            set { normalizedPosition.x = value; }
        }

        public float verticalNormalizedPosition
        {
            get { return normalizedPosition.y; }
            set { normalizedPosition.y = value; }
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
        }
    }
}
