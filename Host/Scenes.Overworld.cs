using UnityEngine;

namespace Host
{
    /// <summary>The overworld rooms that Ted walks through, and R&amp;D, where he walks too.</summary>
    public static partial class SceneTable
    {
        static void Atrium()
        {
            Scene();
        }

        static void Bridge()
        {
            Scene();
        }

        static void LeftHemisphereTop()
        {
            Scene();
        }

        static void LeftHemisphereBottom()
        {
            Scene();
        }

        static void RightHemisphereTop()
        {
            Scene();
        }

        static void RightHemisphereBottom()
        {
            Scene();
        }

        static void ToiletLeft()
        {
            Scene();
        }

        static void LowerCortexOverworld()
        {
            Scene();
        }

        static void RandD()
        {
            Scene();
        }
    }
}
