/*
 * Fills the diagnostics screen with stat totals read from StatManager and StaffManager, once in
 * Start and again whenever UpdateStats is called. It also handles the buttons that switch between
 * the main stats panel and the full CP value list. The hover methods change only the colour of the
 * cortex power text.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiagnosticsManager : MonoBehaviour
{   
    public GameObject BrainDiagnostics;
    public GameObject MainDiagStats;
    public GameObject AllCPValues;

    //CP stat text on the right
    public Text physicalText;
    public Text mentalText;
    public Text emotionalText;
    public Text socialText;
    public Text TaskTotalText;

    //MAIN STATS///////////////////////
    public Text stressText;
    public Text CortexPowerText;
    string CortexPowerString;
    ///////////////////////////////////

    public Text GM_Income;
    public Text GM_Outcome;

    // Start is called before the first frame update
    void Start()
    {
        // Appending an empty string converts each value to text. Note that stressText shows
        // maxStress, not the current stress.
        physicalText.text = (StatManager.Department_CP_Total + "");
        
        //right panel
        mentalText.text = (StaffManager.totalStaffCP_WithMorale + "");
        emotionalText.text = (StatManager.Memory_CP_Total + "");
        TaskTotalText.text = (StatManager.Task_CP_Total + "");

        //main CP
        stressText.text = (StatManager.maxStress + "");
        CortexPowerText.text = (StatManager.CortexPowerString + "");
    }

    /// <summary>
    /// Same assignments as Start; call it after the stats change, since otherwise the texts are set
    /// only once.
    /// </summary>
    public void UpdateStats(){
        physicalText.text = (StatManager.Department_CP_Total + "");
        mentalText.text = (StaffManager.totalStaffCP_WithMorale + "");
        emotionalText.text = (StatManager.Memory_CP_Total + "");
        TaskTotalText.text = (StatManager.Task_CP_Total + "");
        stressText.text = (StatManager.maxStress + "");
        CortexPowerText.text = (StatManager.CortexPowerString + "");
    }

    public void BrainDiagnosticsClicked(){
        BrainDiagnostics.SetActive(true);
    }

    /// <summary>
    /// The two panels are switched as a pair so that only one is visible.
    /// </summary>
    public void CP_ValuesClicked(){
        MainDiagStats.SetActive(false);
        AllCPValues.SetActive(true);
    }

    public void MainDiagStatsClicked(){
        MainDiagStats.SetActive(true);
        AllCPValues.SetActive(false);
    }

    public void CP_Score_Hover(){
        // Hover keeps green 162 and blue 198 and raises red to 118 at full alpha; exit restores
        // red 56 at alpha 210.
        CortexPowerText.color = new Color32(118, 162, 198, 255);
    }
    
    public void CP_Score_Exit(){
        CortexPowerText.color = new Color32(56, 162, 198, 210);
    }
}
