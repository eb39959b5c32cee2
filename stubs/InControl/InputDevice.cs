// Stand-in for InControl's InputDevice: a device with a name and a controller style; no controls are read.
namespace InControl
{
    public enum InputDeviceStyle
    {
        Unknown,
        Xbox360,
        PlayStation4,
        NintendoSwitch
    }

    public class InputDevice
    {
        /// <summary>The device that is active when no other is: it does nothing.</summary>
        public static readonly InputDevice Null = new InputDevice("None");

        public InputDevice(string name)
        {
            Name = name;
        }

        public string Name { get; protected set; }

        public InputDeviceStyle DeviceStyle { get; protected set; }
    }
}
