/*
 * Fills a six-day strip of day names and dates, from three days back to two ahead, plus a month
 * label, once when the component starts. Every value comes from static TimeManager state:
 * DateCounter gives today's number, DaysPassedStat picks the month and DayCounter picks the day
 * names. Neighbouring dates are offsets from today that are then wrapped by hand, and the name
 * labels come from fixed blocks keyed on DayCounter.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimelineManager : MonoBehaviour
{
	public Text TodayDay_Minus3;
	public Text TodayDate_minus3;

	public Text TodayDay_Minus2;
	public Text TodayDate_Minus2;

	public Text TodayDay_Minus1;
	public Text TodayDate_Minus1;

	public Text TodayDay;
	public Text TodayDate;

	public Text TodayDay_Plus1;
	public Text TodayDate_Plus1;

	public Text TodayDay_Plus2;
	public Text TodayDate_Plus2;

	public Text MonthText;
	
	int DayCounter; 
	int DateMinus1; 
	int DateMinus2;
	int DateMinus3;
	
	int DatePlus1; 
	int DatePlus2;
	int DatePlus3;
	
	string TimelineDay;
	
	// Use this for initialization
	void Start ()
	{
		// TodayDay falls back to an empty string when DayOfTheWeek is null; the DayCounter blocks
		// below overwrite it for values 1 to 7.
		TodayDay.text = TimeManager.DayOfTheWeek ?? "";
		TodayDate.text = TimeManager.DateCounter.ToString();
		
		// Sets the shared TimeManager.NewDay flag to true each time this view starts.
		TimeManager.NewDay = true;
		
		//------------------------------------------
		// 	THIS ONLY REALLY WORKS FOR JAN/FEB
		//------------------------------------------
		
		if (TimeManager.DaysPassedStat >= 8)
		{
			// Eight or more days passed selects February, so 7 still shows January and 8 shows
			// February.
			MonthText.text = "F E B R U A R Y";
		} else {
			MonthText.text = "J A N U A R Y";
		}
		
		
		
		// These are plain offsets from today and can leave the 1 to 31 range until the wrap checks
		// below correct them.
		DateMinus1 = TimeManager.DateCounter - 1;
		DateMinus2 = TimeManager.DateCounter - 2;
		DateMinus3 = TimeManager.DateCounter - 3;
	
		DatePlus1 = TimeManager.DateCounter + 1;
		DatePlus2 = TimeManager.DateCounter + 2;
		DatePlus3 = TimeManager.DateCounter + 3;

		
		//UPDATE the nummbers to whatever the current date is and set it plus/minus 3 days
		# region UPDATE DATE
		
		if (DatePlus1 == 32) 
		{
			// Forward overflow wraps as though the month has 31 days: with today at 31, DatePlus1
			// of 32 becomes 1 and DatePlus2 of 33 becomes 2, and 34 maps to 3 further down.
			DatePlus1 = 1;
		}
		
		if (DatePlus2 == 32)
		{
			DatePlus2 = 1;
		}

		if (DatePlus3 == 32)
		{
			DatePlus3 = 1;
		}
		
		if (DatePlus1 == 33) 
		{
			DatePlus1 = 2;
		}
		
		if (DatePlus2 == 33)
		{
			DatePlus2 = 2;
		}
		
		if (DatePlus3 == 33)
		{
			DatePlus3 = 2;
		}
		
		
		if (DatePlus1 == 34) 
		{
			DatePlus1 = 3;
		}
		
		if (DatePlus2 == 34)
		{
			DatePlus2 = 3;
		}
		
		if (DatePlus3 == 34)
		{
			DatePlus3 = 3;
		}
		
		
		
		
		
		
		
		//Minus 3 days
		if  (DateMinus1 == 0)
		{
			// Backward underflow wraps to the end of a 31-day month: with today at 1, DateMinus1
			// of 0 becomes 31, DateMinus2 of -1 becomes 30 and DateMinus3 of -2 becomes 29.
			DateMinus1 = 31; 
		}
		
		if (DateMinus2 == 0)
		{
			DateMinus2 = 31;
		}

		if  (DateMinus3 == 0)
		{
			DateMinus3 = 31; 
		}
		
		if  (DateMinus1 == -1)
		{
			DateMinus1 = 30; 
		}
		
		if (DateMinus2 == -1)
		{
			DateMinus2 = 30;
		}

		if  (DateMinus3 == -1)
		{
			DateMinus3 = 30; 
		}

		
		if  (DateMinus1 == -2)
		{
			DateMinus1 = 29; 
		}
		
		if (DateMinus2 == -2)
		{
			DateMinus2 = 29;
		}

		if  (DateMinus3 == -2)
		{
			DateMinus3 = 29; 
		}
		
		
		
		//SET THE TEXT
		TodayDate.text = TimeManager.DateCounter.ToString();
		// Each date label gets its wrapped value, three behind and two ahead of today.
		TodayDate_Minus1.text = DateMinus1.ToString();
		TodayDate_Minus2.text = DateMinus2.ToString();
		TodayDate_minus3.text = DateMinus3.ToString();
		
		TodayDate_Plus1.text = DatePlus1.ToString();
		TodayDate_Plus2.text = DatePlus2.ToString();

		# endregion
		
		
		//right aligned
		#region This is my idea of a switch, can't get it to work easier this way.
		if (TimeManager.DayCounter == 1) //if today is Tuesday
		{
			// DayCounter 1 is Tuesday and each step adds a day up to 7 for Monday; each block
			// writes all six names so neighbours wrap across the week, and any other value leaves
			// the neighbour labels unchanged.
			TodayDay.text = "TUESDAY" ;
			TodayDay_Minus1.text = "MONDAY" ;
			TodayDay_Minus2.text = "SUNDAY" ;
			TodayDay_Minus3.text = "SATURDAY" ;
			TodayDay_Plus1.text = "WEDNESDAY" ;
			TodayDay_Plus2.text = "THURSDAY" ;
		}
		
		if (TimeManager.DayCounter == 2) //if today is Wednesday
		{
			TodayDay.text = "WEDNESDAY" ;
			TodayDay_Minus1.text = "TUESDAY" ;
			TodayDay_Minus2.text = "MONDAY" ;
			TodayDay_Minus3.text = "SUNDAY" ;
			TodayDay_Plus1.text = "THURSDAY" ;
			TodayDay_Plus2.text = "FRIDAY" ;
		}
		
		if (TimeManager.DayCounter == 3) //if today is Thursday
		{
			TodayDay.text = "THURSDAY" ;
			TodayDay_Minus1.text = "WEDNESDAY" ;
			TodayDay_Minus2.text = "TUESDAY" ;
			TodayDay_Minus3.text = "MONDAY" ;
			TodayDay_Plus1.text = "FRIDAY" ;
			TodayDay_Plus2.text = "SATURDAY" ;
		}
		
		if (TimeManager.DayCounter == 4) //if today is Friday
		{
			TodayDay.text = "FRIDAY" ;
			TodayDay_Minus1.text = "THURSDAY" ;
			TodayDay_Minus2.text = "WEDNESDAY" ;
			TodayDay_Minus3.text = "TUESDAY" ;
			TodayDay_Plus1.text = "SATURDAY" ;
			TodayDay_Plus2.text = "SUNDAY" ;
		}
		
		if (TimeManager.DayCounter == 5) //if today is Saturday
		{
			TodayDay.text = "SATURDAY" ;
			TodayDay_Minus1.text = "FRIDAY" ;
			TodayDay_Minus2.text = "THURSDAY" ;
			TodayDay_Minus3.text = "WEDNESDAY" ;
			TodayDay_Plus1.text = "SUNDAY" ;
			TodayDay_Plus2.text = "MONDAY" ;
		}
		
		if (TimeManager.DayCounter == 6) //if today is Sunday
		{
			TodayDay.text = "SUNDAY" ;
			TodayDay_Minus1.text = "SATURDAY" ;
			TodayDay_Minus2.text = "FRIDAY" ;
			TodayDay_Minus3.text = "THURSDAY" ;
			TodayDay_Plus1.text = "MONDAY" ;
			TodayDay_Plus2.text = "TUESDAY" ;
		}
		
		if (TimeManager.DayCounter == 7) //if today is Monday
		{
			TodayDay.text = "MONDAY" ;
			TodayDay_Minus1.text = "SUNDAY" ;
			TodayDay_Minus2.text = "SATURDAY" ;
			TodayDay_Minus3.text = "FRIDAY" ;
			TodayDay_Plus1.text = "TUESDAY" ;
			TodayDay_Plus2.text = "WEDNESDAY" ;
		}
		#endregion
		
	}
}
