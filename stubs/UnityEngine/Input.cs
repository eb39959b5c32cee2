// Stand-in for the Unity engine's Input: keys and mouse buttons, pressed by the Host for a number of frames.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None,
        Backspace,
        Tab,
        Return,
        Escape,
        Space,
        UpArrow,
        DownArrow,
        RightArrow,
        LeftArrow,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        LeftShift,
        RightShift,
        LeftControl,
        RightControl,
        Mouse0,
        Mouse1,
        Mouse2
    }

    public static class Input
    {
        static readonly Dictionary<KeyCode, int> _Pending = new Dictionary<KeyCode, int>();
        static HashSet<KeyCode> _Held = new HashSet<KeyCode>();
        static HashSet<KeyCode> _Down = new HashSet<KeyCode>();
        static HashSet<KeyCode> _Up = new HashSet<KeyCode>();

        /// <summary>Holds a key down from the next frame on, for the given number of frames (the Host's part).</summary>
        public static void Press(KeyCode key, int frames = 1)
        {
            _Pending[key] = frames < 1 ? 1 : frames;
        }

        internal static void BeginFrame()
        {
            var held = new HashSet<KeyCode>();
            foreach (var pair in new List<KeyValuePair<KeyCode, int>>(_Pending))
            {
                held.Add(pair.Key);
                if (pair.Value <= 1) _Pending.Remove(pair.Key);
                else _Pending[pair.Key] = pair.Value - 1;
            }
            _Down = new HashSet<KeyCode>(held);
            _Down.ExceptWith(_Held);
            _Up = new HashSet<KeyCode>(_Held);
            _Up.ExceptWith(held);
            _Held = held;
        }

        internal static void Reset()
        {
            _Pending.Clear();
            _Held.Clear();
            _Down.Clear();
            _Up.Clear();
        }

        static KeyCode Parse(string name)
        {
            if (name == "space") return KeyCode.Space;
            if (name == "return" || name == "enter") return KeyCode.Return;
            if (name == "escape") return KeyCode.Escape;
            if (name == "tab") return KeyCode.Tab;
            if (System.Enum.TryParse(name, true, out KeyCode key)) return key;
            throw new System.ArgumentException("Input Key named: " + name + " is unknown");
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return _Down.Contains(key);
        }

        public static bool GetKeyDown(string name)
        {
            return GetKeyDown(Parse(name));
        }

        public static bool GetKey(KeyCode key)
        {
            return _Held.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return _Up.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return GetKeyDown(KeyCode.Mouse0 + button);
        }

        public static bool GetButtonUp(string buttonName)
        {
            return false;
        }
    }
}
