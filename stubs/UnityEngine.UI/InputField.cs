// Stand-in for the Unity engine's UI InputField: keeps its text and shows it in its label; focused while it is the selection.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        string _Text = "";
        bool _Focused;

        /// <summary>The label that shows the text, as the scene wires it.</summary>
        public Text textComponent;

        public string text
        {
            get { return _Text; }
            set
            {
                _Text = value ?? "";
                if (textComponent != null) textComponent.text = _Text;
            }
        }

        public bool isFocused
        {
            get { return _Focused; }
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            _Focused = true;
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            _Focused = false;
            base.OnDeselect(eventData);
        }

        protected override void OnDisable()
        {
            _Focused = false;
            base.OnDisable();
        }
    }
}
