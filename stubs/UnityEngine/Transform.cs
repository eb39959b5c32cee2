// Stand-in for the Unity engine's Transform and RectTransform: the hierarchy and positions
// (a child's world position is its parent's plus its local one; rotation and scale are kept, not composed).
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

        public int childCount
        {
            get { return _Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return _Children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return _Children.ToArray().GetEnumerator();
        }

        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                Transform found = null;
                foreach (var c in t._Children)
                {
                    if (c.name == part && !c.m_Destroyed) { found = c; break; }
                }
                if (found == null) return null;
                t = found;
            }
            return t;
        }

        public bool IsChildOf(Transform p)
        {
            for (var t = this; t != null; t = t._Parent)
            {
                if (t == p) return true;
            }
            return false;
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            var world = position;
            var before = Engine.ActiveBehaviours(gameObject);
            SetParentRaw(p);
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

        public int GetSiblingIndex()
        {
            return _Parent == null ? 0 : _Parent._Children.IndexOf(this);
        }

        public void SetSiblingIndex(int index)
        {
            if (_Parent == null) return;
            _Parent._Children.Remove(this);
            _Parent._Children.Insert(System.Math.Min(index, _Parent._Children.Count), this);
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        public void SetAsFirstSibling()
        {
            SetSiblingIndex(0);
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

        public Vector3 eulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 lossyScale
        {
            get { return localScale; }
        }

        public Vector3 right
        {
            get { return localRotation * Vector3.right; }
        }

        public Vector3 up
        {
            get { return localRotation * Vector3.up; }
        }

        public Vector3 forward
        {
            get { return localRotation * Vector3.forward; }
        }

        public void Translate(Vector3 translation)
        {
            localPosition += translation;
        }

        public void Translate(float x, float y, float z)
        {
            localPosition += new Vector3(x, y, z);
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            localPosition += translation;
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers);
        }

        public void Rotate(float x, float y, float z)
        {
            Rotate(new Vector3(x, y, z));
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            return position + p;
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            return p - position;
        }
    }

    public enum Space
    {
        World,
        Self
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
        public Vector2 anchorMin;
        public Vector2 anchorMax;
        public Vector2 pivot;
        public Vector2 offsetMin;
        public Vector2 offsetMax;

        public Rect rect
        {
            get { return new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); }
        }
    }
}
