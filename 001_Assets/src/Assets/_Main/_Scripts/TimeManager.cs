using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// All state is static, so it is shared and outlives scene loads. Instance is whichever object ran
/// Awake last.
/// </summary>
public class TimeManager : MonoBehaviour 
{
	public static int timeCounter;
	
	public static string amPm;

	public static int DayCounter;
	public static int DaysPassedStat;
	public static int DateCounter;
	public static int MonthCounter;

	public static bool timeActive;
	public static string DayOfTheWeek;
	public static string TimeString;

	public static bool BootUpAnimationHasPlayed;
	public static bool Sleeping;
	
	public static bool NewDay;

	static TimeManager _Instance;
	public static TimeManager Instance {
		get {
			return _Instance;
		}
	}
	
	public TimeDisplayManager TIME_DISPLAY_MANAGER;


	void Awake()
	{
		_Instance = this;
		TIME_DISPLAY_MANAGER = TimeDisplayManager.Instance;
	}

	/// <summary>
	/// A new game starts at counter 14, shown as 2 pm, on day 1, date 24, month 1.
	/// </summary>
	public void Reset(){
		timeCounter = 14; 
		DayCounter = 1 ;
		DaysPassedStat = 0 ;
		MonthCounter = 1 ;
		DateCounter = 24 ;

		UpdateTime();
	}

	bool dontAllow;

	void OnEnable(){
		SceneManager.sceneLoaded += OnLevelFinishedLoading;
	}
	void OnDisable(){
		SceneManager.sceneLoaded -= OnLevelFinishedLoading;
	}

	void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode){
		UpdateTime();
	}

	/// <summary>
	/// In scenes outside this list UpdateTime also runs from OnLevelFinishedLoading. A second run
	/// gives the same result because the counters are already wrapped.
	/// </summary>
	void OnLevelWasLoaded()
	{
		if(SceneManager.GetActiveScene().name == "1_MainMenu" || 
			SceneManager.GetActiveScene().name == "4_ChapterScreen" || 
			SceneManager.GetActiveScene().name == "5a_MemoryBankRepaired" || 
			SceneManager.GetActiveScene().name == "7_NewDayTransition" || 
			SceneManager.GetActiveScene().name == "2_SaveInfoScreen" || 
			SceneManager.GetActiveScene().name == "8_Credits"){

			dontAllow = true;
		}else{
			dontAllow = false;
		}
		//dontAllow by default is false, be sure to turn dontAllow to true if there is a scene
		//that you do not want UpdateTime() to run in.
		if (!dontAllow)
		{
			UpdateTime();
			WI_HUD.Instance.RennovationManager.UpdateConstruction();
		}
	}
	
	
	/// <summary>
	/// Nothing here moves time forward. It wraps counters past their end and derives the strings
	/// from them.
	/// </summary>
	public void UpdateTime()
	{
		if (DateCounter == 31)
		{
			DateCounter = 1; //Go to Feb on the caledar	
		}

		
		
		{
			// Counter 1..24 maps to a 12-hour label, so 13 and 1 both give "1". Sleeping turns on
			// at 24 and off at 1. A counter of 0 or above 25 leaves TimeString as it was.
			if (timeCounter == 1)
			{
				TimeString = "1"; 
				Sleeping = false;
			}
			if (timeCounter == 2)
			{
				TimeString = "2";
			}
			if (timeCounter == 3)
			{
				TimeString = "3";
			}
			if (timeCounter == 4)
			{
				TimeString = "4";
			}
			if (timeCounter == 5)
			{
				TimeString = "5";
			}
			if (timeCounter == 6)
			{
				TimeString = "6";
			}
			if (timeCounter == 7)
			{
				TimeString = "7";
			}
			if (timeCounter == 8)
			{
				TimeString = "8";
			}
			if (timeCounter == 9)
			{
				TimeString = "9";
			}
			if (timeCounter == 10)
			{
				TimeString = "10";
			}
			if (timeCounter == 11)
			{
				TimeString = "11";
			}
			if (timeCounter == 12)
			{
				TimeString = "12";
			}
			
			if (timeCounter == 13)
			{
				TimeString = "1";   
			}
			if (timeCounter == 14)
			{
				TimeString = "2";
			}
			if (timeCounter == 15)
			{
				TimeString = "3";
			}
			if (timeCounter == 16)
			{
				TimeString = "4";
			}
			if (timeCounter == 17)
			{
				TimeString = "5";
			}
			if (timeCounter == 18)
			{
				TimeString = "6";
			}
			if (timeCounter == 19)
			{
				TimeString = "7";
			}
			if (timeCounter == 20)
			{
				TimeString = "8";
			}
			if (timeCounter == 21)
			{
				TimeString = "9";
			}
			if (timeCounter == 22)
			{
				TimeString = "10";
			}
			if (timeCounter == 23)
			{
				TimeString = "11";
			}
			if (timeCounter == 24)
			{
				TimeString = "12"; 
				Sleeping = true;  //if the clock is currently between these numbers, sleeping = true for ted so he goes to sleep earlier.
			}
			if (timeCounter == 25) //reset the time counter once it reaches 25
			{
				timeCounter = 1;
				TimeString = "1";
				Sleeping = false;
			}
		}
		
		
		
		// This reads the counter after the wrap: 0..11 is am and 12..24 is pm, so 14 reads "2 pm"
		// and 24 reads "12 pm".
		if (timeCounter >= 0 && timeCounter < 12)
		{
			amPm  = "am";
		}else{
			amPm  = "pm";
		}
		
		
		// The wrap from 8 to 1 comes after these checks, so a call made with 8 keeps the previous
		// DayOfTheWeek. Monday appears on the next call.
		if (DayCounter == 1)
		{
			DayOfTheWeek = "M O N D A Y " ;
		}
		
		if (DayCounter == 2)
		{
			DayOfTheWeek = "T U E S D A Y " ;
		}
		if (DayCounter == 3) //Weds - Introduction to OTG
		{
			DayOfTheWeek = "W E D N E S D A Y " ;
			
			if (timeCounter == 1)
			{
				CharacterDialogueManager.GameStage = 3;
			}
		}
		if (DayCounter == 4) //Thursday - Host Introduces the Task system
		{
			DayOfTheWeek = "T H U R S D A Y" ;
		}
		
		if (DayCounter == 5)
		{
			DayOfTheWeek = "F R I D A Y " ;
		}
		
		if (DayCounter == 6)
		{
			DayOfTheWeek = "S A T U R D A Y " ;
		}
		
		if (DayCounter == 7)
		{
			DayOfTheWeek = "S U N D A Y " ;
		}
		
		if (DayCounter == 8) //Week resets 8 days, repeats the 7 day cycle
		{
			DayCounter = 1 ;
		}
		
		
		// Month 2 is set when DaysPassedStat is exactly 8; nothing here sets it back.
		if (DaysPassedStat == 8)
		{
			MonthCounter = 2;
		}

		}
}
