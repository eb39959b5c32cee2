// Stand-in for the Unity engine's UI InputField: keeps its text; focused while it is the selection.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        string _Text = "";
        bool _Focused;

        public string text
        {
            get { return _Text; }
            set { _Text = value ?? ""; }
        }

        public bool isFocused
        {
            get { return _Focused; }
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            // Focused at once here, whereas Unity's InputField turns isFocused on only in its next
            // LateUpdate after being selected.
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
