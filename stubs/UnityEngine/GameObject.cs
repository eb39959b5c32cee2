// Stand-in for the Unity engine's GameObject: components, active state over the hierarchy, Find and tags.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_DontDestroy;
        internal int m_Scene;
        Transform _Transform;

        /// <summary>
        /// Any string is accepted here, and FindGameObjectsWithTag simply finds nothing for an
        /// unknown tag, while Unity throws when a tag that is not defined in its tag list is set or
        /// searched.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name) : this(name, false)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0)
        {
            foreach (var t in components)
            {
                if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
            }
        }

        internal GameObject(string name, bool rect)
        {
            this.name = name;
            m_Scene = Engine.ActiveSceneHandle;
            _Transform = rect ? new RectTransform() : new Transform();
            Attach(_Transform);
            Engine.Register(this);
        }

        public Transform transform
        {
            get { return _Transform; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed) return false;
                for (var t = _Transform; t != null; t = t.parent)
                {
                    if (!t.gameObject.m_ActiveSelf) return false;
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            var before = Engine.ActiveBehaviours(this);
            m_ActiveSelf = value;
            Engine.ActiveChanged(this, before);
        }

        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
        }

        // ---------------------------------------------------------------- components

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            // A type that is not a Component throws here at the cast or at construction, while
            // Unity logs an error and returns null.
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            }
            Engine.ComponentAdded(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in m_Components)
            {
                if (!c.m_Destroyed && c is T t) return t;
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in m_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in m_Components)
            {
                if (!c.m_Destroyed && c is T t) list.Add(t);
            }
            return list.ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            list.AddRange(go.GetComponents<T>());
            foreach (var child in go.transform.Children()) Collect(child.gameObject, includeInactive, list);
        }

        public T GetComponentInParent<T>()
        {
            // This walk checks every ancestor whether it is active or not, while Unity's
            // GetComponentInParent without includeInactive skips components on inactive
            // GameObjects.
            for (var t = _Transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        // ---------------------------------------------------------------- find

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            var path = name.Split('/');
            foreach (var go in Engine.LiveObjects())
            {
                if (!go.activeInHierarchy || go.name != path[path.Length - 1]) continue;
                if (path.Length == 1 || MatchesPath(go.transform, path)) return go;
            }
            return null;
        }

        static bool MatchesPath(Transform t, string[] path)
        {
            for (int i = path.Length - 1; i >= 0; i--)
            {
                if (path[i].Length == 0 && i == 0) return t == null;
                if (t == null || t.name != path[i]) return false;
                t = t.parent;
            }
            return true;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            var all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (var go in Engine.LiveObjects())
            {
                if (go.activeInHierarchy && go.tag == tag) list.Add(go);
            }
            return list.ToArray();
        }
    }
}
