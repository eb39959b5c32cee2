// Stand-in for the Unity engine's UI Slider (left to right): a value kept within min/max (rounded when whole
// numbers), onValueChanged raised when it changes; moving left/right steps the value.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        float _MinValue;
        float _MaxValue = 1f;
        bool _WholeNumbers;
        float _Value;
        SliderEvent _OnValueChanged = new SliderEvent();

        public float maxValue
        {
            get { return _MaxValue; }
            set { _MaxValue = value; Set(_Value); }
        }

        public virtual float value
        {
            get { return _Value; }
            set { Set(value); }
        }

        void Set(float input)
        {
            float v = Mathf.Clamp(input, _MinValue, _MaxValue);
            if (_WholeNumbers) v = Mathf.Round(v);
            if (_Value == v) return;
            _Value = v;
            _OnValueChanged.Invoke(v);
        }

        float StepSize
        {
            get { return _WholeNumbers ? 1f : (_MaxValue - _MinValue) * 0.1f; }
        }

        public override Selectable FindSelectableOnLeft()
        {
            return navigation.mode == Navigation.Mode.Automatic ? null : base.FindSelectableOnLeft();
        }

        public override Selectable FindSelectableOnRight()
        {
            return navigation.mode == Navigation.Mode.Automatic ? null : base.FindSelectableOnRight();
        }

        public override void OnMove(AxisEventData eventData)
        {
            if (!IsActive() || !IsInteractable())
            {
                base.OnMove(eventData);
                return;
            }
            if (eventData.moveDir == MoveDirection.Left && FindSelectableOnLeft() == null) Set(value - StepSize);
            else if (eventData.moveDir == MoveDirection.Right && FindSelectableOnRight() == null) Set(value + StepSize);
            else base.OnMove(eventData);
        }
    }
}
