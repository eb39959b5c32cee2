// Stand-in for the Unity player loop: the live objects, script messages in Unity's order
// (Awake, OnEnable, Start, Update, coroutines, LateUpdate, end of frame, OnDisable, OnDestroy),
// coroutines, delayed Destroy, scene loading and 2D trigger overlaps. The Host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>A built-in component that the Engine advances every frame (a video, a sound).</summary>
    internal interface ITick
    {
        void Tick();
    }

    public static class Engine
    {
        // ---------------------------------------------------------------- setup (the Host's part)

        /// <summary>Builds the objects of a scene by name (the Host's scene table).</summary>
        public static Action<string> BuildScene;

        /// <summary>The scenes in build order.</summary>
        public static List<string> Scenes = new List<string>();

        /// <summary>Seconds of one frame.</summary>
        public static float FrameTime = 1f / 60f;

        /// <summary>Raised when Application.Quit is called.</summary>
        public static event Action Quit;

        static readonly List<GameObject> _Objects = new List<GameObject>();
        static readonly List<Coroutine> _Coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float time)> _Destroys = new List<(Object, float)>();
        static readonly List<MonoBehaviour> _AwakeQueue = new List<MonoBehaviour>();
        static readonly Dictionary<(Type, string), MethodInfo> _Methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly HashSet<(Collider2D, Collider2D)> _Contacts = new HashSet<(Collider2D, Collider2D)>();
        static int _Suspend;
        static string _PendingScene;
        static AsyncOperation _PendingOperation;
        static int _SceneHandle;
        static string _SceneName = "";
        static int _SceneIndex = -1;

        internal static int ActiveSceneHandle
        {
            get { return _SceneHandle; }
        }

        internal static Scene ActiveScene
        {
            get { return new Scene(_SceneName, _SceneIndex, _SceneHandle); }
        }

        /// <summary>Clears every object and all engine state (a fresh start of the player).</summary>
        public static void Reset()
        {
            foreach (var go in _Objects.ToArray()) DestroyNow(go);
            _Objects.Clear();
            _Coroutines.Clear();
            _Destroys.Clear();
            _AwakeQueue.Clear();
            _Contacts.Clear();
            _Suspend = 0;
            Quit = null;
            _PendingScene = null;
            _PendingOperation = null;
            _SceneName = "";
            _SceneIndex = -1;
            Time.Reset();
            Input.Reset();
            SceneManager.Reset();
        }

        /// <summary>Every object of the scenes, active or not.</summary>
        public static IEnumerable<GameObject> Objects()
        {
            return LiveObjects();
        }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            foreach (var go in _Objects.ToArray())
            {
                if (!go.m_Destroyed) yield return go;
            }
        }

        internal static void Register(GameObject go)
        {
            _Objects.Add(go);
        }

        // ---------------------------------------------------------------- messages

        internal static MethodInfo FindMethod(Type type, string name)
        {
            lock (_Methods)
            {
                if (_Methods.TryGetValue((type, name), out var found)) return found;
                for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == name && !m.IsGenericMethodDefinition) { found = m; break; }
                    }
                    if (found != null) break;
                }
                _Methods[(type, name)] = found;
                return found;
            }
        }

        /// <summary>Calls a script message by name, logging what it throws, as Unity does.</summary>
        internal static object CallByName(MonoBehaviour mb, string name, object arg)
        {
            var m = FindMethod(mb.GetType(), name);
            if (m == null) return null;
            var ps = m.GetParameters();
            try
            {
                var result = m.Invoke(mb, ps.Length == 0 ? null : new[] { arg });
                if (result is IEnumerator routine && name != "Awake") return StartCoroutine(mb, routine, null);
                return result;
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.m_Destroyed && mb.m_GameObject != null && mb.isActiveAndEnabled;
        }

        internal static IDisposable SuspendAwake()
        {
            _Suspend++;
            return new Resume();
        }

        class Resume : IDisposable
        {
            bool _Done;

            public void Dispose()
            {
                if (_Done) return;
                _Done = true;
                if (--_Suspend == 0) FlushAwake();
            }
        }

        static void FlushAwake()
        {
            while (_AwakeQueue.Count > 0)
            {
                var batch = _AwakeQueue.ToArray();
                _AwakeQueue.Clear();
                foreach (var mb in batch) Wake(mb);
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (_Suspend > 0) _AwakeQueue.Add(mb);
                else Wake(mb);
            }
        }

        static void Wake(MonoBehaviour mb)
        {
            if (mb.m_Destroyed || mb.m_GameObject == null || !mb.m_GameObject.activeInHierarchy) return;
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                CallByName(mb, "Awake", null);
            }
            if (!mb.m_Destroyed && mb.isActiveAndEnabled && !mb.m_OnEnableCalled)
            {
                mb.m_OnEnableCalled = true;
                CallByName(mb, "OnEnable", null);
            }
        }

        static void Sleep(MonoBehaviour mb)
        {
            if (!mb.m_OnEnableCalled) return;
            mb.m_OnEnableCalled = false;
            CallByName(mb, "OnDisable", null);
        }

        internal static List<Behaviour> ActiveBehaviours(GameObject go)
        {
            var list = new List<Behaviour>();
            foreach (var b in go.GetComponentsInChildren<Behaviour>(true))
            {
                if (b.isActiveAndEnabled) list.Add(b);
            }
            return list;
        }

        internal static void ActiveChanged(GameObject go, List<Behaviour> before)
        {
            bool active = go.activeInHierarchy;
            foreach (var mb in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                bool was = before.Contains(mb);
                if (!active || !mb.m_GameObject.activeInHierarchy)
                {
                    if (was || mb.m_OnEnableCalled)
                    {
                        StopCoroutines(mb, c => true);
                        Sleep(mb);
                    }
                }
                else if (_Suspend > 0)
                {
                    if (!_AwakeQueue.Contains(mb)) _AwakeQueue.Add(mb);
                }
                else
                {
                    Wake(mb);
                }
            }
        }

        internal static void EnabledChanged(Behaviour b, bool before)
        {
            if (!(b is MonoBehaviour mb)) return;
            if (b.isActiveAndEnabled && !before && _Suspend == 0) Wake(mb);
            else if (!b.isActiveAndEnabled && before) Sleep(mb);
        }

        // ---------------------------------------------------------------- destroy

        internal static void QueueDestroy(Object obj, float t)
        {
            _Destroys.Add((obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.Children()) DestroyNow(child.gameObject);
                foreach (var c in go.m_Components.ToArray())
                {
                    if (c is MonoBehaviour mb) Sleep(mb);
                }
                foreach (var c in go.m_Components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.m_Awoken) CallByName(mb, "OnDestroy", null);
                    c.m_Destroyed = true;
                    Forget(c);
                }
                go.m_Destroyed = true;
                go.transform.DetachFromParent();
                _Objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is Transform) return;
                if (c is MonoBehaviour mb)
                {
                    Sleep(mb);
                    if (mb.m_Awoken) CallByName(mb, "OnDestroy", null);
                }
                c.m_Destroyed = true;
                c.m_GameObject?.m_Components.Remove(c);
                Forget(c);
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        static void Forget(Component c)
        {
            if (!(c is MonoBehaviour mb)) return;
            _Coroutines.RemoveAll(x => x.Owner == mb);
        }

        // ---------------------------------------------------------------- coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(owner, routine, methodName);
            _Coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (var co in _Coroutines.ToArray())
            {
                if (co.Owner == owner && match(co)) co.Done = true;
            }
            _Coroutines.RemoveAll(co => co.Done);
        }

        static void Step(Coroutine co)
        {
            while (!co.Done)
            {
                var top = co.Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co.Done = true;
                    break;
                }
                if (!more)
                {
                    co.Stack.Pop();
                    if (co.Stack.Count == 0) co.Done = true;
                    continue;
                }
                var current = top.Current;
                if (current is IEnumerator nested && !(current is Coroutine))
                {
                    co.Stack.Push(nested);
                    continue;
                }
                co.Wait = current;
                co.WaitStart = Time.time;
                co.WaitFrame = Time.frameCount;
                return;
            }
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            switch (co.Wait)
            {
                case null:
                    return !endOfFrame && Time.frameCount > co.WaitFrame;
                case WaitForEndOfFrame _:
                    return endOfFrame;
                case WaitForSeconds w:
                    return !endOfFrame && Time.time - co.WaitStart >= w.m_Seconds;
                case Coroutine other:
                    return !endOfFrame && other.Done;
                case AsyncOperation op:
                    return !endOfFrame && op.isDone;
                default:
                    return !endOfFrame && Time.frameCount > co.WaitFrame;
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in _Coroutines.ToArray())
            {
                if (co.Done || !Runs2(co.Owner)) continue;
                if (Ready(co, endOfFrame)) Step(co);
            }
            _Coroutines.RemoveAll(co => co.Done);
        }

        static bool Runs2(MonoBehaviour mb)
        {
            return !mb.m_Destroyed && mb.m_GameObject != null && mb.m_GameObject.activeInHierarchy;
        }

        // ---------------------------------------------------------------- scenes

        internal static void LoadScene(string name)
        {
            _PendingScene = name;
        }

        internal static AsyncOperation LoadSceneAsync(string name)
        {
            _PendingOperation = new AsyncOperation { SceneName = name };
            return _PendingOperation;
        }

        internal static int IndexOf(string name)
        {
            return Scenes.IndexOf(name);
        }

        /// <summary>Loads a scene now: the objects of the last one go (but those kept by DontDestroyOnLoad), the new ones wake, sceneLoaded is raised.</summary>
        public static void LoadSceneNow(string name)
        {
            Console.Out.Flush();
            foreach (var go in _Objects.ToArray())
            {
                if (!go.m_Destroyed && go.transform.parent == null && !go.m_DontDestroy) DestroyNow(go);
            }
            _Contacts.Clear();
            _SceneHandle++;
            _SceneName = name;
            _SceneIndex = IndexOf(name);
            Time.timeSinceLevelLoadStart = Time.time;
            Debug.Log("[Scene] Loaded " + name);
            using (SuspendAwake())
            {
                BuildScene?.Invoke(name);
            }
            SceneManager.RaiseSceneLoaded(ActiveScene);
            foreach (var go in LiveObjects())
            {
                foreach (var mb in go.GetComponents<MonoBehaviour>())
                {
                    if (Runs(mb)) CallByName(mb, "OnLevelWasLoaded", _SceneIndex);
                }
            }
        }

        static void RunPendingScene()
        {
            if (_PendingScene != null)
            {
                var name = _PendingScene;
                _PendingScene = null;
                LoadSceneNow(name);
            }
            var op = _PendingOperation;
            if (op != null && !op.isDone)
            {
                // Progress jumps straight to 0.9 on the first frame, and the scene loads on a
                // later frame once allowSceneActivation is true. In Unity, progress climbs as the
                // scene loads over any number of frames and holds at 0.9 while activation is not
                // allowed.
                if (op.progress < 0.9f) op.progress = 0.9f;
                else if (op.allowSceneActivation)
                {
                    _PendingOperation = null;
                    LoadSceneNow(op.SceneName);
                    op.progress = 1f;
                    op.isDone = true;
                    op.RaiseCompleted();
                }
            }
        }

        // ---------------------------------------------------------------- frame

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in _Objects.ToArray())
            {
                if (go.m_Destroyed || !go.activeInHierarchy) continue;
                foreach (var c in go.m_Components)
                {
                    if (c is MonoBehaviour mb) list.Add(mb);
                }
            }
            return list;
        }

        static void RunStarts()
        {
            foreach (var mb in Behaviours())
            {
                if (!mb.m_Started && mb.m_Awoken && Runs(mb))
                {
                    mb.m_Started = true;
                    CallByName(mb, "Start", null);
                }
            }
        }

        static void RunMessage(string name)
        {
            foreach (var mb in Behaviours())
            {
                if (mb.m_Started && Runs(mb)) CallByName(mb, name, null);
            }
        }

        /// <summary>Runs one frame.</summary>
        public static void Frame()
        {
            // Time moves by the fixed FrameTime each frame, however much real time has passed.
            // Unity measures each frame's length.
            Time.Advance(FrameTime);
            Input.BeginFrame();
            RunPendingScene();
            RunStarts();
            // Triggers are checked once each frame, before Update. Unity checks them in its fixed
            // physics step, which can run zero or several times in a frame.
            RunTriggers();
            foreach (var go in LiveObjects())
            {
                foreach (var c in go.m_Components.ToArray())
                {
                    if (c is ITick t && ((Behaviour)c).isActiveAndEnabled) t.Tick();
                }
            }
            // Only Update and LateUpdate are sent, never FixedUpdate. Unity calls FixedUpdate at a
            // fixed step before Update.
            RunMessage("Update");
            RunCoroutines(false);
            RunStarts();
            RunMessage("LateUpdate");
            RunCoroutines(true);
            foreach (var d in _Destroys.ToArray())
            {
                if (d.time <= Time.time)
                {
                    _Destroys.Remove(d);
                    DestroyNow(d.obj);
                }
            }
        }

        internal static void RaiseQuit()
        {
            Quit?.Invoke();
        }

        // ---------------------------------------------------------------- 2D triggers

        static void RunTriggers()
        {
            var colliders = new List<Collider2D>();
            foreach (var go in LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (var c in go.m_Components)
                {
                    if (c is Collider2D col && col.enabled) colliders.Add(col);
                }
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var a = colliders[i];
                    var b = colliders[j];
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger)) continue;
                    // Overlap is tested on bounding boxes only, and no Rigidbody2D is needed. In
                    // Unity, one of the two colliders must have a Rigidbody2D, and the shapes
                    // themselves must touch.
                    if (a.bounds.Intersects(b.bounds)) now.Add((a, b));
                }
            }
            // Only enter and exit are sent. Unity also sends OnTriggerStay2D for each pair that
            // stays in contact.
            foreach (var pair in now)
            {
                if (!_Contacts.Contains(pair)) Contact(pair, "OnTriggerEnter2D");
            }
            foreach (var pair in _Contacts)
            {
                if (!now.Contains(pair)) Contact(pair, "OnTriggerExit2D");
            }
            _Contacts.Clear();
            _Contacts.UnionWith(now);
        }

        static void Contact((Collider2D a, Collider2D b) pair, string message)
        {
            foreach (var mb in pair.a.gameObject.GetComponents<MonoBehaviour>())
            {
                if (Runs(mb)) CallByName(mb, message, pair.b);
            }
            foreach (var mb in pair.b.gameObject.GetComponents<MonoBehaviour>())
            {
                if (Runs(mb)) CallByName(mb, message, pair.a);
            }
        }
    }
}
