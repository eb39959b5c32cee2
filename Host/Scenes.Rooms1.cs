using UnityEngine;

namespace Host
{
    /// <summary>Ted's room, Teddy's room and the HR office with its store.</summary>
    public static partial class SceneTable
    {
        static void TedsRoom()
        {
            Scene();
        }

        static void TeddysRoom()
        {
            Scene();
        }

        static void HrOffice()
        {
            Scene();
        }
    }
}
