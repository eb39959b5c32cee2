/*
 * Handles summoning and dismissing a staff character: a spawn is scheduled on a timer rather than
 * done immediately. Summon, or one of the two routine breakers, records a staff number in shared
 * static state, shows the dialogue, raises the screen lock and starts the timer. Update then
 * instantiates the male or female prefab, depending on which fixed set the number belongs to.
 * DismissStaff uses the same number sets to find the spawned clone by name, dismiss it and restore
 * the screen.
 */
using UnityEngine;
using DrabeLia.Localization;
using DrabeLia.Core;
using DrabeLia.UI;
using Resources2DDL;

public class SummonStaffManager : MonoBehaviour {

	public GameObject MaleStaff;
	public GameObject FemaleStaff;
	public GameObject StaffDialogueManager;
	public GameObject EventSystem;

	/// <summary>
	/// Static, so it is shared by every instance. It holds the Number of the staff to spawn and
	/// decides both which prefab Update creates and which clone DismissStaff looks up.
	/// </summary>
	public static int StaffNumberToInstantiate = 0;

    private int staffNumber;
    private bool dontAllowSummon;

    /// <summary>
    /// Set by either routine breaker and cleared at the end of DismissStaff. While it is set, the
    /// spawn in Update also calls the matching breaker on the Summon Staff Dialogue object.
    /// </summary>
    public static bool TheaScene;

    public GameObject ScreenLock;

	public SummonStaffDialogueManager SUMMON_DIAG;
	public DialogueManager_Hub DIAG_HUB;
	public SetCurrentEventObject EVENT_MANAGER;

	public LocalizedText StaffName;
	public AudioClip[] staffAnnouncementsClips;
	private AudioSource staffAnnouncement;

	private bool isInstantiateTiming;
	/// <summary>
	/// Counts up in Update once timing starts, and spawning happens at 6 seconds. Summon starts it
	/// at 0, so it waits 6 seconds; the routine breakers start it at 4, so they wait 2.
	/// </summary>
	private float instantiateTimer;

	/// <summary>
	/// Runs after Awake and finds the hub by object name at scene start.
	/// </summary>
	void Start() {

		GameObject dialogueManagerHub = GameObject.Find ("DialogueManagerHub");
		DIAG_HUB = dialogueManagerHub.GetComponent<DialogueManager_Hub> ();
	}

	void Awake () {

		// Needs an AudioSource on this same object; the announcement volume is fixed at 0.6.
		staffAnnouncement = GetComponent<AudioSource>();
		staffAnnouncement.volume = 0.6f;

		EVENT_MANAGER = WI_HUD.Instance.EventSystem.GetComponent<SetCurrentEventObject>();
	}
		
	void Update () {

		if (isInstantiateTiming) {
			instantiateTimer += Time.deltaTime;
				if (instantiateTimer >= 6f) {
					// The number sets pick the prefab: these seven spawn the male staff and the
					// list below spawns the female one. A number in neither list spawns nothing,
					// but the timing still ends.
					if (StaffNumberToInstantiate == 1 ||
						StaffNumberToInstantiate == 2 ||
						StaffNumberToInstantiate == 3 ||
						StaffNumberToInstantiate == 7 ||
						StaffNumberToInstantiate == 10 ||
						StaffNumberToInstantiate == 12 ||
						StaffNumberToInstantiate == 14){
				Instantiate (MaleStaff);
				StaffManager.MaleStaffOnScreen = true;
				StaffManager.FemaleStaffOnscreen = false;
					if (TheaScene == true) {
						GameObject summonStaffDiag = GameObject.Find ("Summon Staff Dialogue");
						SUMMON_DIAG = summonStaffDiag.GetComponent<SummonStaffDialogueManager> ();
						SUMMON_DIAG.AxiomRoutineBreaker ();
					}
			}
					if (StaffNumberToInstantiate == 0 ||
						StaffNumberToInstantiate == 4 ||
						StaffNumberToInstantiate == 5 ||
						StaffNumberToInstantiate == 6 ||
						StaffNumberToInstantiate == 9 ||
						StaffNumberToInstantiate == 11 ||
						StaffNumberToInstantiate == 13){
				Instantiate (FemaleStaff);
				StaffManager.MaleStaffOnScreen = false;
				StaffManager.FemaleStaffOnscreen = true;
					if (TheaScene == true) {
						GameObject summonStaffDiag = GameObject.Find ("Summon Staff Dialogue");
						SUMMON_DIAG = summonStaffDiag.GetComponent<SummonStaffDialogueManager> ();
						SUMMON_DIAG.TheaRoutineBreaker ();
					}
			}
					// Timing stops after the check, so each summon spawns at most once.
					isInstantiateTiming = false;
					instantiateTimer = 0f;
				}
			}

		}

