using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// For each scene that the code loads, the GameObjects it holds (by the names that Find and tags look up)
    /// and their scripts. Serialized fields that the table doesn't set get fresh objects (see Fill).
    /// </summary>
    public static partial class SceneTable
    {
        public static readonly string[] Names =
        {
            "0_SeldavikLogo", "1_MainMenu", "2_SaveInfoScreen", "4_ChapterScreen", "5_TedsRoom", "5_ControlMainStory2",
            "5_ControlRoomHub", "5_HR_Office", "5_MemoryBank", "5a_MemoryBankRepaired", "5_StaffRoom", "5_Restroom",
            "5_ReverieBar", "5_DreamTheatre", "5_Imaginarium", "5_TeddysRoom", "5_RandD", "6_Atrium", "6_Bridge",
            "6_LeftHemisphereTop", "6_LeftHemisphereBottom", "6_RightHemisphereTop", "6_RightHemisphereBottom",
            "7_NewDayTransition", "8_Credits", "ToiletLeft", "Lower_Cortex_Overworld",
        };

        public static void Build(string scene)
        {
        }
    }
}
