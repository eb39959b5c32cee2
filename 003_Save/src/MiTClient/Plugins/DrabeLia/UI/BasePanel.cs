using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace DrabeLia.UI
{
    /// <summary>
    /// A screen of controls shown by its <see cref="PanelManager"/>. Activating it selects its active
    /// control; up and down move through <see cref="ControlList"/>; the input's submit, cancel and
    /// restore reach it when the selected control doesn't take them.
    /// </summary>
    public class BasePanel : MonoBehaviour, ISubmitHandler, ICancelHandler
    {
        public List<Selectable> ControlList = new List<Selectable>();

        public PanelManager Manager { get; set; }

        protected int _ActiveIndex;

        protected virtual void Awake()
        {
            Manager = GetComponentInParent<PanelManager>();
        }

        public virtual void Activate()
        {
            if (_ActiveIndex < ControlList.Count)
            {
                ControlList[_ActiveIndex].Select();
            }
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
        }

        public virtual void OnCancel(BaseEventData eventData)
        {
        }

        public virtual void OnRestore(BaseEventData eventData)
        {
        }

        /// <summary>
        /// Moves the selection up or down to the next active, interactable control.
        /// </summary>
        /// <returns>False when the control isn't one of this panel's or the move isn't vertical.</returns>
        public static bool Navigate(Selectable control, AxisEventData eventData)
        {
            var panel = control.GetComponentInParent<BasePanel>();
            int index = panel != null ? panel.ControlList.IndexOf(control) : -1;
            if (index < 0 || (eventData.moveDir != MoveDirection.Up && eventData.moveDir != MoveDirection.Down))
            {
                return false;
            }

            int step = eventData.moveDir == MoveDirection.Down ? 1 : -1;
            for (int i = index + step; i >= 0 && i < panel.ControlList.Count; i += step)
            {
                var next = panel.ControlList[i];
                if (next.gameObject.activeInHierarchy && next.interactable)
                {
                    panel._ActiveIndex = i;
                    next.Select();
                    break;
                }
            }
            return true;
        }
    }
}
