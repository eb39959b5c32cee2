// Stand-in for the Unity engine's Transform and RectTransform: the hierarchy and positions
// (a child's world position is its parent's plus its local one; rotation and scale are kept, not composed;
// Translate moves along the object's own axes).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Transform _Parent;
        readonly List<Transform> _Children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        internal void CopyLocal(Transform other)
        {
            localPosition = other.localPosition;
            localRotation = other.localRotation;
            localScale = other.localScale;
        }

        internal IEnumerable<Transform> Children()
        {
            return _Children.ToArray();
        }

        public Transform parent
        {
            get { return _Parent; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get
            {
                var t = this;
                while (t._Parent != null) t = t._Parent;
                return t;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return _Children.ToArray().GetEnumerator();
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            var world = position;
            var before = Engine.ActiveBehaviours(gameObject);
            SetParentRaw(p);
            // Only the world position is restored here; Unity, when worldPositionStays is true,
            // also keeps world rotation and scale by adjusting the local ones.
            if (worldPositionStays) position = world;
            Engine.ActiveChanged(gameObject, before);
        }

        internal void SetParentRaw(Transform p)
        {
            _Parent?._Children.Remove(this);
            _Parent = p;
            p?._Children.Add(this);
        }

        internal void DetachFromParent()
        {
            _Parent?._Children.Remove(this);
            _Parent = null;
        }

        public Vector3 position
        {
            get { return _Parent == null ? localPosition : _Parent.position + localPosition; }
            set { localPosition = _Parent == null ? value : value - _Parent.position; }
        }

        public Quaternion rotation
        {
            get { return localRotation; }
            set { localRotation = value; }
        }

        // Along the object's own axes, as Unity's default Space.Self.
        public void Translate(float x, float y, float z)
        {
            localPosition += localRotation * new Vector3(x, y, z);
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers);
        }
    }

    /// <summary>
    /// Adds nothing to Transform in this stub, unlike Unity's RectTransform, which carries anchors,
    /// pivot, size and rect.
    /// </summary>
    public class RectTransform : Transform
    {
    }
}
