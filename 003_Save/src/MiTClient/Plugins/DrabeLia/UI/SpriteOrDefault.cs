using InControl;
using UnityEngine;

namespace DrabeLia.UI
{
    /// <summary>
    /// The prompt for a controller input: the control that a tutorial asks for.
    /// </summary>
    public class SpriteOrDefault : MonoBehaviour
    {
        public InputControlType ControlType;
    }
}
