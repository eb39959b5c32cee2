// Stand-in for InControl's InputControlType: the names of the controller controls the game refers to.
namespace InControl
{
    public enum InputControlType
    {
        None,
        LeftStickRight,
        RightTrigger,
        Action4,
        TouchPadButton,
        View,
        Plus
    }
}
