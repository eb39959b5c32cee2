// Stand-in for the Unity engine's UI Slider: a value kept between 0 and maxValue.
namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        float _MaxValue = 1f;
        float _Value;

        public float maxValue
        {
            get { return _MaxValue; }
            set
            {
                _MaxValue = value;
                this.value = _Value;
            }
        }

        public virtual float value
        {
            get { return _Value; }
            set { _Value = Mathf.Clamp(value, 0f, _MaxValue); }
        }
    }
}
