using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HUD clock (on "TIME DISPLAY"): shows TimeManager's hour, e.g. "2pm".
/// </summary>
public class TimeDisplayManager : MonoBehaviour
{
    public static TimeDisplayManager Instance { get; private set; }

    public Text TimeText;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        UpdateTimeDisplay();
    }

    public void UpdateTimeDisplay()
    {
        TimeText.text = TimeManager.TimeString + TimeManager.amPm;
    }
}
