using UnityEngine;

/// <summary>
/// Tutorial state lives in static fields. It survives scene loads for the whole run and is shared
/// by every instance.
/// </summary>
public class TutorialManager : MonoBehaviour 
{
	public static bool CortexOverviewTut; //set to true after this is shown to player
	public static bool CortexOverviewTutSkip;
	
	public static bool CortexControlTut; //set to true after this is shown to player
	public static bool CortexStaffTut; //set to true after this is shown to player
	public static bool CortexFinanceTut; //set to true after this is shown to player
	public static bool CortexRandDTut; //set to true after this is shown to player
	public static bool CortexRandDTut2; //set to true after this is shown to player
	
	public static bool ActivityTut; //triggerd to true on activity screen
	public static bool MemoryTut;  //triggered when Ted sleeps
	public static bool GoalsTut; //triggered when user opens Goals overlay
	public static bool LiveViewTut; //triggered the first time enter LVS
	public static bool FastTravelTut; //triggered when go back to ram
	public static bool FinanceUnlock; //triggered when user completes first task of the day.
	public static bool FinanceUnlock2; //triggered when user does something, so I can tell the diff from task pre and post completion
	public static bool DecorUnlock; //triggered when player views memory bank on last day of chapter.  
	public static bool AssignToRnD_Tut;
	
	public static bool EnoughGM_ForMemoryBank;
	static TutorialManager TUTORIAL_MANAGER;
	
	public static bool NewStaffTrigger;
	public static bool Task1Complete;

	/// <summary>
	/// If several exist, the last one to wake is the one kept.
	/// </summary>
	void Awake(){ 
		TUTORIAL_MANAGER = this; 
	}

	/// <summary>
	/// Unity's editor also calls Reset when the component is added or reset in the Inspector, which
	/// clears these statics then as well.
	/// </summary>
	public void Reset(){
		CortexOverviewTut = false;
		CortexOverviewTutSkip = false;
		
		CortexControlTut = false;
		CortexStaffTut = false;
		CortexFinanceTut = false;
		CortexRandDTut = false;
		CortexRandDTut2 = false;
		
		ActivityTut = false;
		MemoryTut = false;
		GoalsTut = false;
		LiveViewTut = false;
		FastTravelTut = false;
		FinanceUnlock = false;
		FinanceUnlock2 = false;
		DecorUnlock = false;
		AssignToRnD_Tut  = false;
		
		EnoughGM_ForMemoryBank = false;

		NewStaffTrigger= false;
	}
}
