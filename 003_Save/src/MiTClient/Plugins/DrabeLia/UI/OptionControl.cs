/*
 * Subclasses supply the number of options and their text. The Index setter wraps any value into
 * range, redraws Label and calls Changed only when the index really moves. OnMove turns left and
 * right into Index minus or plus one.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace DrabeLia.UI
{
    /// <summary>
    /// A control that picks one of a list of options with left and right, showing the option in its label;
    /// up and down move through the panel.
    /// </summary>
    public abstract class OptionControl : Selectable
    {
        public Text Label;

        private int _Index;

        protected abstract int OptionCount { get; }

        protected abstract string OptionText(int index);

        public int Index
        {
            get
            {
                return _Index;
            }
            set
            {
                // With no options, writes are ignored and _Index keeps its value.
                if (OptionCount == 0)
                {
                    return;
                }
                // This wraps both ways: with 3 options, -1 gives (-1 + 3) % 3 = 2, and 3 gives 0.
                int index = (value % OptionCount + OptionCount) % OptionCount;
                bool changed = index != _Index;
                _Index = index;
                // The label is redrawn even when the index is unchanged, so writing the same index
                // refreshes its text.
                if (Label != null)
                {
                    Label.text = OptionText(_Index);
                }
                if (changed)
                {
                    Changed();
                }
            }
        }

        protected virtual void Changed()
        {
        }

        public override void OnMove(AxisEventData eventData)
        {
            if (eventData.moveDir == MoveDirection.Left)
            {
                Index--;
            }
            else if (eventData.moveDir == MoveDirection.Right)
            {
                Index++;
            }
            else
            {
                // Up, down and None go to the panel, and the result is not used.
                BasePanel.Navigate(this, eventData);
            }
        }
    }
}
