// Stand-in for the Unity engine's Input: keys and mouse buttons, pressed by the Host for a number of frames.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Backspace,
        Tab,
        Return,
        Escape,
        Space,
        UpArrow,
        DownArrow,
        RightArrow,
        LeftArrow,
        A, D, E, F, H, I, J, K, L, P, Q, R, S, T, W,
        F1,
        LeftShift,
        RightShift,
        Mouse0
    }

    public static class Input
    {
        static readonly Dictionary<KeyCode, int> _Pending = new Dictionary<KeyCode, int>();
        static HashSet<KeyCode> _Held = new HashSet<KeyCode>();
        static HashSet<KeyCode> _Down = new HashSet<KeyCode>();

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
            _Held = held;
        }

        internal static void Reset()
        {
            _Pending.Clear();
            _Held.Clear();
            _Down.Clear();
        }

        static KeyCode Parse(string name)
        {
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

        public static bool GetMouseButtonDown(int button)
        {
            // Unity's KeyCode goes on to Mouse1 through Mouse6, but here only Mouse0 is named.
            return GetKeyDown(KeyCode.Mouse0 + button);
        }

        public static bool GetButtonUp(string buttonName)
        {
            // Always false in this stub, while Unity reads the named button from its input
            // settings and throws an ArgumentException for a name not set up there.
            return false;
        }
    }
}
