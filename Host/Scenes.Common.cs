using UnityEngine;

namespace Host
{
    /// <summary>What every gameplay scene holds beside its own objects: the score display, the task notifications and the tablet.</summary>
    public static partial class SceneTable
    {
        static void Gameplay()
        {
            Scene();
        }
    }
}
