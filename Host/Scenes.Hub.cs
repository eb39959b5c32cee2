using UnityEngine;

namespace Host
{
    /// <summary>The control room hub.</summary>
    public static partial class SceneTable
    {
        static void ControlRoomHub()
        {
            Scene();
        }
    }
}
