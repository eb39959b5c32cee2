using UnityEngine;
using DrabeLia.UI;
using UnityEngine.UI;

public class SPDisplay : MonoBehaviour
{
    public Text GM_Display;
    public Text RestorationDisplay;

    int staffMoraleRemainder;


    void Start()
    {
        UpdateScoreDisplay();
        GM_Display.text = "" + StatManager.GM;
        RestorationDisplay.text = StatManager.CortexPowerString;
    }

    public void UpdateScoreDisplay()
    {
        // Recomputed from the four totals on every call.
        StatManager.CortexPower = StatManager.Department_CP_Total + StaffManager.totalStaffCP_WithMorale
            + StatManager.Memory_CP_Total + StatManager.Task_CP_Total;

        GM_Display.text = "" + StatManager.GM;

        // "00.0" pads to two whole digits and shows one decimal, so 5 displays as "05.0".
        StatManager.CortexPowerString = (StatManager.CortexPower).ToString("00.0");

        RestorationDisplay.text = StatManager.CortexPowerString;



        // If the Morale value is 100%, then we set Morale up one level and carry over any
        // morale left over above 100.
        if (StatManager.StaffMorale >= 100)
        {
            // Only one level is gained per call: 130 becomes level +1 with 30 left, and 250
            // becomes level +1 with 150 left until the next call.
            staffMoraleRemainder = StatManager.StaffMorale - 100;
            StatManager.StaffMoraleLevel++;
            StatManager.StaffMorale = 0;
            StatManager.StaffMorale += staffMoraleRemainder;

            // We have to set staffMoraleRemainder back to zero here as otherwise it will
            // loop in on itself and continue to add the remander back in.
            staffMoraleRemainder = 0;
        }

    }
}
