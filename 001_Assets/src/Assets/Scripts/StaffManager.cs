using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The staff of the Cortex (on the object "StaffManager", one of the HUD's managers): the list of staff members,
/// who has been hired or given a bonus, and the CP the staff contribute.
/// Staff[0] is Thea, who is there from the start; hires are added behind her.
/// </summary>
public class StaffManager : MonoBehaviour
{
    [System.Serializable]
    public class StaffData
    {
        public string Name;         // localisation id, e.g. "Staff_Name10"
        public string sex;          // "male" / "female"
        public int Number;          // portrait / appearance number
        public int BuildSpeed;
        public string Task;         // localisation id of the current job, e.g. "Staff_Job_Available"
        public float CP;
        public int GenerateValue;
        public bool OnJob;
    }

    public static List<StaffData> Staff;
    public static List<string> StaffList;

    public static int NumberOfStaff;        // hired staff
    public static int MaxNumberOfStaff;
    public static int StaffMemberHighlighted;

    public static float totalStaffCP_WithMorale;

    public static bool MaleStaffOnScreen;
    public static bool FemaleStaffOnscreen;

    public static bool Roger_Hired, Frank_Hired, Dennis_Hired, Rosie_Hired, CHARLIE_Hired,
        Hugo_Hired, Dougie_Hired, Harriet_Hired, Jess_Hired, Felix_Hired;

    public static bool RogerGivenBonus, FrankGivenBonus, DennisGivenBonus, RosieGivenBonus, CharlieGivenBonus,
        HugoGivenBonus, DougieGivenBonus, HarrietGivenBonus, JessGivenBonus, FelixGivenBonus;

    // Names of the staff members who did these jobs (read by the overworld to place them).
    public static string StaffRepairedStaffRoom;
    public static string StaffRepairedRnD;
    public static string StaffRepairedReverieBar;
    public static string StaffClearedCorpses;

    public string Staff1_Name;

    static StaffManager()
    {
        NewGame();
    }

    public void Reset()
    {
        NewGame();
    }

    // CP of all staff at the current morale level (each member gives CP x StaffMoraleLevel).
    public void UpdateStaffCPValues()
    {
        float total = 0f;
        foreach (StaffData member in Staff)
        {
            total += member.CP;
        }
        totalStaffCP_WithMorale = total * StatManager.StaffMoraleLevel;
    }

    static void NewGame()
    {
        Staff = new List<StaffData>
        {
            new StaffData
            {
                Name = "Staff_Name15",
                sex = "female",
                Number = 6,
                BuildSpeed = 12,
                Task = "Staff_Job_Available",
                CP = 0.5f,
                GenerateValue = 1
            }
        };
        StaffList = new List<string>();

        NumberOfStaff = 0;
        MaxNumberOfStaff = 5;       // the shop offers five hires until the staff room is repaired
        StaffMemberHighlighted = 0;

        totalStaffCP_WithMorale = 0.5f;     // Thea at morale level 1

        MaleStaffOnScreen = false;
        FemaleStaffOnscreen = false;

        Roger_Hired = Frank_Hired = Dennis_Hired = Rosie_Hired = CHARLIE_Hired = false;
        Hugo_Hired = Dougie_Hired = Harriet_Hired = Jess_Hired = Felix_Hired = false;

        RogerGivenBonus = FrankGivenBonus = DennisGivenBonus = RosieGivenBonus = CharlieGivenBonus = false;
        HugoGivenBonus = DougieGivenBonus = HarrietGivenBonus = JessGivenBonus = FelixGivenBonus = false;

        StaffRepairedStaffRoom = null;
        StaffRepairedRnD = null;
        StaffRepairedReverieBar = null;
        StaffClearedCorpses = null;
    }
}
