using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace DrabeLia.UI
{
    /// <summary>
    /// A slider of an options panel: left and right change its value, up and down move through the panel.
    /// </summary>
    public class SliderControl : Slider
    {
        public float Step = 10f;

        public float FloatValue
        {
            get { return value; }
            set { this.value = value; }
        }

        public override void OnMove(AxisEventData eventData)
        {
            if (eventData.moveDir == MoveDirection.Left)
            {
                value -= Step;
            }
            else if (eventData.moveDir == MoveDirection.Right)
            {
                value += Step;
            }
            else
            {
                BasePanel.Navigate(this, eventData);
            }
        }
    }
}
