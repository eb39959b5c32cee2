// Stand-in for the Unity engine's UI Toggle: keeps whether it is on.
namespace UnityEngine.UI
{
    public class Toggle : Selectable
    {
        public bool isOn;
    }
}
