// Stand-in for the Unity engine's UI Button: a click or a submit raises onClick while it is active and interactable.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Button : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        ButtonClickedEvent _OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return _OnClick; }
            set { _OnClick = value; }
        }

        void Press()
        {
            if (!IsActive() || !IsInteractable()) return;
            _OnClick.Invoke();
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // Unlike Unity's, any pointer button presses, not just the left.
            Press();
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            Press();
        }
    }
}
