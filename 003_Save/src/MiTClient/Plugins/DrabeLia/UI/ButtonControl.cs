using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace DrabeLia.UI
{
    /// <summary>
    /// A button of the game's menus: up and down move through its panel's controls.
    /// </summary>
    public class ButtonControl : Button
    {
        public override void OnMove(AxisEventData eventData)
        {
            if (!BasePanel.Navigate(this, eventData))
            {
                base.OnMove(eventData);
            }
        }
    }
}
