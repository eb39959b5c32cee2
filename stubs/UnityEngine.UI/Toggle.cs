// Stand-in for the Unity engine's UI Toggle: isOn, onValueChanged raised when it changes; a click or a submit
// flips it while it is active and interactable.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        bool _IsOn;
        ToggleEvent _OnValueChanged = new ToggleEvent();

        public bool isOn
        {
            get { return _IsOn; }
            set
            {
                if (_IsOn == value) return;
                _IsOn = value;
                _OnValueChanged.Invoke(value);
            }
        }

        public ToggleEvent onValueChanged
        {
            get { return _OnValueChanged; }
            set { _OnValueChanged = value; }
        }

        void InternalToggle()
        {
            if (!IsActive() || !IsInteractable()) return;
            isOn = !isOn;
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            InternalToggle();
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            InternalToggle();
        }
    }
}
