// Stand-in for InControl's Key: the keyboard keys an action can be bound to, each read through the engine's KeyCode.
using System;
using UnityEngine;

namespace InControl
{
    public enum Key
    {
        Shift,
        Escape,
        A, D, E, F, I, J, K, L, Q, R, S, T, W,
        Backspace,
        Tab,
        Return,
        Space,
        LeftArrow,
        UpArrow,
        RightArrow,
        DownArrow
    }

    static class KeyCodes
    {
        /// <summary>The engine keys that press a Key (Shift is either side).</summary>
        internal static KeyCode[] Of(Key key)
        {
            if (key == Key.Shift) return new[] { KeyCode.LeftShift, KeyCode.RightShift };
            return new[] { (KeyCode)Enum.Parse(typeof(KeyCode), key.ToString()) };
        }
    }
}
