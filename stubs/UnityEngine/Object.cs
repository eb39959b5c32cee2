// Stand-in for the Unity engine's UnityEngine.Object: names, lifetime (null and false once destroyed),
// Instantiate (a copy of a hierarchy with its components, references and event listeners inside it pointed at the
// copy) and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _Name;
        internal bool m_Destroyed;

        public virtual string name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        public override bool Equals(object other)
        {
            var o = other as Object;
            if (o == null && other != null) return false;
            return this == o;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.m_Destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        // ---------------------------------------------------------------- lifetime

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Engine.QueueDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            // For a child object this marks its root, whereas Unity's DontDestroyOnLoad works only
            // for root GameObjects or components on them and warns for others.
            go.transform.root.gameObject.m_DontDestroy = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (var o in FindObjectsOfType(type)) return o;
            return null;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var list = new List<Object>();
            foreach (var go in Engine.LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) list.Add(go);
                foreach (var c in go.m_Components)
                {
                    if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) list.Add(c);
                }
            }
            // An array of the type asked for, as Unity returns.
            var result = (Object[])Array.CreateInstance(type, list.Count);
            list.CopyTo(result);
            return result;
        }

        // ---------------------------------------------------------------- instantiate

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Clone(original, null, false, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Clone(original, parent, false, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Clone(original, null, true, position, rotation);
        }

        static Object Clone(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation = null)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is ScriptableObject)
            {
                // This is a shallow member copy, so lists, arrays and class instances in fields
                // stay shared with the original, while Unity copies a ScriptableObject through
                // serialization.
                var copy = (Object)original.MemberwiseClone();
                copy.m_Destroyed = false;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var sourceGo = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone;
            using (Engine.SuspendAwake())
            {
                clone = CloneHierarchy(sourceGo, map);
                clone.name = sourceGo.name + "(Clone)";
                foreach (var pair in map)
                {
                    if (pair.Value is Component c && !(c is Transform)) Remap(c, map);
                }
                if (parent != null) clone.transform.SetParent(parent, worldPositionStays);
                if (position.HasValue) clone.transform.position = position.Value;
                if (rotation.HasValue) clone.transform.rotation = rotation.Value;
            }
            if (original is GameObject) return clone;
            return map[original];
        }

        static GameObject CloneHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.transform is RectTransform);
            go.m_ActiveSelf = source.m_ActiveSelf;
            go.tag = source.tag;
            go.layer = source.layer;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.CopyLocal(source.transform);
            foreach (var c in source.m_Components)
            {
                if (c is Transform) continue;
                // Every field, serialized or not, is copied by member, and arrays of non-Object
                // elements and nested class instances stay shared with the source, while Unity's
                // Instantiate copies only serialized fields, as independent values.
                var copy = (Component)c.MemberwiseClone();
                copy.m_Destroyed = false;
                copy.ResetEngineState();
                go.Attach(copy);
                map[c] = copy;
                Engine.ComponentAdded(copy);
            }
            foreach (var child in source.transform.Children())
            {
                var cc = CloneHierarchy(child.gameObject, map);
                cc.transform.SetParentRaw(go.transform);
            }
            return go;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (var t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral) continue;
                    var value = f.GetValue(c);
                    if (value is Object o)
                    {
                        if (map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
                    }
                    else if (value is Events.UnityEvent ev)
                    {
                        f.SetValue(c, ev.Copy(x => x is Object xo && map.TryGetValue(xo, out var xm) ? xm : x));
                    }
                    else if (value is Array arr && typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
                    {
                        var copy = (Array)arr.Clone();
                        for (int i = 0; i < copy.Length; i++)
                        {
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out var m)) copy.SetValue(m, i);
                        }
                        f.SetValue(c, copy);
                    }
                    else if (value is IList list && value.GetType().IsGenericType && f.FieldType.IsGenericType)
                    {
                        var copy = (IList)Activator.CreateInstance(value.GetType());
                        foreach (var e in list) copy.Add(e is Object eo && map.TryGetValue(eo, out var m) ? m : e);
                        f.SetValue(c, copy);
                    }
                }
            }
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            // Awake and OnEnable are not called here, unlike Unity's CreateInstance.
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            return so;
        }
    }
}
