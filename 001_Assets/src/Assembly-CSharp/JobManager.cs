/*
 * Holds the game's room-repair and task progress as public static state, which lives for the whole
 * run and survives scene loads, so scene scripts such as InteractStaff read it directly without
 * needing an instance. Two serializable record types describe open and finished tasks, and five
 * static lists hold task records and job strings. Most progress is a run of boolean flags per
 * repair or numbered task, often paired with a matching trigger flag, plus two integer counters.
 * Static initializers run only once, so only Reset returns all of this to its starting values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class JobManager : MonoBehaviour
{
	/// <summary>
	/// Record for a task that is still open; [Serializable] lets Unity's serializer, including the
	/// Inspector and JsonUtility, read and write its public fields.
	/// </summary>
	[Serializable]
	public class TaskData
	{
		public string Name;

		public string AssignName;

		public int Number;

		public string Description;

		public bool Delegate;

		public bool ResearchTask;

		public bool Assigned;

		public int RepairTime;

		public string Rewards;
	}

	/// <summary>
	/// Narrower record for finished tasks: it has TaskData's Name, Number, Description and Rewards
	/// fields but no assignment, delegation, research or repair-time data.
	/// </summary>
	[Serializable]
	public class CompletedTaskData
	{
		public string Name;

		public int Number;

		public string Description;

		public string Rewards;
	}

	/// <summary>
	/// Every static flag in this class starts false, and Reset puts each one back to false.
	/// </summary>
	public static bool RepairServerRoom = false;

	public static bool RepairServerRoomComplete = false;

	public static bool RepairRandD = false;

	public static bool RepairRandDTrigger = false;

	public static bool RepairRandDComplete = false;

	/// <summary>
	/// InteractStaff keeps staff standing in 6_RightHemisphereTop while
	/// RennovationManager.RandDFixed is true and this flag is still false.
	/// </summary>
	public static bool RepairRandDCompleteTrigger = false;

	public static bool RepairStaffRoom = false;

	public static bool RepairStaffRoomTrigger = false;

	public static bool RepairStaffRoomComplete = false;

	public static bool RepairStaffRoomCompleteTrigger = false;

	/// <summary>
	/// InteractStaff keeps 6_Atrium staff standing while RennovationManager.BarReady is true and
	/// this flag is still false.
	/// </summary>
	public static bool RepairReverieBar = false;

	public static bool RepairReverieBarTrigger = false;

	public static bool RepairReverieBarComplete = false;

	public static bool RepairReverieBarCompleteTrigger = false;

	public static bool RepairDreamTheatre = false;

	public static bool RepairDreamTheatreTrigger = false;

	public static bool RepairDreamTheatreComplete = false;

	public static bool RepairDreamTheatreCompleteTrigger = false;

	public static bool RepairRestrooms = false;

	public static bool RepairRestroomsTrigger = false;

	public static bool RepairRestroomsComplete = false;

	public static bool RepairRestroomsCompleteTrigger = false;

	public static bool RepairImaginarium = false;

	public static bool RepairImaginariumTrigger = false;

	public static bool RepairImaginariumComplete = false;

	public static bool RepairImaginariumCompleteTrigger = false;

	/// <summary>
	/// The atrium, hemisphere and living-quarters repairs have three flags each, with no
	/// CompleteTrigger counterpart like the rooms above.
	/// </summary>
	public static bool RepairAtriumTop = false;

	public static bool RepairAtriumTopComplete = false;

	public static bool RepairAtriumTopTrigger = false;

	public static bool RepairRightHemTop = false;

	public static bool RepairRightHemTopComplete = false;

	public static bool RepairRightHemTopTrigger = false;

	public static bool RepairLeftHemTop = false;

	public static bool RepairLeftHemTopComplete = false;

	public static bool RepairLeftHemTopTrigger = false;

	public static bool RepairAtriumBottom = false;

	public static bool RepairAtriuMBottomComplete = false;

	public static bool RepairAtriumBottomTrigger = false;

	public static bool RepairRightHemBottom = false;

	public static bool RepairRIghtHemBottomComplete = false;

	public static bool RepairRightHemBottomTrigger = false;

	public static bool RepairLivingQuarters = false;

	public static bool RepairLivingQuartersComplete = false;

	public static bool RepairLivingQuartersTrigger = false;

	/// <summary>
	/// InteractStaff sends staff in 6_RightHemisphereTop walking left only when this is true and
	/// TimeManager.DaysPassedStat is non-zero.
	/// </summary>
	public static bool MemoryBankVisited = false;

	/// <summary>
	/// Each numbered task has a _started flag, a StartTrigger, a _complete flag and a
	/// CompleteTrigger; some tasks add intermediate step flags or counters between them.
	/// </summary>
	public static bool t001_RecruitmentDrive_started = false;

	public static bool t001_StartTrigger = false;

	public static bool t001_RecruitmentDrive_complete = false;

	public static bool t001_CompleteTrigger = false;

	public static bool t002_TidyPlaceTidyMind_started = false;

	public static bool t002_StartTrigger = false;

	public static bool t002_TidyPlaceTidyMind_complete = false;

	public static bool t002_CompleteTrigger = false;

	public static bool t003_CorpseCorrection_started = false;

	public static bool t003_StartTrigger = false;

	/// <summary>
	/// InteractStaff keeps 6_Atrium staff standing while this is true and
	/// t003_CorpseCorrection_complete is still false.
	/// </summary>
	public static bool t003_ClearedButNotComplete = false;

	public static bool t003_ClearedButNotCompleteTrigger = false;

	public static bool t003_StaffSpokenTo = false;

	public static bool t003_CorpseCorrection_complete = false;

	public static bool t003_CompleteTrigger = false;

	public static bool t004_YouRaiseMeUp_started = false;

	public static bool t004_StartTrigger = false;

	public static bool t004_YouRaiseMeUp_complete = false;

	public static bool t004_CompleteTrigger = false;

	public static bool t005_TeamBuilding_started = false;

	public static bool t005_StartTrigger = false;

	/// <summary>
	/// Integer counter rather than a flag; it starts at 0 and Reset sets it back to 0.
	/// </summary>
	public static int t005_NumberOfStaffSpokenTo = 0;

	public static bool t005_TeamBuilding_complete = false;

	public static bool t005_CompleteTrigger = false;

	public static bool t006_PestControl_started = false;

	public static bool t006_StartTrigger = false;

	public static bool t006_PestControl_complete = false;

	public static bool t006_CompleteTrigger = false;

	public static bool t007_PickMeUp_started = false;

	public static bool t007_StartTrigger = false;

	public static bool t007_TheaSpokenTo = false;

	public static bool t007_CoffeeMachineInstalled = false;

	public static bool t007_CoffeeMachineInstalledTrigger = false;

	public static bool t007_PickMeUp_complete = false;

	public static bool t007_CompleteTrigger = false;

	public static bool t008_Concentrate_started = false;

	public static bool t008_StartTrigger = false;

	public static bool t008_ScoreAchieved = false;

	public static bool t008_Concentrate_complete = false;

	public static bool t008_CompleteTrigger = false;

	public static bool t009_WhoDrewTheDicks_started = false;

	public static bool t009_StartTrigger = false;

	public static bool t009_WhoDrewTheDicks_complete = false;

	public static bool t009_CompleteTrigger = false;

	public static bool t010_DisciplanryMeasures_started = false;

	public static bool t010_StartTrigger = false;

	public static bool t010_DisciplanryMeasures_complete = false;

	public static bool t010_CompleteTrigger = false;

	public static bool t011_BlowingOffSteam_started = false;

	public static bool t011_StartTrigger = false;

	public static bool t011_BlowOffSteamUpdated = false;

	public static bool t011_BlowOffSteamUpdated_trigger = false;

	public static bool t011_BlowOffSteamUpdated2 = false;

	public static bool t011_BlowOffSteamUpdated2_trigger = false;

	public static bool t011_BlowOffSteamUpdated3 = false;

	public static bool t011_BlowingOffSteam_GoToBed = false;

	public static bool t011_BlowingOffSteam_GoToBed_Trigger = false;

	public static int t011_NumberOfStaffSpokenTo = 0;

	public static bool t011_BlowingOffSteam_complete = false;

	public static bool t011_CompleteTrigger = false;

	public static bool t012_ClearTheClots_started = false;

	public static bool t012_StartTrigger = false;

	public static bool t012_ClearedButNotComplete = false;

	public static bool t012_ClearTheClots_complete = false;

	public static bool t012_CompleteTrigger = false;

	public static bool t013_RecruitmentDrive2_started = false;

	public static bool t013_StartTrigger = false;

	public static bool t013_RecruitmentDrive2_complete = false;

	public static bool t013_CompleteTrigger = false;

	public static bool t014_APresentForTeddy_started = false;

	public static bool t014_StartTrigger = false;

	/// <summary>
	/// Task 14 carries a second start flag and trigger pair for its second phase.
	/// </summary>
	public static bool t014_APresentForTeddyPhase2_started = false;

	public static bool t014_StartTrigger2 = false;

	public static bool t014_TheaSpokenTo = false;

	public static bool t014_TheaSpokenToTrigger = false;

	public static bool t014_APresentForTeddy_complete = false;

	public static bool t014_CompleteTrigger = false;

	public static bool t015_MemoryLane_started = false;

	public static bool t015_StartTrigger = false;

	public static bool t015_MemoryLane_complete = false;

	public static bool t015_CompleteTrigger = false;

	public static bool t016_GoodIdea_started = false;

	public static bool t016_StartTrigger = false;

	public static bool t016_GoodIdea_complete = false;

	public static bool t016_CompleteTrigger = false;

	public static bool BarTask1 = false;

	public static bool BarTask1_COMPLETE = false;

	public static bool RandDTasksAdded = false;

	/// <summary>
	/// Has no initializer, so it begins at the int default of 0; Reset sets it back to 0.
	/// </summary>
	public static int NumberOfJobsAvailable;

	/// <summary>
	/// These lists are shared by every scene; all code that reads a list field gets the same
	/// instance until Reset assigns new ones.
	/// </summary>
	public static List<TaskData> Tasks = new List<TaskData>();

	public static List<CompletedTaskData> CompletedTasks = new List<CompletedTaskData>();

	public static List<string> JobList = new List<string>();

	public static List<string> JobDescriptionList = new List<string>();

	/// <summary>
	/// JobWindowDisplay reads the Count when it starts: two or more entries show the job navigation
	/// buttons, and fewer hide them.
	/// </summary>
	public static List<string> StaffJobList = new List<string>();

	/// <summary>
	/// An instance method that only touches static fields, so calling it on any JobManager
	/// component resets the state for everyone: lists are emptied and replaced, flags go to false
	/// and counters to 0. Unity also calls a method named Reset in the editor when the component is
	/// first added or reset from the Inspector.
	/// </summary>
	public void Reset()
	{
		// Clearing first means code that still holds the old list references sees them empty
		// instead of keeping stale entries.
		Tasks.Clear();
		CompletedTasks.Clear();
		JobList.Clear();
		JobDescriptionList.Clear();
		StaffJobList.Clear();

		// New instances replace the cleared ones, so a reference cached before Reset stays on the
		// old empty list and never sees entries added afterwards.
		Tasks = new List<TaskData>();
		CompletedTasks = new List<CompletedTaskData>();
		JobList = new List<string>();
		JobDescriptionList = new List<string>();
		StaffJobList = new List<string>();

		// This block follows the field declarations in order. A static field added above must also
		// be added here, or it keeps its value across a Reset.
		RepairServerRoom = false;

		RepairServerRoomComplete = false;

		RepairRandD = false;

		RepairRandDTrigger = false;

		RepairRandDComplete = false;

		RepairRandDCompleteTrigger = false;

		RepairStaffRoom = false;

		RepairStaffRoomTrigger = false;

		RepairStaffRoomComplete = false;

		RepairStaffRoomCompleteTrigger = false;

		RepairReverieBar = false;

		RepairReverieBarTrigger = false;

		RepairReverieBarComplete = false;

		RepairReverieBarCompleteTrigger = false;

		RepairDreamTheatre = false;

		RepairDreamTheatreTrigger = false;

		RepairDreamTheatreComplete = false;

		RepairDreamTheatreCompleteTrigger = false;

		RepairRestrooms = false;

		RepairRestroomsTrigger = false;

		RepairRestroomsComplete = false;

		RepairRestroomsCompleteTrigger = false;

		RepairImaginarium = false;

		RepairImaginariumTrigger = false;

		RepairImaginariumComplete = false;

		RepairImaginariumCompleteTrigger = false;

		RepairAtriumTop = false;

		RepairAtriumTopComplete = false;

		RepairAtriumTopTrigger = false;

		RepairRightHemTop = false;

		RepairRightHemTopComplete = false;

		RepairRightHemTopTrigger = false;

		RepairLeftHemTop = false;

		RepairLeftHemTopComplete = false;

		RepairLeftHemTopTrigger = false;

		RepairAtriumBottom = false;

		RepairAtriuMBottomComplete = false;

		RepairAtriumBottomTrigger = false;

		RepairRightHemBottom = false;

		RepairRIghtHemBottomComplete = false;

		RepairRightHemBottomTrigger = false;

		RepairLivingQuarters = false;

		RepairLivingQuartersComplete = false;

		RepairLivingQuartersTrigger = false;

		MemoryBankVisited = false;

		t001_RecruitmentDrive_started = false;

		t001_StartTrigger = false;

		t001_RecruitmentDrive_complete = false;

		t001_CompleteTrigger = false;

		t002_TidyPlaceTidyMind_started = false;

		t002_StartTrigger = false;

		t002_TidyPlaceTidyMind_complete = false;

		t002_CompleteTrigger = false;

		t003_CorpseCorrection_started = false;

		t003_StartTrigger = false;

		t003_ClearedButNotComplete = false;

		t003_ClearedButNotCompleteTrigger = false;

		t003_StaffSpokenTo = false;

		t003_CorpseCorrection_complete = false;

		t003_CompleteTrigger = false;

		t004_YouRaiseMeUp_started = false;

		t004_StartTrigger = false;

		t004_YouRaiseMeUp_complete = false;

		t004_CompleteTrigger = false;

		t005_TeamBuilding_started = false;

		t005_StartTrigger = false;

		t005_NumberOfStaffSpokenTo = 0;

		t005_TeamBuilding_complete = false;

		t005_CompleteTrigger = false;

		t006_PestControl_started = false;

		t006_StartTrigger = false;

		t006_PestControl_complete = false;

		t006_CompleteTrigger = false;

		t007_PickMeUp_started = false;

		t007_StartTrigger = false;

		t007_TheaSpokenTo = false;

		t007_CoffeeMachineInstalled = false;

		t007_CoffeeMachineInstalledTrigger = false;

		t007_PickMeUp_complete = false;

		t007_CompleteTrigger = false;

		t008_Concentrate_started = false;

		t008_StartTrigger = false;

		t008_ScoreAchieved = false;

		t008_Concentrate_complete = false;

		t008_CompleteTrigger = false;

		t009_WhoDrewTheDicks_started = false;

		t009_StartTrigger = false;

		t009_WhoDrewTheDicks_complete = false;

		t009_CompleteTrigger = false;

		t010_DisciplanryMeasures_started = false;

		t010_StartTrigger = false;

		t010_DisciplanryMeasures_complete = false;

		t010_CompleteTrigger = false;

		t011_BlowingOffSteam_started = false;

		t011_StartTrigger = false;

		t011_BlowOffSteamUpdated = false;

		t011_BlowOffSteamUpdated_trigger = false;

		t011_BlowOffSteamUpdated2 = false;

		t011_BlowOffSteamUpdated2_trigger = false;

		t011_BlowOffSteamUpdated3 = false;

		t011_BlowingOffSteam_GoToBed = false;

		t011_BlowingOffSteam_GoToBed_Trigger = false;

		t011_NumberOfStaffSpokenTo = 0;

		t011_BlowingOffSteam_complete = false;

		t011_CompleteTrigger = false;

		t012_ClearTheClots_started = false;

		t012_StartTrigger = false;

		t012_ClearedButNotComplete = false;

		t012_ClearTheClots_complete = false;

		t012_CompleteTrigger = false;

		t013_RecruitmentDrive2_started = false;

		t013_StartTrigger = false;

		t013_RecruitmentDrive2_complete = false;

		t013_CompleteTrigger = false;

		t014_APresentForTeddy_started = false;

		t014_StartTrigger = false;

		t014_APresentForTeddyPhase2_started = false;

		t014_StartTrigger2 = false;

		t014_TheaSpokenTo = false;

		t014_TheaSpokenToTrigger = false;

		t014_APresentForTeddy_complete = false;

		t014_CompleteTrigger = false;

		t015_MemoryLane_started = false;

		t015_StartTrigger = false;

		t015_MemoryLane_complete = false;

		t015_CompleteTrigger = false;

		t016_GoodIdea_started = false;

		t016_StartTrigger = false;

		t016_GoodIdea_complete = false;

		t016_CompleteTrigger = false;

		BarTask1 = false;

		BarTask1_COMPLETE = false;

		RandDTasksAdded = false;

		NumberOfJobsAvailable = 0;
	}
}
