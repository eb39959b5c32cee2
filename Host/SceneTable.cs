using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using DrabeLia.Core;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;

namespace Host
{
    /// <summary>
    /// For each scene that the code loads, the GameObjects it holds (by the names that Find and tags look up)
    /// and their scripts. Serialized fields that the table doesn't set get fresh objects of the field's type
    /// (see Fill); object arrays get the length that the code indexes (ArrayLengths).
    /// </summary>
    public static partial class SceneTable
    {
        public static readonly string[] Names =
        {
            "0_SeldavikLogo", "1_MainMenu", "2_SaveInfoScreen", "4_ChapterScreen", "5_TedsRoom", "5_ControlMainStory2",
            "5_ControlRoomHub", "5_HR_Office", "5_MemoryBank", "5a_MemoryBankRepaired", "5_StaffRoom", "5_Restroom",
            "5_ReverieBar", "5_DreamTheatre", "5_Imaginarium", "5_TeddysRoom", "5_RandD", "6_Atrium", "6_Bridge",
            "6_LeftHemisphereTop", "6_LeftHemisphereBottom", "6_RightHemisphereTop", "6_RightHemisphereBottom",
            "7_NewDayTransition", "8_Credits", "ToiletLeft", "Lower_Cortex_Overworld",
        };

        static readonly Dictionary<string, Action> _Scenes = new Dictionary<string, Action>
        {
            { "0_SeldavikLogo", Logo },
            { "1_MainMenu", MainMenu },
            { "2_SaveInfoScreen", SaveInfoScreen },
            { "8_Credits", Credits },
            { "5_ControlMainStory2", ControlMainStory2 },
            { "4_ChapterScreen", ChapterScreen },
            { "7_NewDayTransition", NewDayTransition },
            { "5_TedsRoom", TedsRoom },
            { "5_TeddysRoom", TeddysRoom },
            { "5_HR_Office", HrOffice },
            { "5_StaffRoom", StaffRoom },
            { "5_Restroom", Restroom },
            { "5_ReverieBar", ReverieBar },
            { "5_DreamTheatre", DreamTheatre },
            { "5_Imaginarium", Imaginarium },
            { "5_MemoryBank", MemoryBank },
            { "5a_MemoryBankRepaired", MemoryBankRepaired },
            { "5_RandD", RandD },
            { "5_ControlRoomHub", ControlRoomHub },
            { "6_Atrium", Atrium },
            { "6_Bridge", Bridge },
            { "6_LeftHemisphereTop", LeftHemisphereTop },
            { "6_LeftHemisphereBottom", LeftHemisphereBottom },
            { "6_RightHemisphereTop", RightHemisphereTop },
            { "6_RightHemisphereBottom", RightHemisphereBottom },
            { "ToiletLeft", ToiletLeft },
            { "Lower_Cortex_Overworld", LowerCortexOverworld },
        };

        /// <summary>Lengths of object arrays that the code indexes, by "Type.field".</summary>
        static readonly Dictionary<string, int> ArrayLengths = new Dictionary<string, int>
        {
        };

        /// <summary>
        /// The skeletons' data, placeholder art: the events keyed in their animations, by time in seconds (a walk's
        /// footsteps, the gulp of Ted's beer, the tie he swaps while he adjusts it).
        /// </summary>
        static readonly Spine.SkeletonData Art = new Spine.SkeletonData(
            new Spine.Animation("WALKING", 1f, (0.25f, "Footstep1"), (0.75f, "Footstep2")),
            new Spine.Animation("WALKING_DRUNK", 1f, (0.25f, "Footstep1"), (0.75f, "Footstep2")),
            new Spine.Animation("DRINK_BEER", 1f, (0f, "gulp")),
            new Spine.Animation("TieAdjust", 1f, (0f, "TieSwap")));

        static readonly List<Component> _Built = new List<Component>();
        static GameObject _Prefabs;