	public void Summon () {

	// The shared highlighted value is lowered in place and the result is used as the index. A
	// highlighted value of 3 reads Staff[2] and leaves StaffMemberHighlighted at 2.
	staffNumber = StaffManager.StaffMemberHighlighted -= 1;

		// Only staff whose Task is one of these two strings can be summoned; for anyone else the
		// method does nothing.
		if (StaffManager.Staff[staffNumber].Task == "AVAILABLE" || StaffManager.Staff[staffNumber].Task == "Staff_Job_Available") {

		StaffName.LocalizationId = StaffManager.Staff [staffNumber].Name;

		instantiateTimer = 0f;
		isInstantiateTiming = true;
		
		// The same Number goes to both staff managers and to the spawn selector, which Update
		// reads 6 seconds later.
		Staff_Male_Manager.StaffNumber = StaffManager.Staff [staffNumber].Number;
		Staff_Female_Manager.femaleStaffNumber = StaffManager.Staff [staffNumber].Number;
		SummonStaffManager.StaffNumberToInstantiate = StaffManager.Staff [staffNumber].Number;

		// Number also indexes staffAnnouncementsClips, so the array needs an entry for every
		// Number in use.
		staffAnnouncement.clip = staffAnnouncementsClips [StaffManager.Staff [staffNumber].Number];
		staffAnnouncement.Play ();

		StaffDialogueManager.GetComponent<SummonStaffDialogueManager> ().enabled = true;
			SummonStaffDialogueManager.StaffOnScreen = true;
		ScreenLock.SetActive (true);

		// Pauses game time and locks the hub's screen buttons while the staff is on screen.
		TimeManager.timeActive = false;
		DIAG_HUB.LockAllScreenButtons ();

			// With the cursor hidden, the current selection is stored before being cleared; with
			// the cursor visible, it is only cleared.
			if (OptionManager.CursorVisible == false) {
				EVENT_MANAGER.GetLastGameObjectSelected ();
			}
			EVENT_MANAGER.NullEvent ();

		
	}
	}

    /// <summary>
    /// Forces staff 6 from the female set to spawn after 2 seconds. Unlike AxiomRoutineBreaker, it
    /// leaves game time running.
    /// </summary>
    public void TheaRoutineBreaker(){

        TheaScene = true;

		instantiateTimer = 4f;
		isInstantiateTiming = true;
		DIAG_HUB.DisappearLeaveDisplay ();

        GameObject summonStaffDiag = GameObject.Find("Summon Staff Dialogue");
        SUMMON_DIAG = summonStaffDiag.GetComponent<SummonStaffDialogueManager>();

        StaffNumberToInstantiate = 6;
        Staff_Female_Manager.femaleStaffNumber = 6;
        StaffName.LocalizationId = "Staff_Name15";
		StaffDialogueManager.GetComponent<SummonStaffDialogueManager> ().enabled = true;
		SummonStaffDialogueManager.StaffOnScreen = true;
		ScreenLock.SetActive (true);

		if (OptionManager.CursorVisible == false) {
					EVENT_MANAGER.GetLastGameObjectSelected ();
					EVENT_MANAGER.NullEvent ();
				}

	}

