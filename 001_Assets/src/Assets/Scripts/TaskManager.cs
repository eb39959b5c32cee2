/*
 * Drives the task notifications, the full-screen task-complete sequence and the two task lists
 * shown on the tablet. Each frame, Update polls static progress flags held by other managers, and
 * every branch pairs a condition with its own trigger flag so that it runs once. A branch sets
 * localization keys on the shared labels, adds entries to JobManager.Tasks or moves them to
 * JobManager.CompletedTasks, and then shows either the banner through DisplayTask or the complete
 * screen through DisplayTaskComplete. OnLevelWasLoaded resets per-scene state and queues one-shot
 * tutorial notices, and the timer at the end of Update shows them after a delay. The sound flags
 * are set before a display call, and that call clears them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DrabeLia.Localization;
using DrabeLia.UI;
using DrabeLia.Save;
using DrabeLia.Core;

using InControl;


/// <summary>
/// Script script holds details about active tasks
/// Manages how to display on Ted's tablet
/// </summary>
public class TaskManager : MonoBehaviour 
{
	/// <summary>
	/// Read only in Awake, where its TedWalking and OverworldManager components are cached. If this
	/// is unassigned, both stay null and the movement lock during the complete screen is skipped.
	/// </summary>
	public GameObject Ted; //connecting to Ted's parent object so the script isn't on it
	/// <summary>
	/// The tab handlers show ActiveTasks and CompletedTasks one at a time. TaskDisplay carries the
	/// Animator that plays the banner through its TaskAppear trigger.
	/// </summary>
	public GameObject ActiveTasks, CompletedTasks, TaskDisplay; //To launch task information
	/// <summary>
	/// Activated at the reward step of the complete screen. Nothing in this class deactivates it
	/// again.
	/// </summary>
	public GameObject CPValue; //for displaying CP value
	/// <summary>
	/// The shared banner title. Nearly every branch in Update writes its key here, so when two
	/// branches fire in the same frame, the later branch's key is the one left. It is hidden
	/// whenever a gamepad tutorial prompt is shown.
	/// </summary>
	public LocalizedText TaskTitle; //Task name
    /// <summary>
    /// Title keys for the complete screen. Completion branches set TaskTitleComplete to the task's
    /// title key and TaskTitle_complete to the completed caption.
    /// </summary>
    public LocalizedText TaskTitleComplete;
    public LocalizedText TaskTitle_complete;

    /// <summary>
    /// Start and every level load cache its Animator into TaskCompleteAni. Several completion
    /// branches also activate this object before they call DisplayTaskComplete.
    /// </summary>
    public GameObject TaskCompleteScreen;
	private Animator TaskCompleteAni;
	public GameObject TaskCompleteText;
	/// <summary>
	/// Static, so other scripts can read it. It is true from DisplayTaskComplete until the second
	/// confirm press closes the screen, and it is forced false on each level load. While it is
	/// true, Update blocks walking, reads confirm input and keeps the camera blur on.
	/// </summary>
	public static bool TaskCompleteScreenActive;

	public Text TaskDescription;

    /// <summary>
    /// The small heading above the title that marks the kind of notice. Each branch picks it by
    /// key: new, updated, completed, information, item found, staff update or research.
    /// </summary>
    public LocalizedText NewTaskorTaskCompleted;

	public LocalizedText TaskDescriptionLoc;

    public LocalizedText NewTaskCompleted;

    /// <summary>
    /// Story branches in Update set this pair together with the banner. Both fields hold
    /// localization keys, not display text.
    /// </summary>
    public static string MainTaskTitle; //to be reduced for tablet display
    public static string MainTaskDescription; //to be reduced for tablet display

    /// <summary>
    /// These public references are overwritten at runtime. CHAR_DIAG_MANAGER and SP_DISPLAY are set
    /// in Start, STAFF_DISPLAY and ACTIVITY_MANAGER only when the hub scene loads, and
    /// ATRIUM_TOP_MANAGER when debris clearing completes.
    /// </summary>
    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    public StaffDisplayManager STAFF_DISPLAY;
    public SPDisplay SP_DISPLAY;
    public AtriumTopManager ATRIUM_TOP_MANAGER;
    public ActivityManager ACTIVITY_MANAGER;

    //Camera Blur on/off
    private CameraControls CAMERA_CONTROLS;

    private InteractIconManager INTERACT_MANAGER;

	/// <summary>
	/// Cached from the Ted object in Awake. Update disables both while the complete screen is up in
	/// the overworld, and re-enables them on each confirm press.
	/// </summary>
	private TedWalking _TedWalking;
	private OverworldManager _OverworldManager;


    /* 
      Completion sequnece is as follows:
     Phase 0 - No Task running
     Phase 1 - Display Completion Screen
     Phase 2 - Display CP Value (or whatever reward it is
     Phase 3 - Return to previous screen

     */
    public int TaskCompletePhase;  

	private bool Task2Started_Trigger;


    /// <summary>
    /// New variables for timing delay of task displaying
    /// </summary>
    private bool isLockTiming;
    /// <summary>
    /// Static, and reset to false on every level load. The private isLockTiming above is set by
    /// DisplayTask and cleared by Update once lockTimer reaches 5 seconds.
    /// </summary>
    public static bool lockTaskScreen;

	/// <summary>
	/// Raised outside this class. Update consumes it once: it writes the start-of-shift labels and
	/// lowers the flag.
	/// </summary>
	public static bool ShiftStart;

	/// <summary>
	/// Sound flags that DisplayTask reads and then clears. taskAudio plays the new-task sound,
	/// taskCompleteAudio the completion sound, and taskUpdated the update sound;
	/// rennovationComplete plays the renovation sound. Branches set them just before a display
	/// call. DisplayTaskComplete clears the first three without playing them, because it plays its
	/// own sounds.
	/// </summary>
	private bool taskAudio;
    private bool taskCompleteAudio;
    private bool taskUpdated;

	private bool rennovationComplete;

	/// <summary>
	/// Deferred display: a branch raises isNotificationTiming, and Update shows the banner after 2
	/// seconds of scaled time when shortTimer is true, or after 8 seconds when it is false. This
	/// class only ever sets shortTimer to true, so once any branch has set it, every later deferred
	/// notice uses the shorter wait.
	/// </summary>
	private float notificationTimer;
	private bool isNotificationTiming;
	private bool shortTimer;

	/// <summary>
	/// Raised when the first recruitment drive completes. This class never lowers it.
	/// </summary>
	public static bool staffTipTrigger;
	public static bool clue1_found; //flag for found clue see CutsceneCharacter

	public bool tie3_trigger;

	#region Input Variables

	/// <summary>
	/// Widgets for controller tutorials. SetControllerButtonParent shows InputButton and
	/// ControllerTutParent for a gamepad and hides them for keyboard and mouse. The tutorial
	/// branches pick InputButton's control and the two text keys.
	/// </summary>
	[Header("Input Button Handling")]
	public SpriteOrDefault InputButton;
	public GameObject ControllerTutParent;
	public LocalizedText ActionText;
	public LocalizedText ControllerText;
	/// <summary>
	/// Captured in Awake and refreshed on each level load. The tutorial switches read its
	/// DeviceStyle, so a change of device after a load is not seen until the next load.
	/// </summary>
	private InputDevice _InputDevice;

	#endregion

	private float lockTimer;
	private Animator TaskAni;
	private bool ClickToLeaveScene;

    

    /// <summary>
    /// Runs before Start. It caches the movement components from Ted only when Ted is assigned, and
    /// captures the active input device for the tutorial switches.
    /// </summary>
    void Awake()
	{
		if (Ted != null)
		{
			_TedWalking = Ted.GetComponent<TedWalking>();
			_OverworldManager = Ted.GetComponent<OverworldManager>();
		}


		_InputDevice = InputManager.ActiveDevice;
	}

	/// <summary>
	/// Use this for initialization
	/// </summary>
	void Start () 
	{
		// Start caches both Animators, then finds its collaborators by exact GameObject name. Each
		// found object is used without a null check, so every named object must exist in the
		// scene.
		TaskAni = TaskDisplay.GetComponent<Animator>();
		TaskCompleteAni = TaskCompleteScreen.GetComponent<Animator>();

		GameObject CD_MAN = GameObject.Find("Character Dialogue Manager");
		CHAR_DIAG_MANAGER = CD_MAN.GetComponent<CharacterDialogueManager>();

		GameObject SCORE_DISPLAY = GameObject.Find("SCORE DISPLAY");
		SP_DISPLAY = SCORE_DISPLAY.GetComponent<SPDisplay>();


        CAMERA_CONTROLS = GameObject.Find("Main Camera").GetComponent<CameraControls>();

        // The task button prompt is looked up only outside the two control-room scenes named here;
        // inside them, INTERACT_MANAGER stays null.
        if (SceneManager.GetActiveScene().name != "5_ControlMainStory2")
        {
            if (SceneManager.GetActiveScene().name != "5_ControlRoomHub")
            {
                INTERACT_MANAGER = GameObject.Find("Button Prompt Task").GetComponent<InteractIconManager>();
            }
        }

        // Refreshes the score readout once its component has been found.
        SP_DISPLAY.UpdateScoreDisplay();
		
    }

    /// <summary>
    /// Unity's scene-load message. It clears room-entry blocking and the static screen flags,
    /// re-caches the animators and the score display, and then checks the new scene's name against
    /// a series of one-shot tutorial and story notices. Most notices here do not call DisplayTask.
    /// They raise isNotificationTiming and shortTimer, so Update shows the banner two seconds
    /// later.
    /// </summary>
    public void OnLevelWasLoaded()
    {
        OverworldDialogue.PreventRoomEntry = false;

        TaskAni = TaskDisplay.GetComponent<Animator>();
		TaskCompleteAni = TaskCompleteScreen.GetComponent<Animator>();
		// A complete screen left open in the previous scene is dropped, and the static task-screen
		// lock is released.
		TaskCompleteScreenActive = false;

		GameObject SCORE_DISPLAY = GameObject.Find("SCORE DISPLAY");
		SP_DISPLAY = SCORE_DISPLAY.GetComponent<SPDisplay>();

		lockTaskScreen = false;


        // STAFF_DISPLAY and ACTIVITY_MANAGER are found only here, in the hub scene. Update calls
        // into them when rooms or research finish, so those branches depend on this lookup or on
        // inspector references.
        if (SceneManager.GetActiveScene().name == "5_ControlRoomHub")
        {
            GameObject STAFF = GameObject.Find("STAFF");
            STAFF_DISPLAY = STAFF.GetComponent<StaffDisplayManager>();

            GameObject ACTIVITIES = GameObject.Find("ACTIVITIES");
            ACTIVITY_MANAGER = ACTIVITIES.GetComponent<ActivityManager>();
        }

		_InputDevice = InputManager.ActiveDevice;
		// The movement tutorial shows on the first visit to this scene. WalkTutorial then doubles
		// as its trigger, so it does not repeat.
		if (SceneManager.GetActiveScene().name == "6_LeftHemisphereBottom")
		{
			if (CharacterDialogueManager.WalkTutorial == false)
			{
				//Check the active device for support, pressing any button
				//in the lobby will allow us to know what input
				//is being used.
				switch(_InputDevice.DeviceStyle)
				{
					// All three gamepad cases set the same left-stick prompt and text keys. Any
					// other device style, keyboard and mouse included, falls to default, which
					// hides the button widgets and puts the tutorial key in TaskTitle instead.
					case InputDeviceStyle.PlayStation4:
					{
						SetControllerButtonParent(true);
						InputButton.ControlType = global::InControl.InputControlType.LeftStickRight;

						ActionText.LocalizationId = "Tutorial_Controller1";
		
						ControllerText.LocalizationId = "Tutorial_Controller4";

						break;
					}

					case InputDeviceStyle.Xbox360:
					{
						SetControllerButtonParent(true);
						InputButton.ControlType = global::InControl.InputControlType.LeftStickRight;

						ActionText.LocalizationId = "Tutorial_Controller1";
		
						ControllerText.LocalizationId = "Tutorial_Controller4";

						break;
					}

					case InputDeviceStyle.NintendoSwitch:
					{
						SetControllerButtonParent(true);
						InputButton.ControlType = global::InControl.InputControlType.LeftStickRight;

						ActionText.LocalizationId = "Tutorial_Controller1";
		
						ControllerText.LocalizationId = "Tutorial_Controller4";

						break;
					}

					default:
					{
						//keyboard and mouse
						SetControllerButtonParent(false);
						TaskTitle.LocalizationId = "Tutorial_Move";
						break;
					}
				}

				NewTaskorTaskCompleted.LocalizationId = "Task_Information";

				CharacterDialogueManager.WalkTutorial = true;

				// Queued rather than shown: the banner appears once notificationTimer reaches 2
				// seconds in Update.
				shortTimer = true;
				isNotificationTiming = true;
			}


			// Once all five rooms listed are fixed, the new-decor notice is queued one time, with
			// NewDecorUnlocked as its trigger. If the walk tutorial also fired during this load,
			// both share the single deferred banner, and this title key replaces the one set
			// above.
			if (RennovationManager.AtriumBottomFixed == true &&
				RennovationManager.AtriumTopFixed == true &&
				RennovationManager.LivingQuartersFixed == true &&
				RennovationManager.RightHemTopFixed == true &&
				RennovationManager.LeftHemTopFixed == true &&
				RennovationManager.NewDecorUnlocked == false
				)
			{
				TaskTitle.LocalizationId = "Task_Title_Items";
				NewTaskorTaskCompleted.LocalizationId = "Task_Information";

				RennovationManager.NewDecorUnlocked = true;

				shortTimer = true;
				isNotificationTiming = true;
			}
		}

		// The run tutorial follows the same pattern as the walk tutorial, but gamepads get the
		// right-trigger prompt.
		if (SceneManager.GetActiveScene().name == "6_Atrium")
		{
			if (CharacterDialogueManager.ShiftToRunTutorial == false)
			{
				//Check the active device for support, pressing any button
				//in the lobby will allow us to know what input
				//is being used.
				switch(_InputDevice.DeviceStyle)
				{
						// Same branch structure as the walk tutorial. Only the control type and
						// the two text keys differ.
						case InputDeviceStyle.PlayStation4:
						{
							SetControllerButtonParent(true);
							InputButton.ControlType = global::InControl.InputControlType.RightTrigger;

							ActionText.LocalizationId = "Tutorial_Controller2";
		
							ControllerText.LocalizationId = "Tutorial_Controller5";
							break;
						}

						case InputDeviceStyle.Xbox360:
						{
							SetControllerButtonParent(true);
							InputButton.ControlType = global::InControl.InputControlType.RightTrigger;

							ActionText.LocalizationId = "Tutorial_Controller2";
		
							ControllerText.LocalizationId = "Tutorial_Controller5";
							break;
						}

						case InputDeviceStyle.NintendoSwitch:
						{
							SetControllerButtonParent(true);
						    InputButton.ControlType = global::InControl.InputControlType.RightTrigger;

							ActionText.LocalizationId = "Tutorial_Controller2";
		
							ControllerText.LocalizationId = "Tutorial_Controller5";
							break;
						}

						default:
						{
							//keyboard and mouse
							SetControllerButtonParent(false);
							TaskTitle.LocalizationId = "Tutorial_Faster";
							break;
						}
				}

				NewTaskorTaskCompleted.LocalizationId = "Task_Information";

				CharacterDialogueManager.ShiftToRunTutorial = true;

				shortTimer = true;
				isNotificationTiming = true;
			}
		}

		// The hint tutorial uses the Action4 button prompt for gamepads and the hear key for
		// keyboard.
		if (SceneManager.GetActiveScene().name == "6_RightHemisphereTop")
		{
			if (CharacterDialogueManager.HintTutorial == false)
			{
				//Check the active device for support, pressing any button
				//in the lobby will allow us to know what input
				//is being used.
				switch(_InputDevice.DeviceStyle)
				{
					case InputDeviceStyle.PlayStation4:
					{
						SetControllerButtonParent(true);
						InputButton.ControlType = global::InControl.InputControlType.Action4;

						ActionText.LocalizationId = "Tutorial_Controller3";
		
						ControllerText.LocalizationId = "Tutorial_Controller6";

						break;
					}

					case InputDeviceStyle.Xbox360:
					{
						SetControllerButtonParent(true);
						InputButton.ControlType = global::InControl.InputControlType.Action4;

						ActionText.LocalizationId = "Tutorial_Controller3";
		
						ControllerText.LocalizationId = "Tutorial_Controller6";
						break;
					}

					case InputDeviceStyle.NintendoSwitch:
					{
						SetControllerButtonParent(true);
						InputButton.ControlType = global::InControl.InputControlType.Action4;

						ActionText.LocalizationId = "Tutorial_Controller3";
		
						ControllerText.LocalizationId = "Tutorial_Controller6";
						break;
					}

					default:
					{
						SetControllerButtonParent(false);
						TaskTitle.LocalizationId = "Tutorial_Hear";


						break;
					}
				}

				NewTaskorTaskCompleted.LocalizationId = "Task_Information";

				CharacterDialogueManager.HintTutorial = true;

				shortTimer = true;
				isNotificationTiming = true;
			}
		}

		if (SceneManager.GetActiveScene().name == "6_Bridge")
		{
			// The HR notice waits until the add-task tutorial has run, then fires once.
			if (CharacterDialogueManager.HeadToHRTrigger == false && CharacterDialogueManager.AddTaskTutorial == true)
			{
				TaskTitle.LocalizationId = "Task_Title_HR";
				NewTaskorTaskCompleted.LocalizationId = "Task_Information";

				CharacterDialogueManager.HeadToHRTrigger = true;

				shortTimer = true;
				isNotificationTiming = true;
			}

			// After Scene4Played, the memory-bank prompt needs a Bridge load where timeCounter is
			// 21, 22 or 23. A load at any other value leaves the trigger unset, so a later load
			// can still fire it.
			if (StatManager.Scene4Played == true)
			{
				if (CharacterDialogueManager.VisitMemoryBankAfterScene4 == false)
				{
					if (TimeManager.timeCounter == 21 || TimeManager.timeCounter == 22 || TimeManager.timeCounter == 23)
					{
						TaskTitle.LocalizationId = "Task_Title_MemoryBank";
						NewTaskorTaskCompleted.LocalizationId = "Task_PrimaryUpdated";


						CharacterDialogueManager.VisitMemoryBankAfterScene4 = true;

						shortTimer = true;
						isNotificationTiming = true;
					}
				}
			}
		}

		// Same scene as the hint tutorial. If both fire in one load, they share one deferred
		// banner, and this explore key is the title that is kept.
		if (SceneManager.GetActiveScene().name == "6_RightHemisphereTop")
		{
			if (CharacterDialogueManager.AddTaskTutorial == true && CharacterDialogueManager.AddTaskTutorialTrigger == false)
			{
				TaskTitle.LocalizationId = "Task_Title_Explore";
				NewTaskorTaskCompleted.LocalizationId = "Task_Information";

				CharacterDialogueManager.AddTaskTutorialTrigger = true;

				shortTimer = true;
				isNotificationTiming = true;
			}
		}

		if (SceneManager.GetActiveScene().name == "6_LeftHemisphereBottom")
		{
			// The fast-travel notice fires only on a load during DayCounter 2.
			if (TutorialManager.FastTravelTut == false && TimeManager.DayCounter == 2)
			{
				TaskTitle.LocalizationId = "Task_Title_FastTravel";
				NewTaskorTaskCompleted.LocalizationId = "Task_Information";

				TutorialManager.FastTravelTut = true;

				shortTimer = true;
				isNotificationTiming = true;
			}
		}

		if (SceneManager.GetActiveScene().name == "5_RandD")
		{
			// Needs the lab repaired first. This branch sets shortTimer but not
			// isNotificationTiming, because AddNewRandDTasks queues the deferred banner itself and
			// resets the timer to zero.
			if (TutorialManager.AssignToRnD_Tut == false && RennovationManager.RandDFixed == true)
			{
				TaskTitle.LocalizationId = "Task_Title_RnD";
				NewTaskorTaskCompleted.LocalizationId = "Task_Information";

				TutorialManager.AssignToRnD_Tut = true;

				shortTimer = true;

				//additional ne tasks added to TaskManager list
				AddNewRandDTasks();
			}
		}

		//THE bOW TIE 
		if (SceneManager.GetActiveScene().name == "6_RightHemisphereBottom")
		{
			// The bow tie notice is shown at once through DisplayTask instead of being deferred.
			if (TieManager.bowtie3_collected == true && TieManager.bowtie3_trigger == false)
			{
				TaskTitle.LocalizationId = "Task_Title_BowTie";
				NewTaskorTaskCompleted.LocalizationId = "Task_ItemFound";
				TieManager.bowtie3_trigger = true;
				DisplayTask();
			}
		}
	}

	/// <summary>
	/// Polls shared progress flags every frame, in a fixed order. First come the movement lock and
	/// confirm handling for the complete screen, then the blur. Next come the one-shot branches for
	/// story steps, repairs, side tasks, research and unlocks. Last come the deferred notification
	/// timer and the lock timer. Each branch tests its condition together with its own trigger flag
	/// and then sets that trigger, so it fires once for a given game state.
	/// </summary>
	void Update () 
	{
		//handling a start of the game overview
		//of what to do
		if (ShiftStart == true)
		{
			// Only the labels are set here; this branch makes no display call.
			TaskTitle.LocalizationId = "Task_Title_StartShift";
			NewTaskorTaskCompleted.LocalizationId = "";
			NewTaskorTaskCompleted.text = "9am";

			ShiftStart = false;
		}

        //=========== DISABLE MOVEMENT WHILE COMPLETE SCREEN IS SHOWN
        if (TaskCompleteScreenActive == true && LocationManager.InOverworld == true)
        {
			// Runs every frame while the screen is active in the overworld. The re-enable on a
			// confirm press further down therefore lasts only until the next frame, unless that
			// press closed the screen.
			if (_TedWalking != null)
				_TedWalking.enabled = false;

			if (_OverworldManager != null)
				_OverworldManager.enabled = false;
        }

        //=========== COMPLETE SCREEN INPUT
        if (TaskCompleteScreenActive == true)
		{
			// Any of these keyboard or mouse inputs, or a gamepad submit through HS_InputSystem,
			// advances the complete screen.
			if (Input.GetKeyDown(KeyCode.Return) ||
				Input.GetMouseButtonDown(0) ||
				Input.GetKeyDown(KeyCode.RightArrow) ||
			    Input.GetKeyDown(KeyCode.UpArrow) ||
				Input.GetKeyDown("w") ||
				Input.GetKeyDown("space") ||
			    HS_InputSystem.Submit.WasPressed == true //new input for controllers
				)
			{
				// Phase trace: DisplayTaskComplete leaves phase at 1. On the first press, ++ gives
				// 2, the reward step below shows CPValue, and the trailing ++ leaves 3. On the
				// second press, ++ gives 4, the screen closes and the phase resets to 0, and the
				// trailing ++ then leaves 1. So two presses close the screen.
				TaskCompletePhase++;
				
				if (TaskCompletePhase == 4)
				{
					//This will return us to the Task List screen
					TaskCompleteAni.SetTrigger("Disappear");
					TaskCompleteScreenActive = false;

					// Fades the blur out. TaskCompleteScreenActive is already false at this point,
					// so the blur step later in this frame does not turn it back on.
					CAMERA_CONTROLS.FadeOutBlur2();

					TaskCompletePhase = 0;


					SP_DISPLAY.UpdateScoreDisplay();

					
					// Restores normal time scale when the screen closes.
					Time.timeScale = 1;

					// Paired with DisplayTaskComplete, which raises this flag when the screen
					// opens.
					StoreManager.staffNextTrigger = false;

					//Rennovation check - as we have to check specific rooms once tasks are complete
					if (JobManager.RepairStaffRoomComplete == true && RennovationManager.StaffRoomFixed == false)
					{
						RennovationManager.StaffRoomFixed = true;
					}

					if (TieManager.tie4_collected == false && JobManager.t013_RecruitmentDrive2_complete == true)
					{
				
						TieManager.tie4_collected = true;
					}

					if (CharacterDialogueManager.ReturnToQuarters2 == false && JobManager.RepairServerRoomComplete == true)
					{
						CharacterDialogueManager.ReturnToQuarters2 = true;
					}

					//Allow the elevator to be used once the task is complete.
					if (SceneManager.GetActiveScene().name == "6_LeftHemisphereBottom" && RennovationManager.AllowElevatorUse == false)
					{
						// Closing any complete screen in the left hemisphere bottom scene unlocks
						// the elevator the first time.
						OverworldManager.EnterLHemTopFromElevator = true;
						RennovationManager.AllowElevatorUse = true;
					}

					//create a new task for new staff room
					if (SceneManager.GetActiveScene().name == "5_StaffRoom" && RennovationManager.StaffRoomFixed == true)
					{

						// The new-staff notice is shown on the same frame the screen closes, using
						// the staff room's fixed state set just above.
						if (TutorialManager.NewStaffTrigger == false)
						{
							TaskTitle.LocalizationId = "Task_Title_NewStaff";
							NewTaskorTaskCompleted.LocalizationId = "Task_Information";

							TutorialManager.NewStaffTrigger = true;

							DisplayTask();
						}
					}


				}

		        // Reward step: reveals the CP value and starts the text fade on the complete
		        // screen.
		        if (TaskCompletePhase == 2)
		        {

			        CPValue.SetActive(true);
			        TaskCompleteAni.SetTrigger("TextFade");
		        }

				// Movement is restored on every press. The lock at the top of Update disables it
				// again on the next frame while the screen is still active.
				if (_TedWalking != null)
					_TedWalking.enabled = true;

				if (_OverworldManager != null)
					_OverworldManager.enabled = true;

		        TaskCompletePhase ++;

	        }

        }

        //blur on
        if (TaskCompleteScreenActive == true)
        {
            // Re-applied every frame while the screen is active, after the close check, so it
            // stops on the frame the screen closes.
            CAMERA_CONTROLS.TurnOnBlur();
        }
        //------------------

        //"When you're ready to get started"
        if (CharacterDialogueManager.Task0_MainQuest_Started == true && CharacterDialogueManager.Task0_MainQuest_Started_Trigger == false)
		{
			// Main quest start: besides the banner, this records the main task keys that the
			// tablet shows.
			TaskTitle.LocalizationId = "Task_Title_Cortex";
			NewTaskorTaskCompleted.LocalizationId = "Task_PrimaryAdded";

			MainTaskTitle = "Task_Title_Cortex"; //redux for tablet display
			MainTaskDescription = "Task_Title_Cortex";

			CharacterDialogueManager.Task0_MainQuest_Started_Trigger = true;

			// Clearing taskAudio keeps the new-task sound from playing for this banner.
			taskAudio = false;

			DisplayTask();
			
		}



        //
        if (CharacterDialogueManager.Task1_ServerRoom_Started == true && CharacterDialogueManager.Task1_Started_Trigger == false)
		{
			TaskTitle.LocalizationId = "Task_Title_MemoryFiles";
			NewTaskorTaskCompleted.LocalizationId = "Task_PrimaryUpdated";

			MainTaskTitle = "Task_Title_MemoryFiles";
			MainTaskDescription = "Task_Title_RepairMB";

            CharacterDialogueManager.Task1_Started_Trigger = true;

			// Deferred, unlike most Update branches, so the banner appears 2 or 8 seconds later
			// depending on shortTimer.
			shortTimer = true;
			isNotificationTiming = true;
		}

		//
		if (TutorialManager.EnoughGM_ForMemoryBank == true && JobManager.t001_RecruitmentDrive_started == false)
		{
			// The first recruitment task starts once EnoughGM_ForMemoryBank is set, and its
			// started flag doubles as the trigger. It is appended to JobManager.Tasks with
			// Delegate false.
			TaskTitle.LocalizationId = "Task_Title_FirstStaff";
			NewTaskorTaskCompleted.LocalizationId = "Task_PrimaryUpdated";

			JobManager.t001_RecruitmentDrive_started = true;
			taskAudio = false;
			taskCompleteAudio = false;

			// Only taskUpdated stays true. The deferred timer clears taskAudio and
			// taskCompleteAudio again before its DisplayTask call, so the update sound is the one
			// that plays when the banner appears.
			taskUpdated = true;

			shortTimer = true;
			isNotificationTiming = true;

			//build task
			JobManager.TaskData CustomTask = new JobManager.TaskData();

            CustomTask.Name = "Task_Title_FirstStaff";
            CustomTask.Number = 1;
			CustomTask.Description = "Task_Description_HireStaff";
			CustomTask.Delegate = false;
			CustomTask.RepairTime = 1;
            CustomTask.Rewards = "+2";

            // Rewards holds display text. This class never parses it or adds it to a stat.
            JobManager.Tasks.Add(CustomTask);
		}

		// Same deferred pattern: both main-task keys are updated, and the banner waits for the
		// timer.
		if (CharacterDialogueManager.VisitMemoryBankTask == true && CharacterDialogueManager.VisitMB_NotificationTrigger == false)
		{
			TaskTitle.LocalizationId = "Task_Title_VisitMB";
			NewTaskorTaskCompleted.LocalizationId = "Task_PrimaryUpdated";

			MainTaskTitle = "Task_Title_VisitMB";
			MainTaskDescription = "Overworld_Notice5";

			shortTimer = true;

			taskUpdated = true;
			taskAudio = false;
			taskCompleteAudio = false;

			isNotificationTiming = true;

			CharacterDialogueManager.VisitMB_NotificationTrigger = true;
		}


		// Shown immediately with the update sound. The trigger is set after DisplayTask, which is
		// safe because nothing in between reads it.
		if (CharacterDialogueManager.ReturnToControlRoom == true && CharacterDialogueManager.ReturnToControl_NotificationTrigger == false)
		{
			TaskTitle.LocalizationId = "Task_Title_ReturnQuarters";
			NewTaskorTaskCompleted.LocalizationId = "Task_PrimaryUpdated";

			MainTaskTitle = "Task_Title_ReturnQuarters";
			MainTaskDescription = "Task_Title_ReturnQuarters";
			
			taskAudio = false;
			taskCompleteAudio = false;

			taskUpdated = true;

			DisplayTask();
			CharacterDialogueManager.ReturnToControl_NotificationTrigger = true;
		}

		// This branch sets no sound flags, so only flags left by earlier branches in this frame
		// can add a sound. DisplayTask then clears them.
		if (CharacterDialogueManager.RepairCortex == true && CharacterDialogueManager.RepairCortex_Trigger == false)
		{
		    TaskTitle.LocalizationId = "Task_Title_RepairCortex";
		    NewTaskorTaskCompleted.LocalizationId = "Task_PrimaryUpdated";

		    MainTaskTitle = "Task_Title_RepairCortex";
			MainTaskDescription = "Task_Title_RepairCortex";
			
			DisplayTask();
		    CharacterDialogueManager.RepairCortex_Trigger = true;
		}

		//
		if (CharacterDialogueManager.ReturnToControlRoomAfterRandD == true && CharacterDialogueManager.ReturnToControlRoomAfterRandD_Trigger == false)
		{
			TaskTitle.LocalizationId = "Task_Title_ReturnControl";
			NewTaskorTaskCompleted.LocalizationId = "Task_PrimaryUpdated";
			
			taskUpdated = true;
			taskAudio = false;
			taskCompleteAudio = false;

			CharacterDialogueManager.ReturnToControlRoomAfterRandD_Trigger = true;

			DisplayTask();
		}

		//
		if (CharacterDialogueManager.FindTeddyAfterScene6 == true && CharacterDialogueManager.FindTeddyAfterScene6Trigger == false)
		{
			TaskTitle.LocalizationId = "Task_Title_SpeakTeddy";
			NewTaskorTaskCompleted.LocalizationId = "Task_PrimaryUpdated";
			
			taskUpdated = true;
			taskAudio = false;
			taskCompleteAudio = false;

			DisplayTask();

			CharacterDialogueManager.FindTeddyAfterScene6Trigger = true;
		}

		if (CharacterDialogueManager.VisitTheDreamTheatre == true && CharacterDialogueManager.VisitTheDreamTheatreTrigger == false)
		{
			TaskTitle.LocalizationId = "Task_Title_ExploreCortex";
			NewTaskorTaskCompleted.LocalizationId = "Task_PrimaryUpdated";
			
			taskUpdated = true;
			taskAudio = false;
			taskCompleteAudio = false;

			DisplayTask();

			CharacterDialogueManager.VisitTheDreamTheatreTrigger = true;
		}

		if (CharacterDialogueManager.FindTeddy == true && CharacterDialogueManager.FindTeddyTrigger == false)
		{
			TaskTitle.LocalizationId = "Task_Title_FindTeddy";
			NewTaskorTaskCompleted.LocalizationId = "Task_PrimaryUpdated";
			
			taskUpdated = true;
			taskAudio = false;
			taskCompleteAudio = false;

			DisplayTask();
			CharacterDialogueManager.FindTeddyTrigger = true;
		}

		if (CharacterDialogueManager.ReturnToQuarters == true && CharacterDialogueManager.ReturnToQuartersTrigger == false)
		{
			TaskTitle.LocalizationId = "Task_Title_ReturnQuarters";
			NewTaskorTaskCompleted.LocalizationId = "Task_PrimaryUpdated";
			
			taskUpdated = true;
			taskAudio = false;
			taskCompleteAudio = false;

			DisplayTask();
			CharacterDialogueManager.ReturnToQuartersTrigger = true;
		}

		if (CharacterDialogueManager.ReturnToQuarters2 == true && CharacterDialogueManager.ReturnToQuartersTrigger2 == false)
		{
			TaskTitle.LocalizationId = "Task_Title_ReturnQuarters";
			NewTaskorTaskCompleted.LocalizationId = "Task_PrimaryUpdated";
			
			taskUpdated = true;
			taskAudio = false;
			taskCompleteAudio = false;

			DisplayTask();
			CharacterDialogueManager.ReturnToQuartersTrigger2 = true;
		}

		// Shares FindTeddyTrigger with the find branch above, so it fires only while that branch
		// has not yet fired.
		if (CharacterDialogueManager.TeddyFoundAfterScene9 == true && CharacterDialogueManager.FindTeddyTrigger == false)
		{
			TaskTitle.LocalizationId = "Task_Title_ReturnQuarters";
			NewTaskorTaskCompleted.LocalizationId = "Task_PrimaryUpdated";
			
			taskUpdated = true;
			taskAudio = false;
			taskCompleteAudio = false;

			DisplayTask();
			CharacterDialogueManager.FindTeddyTrigger = true;
		}

		//teddy quest - team update
		if (JobManager.t014_TheaSpokenTo == true && JobManager.t014_TheaSpokenToTrigger == false)
		{
			// Updates the banner for the gift task that is already running. Its JobManager entry
			// is left unchanged.
			TaskTitle.LocalizationId = "Task_Title_PresentTeddy";
			NewTaskorTaskCompleted.LocalizationId = "Task_Updated";
			taskUpdated = true;
			taskAudio = false;
			taskCompleteAudio = false;

			DisplayTask();
			JobManager.t014_TheaSpokenToTrigger = true;
		}

		//===================PRIMARY MAIN TASKS============================

		if (RennovationManager.MemoryBankConstructionTimer <= 0 && RennovationManager.MemoryBankConstruction == true)
		{
			// Memory bank build completion fires once the timer has run out while construction is
			// flagged. Staff whose Task holds either the uppercase label or the localization key
			// are freed. TaskTitle becomes the completed key only if at least one such staff
			// member exists; with none, the title keeps its previous key.
			NewTaskorTaskCompleted.LocalizationId = "Task_StaffUpdate";

			for (int i = 0; i < StaffManager.Staff.Count; i++)
			{
				if (StaffManager.Staff[i].Task == "REPAIRING THE MEMORY BANK" || StaffManager.Staff[i].Task == "Staff_Job_Repairing11")
				{
					TaskTitle.LocalizationId = "Task_Completed";

                    StaffManager.Staff[i].Task = "Staff_Job_Available";
					StaffManager.Staff[i].OnJob = false;
				}
			}

			// Clearing MemoryBankConstruction is what stops this branch from firing on the next
			// frame.
			RennovationManager.MemoryBankConstruction = false;
			RennovationManager.ServerRoomReady = true;
			taskUpdated = false;
			
			// The renovation sound plays in the DisplayTask call below. taskUpdated was cleared
			// just above, so the update sound does not play with it.
			rennovationComplete = true;

			taskAudio = false;
			taskCompleteAudio = false;

			DisplayTask();
		}

		//
		if (JobManager.RepairRandD == true && JobManager.RepairRandDTrigger == false)
		{
			// New delegable repair task: the entry is appended with Delegate true, an AssignName
			// label and a reward string. taskAudio makes DisplayTask play the new-task sound.
			TaskTitle.LocalizationId = "Task_Title_RepairRnD";
			NewTaskorTaskCompleted.LocalizationId = "Task_NewAdded";

			JobManager.RepairRandDTrigger = true;

			JobManager.TaskData CustomTask = new JobManager.TaskData();
			CustomTask.Name = "Task_Title_RepairRnD";
			CustomTask.AssignName = "REPAIR THE R&D LAB";
			CustomTask.Number = 1;
			CustomTask.Description = "Task_Description_RepairRnD";

			CustomTask.Delegate = true;
			CustomTask.RepairTime = 1;
			CustomTask.Rewards = "+3 CP";

			JobManager.Tasks.Add(CustomTask);
			taskAudio = true;

			DisplayTask();
		}

		//staff are constructing
		if (RennovationManager.RandDConstructionTimer <= 0 && RennovationManager.RandDConstruction == true)
		{
			//the room is fixed
			RennovationManager.RandDFixed = true;
			// Each room completion follows one pattern. It clears the construction flag, sets the
			// room's fixed or ready flag, and adds one to NumberOfRoomsFixed. It then frees the
			// staff on that job, plays the renovation sound and refreshes the staff screen.
			RennovationManager.RandDConstruction = false;
			StatManager.NumberOfRoomsFixed = StatManager.NumberOfRoomsFixed + 1;

			NewTaskorTaskCompleted.LocalizationId = "Task_StaffUpdate";

			for (int i = 0; i < StaffManager.Staff.Count; i++)
			{
				if(StaffManager.Staff[i].Task == "REPAIRING THE R&D LAB" || StaffManager.Staff[i].Task == "Staff_Job_Repairing13")
				{
					TaskTitle.LocalizationId = "Task_Completed";

					StaffManager.Staff[i].Task = "Staff_Job_Available";
					StaffManager.Staff[i].OnJob = false;

					// If several staff match, the name of the last one in the list is the one
					// kept.
					StaffManager.StaffRepairedRnD = StaffManager.Staff[i].Name;
				}
			}

			taskUpdated = false;

			taskAudio = false;
			taskCompleteAudio = false;

			rennovationComplete = true;

			DisplayTask();
			// STAFF_DISPLAY must already be set, either by the hub scene load or in the inspector,
			// because it is called without a check.
			STAFF_DISPLAY.UpdateStaffScreenDetails();
		}

		//--
		if (JobManager.RepairReverieBar == true && JobManager.RepairReverieBarTrigger == false)
		{
			TaskTitle.LocalizationId = "Task_Title_RepairBar";
			NewTaskorTaskCompleted.LocalizationId = "Task_NewAdded";

			JobManager.RepairReverieBarTrigger = true;

			JobManager.TaskData CustomTask = new JobManager.TaskData();
			CustomTask.Name = "Task_Title_RepairBar";
			CustomTask.AssignName = "REPAIR THE BAR";
			CustomTask.Number = 4;
			CustomTask.Description = "Task_Description_RepairBar";

			CustomTask.Delegate = true;
			CustomTask.RepairTime = 2;
			CustomTask.Rewards = "+3";

			JobManager.Tasks.Add(CustomTask);
			taskAudio = true;

			DisplayTask();
		}

		//staff are constructing
		if (RennovationManager.ReverieBarConstructionTimer <= 0 && RennovationManager.ReverieBarConstruction == true)
		{
			//the room is fixed
			RennovationManager.ReverieBarConstruction = false;
			RennovationManager.ReverieBarFixed = true;
			StatManager.NumberOfRoomsFixed = StatManager.NumberOfRoomsFixed + 1;

			NewTaskorTaskCompleted.LocalizationId = "Task_StaffUpdate";

			for (int i = 0; i < StaffManager.Staff.Count; i++)
			{
				if (StaffManager.Staff[i].Task == "REPAIRING THE BAR" || StaffManager.Staff[i].Task == "Staff_Job_Repairing4")
				{
					TaskTitle.LocalizationId = "Task_Completed";

					StaffManager.Staff[i].Task = "Staff_Job_Available";
					StaffManager.Staff[i].OnJob = false;

					StaffManager.StaffRepairedReverieBar = StaffManager.Staff[i].Name;
				}
			}

			// If the side task that depends on the bar is already running, its description moves
			// to stage 3 when the bar is fixed.
			if (JobManager.t011_BlowingOffSteam_started == true)
			{
				//Update for Reverie Bar main quest
				for (int i = 0; i < JobManager.Tasks.Count; i++)
				{
					if (JobManager.Tasks[i].Name == "Task_Title_BlowOffSteam")
					{
						JobManager.Tasks[i].Description = "Task_Description_BlowingSteam3";
					}
				}
			}

			rennovationComplete = true;
			taskUpdated = false;
			taskAudio = false;
			taskCompleteAudio = false;

			DisplayTask();
			STAFF_DISPLAY.UpdateStaffScreenDetails();
		}

		//==
		if (JobManager.RepairDreamTheatre == true && JobManager.RepairDreamTheatreTrigger == false)
		{
			TaskTitle.LocalizationId = "Task_Title_RepairDT";
			NewTaskorTaskCompleted.LocalizationId = "Task_NewAdded";

			JobManager.RepairDreamTheatreTrigger = true;

			JobManager.TaskData CustomTask = new JobManager.TaskData();
			CustomTask.Name = "Task_Title_RepairDT";
			CustomTask.AssignName = "REPAIR THE DREAM THEATRE";
			CustomTask.Number = 4;
			CustomTask.Description = "Task_Description_RepairDream";

			CustomTask.Delegate = true;
			CustomTask.RepairTime = 2;
			CustomTask.Rewards = "+3 CP";

			JobManager.Tasks.Add(CustomTask);
			taskAudio = true;

			DisplayTask();
		}

		//staff are constructing
		if (RennovationManager.DreamTheatreConstructionTimer <= 0 && RennovationManager.DreamTheatreConstruction == true)
		{
			//the room is fixed
			RennovationManager.DreamTheatreConstruction = false;
			RennovationManager.DreamTheatreFixed = true;
			StatManager.NumberOfRoomsFixed = StatManager.NumberOfRoomsFixed + 1;

			NewTaskorTaskCompleted.LocalizationId = "Task_StaffUpdate";

			for (int i = 0; i < StaffManager.Staff.Count; i++)
			{
				if (StaffManager.Staff[i].Task == "REPAIRING THE DREAM THEATRE" || StaffManager.Staff[i].Task == "Staff_Job_Repairing6")
				{
					TaskTitle.LocalizationId = "Task_Completed";

					StaffManager.Staff[i].Task = "Staff_Job_Available";
					StaffManager.Staff[i].OnJob = false;
				}
			}

			rennovationComplete = true;
			taskUpdated = false;
			taskAudio = false;
			taskCompleteAudio = false;

			DisplayTask();
			STAFF_DISPLAY.UpdateStaffScreenDetails();
		}

		//==================#
		if (JobManager.RepairStaffRoom == true && JobManager.RepairStaffRoomTrigger == false)
		{
			// Staff room repair task, appended with Delegate true. Its completion flag is handled
			// further down, in the main workflow section.
			TaskTitle.LocalizationId = "Task_Title_RepairStaffRm";
			NewTaskorTaskCompleted.LocalizationId = "Task_NewAdded";

			JobManager.RepairStaffRoomTrigger = true;

			JobManager.TaskData CustomTask = new JobManager.TaskData();
			CustomTask.Name = "Task_Title_RepairStaffRm";
			CustomTask.AssignName = "REPAIR THE STAFF ROOM";
			CustomTask.Number = 1;
			CustomTask.Description = "Task_Description_RepairStaffRoom";

			CustomTask.Delegate = true;
			CustomTask.RepairTime = 1;
			CustomTask.Rewards = "+4 CP";

			JobManager.Tasks.Add(CustomTask);
			taskAudio = true;

			DisplayTask();
		}

		//staff are constructing
		if (RennovationManager.StaffRoomConstructionTimer <= 0 && RennovationManager.StaffRoomConstruction == true)
		{
			//the room is fixed
			RennovationManager.StaffRoomConstruction = false;
			RennovationManager.StaffRoomReady = true;
			StatManager.NumberOfRoomsFixed = StatManager.NumberOfRoomsFixed + 1;

			// Repairing the staff room raises the staff cap to 15.
			StaffManager.MaxNumberOfStaff = 15;

			NewTaskorTaskCompleted.LocalizationId = "Task_StaffUpdate";

			for (int i = 0; i < StaffManager.Staff.Count; i++)
			{
				if (StaffManager.Staff[i].Task == "REPAIRING THE STAFF ROOM" || StaffManager.Staff[i].Task == "Staff_Job_Repairing16")
				{
					TaskTitle.LocalizationId = "Task_Completed";

					StaffManager.Staff[i].Task = "Staff_Job_Available";
					StaffManager.Staff[i].OnJob = false;

					StaffManager.StaffRepairedStaffRoom = StaffManager.Staff[i].Name;
				}
			}

			rennovationComplete = true;
			taskUpdated = false;
			taskAudio = false;
			taskCompleteAudio = false;

			DisplayTask();
			STAFF_DISPLAY.UpdateStaffScreenDetails();
		}

		//=================================#
		if (JobManager.RepairRestrooms == true && JobManager.RepairRestroomsTrigger == false)
		{
			// The restroom repair task is added with Delegate false, unlike the other room
			// repairs.
			TaskTitle.LocalizationId = "Task_Title_RepairRestroom";
			NewTaskorTaskCompleted.LocalizationId = "Task_NewAdded";

			JobManager.RepairRestroomsTrigger = true;

			JobManager.TaskData CustomTask = new JobManager.TaskData();
			CustomTask.Name = "Task_Title_RepairRestroom";
			CustomTask.AssignName = "REPAIR THE RESTROOMS";
			CustomTask.Number = 1;
			CustomTask.Description = "Task_Description_RepairRestrooms";

			CustomTask.Delegate = false;
			CustomTask.RepairTime = 1;
			CustomTask.Rewards = "+2";

			JobManager.Tasks.Add(CustomTask);
			taskAudio = true;

			DisplayTask();
		}

		//staff are constructing
		if (RennovationManager.RestroomsConstructionTimer <= 0 && RennovationManager.RestroomsConstruction == true)
		{
			//the room is fixed
			RennovationManager.RestroomsConstruction = false;
			RennovationManager.RestroomsReady = true;
			StatManager.NumberOfRoomsFixed = StatManager.NumberOfRoomsFixed + 1;

			NewTaskorTaskCompleted.LocalizationId = "Task_StaffUpdate";

			for (int i = 0; i < StaffManager.Staff.Count; i++)
			{
				if (StaffManager.Staff[i].Task == "REPAIRING THE RESTROOMS" || StaffManager.Staff[i].Task == "Staff_Job_Repairing14")
				{
					TaskTitle.LocalizationId = "Task_Completed";

					StaffManager.Staff[i].Task = "Staff_Job_Available";
					StaffManager.Staff[i].OnJob = false;
				}
			}

			rennovationComplete = true;
			taskUpdated = false;
			taskAudio = false;
			taskCompleteAudio = false;

			DisplayTask();
			STAFF_DISPLAY.UpdateStaffScreenDetails();
		}

		//#=======#
		if (JobManager.RepairImaginarium == true && JobManager.RepairImaginariumTrigger == false)
		{
			TaskTitle.LocalizationId = "Task_Title_RepairImagi";
			NewTaskorTaskCompleted.LocalizationId = "Task_NewAdded";

			JobManager.RepairImaginariumTrigger = true;

			JobManager.TaskData CustomTask = new JobManager.TaskData();
			CustomTask.Name = "Task_Title_RepairImagi";
			CustomTask.AssignName = "REPAIR THE IMAGINARIUM";
			CustomTask.Number = 1;
			CustomTask.Description = "Task_Description_RepairImaginarium";

			CustomTask.Delegate = true;
			CustomTask.RepairTime = 1;
			CustomTask.Rewards = "+3 CP";

			JobManager.Tasks.Add(CustomTask);
			taskAudio = true;

			DisplayTask();
		}


		//staff are constructing
		if (RennovationManager.ImaginariumConstructionTimer <= 0 && RennovationManager.ImaginariumConstruction == true)
		{
			//the room is fixed
			RennovationManager.ImaginariumConstruction = false;
			RennovationManager.ImaginariumReady = true;
			StatManager.NumberOfRoomsFixed = StatManager.NumberOfRoomsFixed + 1;

			NewTaskorTaskCompleted.LocalizationId = "Task_StaffUpdate";

			for (int i = 0; i < StaffManager.Staff.Count; i++)
			{
				if (StaffManager.Staff[i].Task == "REPAIRING THE IMAGINARIUM" || StaffManager.Staff[i].Task == "Staff_Job_Repairing8")
				{
					TaskTitle.LocalizationId = "Task_Completed";

					StaffManager.Staff[i].Task = "Staff_Job_Available";
					StaffManager.Staff[i].OnJob = false;
				}
			}

			rennovationComplete = true;
			taskUpdated = false;
			taskAudio = false;
			taskCompleteAudio = false;

			DisplayTask();
			STAFF_DISPLAY.UpdateStaffScreenDetails();
		}

		//=============#
		if (JobManager.RepairAtriumTop == true && JobManager.RepairAtriumTopTrigger == false)
		{
			// Bridge repair task. When its construction ends, the completion branch below removes
			// it from the active list.
			TaskTitle.LocalizationId = "Task_Title_RepairBridge";
			NewTaskorTaskCompleted.LocalizationId = "Task_NewAdded";

			JobManager.RepairAtriumTopTrigger = true;

			JobManager.TaskData CustomTask = new JobManager.TaskData();
			CustomTask.Name = "Task_Title_RepairBridge";
			CustomTask.AssignName = "REPAIR THE BRIDGE";
			CustomTask.Number = 1;
			CustomTask.Description = "Task_Description_RepairBridge";

			CustomTask.Delegate = true;
			CustomTask.RepairTime = 1;
			CustomTask.Rewards = "+2 CP";

			JobManager.Tasks.Add(CustomTask);

			taskAudio = true;

			DisplayTask();
		}

		//staff are constructing
		if (RennovationManager.AtriumTopConstructionTimer <= 0 && RennovationManager.AtriumTopConstruction == true)
		{
			//the room is fixed
			RennovationManager.AtriumTopConstruction = false;
			RennovationManager.AtriumTopFixed = true;

			NewTaskorTaskCompleted.LocalizationId = "Task_StaffUpdate";

			// Bridge and atrium repairs add 2 to both CortexPower and Department_CP_Total. The
			// hemisphere and quarters repairs below add only to the department total.
			StatManager.CortexPower = StatManager.CortexPower + 2;
			StatManager.Department_CP_Total = StatManager.Department_CP_Total + 2;

				StatManager.NumberOfRoomsFixed = StatManager.NumberOfRoomsFixed + 1;

			for (int i = 0; i < StaffManager.Staff.Count; i++)
			{
				if (StaffManager.Staff[i].Task == "REPAIRING THE BRIDGE" ||  StaffManager.Staff[i].Task == "Staff_Job_Repairing5")
				{
					TaskTitle.LocalizationId = "Task_Completed";

					StaffManager.Staff[i].Task = "Staff_Job_Available";
					StaffManager.Staff[i].OnJob = false;
				}
			}

			//remove from task manager
			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				// Drops the repair entry from the active list by name. These room completions do
				// not add a completed record.
				if (JobManager.Tasks[i].Name == "Task_Title_RepairBridge")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

			rennovationComplete = true;
			taskUpdated = false;
			taskAudio = false;
			taskCompleteAudio = false;

			DisplayTask();
			STAFF_DISPLAY.UpdateStaffScreenDetails();
		}

		//
		if (JobManager.RepairAtriumBottom == true && JobManager.RepairAtriumBottomTrigger == false)
		{
			TaskTitle.LocalizationId = "Task_Title_RepairAtrium";
			NewTaskorTaskCompleted.LocalizationId = "Task_NewAdded";

			JobManager.RepairAtriumBottomTrigger = true;

			JobManager.TaskData CustomTask = new JobManager.TaskData();
			CustomTask.Name = "Task_Title_RepairAtrium";
			CustomTask.AssignName = "REPAIR THE ATRIUM";
			CustomTask.Number = 1;
			CustomTask.Description = "Task_Description_RepairAtrium";

			CustomTask.Delegate = true;
			CustomTask.RepairTime = 1;
			CustomTask.Rewards = "+2 CP";

			JobManager.Tasks.Add(CustomTask);

			taskAudio = true;

			DisplayTask();
		}

		//staff are constructing
		if (RennovationManager.AtriumBottomConstructionTimer <= 0 && RennovationManager.AtriumBottomConstruction == true)
		{
			//the room is fixed
			RennovationManager.AtriumBottomConstruction = false;
			RennovationManager.AtriumBottomFixed = true;

			NewTaskorTaskCompleted.LocalizationId = "Task_StaffUpdate";

			StatManager.CortexPower = StatManager.CortexPower + 2;
			StatManager.Department_CP_Total = StatManager.Department_CP_Total + 2;
			StatManager.NumberOfRoomsFixed = StatManager.NumberOfRoomsFixed + 1;

			for (int i = 0; i < StaffManager.Staff.Count; i++)
			{
				if (StaffManager.Staff[i].Task == "REPAIRING THE ATRIUM" || StaffManager.Staff[i].Task == "Staff_Job_Repairing3")
				{
					TaskTitle.LocalizationId = "Task_Completed";

					StaffManager.Staff[i].Task = "Staff_Job_Available";
					StaffManager.Staff[i].OnJob = false;
				}
			}

			//remove from task manager
			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_RepairAtrium")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

			rennovationComplete = true;
			taskUpdated = false;
			taskAudio = false;
			taskCompleteAudio = false;

			DisplayTask();
			STAFF_DISPLAY.UpdateStaffScreenDetails();

		}

		//
		if (JobManager.RepairRightHemTop == true && JobManager.RepairRightHemTopTrigger == false)
		{
			TaskTitle.LocalizationId = "Task_Title_RepairRHemi";
			NewTaskorTaskCompleted.LocalizationId = "Task_NewAdded";

			JobManager.RepairRightHemTopTrigger = true;

			JobManager.TaskData CustomTask = new JobManager.TaskData();
			CustomTask.Name = "Task_Title_RepairRHemi";
			CustomTask.AssignName = "REPAIR THE RIGHT HEMISPHERE";
			CustomTask.Number = 1;
			CustomTask.Description = "Task_Description_RepairRightHem";

			CustomTask.Delegate = true;
			CustomTask.RepairTime = 1;
			CustomTask.Rewards = "+2";

			JobManager.Tasks.Add(CustomTask);


			taskAudio = true;

			DisplayTask();
		}

		//staff are constructing
		if (RennovationManager.RightHemTopConstructionTimer <= 0 && RennovationManager.RightHemTopConstruction == true)
		{
			//the room is fixed
			RennovationManager.RightHemTopConstruction = false;
			RennovationManager.RightHemTopFixed = true;

			NewTaskorTaskCompleted.LocalizationId = "Task_StaffUpdate";

			// Only the department total grows here; CortexPower is unchanged.
			StatManager.Department_CP_Total = StatManager.Department_CP_Total + 2;
			StatManager.NumberOfRoomsFixed = StatManager.NumberOfRoomsFixed + 1;

			for (int i = 0; i < StaffManager.Staff.Count; i++)
			{
				if (StaffManager.Staff[i].Task == "REPAIRING THE RIGHT HEMISPHERE" ||  StaffManager.Staff[i].Task == "Staff_Job_Repairing15")
				{
					TaskTitle.LocalizationId = "Task_Completed";

					StaffManager.Staff[i].Task = "Staff_Job_Available";
					StaffManager.Staff[i].OnJob = false;
				}
			}

			//remove from task manager
			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_RepairRHemi")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

			rennovationComplete = true;
			taskUpdated = false;
			taskAudio = false;
			taskCompleteAudio = false;

			DisplayTask();
			STAFF_DISPLAY.UpdateStaffScreenDetails();

		}

		//
		if (JobManager.RepairLeftHemTop == true && JobManager.RepairLeftHemTopTrigger == false)
		{
			TaskTitle.LocalizationId = "Task_Title_RepairLHemi";
			NewTaskorTaskCompleted.LocalizationId = "Task_NewAdded";

			JobManager.RepairLeftHemTopTrigger = true;

			JobManager.TaskData CustomTask = new JobManager.TaskData();
			CustomTask.Name = "Task_Title_RepairLHemi";
			CustomTask.AssignName = "REPAIR THE LEFT HEMISPHERE";
			CustomTask.Number = 1;
			CustomTask.Description = "Task_Description_RepairLeftHem";

			CustomTask.Delegate = true;
			CustomTask.RepairTime = 1;
			CustomTask.Rewards = "+2";

			JobManager.Tasks.Add(CustomTask);

			taskAudio = true;

			DisplayTask();
		}

		//staff are constructing
		if (RennovationManager.LeftHemTopConstructionTimer <= 0 && RennovationManager.LeftHemTopConstruction == true)
		{
			//the room is fixed
			RennovationManager.LeftHemTopConstruction = false;
			RennovationManager.LeftHemTopFixed = true;

			NewTaskorTaskCompleted.LocalizationId = "Task_StaffUpdate";

			StatManager.Department_CP_Total = StatManager.Department_CP_Total + 2;
			StatManager.NumberOfRoomsFixed = StatManager.NumberOfRoomsFixed + 1;

			for (int i = 0; i < StaffManager.Staff.Count; i++)
			{
				if (StaffManager.Staff[i].Task == "REPAIRING THE LEFT HEMISPHERE" ||  StaffManager.Staff[i].Task == "Staff_Job_Repairing9")
				{
					TaskTitle.LocalizationId = "Task_Completed";

					StaffManager.Staff[i].Task = "Staff_Job_Available";
					StaffManager.Staff[i].OnJob = false;
				}
			}

			//remove from task manager
			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_RepairLHemi")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

			rennovationComplete = true;
			taskUpdated = false;
			taskAudio = false;
			taskCompleteAudio = false;

			DisplayTask();
			STAFF_DISPLAY.UpdateStaffScreenDetails();
		}

		//
		if (JobManager.RepairLivingQuarters == true && JobManager.RepairLivingQuartersTrigger == false)
		{
			TaskTitle.LocalizationId = "Task_Title_RepairLQ";
			NewTaskorTaskCompleted.LocalizationId = "Task_NewAdded";

			JobManager.RepairLivingQuartersTrigger = true;

			JobManager.TaskData CustomTask = new JobManager.TaskData();
			CustomTask.Name = "Task_Title_RepairLQ";
			CustomTask.AssignName = "REPAIR THE LIVING QUARTERS";
			CustomTask.Number = 1;
			CustomTask.Description = "Task_Description_RepairLiving";

			CustomTask.Delegate = true;
			CustomTask.RepairTime = 1;
			CustomTask.Rewards = "+2";

			JobManager.Tasks.Add(CustomTask);

			taskAudio = true;

			DisplayTask();
		}


		//staff are constructing
		if (RennovationManager.LivingQuartersConstructionTimer <= 0 && RennovationManager.LivingQuartersConstruction == true)
		{
			//the room is fixed
			RennovationManager.LivingQuartersConstruction = false;
			RennovationManager.LivingQuartersFixed = true;

			NewTaskorTaskCompleted.LocalizationId = "Task_StaffUpdate";

			StatManager.Department_CP_Total = StatManager.Department_CP_Total + 2;
			StatManager.NumberOfRoomsFixed = StatManager.NumberOfRoomsFixed + 1;

			for (int i = 0; i < StaffManager.Staff.Count; i++)
			{
				if (StaffManager.Staff[i].Task == "REPAIRING THE LIVING QUARTERS" || StaffManager.Staff[i].Task == "Staff_Job_Repairing10")
				{
					TaskTitle.LocalizationId = "Task_Completed";

					StaffManager.Staff[i].Task = "Staff_Job_Available";
					StaffManager.Staff[i].OnJob = false;
				}
			}

			//remove from task manager
			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_RepairLQ")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

			rennovationComplete = true;
			taskUpdated = false;
			taskAudio = false;
			taskCompleteAudio = false;

			DisplayTask();
			STAFF_DISPLAY.UpdateStaffScreenDetails();

		}


		//================SECONDARY WORKFLOW START

		//CorpseCorrection
		if (JobManager.t003_CorpseCorrection_started == true && JobManager.t003_StartTrigger == false)
		{
			// Side tasks follow a start, optional progress, then complete sequence, each step
			// gated by its own trigger flag. The start step adds a TaskData entry and plays the
			// new-task sound.
			TaskTitle.LocalizationId = "Task_Title_CorpseCorrection";
			NewTaskorTaskCompleted.LocalizationId = "Task_NewAdded";

			JobManager.t003_StartTrigger = true;

			JobManager.TaskData CustomTask = new JobManager.TaskData();
			CustomTask.Name = "Task_Title_CorpseCorrection";
			CustomTask.AssignName = "CLEAR THE CORPSES";
			CustomTask.Number = 3;
			CustomTask.Description = "Task_Description_ClearCorpses1";

			CustomTask.Delegate = true;
			CustomTask.RepairTime = 1;
			CustomTask.Rewards = "+1";

			JobManager.Tasks.Add(CustomTask);

			taskAudio = true;

			DisplayTask();
		}

		// Corpses are cleared by staff but the task is not yet handed in. This frees the staff,
		// records the last matching name and plays the update sound.
		if (JobManager.t003_ClearedButNotComplete == true && JobManager.t003_ClearedButNotCompleteTrigger == false)
		{
			NewTaskorTaskCompleted.LocalizationId = "Task_StaffUpdate";

			for (int i = 0; i < StaffManager.Staff.Count; i++)
			{
				if (StaffManager.Staff[i].Task == "CLEARING THE CORPSES" || StaffManager.Staff[i].Task == "Staff_Job_Repairing1")
				{
					TaskTitle.LocalizationId = "Task_Completed";

					StaffManager.Staff[i].Task = "Staff_Job_Available";
					StaffManager.Staff[i].OnJob = false;

					StaffManager.StaffClearedCorpses = StaffManager.Staff[i].Name;
				}
			}

			JobManager.t003_ClearedButNotCompleteTrigger = true;

			taskUpdated = true;

			taskAudio = false;
			taskCompleteAudio = false;

			DisplayTask();
			STAFF_DISPLAY.UpdateStaffScreenDetails();
		}

        //
        if (JobManager.t003_CorpseCorrection_complete == true && JobManager.t003_CompleteTrigger == false)
		{
			// Completion writes TaskCP_Value and AddTasksValue, which this class never reads
			// itself. It then removes the active entry by name and appends a completed record
			// before opening the complete screen.
			TaskTitleComplete.LocalizationId = "Task_Title_CorpseCorrection";
			TaskTitle_complete.LocalizationId = "Task_Completed";
			NewTaskorTaskCompleted.LocalizationId = "Task_Completed";

			JobManager.t003_CompleteTrigger = true;

			// Both values are assigned, not added to, so each completion replaces whatever the
			// previous one left.
			StatManager.AddTasksValue = 1;
			StatManager.TaskCP_Value = 1;

			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_CorpseCorrection")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

			// The completed record carries its own description key, separate from the one on the
			// active entry.
			JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
			CustomTask.Name = "Task_Title_CorpseCorrection";
			CustomTask.Number = 3;
			CustomTask.Description = "Task_Description_ClearCorpses2";
			CustomTask.Rewards = "+1";

			JobManager.CompletedTasks.Add(CustomTask);

			DisplayTaskComplete();
		}

        //
        if (JobManager.t004_YouRaiseMeUp_started == true && JobManager.t004_StartTrigger == false)
		{
            // Elevator task start. The new-task sound is kept and the completion sound is cleared.
            TaskTitle.LocalizationId = "Task_Title_RaiseUp";
            NewTaskorTaskCompleted.LocalizationId = "Task_NewAdded";

            JobManager.t004_StartTrigger = true;

			JobManager.TaskData CustomTask = new JobManager.TaskData();
			CustomTask.Name = "Task_Title_RaiseUp";
            CustomTask.AssignName = "REPAIR THE ELEVATOR";
            CustomTask.Number = 3;
			CustomTask.Description = "Task_Description_RepairLift";
			CustomTask.Delegate = true;
			CustomTask.RepairTime = 1;
			CustomTask.Rewards = "+1";

			JobManager.Tasks.Add(CustomTask);

			taskAudio = true;
		    taskCompleteAudio = false;

			DisplayTask();
		}

		//staff are constructing
		if (RennovationManager.ElevatorConstructionTimer <= 0 && RennovationManager.ElevatorConstruction == true)
		{
			//the room is fixed
			RennovationManager.ElevatorConstruction = false;
			// Elevator repair completion frees the staff and plays the update sound. The side task
			// itself completes only through t004_YouRaiseMeUp_complete in the next branch.
			RennovationManager.ElevatorFixed = true;

			NewTaskorTaskCompleted.LocalizationId = "Task_StaffUpdate";

			for (int i = 0; i < StaffManager.Staff.Count; i++)
			{
				if (StaffManager.Staff[i].Task == "REPAIRING THE ELEVATOR" || StaffManager.Staff[i].Task == "Staff_Job_Repairing7")
				{
					TaskTitle.LocalizationId = "Task_Completed";

					StaffManager.Staff[i].Task = "Staff_Job_Available";
					StaffManager.Staff[i].OnJob = false;
				}
			}

			taskUpdated = true;

			taskAudio = false;
			taskCompleteAudio = false;

			DisplayTask();

			STAFF_DISPLAY.UpdateStaffScreenDetails();
		}

		//YOU RAISE ME UP COMPLETE
		if (JobManager.t004_YouRaiseMeUp_complete == true && JobManager.t004_CompleteTrigger == false)
		{
		    TaskTitleComplete.LocalizationId = "Task_Title_RaiseUp";
		    TaskTitle_complete.LocalizationId = "Task_Completed";
		    NewTaskorTaskCompleted.LocalizationId = "Task_Completed";

		    JobManager.t004_CompleteTrigger = true;

			StatManager.TaskCP_Value = 1;
			StatManager.AddTasksValue = 1;

			//turn off task
			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_RaiseUp")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

		    JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
		    CustomTask.Name = "Task_Title_RaiseUp";
		    CustomTask.Number = 3;
			CustomTask.Description = "Task_Description_ClearDebris2";
		    CustomTask.Rewards = "+1";
		    JobManager.CompletedTasks.Add(CustomTask);

			// DisplayTaskComplete clears these flags again and plays its own completion sounds
			// instead.
			taskCompleteAudio = true;
			taskAudio = false;
			taskUpdated = false;

			DisplayTaskComplete();
		}

        //
        if (JobManager.t012_ClearTheClots_started == true && JobManager.t012_StartTrigger == false)
		{
            TaskTitle.LocalizationId = "Task_Title_ClearDebris";
            NewTaskorTaskCompleted.LocalizationId = "Task_NewAdded";

            JobManager.t012_StartTrigger = true;

			JobManager.TaskData CustomTask = new JobManager.TaskData();
			CustomTask.Name = "Task_Title_ClearDebris";
            CustomTask.AssignName = "CLEAR THE DEBRIS";
            CustomTask.Number = 3;
			CustomTask.Description = "Task_Description_ClearDebris1";
			CustomTask.Delegate = true;
			CustomTask.RepairTime = 1;
			CustomTask.Rewards = "+1";

			JobManager.Tasks.Add(CustomTask);

			taskAudio = true;
		    taskCompleteAudio = false;

		    DisplayTask();
		}

		//staff are constructing
		if (RennovationManager.DebrisRemovalTimer <= 0 && RennovationManager.DebrisRemoval == true)
		{
			// Debris clearing by staff only marks the side task as cleared. Completion comes
			// through t012_ClearTheClots_complete.
			RennovationManager.DebrisRemoval = false;

            JobManager.t012_ClearedButNotComplete = true;

			NewTaskorTaskCompleted.LocalizationId = "Task_StaffUpdate";

			for (int i = 0; i < StaffManager.Staff.Count; i++)
			{
				if (StaffManager.Staff[i].Task == "CLEARING THE DEBRIS" || StaffManager.Staff[i].Task == "Staff_Job_Repairing2")
				{
					TaskTitle.LocalizationId = "Task_Completed";

					StaffManager.Staff[i].Task = "Staff_Job_Available";
					StaffManager.Staff[i].OnJob = false;
				}
			}

			taskUpdated = true;

			taskAudio = false;
			taskCompleteAudio = false;

			DisplayTask();
			STAFF_DISPLAY.UpdateStaffScreenDetails();
		}

		//DEBRIS COMPLETE
		if (JobManager.t012_ClearTheClots_complete == true && JobManager.t012_CompleteTrigger == false)
		{
		    TaskTitleComplete.LocalizationId = "Task_Title_ClearDebris";
		    TaskTitle_complete.LocalizationId = "Task_Completed";
		    NewTaskorTaskCompleted.LocalizationId = "Task_Completed";

		    JobManager.t012_CompleteTrigger = true;

			StatManager.TaskCP_Value = 1;
			StatManager.AddTasksValue = 1;

			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_ClearDebris")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

		    JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
		    CustomTask.Name = "Task_Title_ClearDebris2";
		    CustomTask.Number = 3;
			CustomTask.Description = "Task_Description_ClearDebris1";
		    CustomTask.Rewards = "+1";
		    JobManager.CompletedTasks.Add(CustomTask);

            // Debris completion also finds OverworldBackground in the current scene and removes
            // its collision. The lookup is not checked, so that object must exist when this fires.
            GameObject OBJ = GameObject.Find("OverworldBackground");
            ATRIUM_TOP_MANAGER = OBJ.GetComponent<AtriumTopManager>();
            ATRIUM_TOP_MANAGER.DeleteCollision();

            DisplayTaskComplete();
		}

        //
        if (JobManager.t013_RecruitmentDrive2_started == true && JobManager.t013_StartTrigger == false)
		{
            // The second recruitment drive is added with Delegate false. On close, the
            // complete-screen handler grants tie 4 once this drive is complete.
            TaskTitle.LocalizationId = "Task_Title_RecruitmentDrive";
            NewTaskorTaskCompleted.LocalizationId = "Task_NewAdded";

            JobManager.t013_StartTrigger = true;

			JobManager.TaskData CustomTask = new JobManager.TaskData();
			CustomTask.Name = "Task_Title_RecruitmentDrive";
            CustomTask.AssignName = "RECRUITMENT DRIVE";
            CustomTask.Number = 3;
			CustomTask.Description = "Task_Description_Recruitment1";
			CustomTask.Delegate = false;
			CustomTask.RepairTime = 1;
			CustomTask.Rewards = "+1, + new tie";

			JobManager.Tasks.Add(CustomTask);

			taskAudio = true;
		    taskCompleteAudio = false;

			DisplayTask();
		}

		//RECRUIT DRIVE COMPLETE
		if (JobManager.t013_RecruitmentDrive2_complete == true && JobManager.t013_CompleteTrigger == false)
		{
		    TaskTitleComplete.LocalizationId = "Task_Title_RecruitmentDrive";
		    TaskTitle_complete.LocalizationId = "Task_Completed";
		    NewTaskorTaskCompleted.LocalizationId = "Task_Completed";

		    JobManager.t013_CompleteTrigger = true;

			StatManager.TaskCP_Value = 1;
			StatManager.AddTasksValue = 1;

			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_RecruitmentDrive")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

		    JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
		    CustomTask.Name = "Task_Title_RecruitmentDrive";
		    CustomTask.Number = 3;
			CustomTask.Description = "Task_Description_Recruitment2";
		    CustomTask.Rewards = "+1";
		    JobManager.CompletedTasks.Add(CustomTask);

		    DisplayTaskComplete();
		}

        //
		if (JobManager.t014_APresentForTeddy_started == true && JobManager.t014_StartTrigger == false)
		{
            // Gift task start: taskUpdated is cleared so that only the new-task sound plays.
            TaskTitle.LocalizationId = "Task_Title_PresentTeddy";
            NewTaskorTaskCompleted.LocalizationId = "Task_NewAdded";

            JobManager.t014_StartTrigger = true;

			JobManager.TaskData CustomTask = new JobManager.TaskData();
			CustomTask.Name = "Task_Title_PresentTeddy";
            CustomTask.AssignName = "A PRESENT FOR TEDDY";
            CustomTask.Number = 3;
			CustomTask.Description = "Task_Description_PresentForTeddy1";
			CustomTask.Delegate = false;
			CustomTask.RepairTime = 1;
			CustomTask.Rewards = "+1";

			JobManager.Tasks.Add(CustomTask);

			taskUpdated = false;

			taskAudio = true;
		    taskCompleteAudio = false;

			DisplayTask();
		}


        if (JobManager.t014_APresentForTeddyPhase2_started == true && JobManager.t014_StartTrigger2 == false)
        {
			// Second phase of the gift task: sets the title's text and key, marks the notice as an
			// update and shows it at once.
			TaskTitle.text = "A PRESENT FOR TEDDY";
			TaskTitle.LocalizationId = "Task_Title_PresentTeddy";

			NewTaskorTaskCompleted.LocalizationId = "Task_Updated";

            JobManager.t014_StartTrigger2 = true;

            taskUpdated = true;
		    taskCompleteAudio = false;

            DisplayTask();
        }

		//teddy gift complete
		if (JobManager.t014_APresentForTeddy_complete == true && JobManager.t014_CompleteTrigger == false)
		{
		    TaskTitleComplete.LocalizationId = "Task_Title_PresentTeddy";
		    TaskTitle_complete.LocalizationId = "Task_Completed";
		    NewTaskorTaskCompleted.LocalizationId = "Task_Completed";

		    JobManager.t014_CompleteTrigger = true;

			StatManager.TaskCP_Value = 1;
			StatManager.AddTasksValue = 1;

			//remove from active and place it in completed
			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_PresentTeddy")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

			JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
		    CustomTask.Name = "Task_Title_PresentTeddy";
		    CustomTask.Number = 3;
			CustomTask.Description = "Task_Description_PresentForTeddy2";
		    CustomTask.Rewards = "+1";
		    JobManager.CompletedTasks.Add(CustomTask);

			taskUpdated = false;

			taskAudio = false;
			taskCompleteAudio = true;

			DisplayTaskComplete();

		}

		//JUNIOR EXERCISING STUDIO TASK - TEAM BUILDING
		if (JobManager.t005_TeamBuilding_started == true && JobManager.t005_StartTrigger == false)
		{
            TaskTitle.LocalizationId = "Task_Title_TeamBuilding";
            NewTaskorTaskCompleted.LocalizationId = "Task_NewAdded";

            JobManager.t005_StartTrigger = true;

			JobManager.TaskData CustomTask = new JobManager.TaskData();
			CustomTask.Name = "Task_Title_TeamBuilding";
            CustomTask.Number = 5;
			CustomTask.Description = "Task_Description_TeamBuilding";
			CustomTask.Delegate = false;
			CustomTask.RepairTime = 1;
			CustomTask.Rewards = "+1";

			JobManager.Tasks.Add(CustomTask);


		    taskAudio = true;
		    taskCompleteAudio = false;

			DisplayTask();
		}

		//TEAM BUILDING COMPLETE
		if (JobManager.t005_TeamBuilding_complete == true && JobManager.t005_CompleteTrigger == false)
		{
		    // This branch and several later side-task completions activate the complete screen
		    // object before the Appear trigger is set. They do not set the heading label.
		    TaskCompleteScreen.SetActive(true);

		    TaskTitleComplete.LocalizationId = "Task_Title_TeamBuilding";
		    TaskTitle_complete.LocalizationId = "Task_Completed";

			StatManager.TaskCP_Value = 1;
			StatManager.AddTasksValue = 1;
		    JobManager.t005_CompleteTrigger = true;

			//remove from active and place it in completed
			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_TeamBuilding")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

		    JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
		    CustomTask.Name = "Task_Title_TeamBuilding";
		    CustomTask.Number = 5;

			CustomTask.Description = "Task_Completed";
		    CustomTask.Rewards = "+1";
		    JobManager.CompletedTasks.Add(CustomTask);

			DisplayTaskComplete();
		}

        //JUNIOR EXERCISING STUDIO TASK - pest control
        if (JobManager.t006_PestControl_started == true && JobManager.t006_StartTrigger == false)
        {
            TaskTitle.LocalizationId = "Task_Title_PestControl";
            NewTaskorTaskCompleted.LocalizationId = "Task_NewAdded";

            JobManager.t006_StartTrigger = true;

            JobManager.TaskData CustomTask = new JobManager.TaskData();
            CustomTask.Name = "Task_Title_PestControl";
            CustomTask.Number = 6;
            CustomTask.Description = "Task_Description_PestControl1";
            CustomTask.Delegate = false;
            CustomTask.RepairTime = 1;
            CustomTask.Rewards = "+1";

            JobManager.Tasks.Add(CustomTask);

            taskAudio = true;
            taskCompleteAudio = false;

            DisplayTask();
        }

        //PEST CONTROL COMPLETE
        if (JobManager.t006_PestControl_complete == true && JobManager.t006_CompleteTrigger == false)
        {
            TaskCompleteScreen.SetActive(true);

            TaskTitleComplete.LocalizationId = "Task_Title_PestControl";
            TaskTitle_complete.LocalizationId = "Task_Completed";

            JobManager.t006_CompleteTrigger = true;

            // Pest control completion also adds 10 to StaffMorale.
            StatManager.StaffMorale = StatManager.StaffMorale + 10;
			StatManager.TaskCP_Value = 1;
			StatManager.AddTasksValue = 1;

			//remove from active and place it in completed
			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_PestControl")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

            JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
            CustomTask.Name = "Task_Title_PestControl";
            CustomTask.Number = 5;
			CustomTask.Description = "Task_Description_PestControl2";
            CustomTask.Rewards = "+1";

            JobManager.CompletedTasks.Add(CustomTask);

            DisplayTaskComplete();
        }

        //PICK ME UP, NOW PUt ME DOWN
        if (JobManager.t007_PickMeUp_started == true && JobManager.t007_StartTrigger == false)
		{
		    TaskTitle.LocalizationId = "Task_Title_PickUp";
		    NewTaskorTaskCompleted.LocalizationId = "Task_NewAdded";

		    JobManager.t007_StartTrigger = true;

			JobManager.TaskData CustomTask = new JobManager.TaskData();
			CustomTask.Name = "Task_Title_PickUp";
            CustomTask.Number = 6;
			CustomTask.Description = "";
			CustomTask.Delegate = false;
			CustomTask.RepairTime = 1;
			CustomTask.Rewards = "+2 MORALE";

			JobManager.Tasks.Add(CustomTask);


		    taskAudio = true;
		    taskCompleteAudio = false;

			DisplayTask();
		}

		//
		if (JobManager.t007_CoffeeMachineInstalled == true && JobManager.t007_CoffeeMachineInstalledTrigger == false)
		{
			// Coffee machine installed: the banner points to the next step with the new-task
			// sound. The PickUp entry is left unchanged.
			TaskTitle.LocalizationId = "Task_Title_FindFrank";
			NewTaskorTaskCompleted.LocalizationId = "Task_Updated";

			JobManager.t007_CoffeeMachineInstalledTrigger = true;

			taskAudio = true;
			taskCompleteAudio = false;

			DisplayTask();
		}

        //PICK ME UP, DOWN COMPLETE
        if (JobManager.t007_PickMeUp_complete == true && JobManager.t007_CompleteTrigger == false)
		{
		    // The completion uses a title key different from the active entry's. The removal loop
		    // below still matches on the active entry's name.
		    TaskCompleteScreen.SetActive(true);

		    TaskTitleComplete.LocalizationId = "Task_Title_APickUp";
		    TaskTitle_complete.LocalizationId = "Task_Completed";

		    JobManager.t007_CompleteTrigger = true;

			//turn off task
            for (int i = 0; i < JobManager.Tasks.Count; i++)
            {
                if (JobManager.Tasks[i].Name == "Task_Title_PickUp")
                {
                    JobManager.Tasks.RemoveAt(i);
                }
            }

		    JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
		    CustomTask.Name = "Task_Title_APickUp";
		    CustomTask.Number = 5;
			CustomTask.Description = "Task_Completed";
		    CustomTask.Rewards = "+1";

		    JobManager.CompletedTasks.Add(CustomTask);

		    DisplayTaskComplete();
		}

        //BRAIN MINI GAME 1
        if (JobManager.t008_Concentrate_started == true && JobManager.t008_StartTrigger == false)
		{
		    // Start of the first brain mini game task. Its progress and completion are the next
		    // two branches.
		    TaskTitle.LocalizationId = "Task_Title_Focus";
		    NewTaskorTaskCompleted.LocalizationId = "Task_NewAdded";

		    JobManager.t008_StartTrigger = true;

			JobManager.TaskData CustomTask = new JobManager.TaskData();
		    CustomTask.Name = "Task_Title_Focus";
		    CustomTask.Number = 6;
			CustomTask.Description = "Task_Description_FocusPocus1";
			CustomTask.Delegate = false;
			CustomTask.RepairTime = 1;
			CustomTask.Rewards = "+1";

			JobManager.Tasks.Add(CustomTask);

			taskAudio = true;
		    taskCompleteAudio = false;

			DisplayTask();
		}

		//BRAIN MINI GAME 1  COMPLETE
		if (StatManager.ConcentrateHighScore >= 20 && JobManager.t008_Concentrate_started == true && JobManager.t008_ScoreAchieved == false)
		{
		    // Progress notice once ConcentrateHighScore reaches 20 while the task is running, with
		    // t008_ScoreAchieved as its trigger. For example, a high score of 19 does nothing and
		    // 20 shows the update.
		    TaskTitle.LocalizationId = "Task_Title_Focus";
		    NewTaskorTaskCompleted.LocalizationId = "Task_Updated";

            JobManager.t008_ScoreAchieved = true;

		    taskUpdated = true;
		    taskCompleteAudio = false;

		    DisplayTask();
		}

		//BRAIN MINI GAME 1 FINISHED
		if (JobManager.t008_Concentrate_complete == true && JobManager.t008_CompleteTrigger == false)
		{
		    TaskCompleteScreen.SetActive(true);

		    TaskTitleComplete.LocalizationId = "Task_Title_Focus";
		    TaskTitle_complete.LocalizationId = "Task_Completed";

		    JobManager.t008_CompleteTrigger = true;

			StatManager.TaskCP_Value = 1;
			StatManager.AddTasksValue = 1;

            for (int i = 0; i < JobManager.Tasks.Count; i++)
            {
                if (JobManager.Tasks[i].Name == "Task_Title_Focus")
                {
                    JobManager.Tasks.RemoveAt(i);
                }
            }

            JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
            CustomTask.Name = "Task_Title_Focus";
            CustomTask.Number = 5;
			CustomTask.Description = "Task_Description_FocusPocus2";
            CustomTask.Rewards = "+1";

            JobManager.CompletedTasks.Add(CustomTask);

            DisplayTaskComplete();
		}


		//BRAIN MINI GAME 2
		if (JobManager.t015_MemoryLane_started == true && JobManager.t015_StartTrigger == false)
		{
		    // Start of the second brain mini game task. It has no progress step; its completion
		    // flag is handled next.
		    TaskTitle.LocalizationId = "Task_Title_MemLane";
		    NewTaskorTaskCompleted.LocalizationId = "Task_NewAdded";

		    JobManager.t015_StartTrigger = true;

			JobManager.TaskData CustomTask = new JobManager.TaskData();
		    CustomTask.Name = "Task_Title_MemLane";
		    CustomTask.Number = 6;
			CustomTask.Description = "Task_Description_MemoryLane1";
			CustomTask.Delegate = false;
			CustomTask.RepairTime = 1;
			CustomTask.Rewards = "+1";

			JobManager.Tasks.Add(CustomTask);

		    taskAudio = true;
		    taskCompleteAudio = false;

		    DisplayTask();
		}

		//BRAIN MINI GAME 2 FINISHED
		if (JobManager.t015_MemoryLane_complete == true && JobManager.t015_CompleteTrigger == false)
		{
		    // Completion follows the side-task pattern. taskAudio is cleared just before the
		    // screen opens.
		    TaskCompleteScreen.SetActive(true);

		    TaskTitleComplete.LocalizationId = "Task_Title_MemLane";
            TaskTitle_complete.LocalizationId = "Task_Completed";

            JobManager.t015_CompleteTrigger = true;

			StatManager.TaskCP_Value = 1;
			StatManager.AddTasksValue = 1;

			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_MemLane")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

            JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
            CustomTask.Name = "Task_Title_MemLane";
            CustomTask.Number = 5;
			CustomTask.Description = "Task_Description_MemoryLane2";
            CustomTask.Rewards = "+1";

            JobManager.CompletedTasks.Add(CustomTask);

		    taskAudio = false;

            DisplayTaskComplete();
		}

        //=========================== MAIN WORKFLOWS COMPLETION

        //fix server room
        if (JobManager.RepairServerRoomComplete == true && CharacterDialogueManager.Task1_Complete_Trigger == false)
        {
            // Main repair completion sets TaskCP_Value and Department_CP_Value, moves the entry to
            // the completed list and opens the complete screen. Several of the repairs that follow
            // also add 20 to StaffMorale.
            TaskTitleComplete.LocalizationId = "Task_Title_RepairMB";
            TaskTitle_complete.LocalizationId = "Task_Completed";

			// A non-integer reward, so TaskCP_Value must accept fractional values.
			StatManager.TaskCP_Value = 2.2f;
			StatManager.Department_CP_Value = 2;

			CharacterDialogueManager.Task1_Complete_Trigger = true;

			taskCompleteAudio = true;
			ClickToLeaveScene = true;

			//remove from active and place it in completed
			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_RepairMB")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

            JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
            CustomTask.Name = "Task_Title_RepairMB";
            CustomTask.Number = 3;
			CustomTask.Description = "Task_Title_RepairMB";
            CustomTask.Rewards = "+2";

            JobManager.CompletedTasks.Add(CustomTask);

            DisplayTaskComplete();
			taskAudio = false;
        }

        //fix RandD room
        if (JobManager.RepairRandDComplete == true && JobManager.RepairRandDCompleteTrigger == false)
        {
            // R&D completion assigns 3 to both CP values and moves the entry to the completed
            // list.
            TaskTitleComplete.LocalizationId = "Task_Title_RepairRnD";
            TaskTitle_complete.LocalizationId = "Task_Completed";

			StatManager.TaskCP_Value = 3;
			StatManager.Department_CP_Value = 3;

			JobManager.RepairRandDCompleteTrigger = true;
			taskCompleteAudio = true;

			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_RepairRnD")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

			JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
			CustomTask.Name = "Task_Title_RepairRnD";
			CustomTask.Number = 3;
			CustomTask.Description = "Task_Comlpeted";
			CustomTask.Rewards = "+3";
			JobManager.CompletedTasks.Add(CustomTask);

			taskAudio = false;
			taskCompleteAudio = true;
			taskUpdated = false;

			DisplayTaskComplete();
        }

        //fixed staff room
        if (JobManager.RepairStaffRoomComplete == true && JobManager.RepairStaffRoomCompleteTrigger == false)
        {
            // Staff room completion adds 20 morale. On close, the post-close check marks the room
            // fixed.
            TaskTitleComplete.LocalizationId = "Task_Title_RepairStaffRm";
            TaskTitle_complete.LocalizationId = "Task_Completed";
            
		    JobManager.RepairStaffRoomCompleteTrigger = true;

			StatManager.TaskCP_Value = 3;
			StatManager.Department_CP_Value = 3;
			StatManager.StaffMorale = StatManager.StaffMorale + 20;


			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_RepairStaffRm")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

			JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
            CustomTask.Name = "Task_Title_RepairStaffRm";
            CustomTask.Number = 3;
			CustomTask.Description = "Task_Completed";
			CustomTask.Rewards = "+3";
            JobManager.CompletedTasks.Add(CustomTask);

			DisplayTaskComplete();
		}

        //fixed bar room
        if (JobManager.RepairReverieBarComplete == true && JobManager.RepairReverieBarCompleteTrigger == false)
        {
            // The bar completion uses a TaskCP_Value of 3.5 but a department value of 3.
            TaskTitleComplete.LocalizationId = "Task_Title_RepairBar";
            TaskTitle_complete.LocalizationId = "Task_Completed";

		    JobManager.RepairReverieBarCompleteTrigger = true;

			StatManager.TaskCP_Value = 3.5f;
			StatManager.Department_CP_Value = 3;
			StatManager.StaffMorale = StatManager.StaffMorale + 20;

			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_RepairBar")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

			JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
            CustomTask.Name = "Task_Title_RepairBar";
            CustomTask.Number = 3;
			CustomTask.Description = "Task_Completed";
			CustomTask.Rewards = "+3";
            JobManager.CompletedTasks.Add(CustomTask);

			DisplayTaskComplete();
		}

        //fixed dream theatre
        if (JobManager.RepairDreamTheatreComplete == true && JobManager.RepairDreamTheatreCompleteTrigger == false)
        {
            TaskTitleComplete.LocalizationId = "Task_Title_RepairDT";
            TaskTitle_complete.LocalizationId = "Task_Completed";
            
		    JobManager.RepairDreamTheatreCompleteTrigger = true;

			StatManager.TaskCP_Value = 3;
			StatManager.Department_CP_Value = 3;
			StatManager.StaffMorale = StatManager.StaffMorale + 20;

			//remove from active and place it in completed
			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_RepairDT")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

			JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
            CustomTask.Name = "Task_Title_RepairDT";
            CustomTask.Number = 3;
			CustomTask.Description = "Task_Completed";
			CustomTask.Rewards = "+3";
            JobManager.CompletedTasks.Add(CustomTask);

			DisplayTaskComplete();
		}

        //fixed Restrooms
        if (JobManager.RepairRestroomsComplete == true && JobManager.RepairRestroomsCompleteTrigger == false)
        {
            // The restroom completion assigns 2 to both CP values and adds 20 morale.
            TaskTitleComplete.LocalizationId = "Task_Title_RepairRestroom";
            TaskTitle_complete.LocalizationId = "Task_Completed";

		    JobManager.RepairRestroomsCompleteTrigger = true;

			StatManager.TaskCP_Value = 2;
			StatManager.Department_CP_Value = 2;
			StatManager.StaffMorale = StatManager.StaffMorale + 20;

			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_RepairRestroom")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

			JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
            CustomTask.Name = "Task_Title_RepairRestroom";
            CustomTask.Number = 2;
			CustomTask.Description = "Task_Completed";
			CustomTask.Rewards = "+2";
			JobManager.CompletedTasks.Add(CustomTask);

			DisplayTaskComplete();
		}

        //fixed IMAGI
        if (JobManager.RepairImaginariumComplete == true && JobManager.RepairImaginariumCompleteTrigger == false)
        {
            // Imaginarium completion: 3 to both CP values, with no morale change.
            TaskTitleComplete.LocalizationId = "Task_Title_RepairImagi";
            TaskTitle_complete.LocalizationId = "Task_Completed";

		    JobManager.RepairImaginariumCompleteTrigger = true;

			StatManager.TaskCP_Value = 3;
			StatManager.Department_CP_Value = 3;

			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_RepairImagi")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

			JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
            CustomTask.Name = "Task_Title_RepairImagi";
            CustomTask.Number = 4;
			CustomTask.Description = "Task_Completed";
			CustomTask.Rewards = "+3";
            JobManager.CompletedTasks.Add(CustomTask);

			DisplayTaskComplete();
		}

		if (JobManager.t011_BlowingOffSteam_started == true && JobManager.t011_StartTrigger == false)
		{
            // Start of the bar-linked side task. Its description key advances through later stages
            // as the story flags below are raised.
            TaskTitle.LocalizationId = "Task_Title_BlowOffSteam";
            NewTaskorTaskCompleted.LocalizationId = "Task_NewAdded";

            JobManager.t011_StartTrigger = true;

			JobManager.TaskData CustomTask = new JobManager.TaskData();
			CustomTask.Name = "Task_Title_BlowOffSteam";
            CustomTask.Number = 3;
			CustomTask.Description = "Task_Description_BlowingSteam1";
			CustomTask.Delegate = false;
			CustomTask.RepairTime = 1;
			CustomTask.Rewards = "+1";

			JobManager.Tasks.Add(CustomTask);

		    taskAudio = true;
		    taskCompleteAudio = false;

			DisplayTask();
		}

		//BLOW OFF STEAM := REVERIE BAR FIX
		if (JobManager.t011_BlowOffSteamUpdated == true && JobManager.t011_BlowOffSteamUpdated_trigger == false)
		{
            // If the bar is not yet fixed, the banner points to repairing it and the description
            // moves to stage 2. If it is already fixed, the description jumps to stage 3 and the
            // banner shows the task's own title.
            if (RennovationManager.ReverieBarFixed == false)
            {
				TaskTitle.LocalizationId = "Task_Title_RepairBar";
				for (int i = 0; i < JobManager.Tasks.Count; i++)
				{
					if (JobManager.Tasks[i].Name == "Task_Title_BlowOffSteam")
					{
						JobManager.Tasks[i].Description = "Task_Description_BlowingSteam2";
					}
				}
            }
            else
            {
				TaskTitle.LocalizationId = "Task_Title_BlowOffSteam";

				for (int i = 0; i < JobManager.Tasks.Count; i++)
				{
					if (JobManager.Tasks[i].Name == "Task_Title_BlowOffSteam")
					{
						JobManager.Tasks[i].Description = "Task_Description_BlowingSteam3";
					}
				}
            }


            NewTaskorTaskCompleted.LocalizationId = "Task_Updated";

            JobManager.t011_BlowOffSteamUpdated_trigger = true;

            taskUpdated = true;
		    taskAudio = false;
		    taskCompleteAudio = false;

		    DisplayTask();
		}

		//BLOW OFF STEAM := GO TO BED
		if (JobManager.t011_BlowingOffSteam_GoToBed == true && JobManager.t011_BlowingOffSteam_GoToBed_Trigger == false)
		{
			// Go-to-bed stage: the title points back to quarters and the description moves to
			// stage 4.
			TaskTitle.LocalizationId = "Task_Title_ReturnQuarters";
			NewTaskorTaskCompleted.LocalizationId = "Task_Updated";

			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_BlowOffSteam")
				{
					JobManager.Tasks[i].Description = "Task_Description_BlowingSteam4";
				}
			}

			
			JobManager.t011_BlowingOffSteam_GoToBed_Trigger = true;


			taskUpdated = true;
			taskCompleteAudio = false;

			DisplayTask();
		}

		//BLOW OFF STEAM := GO TO SPEAK TO THEA AFTER BED
		if (JobManager.t011_BlowOffSteamUpdated2 == true && JobManager.t011_BlowOffSteamUpdated2_trigger == false)
		{
			// After the bed stage, the description moves to stage 5 and the banner updates.
			TaskTitle.LocalizationId = "Task_Title_SpeakThea";
			NewTaskorTaskCompleted.LocalizationId = "Task_Updated";

			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_BlowOffSteam")
				{
					JobManager.Tasks[i].Description = "Task_Description_BlowingSteam5";
				}
			}
			


			JobManager.t011_BlowOffSteamUpdated2_trigger = true;

			taskUpdated = true;
			taskCompleteAudio = false;

			DisplayTask();
		}

		//BLOW OFF STEAM COMPLETE
		if (JobManager.t011_BlowingOffSteam_complete == true && JobManager.t011_CompleteTrigger == false)
		{
		    // Completion of the bar-linked side task also adds 10 morale.
		    TaskTitleComplete.LocalizationId = "Task_Title_BlowOffSteam";
		    TaskTitle_complete.LocalizationId = "Task_Completed";
		    NewTaskorTaskCompleted.LocalizationId = "Task_Completed";

		    JobManager.t011_CompleteTrigger = true;

			StatManager.TaskCP_Value = 1;
			StatManager.AddTasksValue = 1;
			StatManager.StaffMorale = StatManager.StaffMorale + 10;

			//remove from active and place it in completed
			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_BlowOffSteam")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

		    JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
		    CustomTask.Name = "Task_Title_BlowOffSteam";
		    CustomTask.Number = 3;
			CustomTask.Description = "Task_Description_BlowingSteam6";
		    CustomTask.Rewards = "+1";

		    JobManager.CompletedTasks.Add(CustomTask);

			taskCompleteAudio = true;
			taskAudio = false;
			taskUpdated = false;

            DisplayTaskComplete();
		}

        //TIE
        if (TieManager.tie3_collected == true && TieManager.tie3_trigger == false)
        {
            // Tie pickups also add one to NumberOfTiesCollected. The tie 4 notice further down
            // does not.
            TaskTitle.LocalizationId = "Task_Title_TieAdded";
            NewTaskorTaskCompleted.LocalizationId = "Task_ItemFound";

            taskAudio = false;
            taskCompleteAudio = false;

            DisplayTask();
			TieManager.tie3_trigger = true;
			StatManager.NumberOfTiesCollected = StatManager.NumberOfTiesCollected + 1;
        }

		if (TieManager.tie6_collected == true && TieManager.tie6_trigger == false)
		{
			// Same as the tie 3 notice, gated by tie 6's own trigger.
			TaskTitle.LocalizationId = "Task_Title_TieAdded";
			NewTaskorTaskCompleted.LocalizationId = "Task_ItemFound";

			taskAudio = false;
			taskCompleteAudio = false;

			DisplayTask();
			TieManager.tie6_trigger = true;
			StatManager.NumberOfTiesCollected = StatManager.NumberOfTiesCollected + 1;
		}

        // The first recruitment drive completes once at least two staff exist and HR allows it.
        // The complete and trigger flags are set after DisplayTaskComplete, which is safe because
        // nothing in between reads them.
        if (StaffManager.Staff.Count >= 2 && DialogueManager_HR.AllowRecruitmentDriveTaskComplete == true && JobManager.t001_RecruitmentDrive_complete == false && JobManager.t001_CompleteTrigger == false)

        {
            TaskCompleteScreen.SetActive(true);

            TaskTitleComplete.LocalizationId = "Task_Title_FirstStaff";
            TaskTitle_complete.LocalizationId = "Task_Completed";

            // The Count check above guarantees that Staff[1] exists. Its CP plus 2 becomes the
            // reward, so a second hire with CP 3 gives a TaskCP_Value of 5.
            StatManager.TaskCP_Value = StaffManager.Staff[1].CP + 2;
			StatManager.AddTasksValue = 2;
			taskAudio = false;
            taskCompleteAudio = true;

            DisplayTaskComplete();

			staffTipTrigger = true;
            JobManager.t001_RecruitmentDrive_complete = true;
            JobManager.t001_CompleteTrigger = true;


			//remove from active and place it in completed
			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_FirstStaff")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

		    JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
		    CustomTask.Name = "Task_Title_FirstStaff";

		    JobManager.CompletedTasks.Add(CustomTask);

			CustomTask.Number = 4;
			CustomTask.Description = "Task_Description_HireStaff";
			CustomTask.Rewards = "+2";
        }

		//expansion of the store
		if (RennovationManager.RandD_ExpandTheStore_inProg == true && RennovationManager.ExpandTheStoreTimer <= 0 && StatManager.RandDExpanded == false)
        {
			// Research completions share one pattern. Each fires when its timer has run out and it
			// is in progress, guarded by the StatManager flag it unlocks so that it runs once. It
			// frees staff on that research job, drops the Research_TaskN entry added by
			// AddNewRandDTasks, adds a completed record and shows a banner.
			TaskTitle.LocalizationId = "Task_Title_HRExpand";
			NewTaskorTaskCompleted.LocalizationId = "Task_Research";
			


			RennovationManager.RandD_ExpandTheStore_inProg = false;
			StatManager.RandDExpanded = true;

			for (int i = 0; i < StaffManager.Staff.Count; i++)
            {
				if (StaffManager.Staff[i].Task == "R&D | EXPANDING HR STORE" ||  StaffManager.Staff[i].Task == "Research_Task1")
				{
                    StaffManager.Staff[i].Task = "Staff_Job_Available";
                    StaffManager.Staff[i].OnJob = false;
                }
            }


			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Research_Task1")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}


			JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
			CustomTask.Name = "Research_Task1";
			CustomTask.Number = 3;
			CustomTask.Description = "Research_Complete_Description1";
			CustomTask.Rewards = "N/A";
			JobManager.CompletedTasks.Add(CustomTask);


			DisplayTask();
			STAFF_DISPLAY.UpdateStaffScreenDetails();

        }

		//expansion2 
		if (RennovationManager.RandD_ExpandTheStore2_inProg == true && RennovationManager.ExpandTheStore2Timer <= 0 && StatManager.NewDecorItems == false)
        {
			// The second store expansion is guarded by NewDecorItems instead of a trigger of its
			// own.
			TaskTitle.LocalizationId = "Task_Title_HRExpand";
			NewTaskorTaskCompleted.LocalizationId = "Task_Research";

			RennovationManager.RandD_ExpandTheStore2_inProg = false;
			StatManager.NewDecorItems = true;

			for (int i = 0; i < StaffManager.Staff.Count; i++)
            {
				if (StaffManager.Staff[i].Task == "R&D | EXPANDING HR STORE 2" ||  StaffManager.Staff[i].Task == "Research_Task2")
				{
                    StaffManager.Staff[i].Task = "Staff_Job_Available";
                    StaffManager.Staff[i].OnJob = false;
                }
            }

			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Research_Task2")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

			JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
			CustomTask.Name = "Research_Task2";
			CustomTask.Number = 3;
			CustomTask.Description = "Research_Complete_Description2";
			CustomTask.Rewards = "N/A";
			JobManager.CompletedTasks.Add(CustomTask);

			DisplayTask();
			STAFF_DISPLAY.UpdateStaffScreenDetails();
        }

		if (RennovationManager.Bonus_Scheme_inProg == true && RennovationManager.BonusSchemeTimer <= 0 && StatManager.BonusSchemeAvailable == false)
        {
			// The bonus scheme unlock sets BonusSchemeAvailable before freeing the staff.
			TaskTitle.LocalizationId = "Task_Title_StaffBonus";
			NewTaskorTaskCompleted.LocalizationId = "Task_Research";
			StatManager.BonusSchemeAvailable = true;

			RennovationManager.Bonus_Scheme_inProg = false;								 

			for (int i = 0; i < StaffManager.Staff.Count; i++)
			{
				if (StaffManager.Staff[i].Task == "R&D | DEVISING BONUS SCHEME" || StaffManager.Staff[i].Task == "Research_Task3")
				{
					StaffManager.Staff[i].Task = "Staff_Job_Available";
					StaffManager.Staff[i].OnJob = false;
				}
			}

			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Research_Task3")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

			JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
			CustomTask.Name = "Research_Task3";
			CustomTask.Number = 3;
			CustomTask.Description = "Research_Complete_Description3";
			CustomTask.Rewards = "N/A";
			JobManager.CompletedTasks.Add(CustomTask);



			DisplayTask();
			STAFF_DISPLAY.UpdateStaffScreenDetails();
        }


		if (RennovationManager.LateBedtime_inProg == true && RennovationManager.LateBedtimeTimer <= 0 && StatManager.LateBedTimeAvailable == false)
		{
			// The late bedtime research completion. Its completed record shows a reward string,
			// unlike the first three research tasks.
			TaskTitle.LocalizationId = "Task_Title_LateBedtime";
			NewTaskorTaskCompleted.LocalizationId = "Task_Research";

			StatManager.LateBedTimeAvailable = true;

			RennovationManager.LateBedtime_inProg = false;

			for (int i = 0; i < StaffManager.Staff.Count; i++)
			{
				if (StaffManager.Staff[i].Task == "R&D | RESEARCHING LATER BEDTIMES" || StaffManager.Staff[i].Task == "Research_Task4")
				{
					StaffManager.Staff[i].Task = "Staff_Job_Available";
					StaffManager.Staff[i].OnJob = false;
				}
			}

			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Research_Task4")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

			JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
			CustomTask.Name = "Research_Task4";
			CustomTask.Number = 3;
			CustomTask.Description = "Research_Complete_Description4";
			CustomTask.Rewards = "+1";
			JobManager.CompletedTasks.Add(CustomTask);

			DisplayTask();
			STAFF_DISPLAY.UpdateStaffScreenDetails();
		}

		if (RennovationManager.Meditation_inProg == true && RennovationManager.MeditationTimer <= 0 && StatManager.MeditationAvailable == false)
        {
			TaskTitle.LocalizationId = "Task_Title_MeditationActi";
			NewTaskorTaskCompleted.LocalizationId = "Task_Research";

			StatManager.MeditationAvailable = true;
			// ACTIVITY_MANAGER is found only in the hub scene, so this call needs that scene's
			// reference or an inspector one.
			ACTIVITY_MANAGER.UnlockMeditation();

			RennovationManager.Meditation_inProg = false;

			for (int i = 0; i < StaffManager.Staff.Count; i++)
			{
				if (StaffManager.Staff[i].Task == "R&D | LEARNING MEDITATION" || StaffManager.Staff[i].Task == "Research_Task5")
				{
					StaffManager.Staff[i].Task = "Staff_Job_Available";
					StaffManager.Staff[i].OnJob = false;
				}
			}

			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Research_Task5")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

			JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
			CustomTask.Name = "Research_Task5";
			CustomTask.Number = 3;
			CustomTask.Description = "Research_Complete_Description5";
			CustomTask.Rewards = "+1";
			JobManager.CompletedTasks.Add(CustomTask);

			DisplayTask();
			STAFF_DISPLAY.UpdateStaffScreenDetails();
		}

		if (RennovationManager.NewComic_inProg == true && RennovationManager.NewComicTimer <= 0 && StatManager.NewComicBookAvailable == false)
        {
			// The new comic research completion follows the same research pattern.
			TaskTitle.LocalizationId = "Task_Title_NewComic";
			NewTaskorTaskCompleted.LocalizationId = "Task_Research";

			StatManager.NewComicBookAvailable = true;

			RennovationManager.NewComic_inProg = false;

			for (int i = 0; i < StaffManager.Staff.Count; i++)
			{
				if (StaffManager.Staff[i].Task == "R&D | NEW COMIC RESEARCH" || StaffManager.Staff[i].Task == "Research_Task6")
				{
					StaffManager.Staff[i].Task = "Staff_Job_Available";
					StaffManager.Staff[i].OnJob = false;
				}
			}

			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Research_Task6")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

			JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
			CustomTask.Name = "Research_Task6";
			CustomTask.Number = 3;
			CustomTask.Description = "Research_Complete_Description6";
			CustomTask.Rewards = "+1";
			JobManager.CompletedTasks.Add(CustomTask);

			DisplayTask();
			STAFF_DISPLAY.UpdateStaffScreenDetails();
		}

		if (RennovationManager.ConvertNCtoCP_inProg == true && RennovationManager.ConverNCtoCPTimer <= 0 && StatManager.PurchaseCP == false)
		{
			// CP purchase becomes available once this research completes.
			TaskTitle.LocalizationId = "Task_Title_ConvertNC";
			NewTaskorTaskCompleted.LocalizationId = "Task_Research";


			StatManager.PurchaseCP = true; //patched so availabel after research complete

			RennovationManager.ConvertNCtoCP_inProg = false;

			for (int i = 0; i < StaffManager.Staff.Count; i++)
			{
				if (StaffManager.Staff[i].Task == "R&D | RESEARCHING CP GROWTH" ||  StaffManager.Staff[i].Task == "Research_Task7")
				{
					StaffManager.Staff[i].Task = "Staff_Job_Available";
					StaffManager.Staff[i].OnJob = false;
				}
			}

			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Research_Task7")
				{
					JobManager.Tasks.RemoveAt(i);
				}
			}

			JobManager.CompletedTaskData CustomTask = new JobManager.CompletedTaskData();
			CustomTask.Name = "Research_Task7";
			CustomTask.Number = 3;
			CustomTask.Description = "Research_Complete_Description7";
			CustomTask.Rewards = "+1";
			JobManager.CompletedTasks.Add(CustomTask);

			DisplayTask();
			STAFF_DISPLAY.UpdateStaffScreenDetails();
		}

		if (StatManager.CortexPower >= 5 && TutorialManager.FinanceUnlock == false)
		{
			// The finance unlock notice fires once CortexPower reaches 5. It also sets the
			// complete screen's title key.
			TaskTitle.LocalizationId = "Task_Title_FinanceUnlocked";
			TaskTitleComplete.LocalizationId = "Task_Title_FinanceUnlocked";
			NewTaskorTaskCompleted.LocalizationId = "Task_Information";

			TutorialManager.FinanceUnlock = true;
			DisplayTask();
		}

		if (SceneManager.GetActiveScene().name == "5_HR_Office" && TieManager.tie4_collected == true && TieManager.tie4_trigger == false)
		{
			// The tie 4 notice shows only in the HR office scene. If tie 4 was granted elsewhere,
			// the notice waits until that scene loads.
			TaskTitle.LocalizationId = "Task_Title_TieAdded";
			NewTaskorTaskCompleted.LocalizationId = "Task_ItemFound";

			TieManager.tie4_trigger = true;

			DisplayTask();
		}

		if (CharacterDialogueManager.CortexTabletTutorial == true && CharacterDialogueManager.CortexTabletTutorialTrigger == false)
		{
			// The tablet tutorial is triggered from Update rather than from a scene load, and each
			// gamepad style gets its own button: touch pad, View or Plus.
			CharacterDialogueManager.CortexTabletTutorialTrigger = true;

			//Check the active device for support, pressing any button
			//in the lobby will allow us to know what input
			//is being used.
			switch(_InputDevice.DeviceStyle)
			{
					case InputDeviceStyle.PlayStation4:
					{
						SetControllerButtonParent(true);
						InputButton.ControlType = global::InControl.InputControlType.TouchPadButton;

						ActionText.LocalizationId = "Tutorial_Controller3";
		
						ControllerText.LocalizationId = "Tutorial_Controller7";
						break;
					}

					case InputDeviceStyle.Xbox360:
					{
						SetControllerButtonParent(true);
						InputButton.ControlType = global::InControl.InputControlType.View;

						ActionText.LocalizationId = "Tutorial_Controller3";
		
						ControllerText.LocalizationId = "Tutorial_Controller7";
						break;
					}

					case InputDeviceStyle.NintendoSwitch:
					{
						SetControllerButtonParent(true);
						InputButton.ControlType = global::InControl.InputControlType.Plus;

						ActionText.LocalizationId = "Tutorial_Controller3";
		
						ControllerText.LocalizationId = "Tutorial_Controller7";
						break;
					}

					default:
					{
						SetControllerButtonParent(false);
						TaskTitle.LocalizationId = "Tutorial_Tablet";
						break;
					}
			}

			NewTaskorTaskCompleted.LocalizationId = "Task_Information";

			DisplayTask();
		}

        //NEW MINI GAME UNLOCK
        if (SceneManager.GetActiveScene().name == "5_ControlMainStory2" && CharacterDialogueManager.CrosswordActivityUnlocked == true && CharacterDialogueManager.CrosswordTrigger == false)
        {
            // Activity unlock notices show only in this scene, so an unlock raised elsewhere waits
            // until this scene is active.
            TaskTitle.LocalizationId = "Task_Title_CrosswordUnlocked";
            NewTaskorTaskCompleted.LocalizationId = "Task_Information";

            CharacterDialogueManager.CrosswordTrigger = true;

            DisplayTask();
        }

		if (SceneManager.GetActiveScene().name == "5_ControlMainStory2" && CharacterDialogueManager.WeightActivityUnlocked == true && CharacterDialogueManager.WeightTrigger == false)
		{
			TaskTitle.LocalizationId = "Task_Title_ExcerciseUnlocked";
			NewTaskorTaskCompleted.LocalizationId = "Task_Information";

			CharacterDialogueManager.WeightTrigger = true;

			DisplayTask();
		}

		if (SceneManager.GetActiveScene().name == "5_ControlMainStory2" && CharacterDialogueManager.SudokuActivityUnlocked == true && CharacterDialogueManager.SudokuTrigger == false)
		{
			TaskTitle.LocalizationId = "Task_Title_SudokuUnlocked";
			NewTaskorTaskCompleted.LocalizationId = "Task_Information";

			CharacterDialogueManager.SudokuTrigger = true;

			DisplayTask();
		}

		if (SceneManager.GetActiveScene().name == "5_ControlMainStory2" && CharacterDialogueManager.SketchActivityUnlocked == true && CharacterDialogueManager.SketchTrigger == false)
		{
			TaskTitle.LocalizationId = "Task_Title_SketchUnlocked";
			NewTaskorTaskCompleted.LocalizationId = "Task_Information";

			CharacterDialogueManager.SketchTrigger = true;

			DisplayTask();
		}


		if (RennovationManager.CleanerPurchased == true && CharacterDialogueManager.CleanerNotification == false)
		{
			// The cleaner notice clears all three sound flags, so only a pending renovation sound
			// could play with it.
			TaskTitle.LocalizationId = "Task_Title_CleanerSpeed";
			NewTaskorTaskCompleted.LocalizationId = "Task_Information";

			taskUpdated = false;
			taskAudio = false;
			taskCompleteAudio = false;

			DisplayTask();


			CharacterDialogueManager.CleanerNotification = true;
		}

        if (StatManager.AllowMemory4 == true && CharacterDialogueManager.AllowMemory4Trigger == false)
        {
            // Each new-memory unlock has its own trigger, so several unlocks can each show the
            // same title key once.
            TaskTitle.LocalizationId = "Task_Title_NewMemories";
            NewTaskorTaskCompleted.LocalizationId = "Task_Information";

            CharacterDialogueManager.AllowMemory4Trigger = true;

            DisplayTask();
        }

        if (StatManager.AllowMemory6 == true && CharacterDialogueManager.AllowMemory6Trigger == false)
        {
            TaskTitle.LocalizationId = "Task_Title_NewMemories";
            NewTaskorTaskCompleted.LocalizationId = "Task_Information";

            CharacterDialogueManager.AllowMemory6Trigger = true;

            DisplayTask();
        }

        if (StatManager.AllowMemory8 == true && CharacterDialogueManager.AllowMemory8Trigger == false)
        {
            TaskTitle.LocalizationId = "Task_Title_NewMemories";
            NewTaskorTaskCompleted.LocalizationId = "Task_Information";

            CharacterDialogueManager.AllowMemory8Trigger = true;

            DisplayTask();
        }

		if (StatManager.StaffMoraleLevel == 2 && StatManager.StaffMoraleLevel2Achieved == false)
		{
			// Morale level notices are deferred and do not set shortTimer themselves. They wait 8
			// seconds unless an earlier branch has already set it.
			TaskTitle.LocalizationId = "Task_Title_StaffMorale";
			NewTaskorTaskCompleted.LocalizationId = "Task_Information";

			StatManager.StaffMoraleLevel2Achieved = true;

			isNotificationTiming = true;
		}

		if (StatManager.StaffMoraleLevel == 3 && StatManager.StaffMoraleLevel3Achieved == false)
		{
			TaskTitle.LocalizationId = "Task_Title_StaffMorale3";
			NewTaskorTaskCompleted.LocalizationId = "Task_Information";

			StatManager.StaffMoraleLevel3Achieved = true;

			isNotificationTiming = true;
		}

		//async display
		if (isNotificationTiming)
		{
			// notificationTimer grows by scaled frame time, so it stops while timeScale is 0. For
			// example, at 60 frames per second with shortTimer true, about 120 frames pass before
			// the banner appears.
			notificationTimer = notificationTimer + Time.deltaTime;

			// The new-task and completion flags are cleared before the banner, so only taskUpdated
			// or rennovationComplete can still add a sound.
			if (notificationTimer >= 2 && shortTimer == true)
			{
				isNotificationTiming = false;
				notificationTimer = 0f;

				taskAudio = false;
				taskCompleteAudio = false;

				DisplayTask();
			}

			if (notificationTimer >= 8 && shortTimer == false)
			{
				isNotificationTiming = false;
				notificationTimer = 0f;

				taskAudio = false;
				taskCompleteAudio = false;

				DisplayTask();
			}
		}


        // Counts the 5-second window started by DisplayTask. lockTimer is reset there, not here.
        if (isLockTiming)
        {
            lockTimer = lockTimer + Time.deltaTime;

            if (lockTimer >= 5)
            {
                isLockTiming = false;
            }
        }
    }

	/// <summary>
	/// Marks the lab ready and appends three research entries to JobManager.Tasks. Each entry has
	/// Delegate true, ResearchTask false, an empty description, and a Research_TaskN name that the
	/// research completion branches in Update use to remove it. It then queues a deferred banner
	/// with the timer reset to zero. Every call appends all three entries again; the R&amp;D scene
	/// branch guards it with AssignToRnD_Tut.
	/// </summary>
	public void AddNewRandDTasks()
	{
		TaskTitle.LocalizationId = "Task_Title_NewProjects";
		NewTaskorTaskCompleted.LocalizationId = "Task_Information";

		RennovationManager.RandDReady = true;

		//
		JobManager.TaskData CustomTask = new JobManager.TaskData();
		CustomTask.Name = "Research_Task3";
		CustomTask.AssignName = "R&D | STAFF BONUS SCHEME";
		CustomTask.Number = 3;
		CustomTask.Description = "";
		CustomTask.Delegate = true;
		CustomTask.ResearchTask = false;
		CustomTask.RepairTime = 1;
		CustomTask.Rewards = "N/A";


		JobManager.Tasks.Add(CustomTask);
		//
		JobManager.TaskData CustomTask2 = new JobManager.TaskData();
		CustomTask2.Name = "Research_Task1";
		CustomTask2.AssignName = "R&D | EXPAND HR STORE";
		CustomTask2.Number = 3;
		CustomTask2.Description = "";
		CustomTask2.Delegate = true;
		CustomTask2.ResearchTask = false;
		CustomTask2.RepairTime = 1;
		CustomTask2.Rewards = "N/A";

		JobManager.Tasks.Add(CustomTask2);

		//
		JobManager.TaskData CustomTask3 = new JobManager.TaskData();
		CustomTask3.Name = "Research_Task4";
		CustomTask3.AssignName = "R&D | LATE BEDTIME";
		CustomTask3.Number = 3;
		CustomTask3.Description = "";
		CustomTask3.Delegate = true;
		CustomTask3.ResearchTask = false;
		CustomTask3.RepairTime = 1;
		CustomTask3.Rewards = "N/A";

		JobManager.Tasks.Add(CustomTask3);


		isNotificationTiming = true;
		notificationTimer = 0f;
	}

	/// <summary>
	/// Plays the banner animation and its base sound, starts the lock timer and refreshes the
	/// score. It then plays each extra sound whose flag is set and clears all four flags, so
	/// callers must set the flags before the call. Each extra sound object is found by name on
	/// every call and must exist whenever its flag is true.
	/// </summary>
	public void DisplayTask ()
    {
        TaskAni.SetTrigger("TaskAppear");

        // Plays on every banner, separately from the optional sounds below.
        base.GetComponent<AudioSource>().Play();

        isLockTiming = true;
        lockTimer = 0f;

		SP_DISPLAY.UpdateScoreDisplay();

		if (taskAudio == true)
		{
			GameObject.Find("NewTaskAdded").GetComponent<AudioSource>().Play();
		}

		if (taskCompleteAudio == true)
		{
			GameObject.Find("TaskComplete").GetComponent<AudioSource>().Play();
		}

		if (taskUpdated == true)
		{
			GameObject.Find("TaskUpdated").GetComponent<AudioSource>().Play();
		}

		if (rennovationComplete == true)
		{
			GameObject.Find("RenovationComplete").GetComponent<AudioSource>().Play();
		}

		// Cleared after use so that a later banner does not repeat these sounds.
		taskAudio = false;
		taskCompleteAudio = false;
		taskUpdated = false;
		rennovationComplete = false;
	}

	/// <summary>
	/// Opens the full complete screen. It re-finds the score display, triggers Appear, and plays
	/// the jingle and the completion sound. It then sets phase 1 and the active flag that hands
	/// input to Update, clears the banner sound flags, and raises staffNextTrigger until the screen
	/// closes. Completion branches set their labels and CP values before calling it.
	/// </summary>
	public void DisplayTaskComplete()
	{
		GameObject SCORE_DISPLAY = GameObject.Find("SCORE DISPLAY");
		SP_DISPLAY = SCORE_DISPLAY.GetComponent<SPDisplay>();


		TaskCompleteAni.SetTrigger("Appear");
		GameObject.Find("TaskCompleteJingle").GetComponent<AudioSource>().Play();
		GameObject.Find("TaskComplete").GetComponent<AudioSource>().Play();
		TaskCompleteScreenActive = true;
		TaskCompletePhase = 1;

		taskAudio = false;
		taskCompleteAudio = false;
		taskUpdated = false;

		StoreManager.staffNextTrigger = true;
	}

    /// <summary>
    /// Tablet tab handlers: after either call, exactly one of the two panels is visible.
    /// </summary>
    public void ActiveTabCliked()
    {
        ActiveTasks.SetActive(true);
        CompletedTasks.SetActive(false);
    }

    public void CompletedTabCliked()
    {
        ActiveTasks.SetActive(false);
        CompletedTasks.SetActive(true);
    }

	#region CNTRL Button 

	//Handle the button being hidden/shown when moving between
	//controls
	private void SetControllerButtonParent(bool state)
	{
		// True shows the gamepad prompt and false hides it. The two widgets are skipped when
		// unassigned.
		if (InputButton != null)
			InputButton.enabled = state;

		if (ControllerTutParent != null)
		{
			ControllerTutParent.SetActive(state);
		}

		// TaskTitle is toggled the opposite way, so either the button prompt or the text title is
		// visible. It has no null check, so it must be assigned.
		TaskTitle.gameObject.SetActive(!state);
	}

    #endregion
}
