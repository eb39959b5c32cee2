using UnityEngine;

namespace Host
{
    /// <summary>The story scene (its dialogue and movie managers picked by StatManager.SceneNumber), the chapter screen and the new day.</summary>
    public static partial class SceneTable
    {
        static void ControlMainStory2()
        {
            Scene();
        }

        static void ChapterScreen()
        {
            Scene();
        }

        static void NewDayTransition()
        {
            Scene();
        }
    }
}