	/// <summary>
	/// Male counterpart: it forces staff 14 with a 2-second delay and also pauses game time.
	/// </summary>
	public void AxiomRoutineBreaker(){

		TheaScene = true;

		instantiateTimer = 4f;
		isInstantiateTiming = true;
		DIAG_HUB.DisappearLeaveDisplay ();

		GameObject summonStaffDiag = GameObject.Find("Summon Staff Dialogue");
		SUMMON_DIAG = summonStaffDiag.GetComponent<SummonStaffDialogueManager>();

		StaffNumberToInstantiate = 14;
		Staff_Male_Manager.StaffNumber = 14;
		StaffName.LocalizationId = "Staff_Name1";
		StaffDialogueManager.GetComponent<SummonStaffDialogueManager> ().enabled = true;
		SummonStaffDialogueManager.StaffOnScreen = true;

		TimeManager.timeActive = false;
		ScreenLock.SetActive (true);

		if (OptionManager.CursorVisible == false) {
			EVENT_MANAGER.GetLastGameObjectSelected ();
			EVENT_MANAGER.NullEvent ();
		}
	}

	/// <summary>
	/// Finds the spawned clone by its "(Clone)" name and calls Dismiss on it, so the spawned object
	/// must carry exactly these names.
	/// </summary>
	public void DismissStaff () {
		
		if (SummonStaffManager.StaffNumberToInstantiate == 1 ||
			SummonStaffManager.StaffNumberToInstantiate == 2 ||
			SummonStaffManager.StaffNumberToInstantiate == 3 ||
			SummonStaffManager.StaffNumberToInstantiate == 7 ||
			SummonStaffManager.StaffNumberToInstantiate == 10 ||
			SummonStaffManager.StaffNumberToInstantiate == 12 ||
			SummonStaffManager.StaffNumberToInstantiate == 14) {
			
			GameObject staffMaleGameObject = GameObject.Find ("SummonedStaff(Clone)");
			Staff_Male_Manager staffMaleManagerScript = staffMaleGameObject.GetComponent<Staff_Male_Manager> ();
			staffMaleManagerScript.Dismiss ();
		}
		if (SummonStaffManager.StaffNumberToInstantiate == 0 ||
			SummonStaffManager.StaffNumberToInstantiate == 4 ||
			SummonStaffManager.StaffNumberToInstantiate == 5 ||
			SummonStaffManager.StaffNumberToInstantiate == 6 ||
			SummonStaffManager.StaffNumberToInstantiate == 9 ||
			SummonStaffManager.StaffNumberToInstantiate == 11 ||
			SummonStaffManager.StaffNumberToInstantiate == 13) {
			
			GameObject staffFemaleGameObject = GameObject.Find ("Cortex_Staff_Female(Clone)");
			Staff_Female_Manager staffFemaleManagerScript = staffFemaleGameObject.GetComponent<Staff_Female_Manager> ();
			staffFemaleManagerScript.Dismiss ();
		}

        // In the Thea scene StaffOnScreen stays set; TheaScene itself is cleared at the end of
        // this method.
        if (!TheaScene){
		SummonStaffDialogueManager.StaffOnScreen = false;

        }

		ScreenLock.SetActive (false);


		// Nav buttons are unlocked and the stored selection restored only during the finance
		// tutorial.
		if (TutorialManager.CortexFinanceTut) {
			ControlScreenManager.LockNavButtons = false;
			EVENT_MANAGER.SetLastSelected();
		}

		DIAG_HUB.EnableLeaveDisplay_SummonStaff ();


		GameObject SFX_cancel = GameObject.Find ("Cancel");		
		AudioSource staffButtonCancel = SFX_cancel.GetComponent<AudioSource> ();
		staffButtonCancel.Play ();

		TheaScene = false;

	}
		


}
