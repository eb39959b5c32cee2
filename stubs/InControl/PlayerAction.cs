// Stand-in for InControl's PlayerAction: an action bound to keys and mouse buttons, read from the engine's
// Input each time it is asked (pressed this frame, held, released this frame; Value 1 while held).
using System.Collections.Generic;
using UnityEngine;

namespace InControl
{
    public class PlayerAction
    {
        readonly List<KeyCode> _Bindings = new List<KeyCode>();

        public PlayerAction(string name, PlayerActionSet owner)
        {
            Name = name;
        }

        public string Name { get; }

        public void AddDefaultBinding(Key key)
        {
            _Bindings.AddRange(KeyCodes.Of(key));
        }

        public bool WasPressed
        {
            get { return _Bindings.Exists(Input.GetKeyDown); }
        }

        public bool IsPressed
        {
            get { return _Bindings.Exists(Input.GetKey); }
        }

        public float Value
        {
            get { return IsPressed ? 1f : 0f; }
        }

        public static implicit operator float(PlayerAction action)
        {
            return action.Value;
        }
    }
}
