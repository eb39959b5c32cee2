/*
 * Animates a displayed CP value counting up from StatManager.CortexPower toward that value plus
 * StatManager.TaskCP_Value, then adds the pending task and department values to their totals and
 * zeroes them. Start finds the score display and staff manager by name and calls
 * UpdateCPBeforeValues, which sets both static bounds and starts the coroutine. Update writes the
 * current value to the text each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CP_Value_CountUp : MonoBehaviour
{
    #region Components
    public SPDisplay SP_DISPLAY;

    public StaffManager STAFF_MANAGER;
    #endregion

    #region Bools
    private bool allowCountUp;
    #endregion

    #region Text

    public Text CP_Value;


    #endregion

    #region Floats

    public static float CPBeforeTaskComplete;

    public static float CPAfterTaskComplete;

    #endregion



    void Awake()
    {
        allowCountUp = false;
        CPBeforeTaskComplete = StatManager.CortexPower;
        CPAfterTaskComplete = CPBeforeTaskComplete + StatManager.TaskCP_Value;
    }

    void Start()
    {
        GameObject ScoreDisplayObject = GameObject.Find("SCORE DISPLAY");
        SP_DISPLAY = ScoreDisplayObject.GetComponent<SPDisplay>();
        GameObject StaffManagerObject = GameObject.Find("StaffManager");
        STAFF_MANAGER = StaffManagerObject.GetComponent<StaffManager>();
        allowCountUp = false;
        UpdateCPBeforeValues();
    }

    void Update()
    {
        CP_Value.text = CPBeforeTaskComplete.ToString("00.0");
    }

    public void UpdateCPBeforeValues()
    {
        CPBeforeTaskComplete = StatManager.CortexPower;
        CPAfterTaskComplete = CPBeforeTaskComplete + StatManager.TaskCP_Value;
        // StartCoroutine runs the body up to its first yield at once. When called from Start,
        // allowCountUp is still false at that point, so the first pass takes the else branch.
        // Counting begins on the next frame, since CPAfterTaskComplete was already computed.
        StartCoroutine(AnimateCPIncrease());
        allowCountUp = true;
    }

    IEnumerator AnimateCPIncrease()
    {
        while(true)
        {
            if(CPBeforeTaskComplete < CPAfterTaskComplete && allowCountUp == true)
            {
                // Steps of 0.10001 every 0.06 s: from 10 toward 11 this takes about ten steps,
                // roughly 0.6 s.
                CPBeforeTaskComplete += 0.10001f;
                yield return new WaitForSeconds(0.06f);
            }
            else
            {
                // Runs every frame once the target is reached. The pending values are zeroed
                // below, so later frames add nothing until something sets them again.
                StatManager.Task_CP_Total += StatManager.AddTasksValue;
                StatManager.Department_CP_Total += StatManager.Department_CP_Value;
                STAFF_MANAGER.UpdateStaffCPValues();
                StatManager.TaskCP_Value = 0;
                StatManager.Department_CP_Value = 0;
                StatManager.Staff_CP_Value = 0;
                StatManager.AddTasksValue = 0;
                SP_DISPLAY.UpdateScoreDisplay();
                yield return null;
            }
        }
    }
}