        public static void Build(string scene)
        {
            _Built.Clear();
            _Prefabs = null;
            // Started at a later scene, the player still has what the logo scene keeps.
            if (!WI_HUD.Instance && scene != Names[0]) Hud();
            if (_Scenes.TryGetValue(scene, out var build)) build();
            else Scene();
            Fill();
            foreach (var c in _Built)
            {
                if (c is SkeletonAnimation skeleton) skeleton.skeletonData = Art;
            }
        }

        // ---------------------------------------------------------------- building

        static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
        {
            var go = new GameObject(name, typeof(RectTransform));
            if (parent != null) go.transform.SetParent(parent.transform, false);
            if (tag != null) go.tag = tag;
            if (!active) go.SetActive(false);
            return go;
        }

        static T Add<T>(this GameObject go, Action<T> set = null) where T : Component
        {
            var c = go.AddComponent<T>();
            _Built.Add(c);
            set?.Invoke(c);
            return c;
        }

        static T With<T>(string name, GameObject parent = null, Action<T> set = null) where T : Component
        {
            return Obj(name, parent).Add(set);
        }

        static AudioSource Sound(string name, GameObject parent = null, string tag = null)
        {
            return Obj(name, parent, tag).Add<AudioSource>();
        }

        /// <summary>What every scene has: the camera.</summary>
        static void Scene()
        {
            With<CameraControls>("Main Camera");
        }

        /// <summary>Keeps an object as a prefab that a script instantiates: under an inactive holder, so that only its copies run.</summary>
        static GameObject KeepAsPrefab(GameObject go)
        {
            if (_Prefabs == null) _Prefabs = Obj("Prefabs", active: false);
            go.transform.SetParent(_Prefabs.transform, false);
            return go;
        }

        static void Wire(UnityEvent e, params UnityAction[] calls)
        {
            foreach (var call in calls) e.AddListener(call);
        }

        // ---------------------------------------------------------------- filling

        /// <summary>
        /// Gives every serialized field of the built scripts that the table left empty what Unity would:
        /// a fresh object of the field's type (named "Owner.field", under the owner), "" for a string,
        /// an empty list or array, a new serializable object.
        /// </summary>
        static void Fill()
        {
            var game = typeof(WI_HUD).Assembly;
            for (int i = 0; i < _Built.Count; i++)
            {
                var c = _Built[i];
                for (var t = c.GetType(); t != null && t.Assembly == game; t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
                        if (f.GetValue(c) is object value && !(value is UnityEngine.Object o && !o)) continue;
                        bool hidden = f.GetCustomAttribute<HideInInspector>() != null;
                        var fresh = Fresh(c, f.Name, f.FieldType, t.Name + "." + f.Name, hidden);
                        if (fresh != null) f.SetValue(c, fresh);
                    }
                }
            }
        }

        static object Fresh(Component owner, string name, Type type, string key, bool hidden)
        {
            if (type == typeof(string)) return "";
            if (type.IsArray)
            {
                var element = type.GetElementType();
                int length = typeof(UnityEngine.Object).IsAssignableFrom(element) && ArrayLengths.TryGetValue(key, out var n) ? n : 0;
                var array = Array.CreateInstance(element, length);
                for (int i = 0; i < length; i++) array.SetValue(Fresh(owner, name + i, element, key, hidden), i);
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (!typeof(UnityEngine.Object).IsAssignableFrom(type))
            {
                return type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type) : null;
            }
            if (hidden || type.IsAbstract) return null;
            if (type == typeof(GameObject)) return Obj(owner.name + "." + name, owner.gameObject);
            if (typeof(Component).IsAssignableFrom(type))
            {
                // A singleton's one object is the game's own, found or made through its Instance.
                if (typeof(MonoSingleton<>).MakeGenericType(type).IsAssignableFrom(type)) return null;
                var go = Obj(owner.name + "." + name, owner.gameObject);
                if (type == typeof(Transform) || type == typeof(RectTransform)) return go.transform;
                var c = go.AddComponent(type);
                _Built.Add(c);
                return c;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type)) return ScriptableObject.CreateInstance(type);
            var asset = type.GetConstructor(Type.EmptyTypes) != null ? (UnityEngine.Object)Activator.CreateInstance(type) : null;
            if (asset != null) asset.name = name;
            return asset;
        }
    }
}
