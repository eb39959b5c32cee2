using UnityEngine;
using UnityEngine.UI;
using DrabeLia.Localization;

namespace Resources2DDL
{
	/// <summary>
	/// Handles the new day display UI element that appears on wakeup.
	/// </summary>
	public class NewDayDisplay : MonoBehaviour
	{
	    public Text Day;
	    public Text Time;

	    public GameObject GM_Bonus;

		void Start ()
		{
		    // The bonus marker shows only for a positive duration, and is decided once when the
		    // display starts.
		    if(StatManager.GM_Multiplier_duration > 0)
		    {
		        GM_Bonus.SetActive(true);
		    }
		    else
		    {
		        GM_Bonus.SetActive(false);
		    }
		}

		void Update ()
		{
		    // Refreshed every frame; a null string shows as empty text.
		    Day.text = TimeManager.DayOfTheWeek??"";
		    Time.text = TimeManager.TimeString??"";
		}
		
	}
}
