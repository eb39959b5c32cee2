// Stand-in for the Unity engine's EventSystem and BaseInputModule: the current selection (with Select/Deselect
// events to the objects' handlers) and, each frame, Process() on the input module beside the current EventSystem.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> _Systems = new List<EventSystem>();
        GameObject _Selected;
        bool _Selecting;

        /// <summary>The last EventSystem enabled (null when none is).</summary>
        public static EventSystem current
        {
            get { return _Systems.Count > 0 ? _Systems[_Systems.Count - 1] : null; }
        }

        public GameObject currentSelectedGameObject
        {
            get { return _Selected; }
        }

        public bool alreadySelecting
        {
            get { return _Selecting; }
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            SetSelectedGameObject(selected, new BaseEventData(this));
        }

        /// <summary>Selects an object: the old selection gets OnDeselect, the new one OnSelect.</summary>
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (_Selecting)
            {
                Debug.LogError("Attempting to select " + selected + " while already selecting an object.");
                return;
            }
            if (selected == _Selected) return;
            _Selecting = true;
            try
            {
                ExecuteEvents.Execute(_Selected, pointer, ExecuteEvents.deselectHandler);
                _Selected = selected;
                ExecuteEvents.Execute(_Selected, pointer, ExecuteEvents.selectHandler);
            }
            finally
            {
                _Selecting = false;
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            _Systems.Add(this);
        }

        protected override void OnDisable()
        {
            _Systems.Remove(this);
            base.OnDisable();
        }

        protected virtual void Update()
        {
            if (current != this) return;
            var module = GetComponent<BaseInputModule>();
            if (module != null && module.isActiveAndEnabled) module.Process();
        }
    }

    [RequireComponent(typeof(EventSystem))]
    public abstract class BaseInputModule : UIBehaviour
    {
        protected EventSystem eventSystem
        {
            get { return GetComponent<EventSystem>(); }
        }

        public abstract void Process();
    }
}
