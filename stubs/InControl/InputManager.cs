// Stand-in for InControl's InputManager: holds the active input device and says when it changes.
using System;

namespace InControl
{
    public static class InputManager
    {
        static InputDevice _ActiveDevice;

        public static event Action<InputDevice> OnActiveDeviceChanged;

        public static InputDevice ActiveDevice
        {
            get { return _ActiveDevice ?? InputDevice.Null; }
            set
            {
                if (value == ActiveDevice) return;
                _ActiveDevice = value;
                OnActiveDeviceChanged?.Invoke(ActiveDevice);
            }
        }
    }
}
