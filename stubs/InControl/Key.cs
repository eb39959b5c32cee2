// Stand-in for InControl's Key and Mouse: the keyboard keys and mouse buttons an action can be bound to,
// each read through the engine's KeyCode.
using System;
using UnityEngine;

namespace InControl
{
    public enum Key
    {
        None,
        Shift,
        LeftShift,
        RightShift,
        Control,
        LeftControl,
        RightControl,
        Escape,
        F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        Key0, Key1, Key2, Key3, Key4, Key5, Key6, Key7, Key8, Key9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Backspace,
        Tab,
        Return,
        Space,
        LeftArrow,
        UpArrow,
        RightArrow,
        DownArrow
    }

    public enum Mouse
    {
        None,
        LeftButton,
        RightButton
    }

    static class KeyCodes
    {
        /// <summary>The engine keys that press a Key (Shift and Control are either side).</summary>
        internal static KeyCode[] Of(Key key)
        {
            switch (key)
            {
                case Key.None:
                    return new KeyCode[0];
                case Key.Shift:
                    return new[] { KeyCode.LeftShift, KeyCode.RightShift };
                case Key.Control:
                    return new[] { KeyCode.LeftControl, KeyCode.RightControl };
            }
            if (key >= Key.Key0 && key <= Key.Key9) return new[] { KeyCode.Alpha0 + (key - Key.Key0) };
            return new[] { (KeyCode)Enum.Parse(typeof(KeyCode), key.ToString()) };
        }

        internal static KeyCode[] Of(Mouse control)
        {
            if (control == Mouse.None) return new KeyCode[0];
            return new[] { control == Mouse.LeftButton ? KeyCode.Mouse0 : KeyCode.Mouse1 };
        }
    }
}
