using UnityEngine;

namespace Host
{
    /// <summary>The staff room, restroom, Reverie bar, Dream Theatre, Imaginarium and memory bank.</summary>
    public static partial class SceneTable
    {
        static void StaffRoom()
        {
            Scene();
        }

        static void Restroom()
        {
            Scene();
        }

        static void ReverieBar()
        {
            Scene();
        }

        static void DreamTheatre()
        {
            Scene();
        }

        static void Imaginarium()
        {
            Scene();
        }

        static void MemoryBank()
        {
            Scene();
        }

        static void MemoryBankRepaired()
        {
            Scene();
        }
    }
}
