using InControl;
using UnityEngine;

namespace DrabeLia.Input
{
    /// <summary>
    /// The keyboard and mouse as an InControl device; the active device when the game starts,
    /// so the HUD shows the cursor.
    /// </summary>
    public class HS_KeyboardInputDevice : InputDevice
    {
        public HS_KeyboardInputDevice() : base("Keyboard and Mouse")
        {
        }

        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        static void Init()
        {
            InputManager.ActiveDevice = new HS_KeyboardInputDevice();
        }
    }
}
