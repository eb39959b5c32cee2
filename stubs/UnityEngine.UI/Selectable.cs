// Stand-in for the Unity engine's UI Selectable: interactable (with parent CanvasGroups), Select() through the
// current EventSystem, and moves that follow the navigation (explicit links, or the nearest one that way).
// Selected/pressed looks are not drawn.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, IMoveHandler, ISelectHandler, IDeselectHandler
    {
        static readonly List<Selectable> _Enabled = new List<Selectable>();

        Navigation _Navigation = Navigation.defaultNavigation;
        bool _Interactable = true;
        Graphic _TargetGraphic;

        public Navigation navigation
        {
            get { return _Navigation; }
            set { _Navigation = value; }
        }

        public bool interactable
        {
            get { return _Interactable; }
            // Only the flag changes. Unity's setter also updates the look, and it drops the
            // selection when this object is selected and becomes non-interactable.
            set { _Interactable = value; }
        }

        public Image image
        {
            get { return _TargetGraphic as Image; }
            set { _TargetGraphic = value; }
        }

        protected override void Awake()
        {
            if (_TargetGraphic == null) _TargetGraphic = GetComponent<Graphic>();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            _Enabled.Add(this);
        }

        protected override void OnDisable()
        {
            _Enabled.Remove(this);
            base.OnDisable();
        }

        /// <summary>Interactable, and no enabled CanvasGroup above it forbids interaction.</summary>
        public virtual bool IsInteractable()
        {
            if (!_Interactable) return false;
            // Walks every ancestor's CanvasGroups. Unity stops the walk at a group whose
            // ignoreParentGroups is set.
            for (var t = transform; t != null; t = t.parent)
            {
                foreach (var group in t.GetComponents<CanvasGroup>())
                {
                    if (group.enabled && !group.interactable) return false;
                }
            }
            return true;
        }

        public virtual void Select()
        {
            var es = EventSystem.current;
            if (es == null || es.alreadySelecting) return;
            es.SetSelectedGameObject(gameObject);
        }

        public virtual Selectable FindSelectableOnUp()
        {
            return Find(_Navigation.selectOnUp, Navigation.Mode.Vertical, Vector3.up);
        }

        public virtual Selectable FindSelectableOnDown()
        {
            return Find(_Navigation.selectOnDown, Navigation.Mode.Vertical, Vector3.down);
        }

        public virtual Selectable FindSelectableOnLeft()
        {
            return Find(_Navigation.selectOnLeft, Navigation.Mode.Horizontal, Vector3.left);
        }

        public virtual Selectable FindSelectableOnRight()
        {
            return Find(_Navigation.selectOnRight, Navigation.Mode.Horizontal, Vector3.right);
        }

        Selectable Find(Selectable explicitTarget, Navigation.Mode axis, Vector3 dir)
        {
            if (_Navigation.mode == Navigation.Mode.Explicit) return explicitTarget;
            if ((_Navigation.mode & axis) == 0) return null;
            // The nearest interactable Selectable that way, favouring those straight ahead.
            var from = transform.position;
            Selectable best = null;
            float bestScore = 0f;
            foreach (var s in _Enabled)
            {
                if (s == this || !s.IsInteractable() || s._Navigation.mode == Navigation.Mode.None) continue;
                // Measured between pivots along world axes, whereas Unity rotates the direction
                // with the transform and measures from its rect's edge. For example, going up, a
                // candidate 2 straight above scores 2/4 = 0.5 and one at (1,1) scores 1/2 = 0.5.
                // The first one met in _Enabled keeps the tie, because the comparison is strict.
                var d = s.transform.position - from;
                float dot = Vector3.Dot(dir, d);
                if (dot <= 0f) continue;
                float score = dot / d.sqrMagnitude;
                if (score > bestScore)
                {
                    bestScore = score;
                    best = s;
                }
            }
            return best;
        }

        public virtual void OnMove(AxisEventData eventData)
        {
            switch (eventData.moveDir)
            {
                case MoveDirection.Up:
                    Navigate(eventData, FindSelectableOnUp());
                    break;
                case MoveDirection.Down:
                    Navigate(eventData, FindSelectableOnDown());
                    break;
                case MoveDirection.Left:
                    Navigate(eventData, FindSelectableOnLeft());
                    break;
                case MoveDirection.Right:
                    Navigate(eventData, FindSelectableOnRight());
                    break;
            }
        }

        void Navigate(AxisEventData eventData, Selectable target)
        {
            if (target != null && target.IsActive()) eventData.selectedObject = target.gameObject;
        }

        public virtual void OnPointerEnter(PointerEventData eventData)
        {
        }

        public virtual void OnSelect(BaseEventData eventData)
        {
        }

        public virtual void OnDeselect(BaseEventData eventData)
        {
        }
    }
}
