/*
 * Shows the shift start and end banner. CallShiftStart and CallShiftEnd set localized text, shift
 * flags and stats. DisplayShiftNotification then plays a sound, fires the banner animation and
 * locks the task screen.
 */
using UnityEngine;
using UnityEngine.UI;
using DrabeLia.UI;

public class ShiftNotifier : MonoBehaviour
{
    public LocalizedText ShiftText;
    public GameObject ShiftDisplay;
    private Animator ShiftAni;

    public static bool lockTaskScreen = false;
    public static bool ShiftStart = false;
    public static bool ShiftEnd = false;

    public LocalizedText BedTimeBonuses;

    void Awake()
    {
        ShiftAni = ShiftDisplay.GetComponent<Animator>();
    }


    public void CallShiftStart ()
    {
        ShiftStart = true;
        ShiftText.LocalizationId = "Shift_Notifier_Begin";
        StatManager.ShiftOver = false;
        StatManager.ShiftInProgress = true;
        DisplayShiftNotification();

    }

    public void CallShiftEnd()
    {
        ShiftText.LocalizationId = "Shift_Notifier_End";
        ShiftEnd = true;

        // At timeCounter 21 the early message shows and stress drops by 10. At 22, or 23 with
        // LateBedTimeAvailable, the bonus text is cleared. At 23 without it, the late message
        // shows and stress rises by 20. Any other value leaves BedTimeBonuses as it was.
        if (TimeManager.timeCounter == 21)
        {
            BedTimeBonuses.LocalizationId = "Shift_Notifier_Early";
            StatManager.stress -= 10;
        }

        if ((TimeManager.timeCounter == 22) || (TimeManager.timeCounter == 23 && StatManager.LateBedTimeAvailable))
        {
            BedTimeBonuses.LocalizationId = "";
            BedTimeBonuses.text = "";
        }

        if (TimeManager.timeCounter == 23 && StatManager.LateBedTimeAvailable == false)
        {
            BedTimeBonuses.LocalizationId = "Shift_Notifier_Late";
            StatManager.stress += 20;
        }
        
        DisplayShiftNotification();
        StatManager.ShiftOver = true;
    }


    public void DisplayShiftNotification()
    {
        if (ShiftStart == true)
        {
            GameObject.Find("BeginShift").GetComponent<AudioSource>().Play();
        }

        if (ShiftEnd == true)
        {
            GetComponent<AudioSource>().Play();
        }

        // Both flags are cleared after choosing the sound, so callers must set ShiftStart or
        // ShiftEnd before calling for the matching sound to play.
        ShiftStart = false;
        ShiftEnd = false;
        ShiftAni.SetTrigger("TaskAppear");
        lockTaskScreen = true;
    }
}
