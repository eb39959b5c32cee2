/*
 * Runs the in-game tablet overlay. A toggle key opens and closes it, the shoulder buttons step
 * through five tabs (active tasks, completed tasks, staff, map and stats), and button callbacks
 * fill a shared detail pane from static game state held in JobManager, StaffManager, StatManager,
 * RennovationManager and MemoDisplayManager. Update is the hub: each frame it polls input, runs
 * the per-opening setup once through the refresh flag, and after a close runs a one-time cleanup
 * that can hand walking back to the character outside a fixed list of scenes. The fast-travel
 * handlers set a location flag and start a fade and a timer, and Update loads the matching scene
 * once 1.5 seconds have passed. Managers and the camera are found by GameObject name in Start, so
 * Start must run before input or callbacks reach them.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using InControl;
using UnityEngine.SceneManagement;
using DrabeLia.UI;
using DrabeLia.Core;
using UnityEngine.Video;
using Resources2DDL;

/// <summary>
/// A MonoBehaviour whose public fields are mostly scene references wired in the Inspector. The
/// methods below address many of those fields by fixed slot number, so slot N in one group lines up
/// with slot N in another and with index N − 1 in the data lists.
/// </summary>
public class TaskDisplayManager : MonoBehaviour
{

    [Header("Task Screen Elements")]
    [HideInInspector]
    public EventSystem eventSystem;
    public PanelManager PanelManager;
    /// <summary>
    /// Deactivated on every GetLastGameObjectSelected call. Update makes that call each frame while
    /// AllowLastSelected is true, so this object is switched off again on each of those frames.
    /// </summary>
    public GameObject EventSystemCustom;
    public GameObject TaskScreen;
    public GameObject TaskDetails;
    public GameObject Rewards;
    public GameObject TaskNumberElement;
    public GameObject MapElements;
    public GameObject TaskInfoBox;
    public GameObject ScrollBar;
    public GameObject MainTaskStar;
    public GameObject DelegateTip;
    public GameObject TickIcon;
    public GameObject ControlRoomFastTravel;
    public GameObject MemoryBankFastTravelButton;
    public GameObject RandDFastTravelButton;
    /// <summary>
    /// Made interactable in Start only when at least one day has passed. This class does not change
    /// it afterwards, so its state is fixed for the lifetime of this instance.
    /// </summary>
    public Button FastTravelButton;
    /// <summary>
    /// Arms the after-close cleanup in Update. The per-opening setup sets it false, and the cleanup
    /// sets it back to true once it has run, so the cleanup happens once per close. Start sets it
    /// true so that no cleanup runs before the screen has been opened for the first time.
    /// </summary>
    bool taskActiveTrigger;

    [Header ("Text For Menu Screen")]
    public Text TaskName;
    public LocalizedText TaskName_Box;
    public LocalizedText PageTitle;
    public LocalizedText TaskStatus;
    public LocalizedText TaskDescription;
    public LocalizedText NumberOfTasksActive;
    public Text NumberOfTasksActiveNo;
    public LocalizedText NumberOfTasksCompleted;
    public Text NumberOfTasksCompletedNo;
    public LocalizedText Delegate;
    public Text CP_Reward;
    public LocalizedText MainTaskButton_Text;
    /// <summary>
    /// Seventeen name, background and delegate-icon slot groups follow. UpdateTaskList fills slots
    /// 1 to 15 from JobManager.Tasks by index (slot N reads index N − 1), and ResetAllTaskBGs hides
    /// all seventeen backgrounds.
    /// </summary>
    public LocalizedText Task1_Name;
    public LocalizedText Task2_Name;
    public LocalizedText Task3_Name;
    public LocalizedText Task4_Name;
    public LocalizedText Task5_Name;
    public LocalizedText Task6_Name;
    public LocalizedText Task7_Name;
    public LocalizedText Task8_Name;
    public LocalizedText Task9_Name;
    public LocalizedText Task10_Name;
    public LocalizedText Task11_Name;
    public LocalizedText Task12_Name;
    public LocalizedText Task13_Name;
    public LocalizedText Task14_Name;
    public LocalizedText Task15_Name;
    public LocalizedText Task16_Name;
    public LocalizedText Task17_Name;
    public GameObject Task1_BG;
    public GameObject Task1_delegate;
    public GameObject Task2_BG;
    public GameObject Task2_delegate;
    public GameObject Task3_BG;
    public GameObject Task3_delegate;
    public GameObject Task4_BG;
    public GameObject Task4_delegate;
    public GameObject Task5_BG;
    public GameObject Task5_delegate;
    public GameObject Task6_BG;
    public GameObject Task6_delegate;
    public GameObject Task7_BG;
    public GameObject Task7_delegate;
    public GameObject Task8_BG;
    public GameObject Task8_delegate;
    public GameObject Task9_BG;
    public GameObject Task9_delegate;
    public GameObject Task10_BG;
    public GameObject Task10_delegate;
    public GameObject Task11_BG;
    public GameObject Task11_delegate;
    public GameObject Task12_BG;
    public GameObject Task12_delegate;
    public GameObject Task13_BG;
    public GameObject Task13_delegate;
    public GameObject Task14_BG;
    public GameObject Task14_delegate;
    public GameObject Task15_BG;
    public GameObject Task15_delegate;
    public GameObject Task16_BG;
    public GameObject Task16_delegate;
    public GameObject Task17_BG;
    public GameObject Task17_delegate;


    [Header("Completed Buttons")]
    public ButtonControl[] CompletedButtons;


    [Header("Complete Ticks")]
    public GameObject TaskTick1;
    public GameObject TaskTick2;
    public GameObject TaskTick3;
    public GameObject TaskTick4;
    public GameObject TaskTick5;
    public GameObject TaskTick6;
    public GameObject TaskTick7;
    public GameObject TaskTick8;
    public GameObject TaskTick9;
    public GameObject TaskTick10;
    public GameObject TaskTick11;
    public GameObject TaskTick12;
    public GameObject TaskTick13;
    public GameObject TaskTick14;
    public GameObject TaskTick15;
    public GameObject TaskTick16;
    public GameObject TaskTick17;
    public GameObject TaskTick18;
    public GameObject TaskTick19;
    public GameObject TaskTick20;
    public GameObject TaskTick21;
    public GameObject TaskTick22;
    public GameObject TaskTick23;
    public GameObject TaskTick24;
    public GameObject TaskTick25;
    public GameObject TaskTick26;
    public GameObject TaskTick27;
    public GameObject TaskTick28;
    public GameObject TaskTick29;
    public GameObject TaskTick30;


    [Header("Completed Task Text")]
    public LocalizedText CompletedTask1;
    public LocalizedText CompletedTask2;
    public LocalizedText CompletedTask3;
    public LocalizedText CompletedTask4;
    public LocalizedText CompletedTask5;
    public LocalizedText CompletedTask6;
    public LocalizedText CompletedTask7;
    public LocalizedText CompletedTask8;
    public LocalizedText CompletedTask9;
    public LocalizedText CompletedTask10;
    public LocalizedText CompletedTask11;
    public LocalizedText CompletedTask12;
    public LocalizedText CompletedTask13;
    public LocalizedText CompletedTask14;
    public LocalizedText CompletedTask15;
    public LocalizedText CompletedTask16;
    public LocalizedText CompletedTask17;
    public LocalizedText CompletedTask18;
    public LocalizedText CompletedTask19;
    public LocalizedText CompletedTask20;
    public LocalizedText CompletedTask21;
    public LocalizedText CompletedTask22;
    public LocalizedText CompletedTask23;
    public LocalizedText CompletedTask24;
    public LocalizedText CompletedTask25;
    public LocalizedText CompletedTask26;
    public LocalizedText CompletedTask27;
    public LocalizedText CompletedTask28;
    public LocalizedText CompletedTask29;
    public LocalizedText CompletedTask30;


    [Header("Overview Elements")]
    public GameObject ListOfActiveTasks;
    public GameObject ListOfCompeltedTasks;
    public GameObject StaffScreen;
    public GameObject StatsScreen;
    /// <summary>
    /// Selected by Start, and again when the screen opens (only if the cursor is hidden) or when
    /// the left shoulder returns to the active tab.
    /// </summary>
    public GameObject FirstActiveTask;
    public GameObject FirstCompletedTask;
    public GameObject FirstStaff;
    public GameObject FirstLocation;

    [Header("Staff Screen")]
    public GameObject StaffButton1;
    public GameObject StaffButton2;
    public GameObject StaffButton3;
    public GameObject StaffButton4;
    public GameObject StaffButton5;
    public GameObject StaffButton6;
    public GameObject StaffButton7;
    public GameObject StaffButton8;
    public GameObject StaffButton9;
    public GameObject StaffButton10;
    public GameObject StaffButton11;
    public GameObject StaffButton12;
    public GameObject StaffScreenScrollBar;
    /// <summary>
    /// Name of the highlighted staff member, set by the DisplayStaffN methods. UpdateStaffCard
    /// matches it against both an upper-case name and a Staff_Name localization id; while it is
    /// null, no portrait card is shown.
    /// </summary>
    string StaffName;
    public LocalizedText StaffNameText;
    public Text NumberOfStaffText;

    public LocalizedText Staff_current_task;
    public Text Staff_current_location;
    /// <summary>
    /// Shows CP multiplied by StatManager.StaffMoraleLevel as text, written by the DisplayStaffN
    /// methods.
    /// </summary>
    public Text Staff_contributes;
    public Text StaffProficiency;

    public LocalizedText Staff1_Name;
    public LocalizedText Staff2_Name;
    public LocalizedText Staff3_Name;
    public LocalizedText Staff4_Name;
    public LocalizedText Staff5_Name;
    public LocalizedText Staff6_Name;
    public LocalizedText Staff7_Name;
    public LocalizedText Staff8_Name;
    public LocalizedText Staff9_Name;
    public LocalizedText Staff10_Name;
    public LocalizedText Staff11_Name;
    public LocalizedText Staff12_Name;
    /// <summary>
    /// One portrait card per name pair checked in UpdateStaffCard. All cards are hidden first and
    /// at most one is then re-shown.
    /// </summary>
    public GameObject TheaCard;
    public GameObject RogerCard;
    public GameObject FrankCard;
    public GameObject DennisCard;
    public GameObject RosieCard;
    public GameObject CharlieCard;
    public GameObject HugoCard;
    public GameObject HarrietCard;
    public GameObject DougieCard;
    public GameObject JessCard;
    public GameObject FelixCard;
    public GameObject BarkeepCard;
    public GameObject AxiomCard;


    [Space(10f)]
    [Header("Misc")]
    public GameObject lastSelectedGameObject;
    /// <summary>
    /// Most recently seen selection. SetLastSelected restores this one, not lastSelectedGameObject.
    /// </summary>
    GameObject currentSelectedGameObject_Recent;
    /// <summary>
    /// Static, so every instance shares it. While it is true, Update samples the selection each
    /// frame. Start and SetLastSelected set it to true, and nothing in this class sets it to false.
    /// </summary>
    public static bool AllowLastSelected;

    public Button SummonStaffButton;

    string MainQuestTitle;
    string MainQuestDescription;

    /// <summary>
    /// Seconds since a fast-travel click started the fade. Update loads the destination scene when
    /// this reaches 1.5 and then resets it to zero.
    /// </summary>
    float exitTimer;
    /// <summary>
    /// Set by the four fast-travel handlers. While true, Update advances exitTimer; it is cleared
    /// once the 1.5 s mark is reached.
    /// </summary>
    bool ExitTiming;
    public GameObject SceneTransitionOverlay;
    /// <summary>
    /// Animator on SceneTransitionOverlay, fetched in Start. The fast-travel handlers fire its
    /// FadeOut trigger at the same moment they start the exit timer, so the fade and the scene load
    /// share one 1.5 s window.
    /// </summary>
    Animator SceneFadeAni;

    /// <summary>
    /// Zero-based index into JobManager.Tasks, chosen by DisplayTask1 to DisplayTask17 just before
    /// DisplayTaskInfo reads it. Button N stores N − 1.
    /// </summary>
    int t;

    /// <summary>
    /// Static, so other classes and every instance see one value. It is flipped rather than
    /// assigned, both by the Task input in Update and by TaskScreenDisappear.
    /// </summary>
    public static bool taskScreenActive;  // detects if the Task Screen is currently active on screen
    bool InstantiateOnceTrigger;

    /// <summary>
    /// Result of the most recent fast-travel click, kept until the next click. TaskScreenDisappear
    /// reads it to decide whether to play the Cancel sound.
    /// </summary>
    bool allowFastTravel;
    public GameObject FastTravelNotAvailableText;

    /// <summary>
    /// Per-press guards for the shoulder-button tab chains in Update. Once one tab switch has
    /// happened during a press, the later blocks in the same chain are skipped, so one press moves
    /// exactly one tab.
    /// </summary>
    bool buttonTrigger;
    bool buttonTrigger2;
    /// <summary>
    /// False until the per-opening setup in Update has run. TaskScreenDisappear and the after-close
    /// cleanup clear it, so the next opening runs the setup again.
    /// </summary>
    bool refresh;
    /// <summary>
    /// Set by DisplayAllCompletedQuests around its call to DisplayCompleteTask1, so entering the
    /// tab does not play the Click or Cancel sound that selecting an entry by hand would.
    /// </summary>
    bool dontPlayAudio;

    /// <summary>
    /// Which tab is showing. Each shoulder-button step sets one of these five false and its
    /// neighbour true. The after-close cleanup and TaskScreenDisappear clear the last four, and the
    /// next opening sets this one true, so the screen reopens on the active-tasks tab.
    /// </summary>
    bool activeTaskScreenActive;
    bool completedTaskScreenActive;
    bool staffScreenActive;
    bool mapScreenActive;
    bool statsScreenActive;

    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    public TaskManager TASK_MANAGER;
    public StaffManager STAFF_MANAGER;
    public LocationManager LOCATION_MANAGER;
    /// <summary>
    /// Public, yet it is reassigned from the "The Tablet" object on each opening and on the first
    /// right-shoulder step. Every other tab switch uses whichever instance was assigned last.
    /// </summary>
    public TaskScreenButtonManager BUTTON_MANAGER;
    /// <summary>
    /// Found in Start. The blur is faded in on opening and faded out on every closing path through
    /// this reference.
    /// </summary>
    CameraControls CAMERA_CONTROLS;

    /// <summary>
    /// Cached in Awake from the control-room fast-travel button; DisplayMapScreen selects it when
    /// the map tab opens.
    /// </summary>
    ButtonControl _DefaultMap;

    ButtonControl _DefaultStaff;

    /// <summary>
    /// Cached in Awake from the first task slot; DisplayAllActiveQuests selects it.
    /// </summary>
    ButtonControl _DefaultActiveTask;

    /// <summary>
    /// Set true only in Awake and cleared by the first scene load in Update. Each instance
    /// therefore issues at most one LoadScene call, and if several location flags are true at once,
    /// only the first one checked loads.
    /// </summary>
    bool _Once;

    /// <summary>
    /// Runs before Start. It caches components from Inspector-wired objects so the Display methods
    /// can select their default buttons, and it reads WI_HUD.Instance, which must already exist at
    /// this point.
    /// </summary>
    void Awake()
    {
        _Once = true;
        eventSystem = WI_HUD.Instance.EventSystem;
        // All three objects must carry a ButtonControl; the Display methods call Select on these
        // cached results without checking them.
        _DefaultMap = ControlRoomFastTravel.GetComponent<ButtonControl>();
        _DefaultStaff = FirstStaff.GetComponent<ButtonControl>();
        _DefaultActiveTask = Task1_BG.GetComponent<ButtonControl>();
    }

	/// <summary>
	/// Start runs after every Awake. It resolves the managers, sets the header counters and
	/// fast-travel buttons from saved state, and prepares the active-tasks tab so the first toggle
	/// shows current data.
	/// </summary>
	void Start ()
    {

        // Each lookup uses a GameObject name and calls GetComponent straight on the result. If an
        // object with that name is missing, the lookup fails here rather than later.
        GameObject CHAR_MANAGER = GameObject.Find("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = CHAR_MANAGER.GetComponent<CharacterDialogueManager>();

        GameObject T_MANAGER = GameObject.Find("NOTIFICATIONS");
        TASK_MANAGER = T_MANAGER.GetComponent<TaskManager>();

        GameObject S_MANAGER = GameObject.Find("StaffManager");
        STAFF_MANAGER = S_MANAGER.GetComponent<StaffManager>();

        GameObject L_MANAGER = GameObject.Find("LocationManager");
        LOCATION_MANAGER = L_MANAGER.GetComponent<LocationManager>();

        // Looked up by name like the managers. Opening and closing the screen go through this
        // reference to fade the blur in and out.
        CAMERA_CONTROLS = GameObject.Find("Main Camera").GetComponent<CameraControls>();

        // The overlay must carry an Animator, because the fast-travel handlers fire its FadeOut
        // trigger through this reference.
        SceneFadeAni = SceneTransitionOverlay.GetComponent<Animator>();

        // With, for example, 3 active and 2 completed tasks, the counters read ": 3" and ": 2".
        // DisplayAllCompletedQuests later rewrites the completed count in the "n/30" form.
        if (JobManager.JobList != null)
        {
            NumberOfTasksActive.LocalizationId = "Task_ActiveText";
            NumberOfTasksActiveNo.text = ": " + JobManager.Tasks.Count;

            NumberOfTasksCompleted.gameObject.SetActive(true);
            NumberOfTasksCompleted.LocalizationId = "Task_CompletedTask";
            NumberOfTasksCompletedNo.text = ": " + JobManager.CompletedTasks.Count;
        }

        // Fast travel is enabled only from day 1 onward. Before that the button stays disabled,
        // just as the right-shoulder chain skips the map tab before day 1.
        if (TimeManager.DaysPassedStat >= 1)
        {
            FastTravelButton.interactable = true;
        }
        else
        {
            FastTravelButton.interactable = false;
        }

        // Destinations appear only once unlocked. MemoryBankClicked checks MemoryBankVisited again
        // itself, so hiding the button is not the only gate.
        if (JobManager.MemoryBankVisited == true)
        {
            MemoryBankFastTravelButton.SetActive(true);
        }
        else
        {
            MemoryBankFastTravelButton.SetActive(false);
        }

        // RandDReady controls only whether the button is visible; RandDClicked does not check it.
        if (RennovationManager.RandDReady == true)
        {
            RandDFastTravelButton.SetActive(true);
        }
        else
        {
            RandDFastTravelButton.SetActive(false);
        }

        // Fills the task list and the main-quest pane before the first opening. Update refreshes
        // both again on each toggle, through UpdateTaskList and DisplayAllActiveQuests.
        UpdateTaskList();
        DisplayMainQuest();

        // Seeds the selection tracking. The GetLastGameObjectSelected call below sees
        // FirstActiveTask as a new selection, moves the previous recent value (null at first) into
        // lastSelectedGameObject, and records FirstActiveTask as the recent one.
        lastSelectedGameObject = FirstActiveTask;
        AllowLastSelected = true;
        WI_HUD.Instance.EventSystem.SetSelectedGameObject(FirstActiveTask);
        GetLastGameObjectSelected();

        // The list starts visible and the active flag starts true, so the right-shoulder chain
        // begins from the active tab.
        ListOfActiveTasks.SetActive(true);
        activeTaskScreenActive = true;

        // Set true here so that Update's after-close cleanup cannot run before the screen has been
        // opened for the first time.
        taskActiveTrigger = true;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // The selection history is sampled each frame before any input is handled, so a selection
        // change made by this frame's input is recorded on the next frame.
        if (AllowLastSelected == true)
        {
            GetLastGameObjectSelected();
        }

        // Fast-travel countdown, started by the click handlers together with the fade-out. For
        // example, at 60 frames per second, 90 frames of about 0.0167 s each reach 1.5 s.
        if (ExitTiming == true)
        {
            exitTimer += Time.deltaTime;

            // Everything inside runs on the first frame the timer reaches 1.5 s. After that,
            // ExitTiming is false and the block does not run again until another click.
            if (exitTimer >= 1.5f)
            {
                // The flags are checked in the order control room, theo's-room flag, server room,
                // main office. Because the first load clears _Once, only the first true flag loads
                // a scene. The click handlers call AllLocationOff before setting their own flag.
                if (LocationManager.FastTravelControlRoom == true && _Once)
                {
                    _Once = false;
                    MonoSingleton<HS_SceneManager>.Instance.LoadScene("6_Bridge");
                }

                if (LOCATION_MANAGER.InTheosRoom == true && _Once)
                {
                    _Once = false;
                    MonoSingleton<HS_SceneManager>.Instance.LoadScene("5_TedsRoom");
                }

                if (LOCATION_MANAGER.InServerRoom == true && _Once)
                {
                    _Once = false;
                    MonoSingleton<HS_SceneManager>.Instance.LoadScene("5_MemoryBank");
                }

                if (LOCATION_MANAGER.InMainOfficeFromRight == true && _Once)
                {
                    _Once = false;
                    MonoSingleton<HS_SceneManager>.Instance.LoadScene("5_RandD");
                }

                // The reset runs once the 1.5 s mark is reached, even when no flag matched or
                // _Once was already false, so the countdown never repeats by itself.
                ExitTiming = false;
                exitTimer = 0f;
                // These two static flags are set whichever destination was chosen, at the moment
                // the load is requested.
                TutorialManager.FastTravelTut = true;
                TimeManager.NewDay = false;
            }
        }

            
        // The toggle is ignored while another menu is open, while the task screen is locked,
        // before the tablet tutorial flag is set, while the task-complete screen is up, and while
        // a scene is loading.
        if (HS_InputSystem.Task.WasPressed && !WI_HUD.Instance.MenuActive && !TaskManager.lockTaskScreen && CharacterDialogueManager.CortexTabletTutorial && !TaskManager.TaskCompleteScreenActive && !MonoSingleton<HS_SceneManager>.Instance.IsLoading) //shows Task Screen
        {
            // Flipped rather than set, so one key both opens and closes. This line only changes
            // the flag; the screen object is shown further down this Update, or hidden by the
            // after-close block.
            taskScreenActive = !taskScreenActive;

            if (taskScreenActive == false)
            {
                // Closing plays Cancel and fades out the camera blur. In the control-room hub it
                // gives clicking back to the hub dialogue manager, which opening took away.
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
                CAMERA_CONTROLS.FadeOutBlur2();

                // This clicking hand-off only applies in the hub scene. In other scenes, the
                // walking hand-back in the after-close block does the equivalent job.
                if (SceneManager.GetActiveScene().name == "5_ControlRoomHub")
                {
                    GameObject.Find("DialogueManagerHub").GetComponent<DialogueManager_Hub>().allowClicking = true;
                }
            }
            if (taskScreenActive == true)
            {
                // The sounds are found by GameObject name each time, so objects named TaskScreen,
                // Cancel and Click must exist in the scene for these calls to work.
                GameObject.Find("TaskScreen").GetComponent<AudioSource>().Play();

                if (SceneManager.GetActiveScene().name == "5_ControlRoomHub")
                {
                    GameObject.Find("DialogueManagerHub").GetComponent<DialogueManager_Hub>().allowClicking = false;
                }
            }

            DisplayAllActiveQuests();   // unskips the Task Screen to be ready for the next time Q is pressed in the Control Room
            // These refresh calls run on both the open and the close path, so the list and the
            // staff cards are current at the next opening even when this press closed the screen.
            UpdateTaskList();
            UpdateStaffCard();
        }

        
        if (taskScreenActive == true)   // when the Task Screen IS on screen
        {
            // Re-activated on each open frame. Only the after-close block deactivates it, because
            // TaskScreenDisappear changes flags only.
            TaskScreen.SetActive(true);

            // Per-opening setup, run once per opening because refresh is set true at its end. It
            // resets the tab highlight to Tasks, fades the blur in, sets taskActiveTrigger false
            // so that closing triggers the cleanup, and blocks walking.
            if (refresh == false)
            {
                GameObject BUTTONS = GameObject.Find("The Tablet");
                BUTTON_MANAGER = BUTTONS.GetComponent<TaskScreenButtonManager>();
                BUTTON_MANAGER.AllButtonsWhite();
                activeTaskScreenActive = true;
                CAMERA_CONTROLS.FadeInBlur();
                BUTTON_MANAGER.HighlightTaskButton();
                refresh = true;
                taskActiveTrigger = false;
                TedWalking.PreventWalking = true;
                // Controller and keyboard navigation need a selected object, so one is given only
                // when the cursor is hidden. With a visible cursor, selection is left to the
                // mouse.
                if (!OptionManager.CursorVisible)
                {
                    WI_HUD.Instance.EventSystem.SetSelectedGameObject(FirstActiveTask);
                }
            }

            // In the overworld, the character's manager and walking are disabled on every open
            // frame, not only once. The after-close block turns them back on, outside the listed
            // scenes.
            if (LocationManager.InOverworld == true)
            {
                OverworldManager OVER_MANAGER = GameObject.Find("Ted_Spine").GetComponent<OverworldManager>();
                OVER_MANAGER.enabled = false;
                TedWalking.AllowWalking = false;
            }

            // TaskScreenDisappear flips taskScreenActive. Because this block only runs while the
            // screen is open, the flip here always closes it.
            if (HS_InputSystem.Cancel.WasPressed)
            {
                TaskScreenDisappear();  // pressing this will make the Task Screen Disappear
            }

            // Right steps forward one tab: active, completed, staff, then map from day 1 on or
            // stats before that, then stats. Nothing wraps past stats. For example, on the staff
            // tab before day 1, the map tab is skipped and stats opens.
            if (HS_InputSystem.ShoulderRight.WasPressed)
            {
                // Cleared on each press. Without it, switching to completed would let the
                // completed block below fire in the same frame, and one press would jump two tabs.
                buttonTrigger = false;

                if (activeTaskScreenActive == true && !buttonTrigger)
                {
                    DisplayAllCompletedQuests();
                    // Only this first step fetches the tablet's button manager again. The later
                    // steps rely on the one assigned when the screen opened.
                    GameObject BUTTONS = GameObject.Find("The Tablet");
                    BUTTON_MANAGER = BUTTONS.GetComponent<TaskScreenButtonManager>();
                    BUTTON_MANAGER.HighlightCompletedTaskButton();
                    BUTTON_MANAGER.NormalTask();
                    activeTaskScreenActive = false;
                    completedTaskScreenActive = true;
                    WI_HUD.Instance.EventSystem.SetSelectedGameObject(FirstCompletedTask);
                    buttonTrigger = true;
                }

                // This block and the ones below can only run on a press that started on their own
                // tab, because each earlier block sets buttonTrigger when it fires.
                if (completedTaskScreenActive == true && !buttonTrigger)
                {
                    DisplayStaffScreen();
                    BUTTON_MANAGER.HighlightStaffButton();
                    BUTTON_MANAGER.NormalCompletedTask();
                    completedTaskScreenActive = false;
                    staffScreenActive = true;
                    WI_HUD.Instance.EventSystem.SetSelectedGameObject(FirstStaff);
                    buttonTrigger = true;
                }

                // The day check here matches the one in Start that enables the fast-travel button:
                // before day 1, the map tab is skipped and stats is shown.
                if (staffScreenActive == true && !buttonTrigger)
                {
                    if (TimeManager.DaysPassedStat >= 1)
                    {
                        DisplayMapScreen();
                        BUTTON_MANAGER.HighlightMapButton();
                        BUTTON_MANAGER.NormalStaff();
                        staffScreenActive = false;
                        mapScreenActive = true;
                        buttonTrigger = true;
                    }
                    else
                    {
                        DisplayStats();
                        BUTTON_MANAGER.HighlightStatsButton();
                        BUTTON_MANAGER.NormalStaff();
                        staffScreenActive = false;
                        statsScreenActive = true;
                        buttonTrigger = true;
                    }
                }

                if (mapScreenActive == true && !buttonTrigger)
                {
                    DisplayStats();
                    BUTTON_MANAGER.HighlightStatsButton();
                    BUTTON_MANAGER.NormalMap();
                    mapScreenActive = false;
                    statsScreenActive = true;
                    buttonTrigger = true;
                }
            }

            // Left steps back one tab and does not wrap past active. From stats it goes to map
            // from day 1 on, and to staff before that, mirroring the right-shoulder chain.
            if (HS_InputSystem.ShoulderLeft.WasPressed)
            {
                // Same one-step-per-press guard as buttonTrigger. The blocks are ordered so that
                // the tab just switched to has already been checked, but the guard still stops a
                // second step.
                buttonTrigger2 = false;

                if (completedTaskScreenActive == true && !buttonTrigger2)
                {
                    DisplayAllActiveQuests();
                    BUTTON_MANAGER.HighlightTaskButton();
                    BUTTON_MANAGER.NormalCompletedTask();
                    completedTaskScreenActive = false;
                    activeTaskScreenActive = true;
                    WI_HUD.Instance.EventSystem.SetSelectedGameObject(FirstActiveTask);
                    buttonTrigger2 = true;
                }

                if (staffScreenActive == true && !buttonTrigger2)
                {
                    DisplayAllCompletedQuests();
                    BUTTON_MANAGER.HighlightCompletedTaskButton();
                    BUTTON_MANAGER.NormalStaff();
                    staffScreenActive = false;
                    completedTaskScreenActive = true;
                    buttonTrigger2 = true;
                    WI_HUD.Instance.EventSystem.SetSelectedGameObject(FirstCompletedTask);
                }

                if (mapScreenActive == true && !buttonTrigger2)
                {
                    DisplayStaffScreen();
                    BUTTON_MANAGER.HighlightStaffButton();
                    BUTTON_MANAGER.NormalMap();
                    mapScreenActive = false;
                    staffScreenActive = true;
                    WI_HUD.Instance.EventSystem.SetSelectedGameObject(FirstStaff);
                    buttonTrigger2 = true;
                }

                // Choosing staff before day 1 matches the forward chain, so stats and staff are
                // neighbours whenever the map tab is skipped.
                if (statsScreenActive == true && !buttonTrigger2)
                {
                    if (TimeManager.DaysPassedStat >= 1)
                    {
                        DisplayMapScreen();
                        BUTTON_MANAGER.HighlightMapButton();
                        BUTTON_MANAGER.NormalStats();
                        mapScreenActive = true;
                        statsScreenActive = false;
                        buttonTrigger2 = true;
                    }
                    else
                    {
                        DisplayStaffScreen();
                        BUTTON_MANAGER.HighlightStaffButton();
                        BUTTON_MANAGER.NormalStats();
                        statsScreenActive = false;
                        staffScreenActive = true;
                        WI_HUD.Instance.EventSystem.SetSelectedGameObject(FirstStaff);
                        buttonTrigger2 = true;
                    }
                }
            }
        }

        // After-close cleanup. It runs once per close because of taskActiveTrigger, and it waits
        // while another menu is open. It restores normal time scale, clears the tab flags, and
        // hides the screen object.
        if (taskScreenActive == false && WI_HUD.Instance.MenuActive == false && taskActiveTrigger == false)
        {
            // Time.timeScale is set back to 1 on each close, whatever value it had before.
            Time.timeScale = 1f;
            refresh = false;
            completedTaskScreenActive = false;
            staffScreenActive = false;
            statsScreenActive = false;
            mapScreenActive = false;
            TaskScreen.SetActive(false);
            taskActiveTrigger = true;

            // Walking is handed back only when no dialogue is on screen and the active scene is
            // none of the twelve names below. Inside those scenes, the character's state is left
            // as it is.
            if (CharacterDialogueManager.DialogueOnScreen == false)
            {
                if (SceneManager.GetActiveScene().name != "5_ControlMainStory2")
                {
                    if (SceneManager.GetActiveScene().name != "5_ControlRoomHub")
                    {
                        if (SceneManager.GetActiveScene().name != "3_Chapter0")
                        {
                            if (SceneManager.GetActiveScene().name != "5_HR_Office")
                            {
                                if (SceneManager.GetActiveScene().name != "5_TedsRoom")
                                {
                                    if (SceneManager.GetActiveScene().name != "5_MemoryBank")
                                    {
                                        if (SceneManager.GetActiveScene().name != "5_StaffRoom")
                                        {
                                            if (SceneManager.GetActiveScene().name != "5_TeddysRoom")
                                            {
                                                if (SceneManager.GetActiveScene().name != "5_ReverieBar")
                                                {
                                                    if (SceneManager.GetActiveScene().name != "5_Restroom")
                                                    {
                                                        if (SceneManager.GetActiveScene().name != "5_DreamTheatre")
                                                        {
                                                            if (SceneManager.GetActiveScene().name != "5_Imaginarium")
                                                            {
                                                                // Requires walking to be currently disallowed and
                                                                // the character not to be kneeling, so a kneeling
                                                                // state set elsewhere is not cut short by closing
                                                                // the tablet.
                                                                if (TedWalking.AllowWalking == false && TedWalking.TedKneeling == false)
                                                                {
                                                                    // PutAway runs first, and then the overworld manager
                                                                    // and AllowWalking are restored. These are the two
                                                                    // settings that opening the screen in the overworld
                                                                    // turned off.
                                                                    GameObject.Find("Ted_Spine").GetComponent<TedWalking>().PutAway();
                                                                    OverworldManager OVER_MANAGER = GameObject.Find("Ted_Spine").GetComponent<OverworldManager>();
                                                                    OVER_MANAGER.enabled = true;
                                                                    TedWalking.AllowWalking = true;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fills the shared detail pane with the main quest. The title, status and description come
    /// from TaskManager's main-task ids, while rewards, task number, CP text, delegate text and the
    /// tick are cleared or hidden. A null title becomes empty plain text but is still passed on as
    /// the localization id.
    /// </summary>
    public void DisplayMainQuest()  
    {
        PanelManager.ShowPanel("ActiveTaskScrollRect");
        StaffScreen.SetActive(false);
        StatsScreen.SetActive(false);
        MapElements.SetActive(false);
        TaskName.text = TaskManager.MainTaskTitle ?? "";
        TaskName_Box.LocalizationId = TaskManager.MainTaskTitle;
        MainTaskButton_Text.LocalizationId = TaskManager.MainTaskTitle;
        TaskStatus.LocalizationId = "Tablet_Screen5";
        TaskDescription.LocalizationId = TaskManager.MainTaskDescription;
        Rewards.SetActive(false);
        TaskNumberElement.SetActive(false);
        CP_Reward.text = "";
        Delegate.LocalizationId = "";
        Delegate.text = "";
        TickIcon.SetActive(false);
    }
        
    public void DisplayAllActiveQuests() // displays the screen when you click on 'ACTIVE TASKS'
    {
        PageTitle.LocalizationId = "Tablet_Screen1";
        NumberOfTasksCompleted.gameObject.SetActive(false);
        // DisplayMainQuest runs first so the pane opens on the main quest. Some of its panel and
        // screen toggles are repeated below.
        DisplayMainQuest();
        TaskDetails.SetActive(false);
        PanelManager.ShowPanel("ActiveTaskScrollRect");
        StaffScreen.SetActive(false);
        StatsScreen.SetActive(false);
        MapElements.SetActive(false);
        ListOfCompeltedTasks.SetActive(false);
        MainTaskStar.SetActive(true);
        TaskInfoBox.SetActive(true);
        DelegateTip.SetActive(true);
        TickIcon.SetActive(false);

        // Selects the first task slot cached in Awake. Callers in Update may select
        // FirstActiveTask right afterwards, and the later selection wins.
        _DefaultActiveTask.Select();

        // Scrollbar threshold: for example, 4 tasks hide it, while 5 or more show it.
        if (JobManager.Tasks.Count < 5)
        {
            ScrollBar.SetActive(false);
        }
        else
        {
            ScrollBar.SetActive(true);
        }
    }

    public void DisplayAllCompletedQuests() // displays the screen when you click on 'COMPLETED TASKS'
    {
        PageTitle.LocalizationId = "Tablet_Screen2";
        // Silences DisplayCompleteTask1, and Uncollected if entry 1 is locked, while the first
        // entry is shown on tab entry. The flag is reset at the end so later clicks on entries
        // play their sounds.
        dontPlayAudio = true;
        DisplayCompleteTask1();
        TaskDetails.SetActive(false);
        ListOfActiveTasks.SetActive(false);
        PanelManager.ShowPanel("CompletedTaskScrollRect");
        MapElements.SetActive(false);
        StaffScreen.SetActive(false);
        StatsScreen.SetActive(false);
        NumberOfTasksCompleted.gameObject.SetActive(true);
        // Replaces the ": n" form set in Start with a count out of 30, matching the thirty
        // completed entries. For example, 7 completed tasks read "7/30".
        NumberOfTasksCompletedNo.text = JobManager.CompletedTasks.Count + "/30";
        ScrollBar.SetActive(true);
        MainTaskStar.SetActive(false);
        TaskInfoBox.SetActive(true);
        DelegateTip.SetActive(false);
        TickIcon.SetActive(true);
        dontPlayAudio = false;
        // Needs CompletedButtons to hold at least one element; selecting it gives controller
        // navigation a starting point on this tab.
        CompletedButtons[0].Select();

    }

    public void DisplayStaffScreen()    // displays the screen when you click on 'STAFF'
    {
        // Scrollbar threshold is 5 staff: for example, 4 staff hide it and 5 show it. The branch
        // below always overrides this first call.
        StaffScreenScrollBar.SetActive(false);

        if (StaffManager.Staff.Count >= 5)
        {
            StaffScreenScrollBar.SetActive(true);
        }
        else
        {
            StaffScreenScrollBar.SetActive(false);
        }

        PageTitle.LocalizationId = "Cortex_Staff";
        TaskDetails.SetActive(false);
        TaskInfoBox.SetActive(false);
        MapElements.SetActive(false);
        ListOfActiveTasks.SetActive(false);
        ListOfCompeltedTasks.SetActive(false);
        StaffScreen.SetActive(true);
        PanelManager.ShowPanel("StaffScrollRect");
        StatsScreen.SetActive(false);
        MainTaskStar.SetActive(false);
        ScrollBar.SetActive(false);
        DelegateTip.SetActive(false);
        TickIcon.SetActive(false);
        // DisplayStaff1 reads StaffManager.Staff[0], so the staff list must hold at least one
        // member. It also calls UpdateStaffCard, which then runs a second time on the next line.
        DisplayStaff1();
        UpdateStaffCard();
        // Clears the task title, status and description so that no details from the task tabs show
        // over the staff view.
        TaskName_Box.LocalizationId = "";
        TaskName_Box.text = "";
        TaskStatus.LocalizationId = "";
        TaskStatus.text = "";
        TaskDescription.text = "";
        NumberOfTasksCompleted.gameObject.SetActive(false);

        // Shows the count out of the maximum; for example, 4 staff out of a maximum of 12 reads
        // "4/12".
        NumberOfStaffText.text = StaffManager.NumberOfStaff + "/" + StaffManager.MaxNumberOfStaff;

        _DefaultStaff.Select();
    }

    public void DisplayMapScreen()  // displays the screen when you click on 'MAP'
    {
        PageTitle.LocalizationId = "Tablet_Screen3";
        MapElements.SetActive(true);
        TaskDetails.SetActive(false);
        TaskInfoBox.SetActive(false);
        ListOfActiveTasks.SetActive(false);
        ListOfCompeltedTasks.SetActive(false);
        StaffScreen.SetActive(false);
        StatsScreen.SetActive(false);
        MainTaskStar.SetActive(false);
        ScrollBar.SetActive(false);
        DelegateTip.SetActive(false);
        StaffScreenScrollBar.SetActive(false);
        TickIcon.SetActive(false);
        // Clears the task title so the pane does not keep the last task's name. Unlike on the
        // staff tab, status and description keep their values, while the info box that holds them
        // is hidden.
        TaskName_Box.text = "";
        TaskName_Box.LocalizationId = "";

        NumberOfTasksCompleted.gameObject.SetActive(false);

            _DefaultMap.Select();
    }

    /// <summary>
    /// Only sets the title and toggles visibility. No stats values are written in this method.
    /// </summary>
    public void DisplayStats() // displays the screen when you click on 'STATS'
    {
        PageTitle.LocalizationId = "Tablet_Screen4";
        NumberOfTasksCompleted.gameObject.SetActive(false);
        TaskDetails.SetActive(false);
        ListOfActiveTasks.SetActive(false);
        ListOfCompeltedTasks.SetActive(false);
        MapElements.SetActive(false);
        StaffScreen.SetActive(false);
        StatsScreen.SetActive(true);
        MainTaskStar.SetActive(false);
        DelegateTip.SetActive(false);
        TaskInfoBox.SetActive(false);
        ScrollBar.SetActive(false);
        TickIcon.SetActive(false);
    }

    public void DisplayTask1()  // displays the task details when selected from the 'ACTIVE TASKS' screen
    {
        // Button N stores index N − 1. DisplayTask17 stores 16, so it needs at least 17 entries in
        // JobManager.Tasks.
        t = 0;
        DisplayTaskInfo();
    }

    public void DisplayTask2()
    {
        t = 1;
        DisplayTaskInfo();
    }

    public void DisplayTask3()  // displays the task details when selected from the 'ACTIVE TASKS' screen
    {
        t = 2;
        DisplayTaskInfo();
    }

    public void DisplayTask4()
    {
        t = 3;
        DisplayTaskInfo();
    }

    public void DisplayTask5()
    {
        t = 4;
        DisplayTaskInfo();
    }

    public void DisplayTask6()  // displays the task details when selected from the 'ACTIVE TASKS' screen
    {
        t = 5;
        DisplayTaskInfo();
    }

    public void DisplayTask7()
    {
        t = 6;
        DisplayTaskInfo();
    }

    public void DisplayTask8()  // displays the task details when selected from the 'ACTIVE TASKS' screen
    {
        t = 7;
        DisplayTaskInfo();
    }

    public void DisplayTask9()
    {
        t = 8;
        DisplayTaskInfo();
    }

    public void DisplayTask10()
    {
        t = 9;
        DisplayTaskInfo();
    }

    public void DisplayTask11()
    {
        t = 10;
        DisplayTaskInfo();
    }

    public void DisplayTask12()
    {
        t = 11;
        DisplayTaskInfo();
    }

    public void DisplayTask13()
    {
        t = 12;
        DisplayTaskInfo();
    }

    public void DisplayTask14()
    {
        t = 13;
        DisplayTaskInfo();
    }

    public void DisplayTask15()
    {
        t = 14;
        DisplayTaskInfo();
    }

    public void DisplayTask16()
    {
        t = 15;
        DisplayTaskInfo();
    }

    public void DisplayTask17()
    {
        t = 16;
        DisplayTaskInfo();
    }

    public void DisplayTaskInfo()   // called when clicking on a specific task - shows details as recorded in the JobManager
    {
        PanelManager.ShowPanel("ActiveTaskScrollRect");
        // Index t must be within JobManager.Tasks; the DisplayTaskN caller sets it. A null name
        // shows as empty text but is still used as the localization id.
        TaskName.text = JobManager.Tasks[t].Name ?? "";
        TaskName_Box.LocalizationId = JobManager.Tasks[t].Name;
        TaskStatus.LocalizationId = "Tablet_Screen5";
        // An empty description leaves the previous description in place rather than clearing it.
        // Any other value, null included, is passed on as the localization id.
        switch (JobManager.Tasks[t].Description)
        {
            case "":
                break;
            default:
                TaskDescription.LocalizationId = JobManager.Tasks[t].Description;
                break;
        }
        Rewards.SetActive(true);
        CP_Reward.text = JobManager.Tasks[t].Rewards ?? "";

        // Delegatable tasks show the delegate label. For the others, both the id and the plain
        // text are cleared so that no earlier label stays visible.
        if (JobManager.Tasks[t].Delegate == true)
        {
            Delegate.LocalizationId = "Tablet_Delegate";
        }
        else
        {
            Delegate.LocalizationId = "";
            Delegate.text = "";
        }
    }

    public void TaskScreenDisappear() // disables the Task Screen when called
    {
        // Clears refresh and the four non-active tab flags so the next opening runs the setup
        // again. activeTaskScreenActive is left alone here and set again on opening.
        refresh = false;
        completedTaskScreenActive = false;
        staffScreenActive = false;
        statsScreenActive = false;
        mapScreenActive = false;
        // Flipped, so this closes the screen only if it is open when called. The Cancel input and
        // the fast-travel callbacks call it while the screen is up.
        taskScreenActive = !taskScreenActive;
        CAMERA_CONTROLS.FadeOutBlur2();
        // allowFastTravel holds the result of the last fast-travel click. After an allowed travel,
        // the Cancel sound is skipped because the fade-out is already under way.
        if (!allowFastTravel)
        {
            GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
        }
    }
    public void Task2_InProg_Details()  // Details for Clearing Cortex of Corpses
    {
        // These three detail methods write fixed English text directly to .text instead of setting
        // localization ids, unlike DisplayTaskInfo.
        TaskName.text = "CLEAR CORTEX OF CORPSES";
        TaskStatus.LocalizationId = "Tablet_Screen5";
        TaskDescription.text = "The accident killed off nearly all of my team. I need to make sure my fallen colleagues are put to rest properly - they worked hard for Cortex; I should make sure their bodies are taken care of.";
        Rewards.SetActive(true);
        CP_Reward.text = "+1";
        Delegate.LocalizationId = "Tablet_Delegate";
    }

    public void Task3_InProg_Details()  // Details for Repair The Elevator
    {
        TaskName.text = "REPAIR THE ELEVATOR";
        TaskStatus.LocalizationId = "Tablet_Screen5";
        TaskDescription.text = "With the elevators broken, movement around Cortex is restricted, and the flow of infomration around Theo's brain is dramatically reduced. I should hire some staff and get them on the job.";
        Rewards.SetActive(true);
        CP_Reward.text = "+1";
        Delegate.LocalizationId = "Tablet_Delegate";
    }
    public void Task4_InProg_Details()  // Details for Team Building
    {
        TaskName.text = "TEAM BUILDING";
        TaskStatus.LocalizationId = "Tablet_Screen5";
        TaskDescription.text = "With three new staff now on the books, I really should take the time to get know my team. A good working relationship is important for morale.";
        Rewards.SetActive(true);
        CP_Reward.text = "+1";
        // This one clears both the delegate id and its text, while the two methods above set the
        // delegate label.
        Delegate.LocalizationId = "";
        Delegate.text = "";

    }


    public void UpdateTaskList()    // called constantly when there is a new additions to the Task list
    {
        // Hiding all seventeen backgrounds first means a shorter list leaves no stale rows. For
        // example, with 3 tasks, slots 1 to 3 are shown and slots 4 to 17 stay hidden.
        ResetAllTaskBGs();

        // Slot N is filled when at least N tasks exist, and only the first 15 tasks get a slot
        // here.
        if (JobManager.Tasks.Count > 0)
        {
            Task1_Name.LocalizationId = JobManager.Tasks[0].Name;
            Task1_BG.SetActive(true);

            // The delegate icon follows the task's Delegate flag and is set in both branches, so a
            // reused slot drops an icon left over from an earlier task.
            if (JobManager.Tasks[0].Delegate == true)
            {
                Task1_delegate.SetActive(true);
            }
            else
            {
                Task1_delegate.SetActive(false);
            }
        }

        if (JobManager.Tasks.Count >= 2)
        {
            Task2_Name.LocalizationId = JobManager.Tasks[1].Name;
            Task2_BG.SetActive(true);

            if (JobManager.Tasks[1].Delegate == true)
            {
                Task2_delegate.SetActive(true);
            }
            else
            {
                Task2_delegate.SetActive(false);
            }
        }

        if (JobManager.Tasks.Count >= 3)
        {
            Task3_Name.LocalizationId = JobManager.Tasks[2].Name;
            Task3_BG.SetActive(true);

            if (JobManager.Tasks[2].Delegate == true)
            {
                Task3_delegate.SetActive(true);
            }
            else
            {
                Task3_delegate.SetActive(false);
            }
        }
        if (JobManager.Tasks.Count >= 4)
        {
            Task4_Name.LocalizationId = JobManager.Tasks[3].Name;
            Task4_BG.SetActive(true);

            if (JobManager.Tasks[3].Delegate == true)
            {
                Task4_delegate.SetActive(true);
            }
            else
            {
                Task4_delegate.SetActive(false);
            }
        }
        if (JobManager.Tasks.Count >= 5)
        {
            Task5_Name.LocalizationId = JobManager.Tasks[4].Name;
            Task5_BG.SetActive(true);

            if (JobManager.Tasks[4].Delegate == true)
            {
                Task5_delegate.SetActive(true);
            }
            else
            {
                Task5_delegate.SetActive(false);
            }
        }
        if (JobManager.Tasks.Count >= 6)
        {
            Task6_Name.LocalizationId = JobManager.Tasks[5].Name;
            Task6_BG.SetActive(true);

            if (JobManager.Tasks[5].Delegate == true)
            {
                Task6_delegate.SetActive(true);
            }
            else
            {
                Task6_delegate.SetActive(false);
            }
        }
        if (JobManager.Tasks.Count >= 7)
        {
            Task7_Name.LocalizationId = JobManager.Tasks[6].Name;
            Task7_BG.SetActive(true);

            if (JobManager.Tasks[6].Delegate == true)
            {
                Task7_delegate.SetActive(true);
            }
            else
            {
                Task7_delegate.SetActive(false);
            }
        }
        if (JobManager.Tasks.Count >= 8)
        {
            Task8_Name.LocalizationId = JobManager.Tasks[7].Name;
            Task8_BG.SetActive(true);

            if (JobManager.Tasks[7].Delegate == true)
            {
                Task8_delegate.SetActive(true);
            }
            else
            {
                Task8_delegate.SetActive(false);
            }
        }
        if (JobManager.Tasks.Count >= 9)
        {
            Task9_Name.LocalizationId = JobManager.Tasks[8].Name;
            Task9_BG.SetActive(true);

            if (JobManager.Tasks[8].Delegate == true)
            {
                Task9_delegate.SetActive(true);
            }
            else
            {
                Task9_delegate.SetActive(false);
            }
        }
        if (JobManager.Tasks.Count >= 10)
        {
            Task10_Name.LocalizationId = JobManager.Tasks[9].Name;
            Task10_BG.SetActive(true);

            if (JobManager.Tasks[9].Delegate == true)
            {
                Task10_delegate.SetActive(true);
            }
            else
            {
                Task10_delegate.SetActive(false);
            }
        }
        if (JobManager.Tasks.Count >= 11)
        {
            Task11_Name.LocalizationId = JobManager.Tasks[10].Name;
            Task11_BG.SetActive(true);

            if (JobManager.Tasks[10].Delegate == true)
            {
                Task11_delegate.SetActive(true);
            }
            else
            {
                Task11_delegate.SetActive(false);
            }
        }
        if (JobManager.Tasks.Count >= 12)
        {
            Task12_Name.LocalizationId = JobManager.Tasks[11].Name;
            Task12_BG.SetActive(true);

            if (JobManager.Tasks[11].Delegate == true)
            {
                Task12_delegate.SetActive(true);
            }
            else
            {
                Task12_delegate.SetActive(false);
            }
        }
        if (JobManager.Tasks.Count >= 13)
        {
            Task13_Name.LocalizationId = JobManager.Tasks[12].Name;
            Task13_BG.SetActive(true);

            if (JobManager.Tasks[12].Delegate == true)
            {
                Task13_delegate.SetActive(true);
            }
            else
            {
                Task13_delegate.SetActive(false);
            }
        }
        if (JobManager.Tasks.Count >= 14)
        {
            Task14_Name.LocalizationId = JobManager.Tasks[13].Name;
            Task14_BG.SetActive(true);

            if (JobManager.Tasks[13].Delegate == true)
            {
                Task14_delegate.SetActive(true);
            }
            else
            {
                Task14_delegate.SetActive(false);
            }
        }
        if (JobManager.Tasks.Count >= 15)
        {
            Task15_Name.LocalizationId = JobManager.Tasks[14].Name;
            Task15_BG.SetActive(true);

            if (JobManager.Tasks[14].Delegate == true)
            {
                Task15_delegate.SetActive(true);
            }
            else
            {
                Task15_delegate.SetActive(false);
            }
        }

        // Keeps the main-task button label in step with TaskManager, independent of how many list
        // slots are filled.
        MainTaskButton_Text.LocalizationId = TaskManager.MainTaskTitle;

        // Completed entries: a started flag reveals the title, and a complete flag shows the tick.
        // The flags only switch entries on; nothing in this method hides a label or tick once it
        // has been shown.
        if (JobManager.t001_RecruitmentDrive_started == true)
        {
            CompletedTask1.LocalizationId = "Task_Title_FirstStaff";
        }

        if (JobManager.t001_RecruitmentDrive_complete == true)
        {
            TaskTick1.SetActive(true);
        }

        if (JobManager.t013_RecruitmentDrive2_started == true)
        {
            CompletedTask2.LocalizationId = "Task_Title_RecruitmentDrive";
        }

        if (JobManager.t013_RecruitmentDrive2_complete == true)
        {
            TaskTick2.SetActive(true);
        }

        if (JobManager.t003_CorpseCorrection_started == true)
        {
            CompletedTask3.LocalizationId ="Task_Title_CorpseCorrection";
        }

        if (JobManager.t003_CorpseCorrection_complete == true)
        {
            TaskTick3.SetActive(true);
        }

        if (JobManager.t004_YouRaiseMeUp_started == true)
        {
            CompletedTask4.LocalizationId ="Task_Title_RaiseUp";
        }

        if (JobManager.t004_YouRaiseMeUp_complete == true)
        {
            TaskTick4.SetActive(true);
        }

        if (JobManager.t012_ClearTheClots_started == true)
        {
            CompletedTask5.LocalizationId ="Task_Title_ClearDebris";
        }

        if (JobManager.t012_ClearTheClots_complete == true)
        {
            TaskTick5.SetActive(true);
        }

        if (JobManager.t006_PestControl_started == true)
        {
            CompletedTask6.LocalizationId ="Task_Title_PestControl";
        }

        if (JobManager.t006_PestControl_complete == true)
        {
            TaskTick6.SetActive(true);
        }

        if (JobManager.t005_TeamBuilding_started == true)
        {
            CompletedTask7.LocalizationId ="Task_Title_TeamBuilding";
        }

        if (JobManager.t005_TeamBuilding_complete == true)
        {
            TaskTick7.SetActive(true);
        }

        if (JobManager.t014_APresentForTeddy_started == true)
        {
            CompletedTask8.LocalizationId ="Task_Title_PresentTeddy";
        }

        if (JobManager.t014_APresentForTeddy_complete == true)
        {
            TaskTick8.SetActive(true);
        }

        if (JobManager.t011_BlowingOffSteam_started == true)
        {
            CompletedTask9.LocalizationId ="Task_Title_BlowOffSteam";
        }

        if (JobManager.t011_BlowingOffSteam_complete == true)
        {
            TaskTick9.SetActive(true);
        }

        if (JobManager.t008_Concentrate_started == true)
        {
            CompletedTask10.LocalizationId ="Task_Title_Focus";
        }

        if (JobManager.t008_Concentrate_complete == true)
        {
            TaskTick10.SetActive(true);
        }

        if (JobManager.t015_MemoryLane_started == true)
        {
            CompletedTask11.LocalizationId ="Task_Title_MemLane";
        }

        if (JobManager.t015_MemoryLane_complete == true)
        {
            TaskTick11.SetActive(true);
        }

        if (JobManager.RepairServerRoom == true)
        {
            CompletedTask12.LocalizationId ="Task_Title_RepairMB";
        }

        if (JobManager.RepairServerRoomComplete == true)
        {
            TaskTick12.SetActive(true);
        }

        if (JobManager.RepairRandD == true)
        {
            CompletedTask13.LocalizationId ="Task_Title_RepairRnD";
        }

        if (JobManager.RepairRandDComplete == true)
        {
            TaskTick13.SetActive(true);
        }

        if (JobManager.RepairStaffRoom == true)
        {
            CompletedTask14.LocalizationId ="Task_Title_RepairStaffRm";
        }

        if (JobManager.RepairStaffRoomComplete == true)
        {
            TaskTick14.SetActive(true);
        }

        if (JobManager.RepairRestrooms == true)
        {
            CompletedTask15.LocalizationId ="Task_Title_RepairRestroom";
        }

        if (JobManager.RepairRestroomsComplete == true)
        {
            TaskTick15.SetActive(true);
        }

        if (JobManager.RepairDreamTheatre == true)
        {
            CompletedTask16.LocalizationId ="Task_Title_RepairDT";
        }

        if (JobManager.RepairDreamTheatreComplete == true)
        {
            TaskTick16.SetActive(true);
        }

        if (JobManager.RepairReverieBar == true)
        {
            CompletedTask17.LocalizationId ="Task_Title_RepairBar";
        }

        if (JobManager.RepairReverieBarComplete == true)
        {
            TaskTick17.SetActive(true);
        }

        if (JobManager.RepairImaginarium == true)
        {
            CompletedTask18.LocalizationId ="Task_Title_RepairImagi";
        }

        if (JobManager.RepairImaginariumComplete == true)
        {
            TaskTick18.SetActive(true);
        }

        if (JobManager.RepairAtriumTop == true)
        {
            CompletedTask19.LocalizationId ="Task_Title_RepairBridge";
        }

        // Entries 19 to 23 take their tick from RennovationManager's fixed flags rather than from
        // a JobManager complete flag.
        if (RennovationManager.AtriumTopFixed == true)
        {
            TaskTick19.SetActive(true);
        }

        if (JobManager.RepairLivingQuarters == true)
        {
            CompletedTask20.LocalizationId ="Task_Title_RepairLQ";
        }

        if (RennovationManager.LivingQuartersFixed == true)
        {
            TaskTick20.SetActive(true);
        }

        if (JobManager.RepairRightHemTop == true)
        {
            CompletedTask21.LocalizationId ="Task_Title_RepairRHemi";
        }

        if (RennovationManager.RightHemTopFixed == true)
        {
            TaskTick21.SetActive(true);
        }

        if (JobManager.RepairLeftHemTop == true)
        {
            CompletedTask22.LocalizationId ="Task_Title_RepairLHemi";
        }

        if (RennovationManager.LeftHemTopFixed == true)
        {
            TaskTick22.SetActive(true);
        }

        if (JobManager.RepairAtriumBottom == true)
        {
            CompletedTask23.LocalizationId ="Task_Title_RepairAtrium";
        }

        if (RennovationManager.AtriumBottomFixed == true)
        {
            TaskTick23.SetActive(true);
        }

        // Entries 24 to 30 reveal the title and the tick together from a single flag, so they
        // never show as started but unticked.
        if (MemoDisplayManager.MeditationPurchased == true)
        {
            CompletedTask24.LocalizationId ="Research_Task5";
            TaskTick24.SetActive(true);
        }

        if (StatManager.RandDExpanded == true)
        {
            CompletedTask25.LocalizationId = "Research_Task1";
            TaskTick25.SetActive(true);
        }

        if (StatManager.BonusSchemeAvailable == true)
        {
            CompletedTask26.LocalizationId = "Research_Task3";
            TaskTick26.SetActive(true);
        }

        if (StatManager.LateBedTimeAvailable == true)
        {
            CompletedTask27.LocalizationId = "Research_Task4";
            TaskTick27.SetActive(true);
        }

        if (MemoDisplayManager.GenerateNC_started == true)
        {
            CompletedTask28.LocalizationId = "Staff_Job_Task2";
            TaskTick28.SetActive(true);
        }

        if (MemoDisplayManager.ExpandStore2_started == true)
        {
            CompletedTask29.LocalizationId = "Research_Task2";
            TaskTick29.SetActive(true);
        }

        if (MemoDisplayManager.ConvertNCtoCP_started == true)
        {
            CompletedTask30.LocalizationId = "Research_Task7";
            TaskTick30.SetActive(true);
        }

    }

    /// <summary>
    /// Hides the backgrounds only. Names and delegate icons keep their last values until
    /// UpdateTaskList fills the slot again.
    /// </summary>
    public void ResetAllTaskBGs()
    {
        Task1_BG.SetActive(false);
        Task2_BG.SetActive(false);
        Task3_BG.SetActive(false);
        Task4_BG.SetActive(false);
        Task5_BG.SetActive(false);
        Task6_BG.SetActive(false);
        Task7_BG.SetActive(false);
        Task8_BG.SetActive(false);
        Task9_BG.SetActive(false);
        Task10_BG.SetActive(false);
        Task11_BG.SetActive(false);
        Task12_BG.SetActive(false);
        Task13_BG.SetActive(false);
        Task14_BG.SetActive(false);
        Task15_BG.SetActive(false);
        Task16_BG.SetActive(false);
        Task17_BG.SetActive(false);
    }

    /// <summary>
    /// Shared fallback for the DisplayCompleteTaskN methods when an entry's flag is false. It shows
    /// "???" placeholders and hides rewards. The Cancel sound is skipped while dontPlayAudio is
    /// set, which happens during DisplayAllCompletedQuests.
    /// </summary>
    private void Uncollected()
    {
        if (!dontPlayAudio)
        {
            GameObject.Find("Cancel").GetComponent<AudioSource>().Play(); // play a sound - menu back
            dontPlayAudio = false;
        }
        // Writes .text directly; the LocalizationId values set by a previously shown entry are not
        // cleared here.
        TaskName_Box.text = "???";
        TaskStatus.text = "???";
        TaskDescription.text = "???";
        Rewards.SetActive(false);
    }

    /// <summary>
    /// Entry 1 is shown automatically when the completed tab opens. For that reason, it checks
    /// dontPlayAudio before playing Click.
    /// </summary>
    public void DisplayCompleteTask1()
    {
        if (JobManager.t001_RecruitmentDrive_complete == true)
        {
            TaskName_Box.LocalizationId = "Task_Title_FirstStaff";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "With my entire team wiped out in the accident, I needed to repopulate Cortex with staff. I've now successfully hired my first new team member - but will need many more if I'm going to fix this place up properly.";
            Rewards.SetActive(true);
            CP_Reward.text = "+2";
            // Skipped while DisplayAllCompletedQuests is opening the tab. A click on the entry
            // afterwards plays the sound.
            if (!dontPlayAudio)
            {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            Uncollected();
        }
    }

    /// <summary>
    /// Entries 2 to 30 follow the pattern of entry 1. When the gating flag is set, they fill the
    /// title id, the completed status, a plain-text description and the CP reward, then play Click;
    /// otherwise they call Uncollected.
    /// </summary>
    public void DisplayCompleteTask2()
    {
        if (JobManager.t013_RecruitmentDrive2_complete == true)
        {
            TaskName_Box.LocalizationId = "Task_Title_RecruitmentDrive";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "I've successfully hired five new staff for Cortex. We have a team again, and the place is starting to feel lively again.";
            Rewards.SetActive(true);
            CP_Reward.text = "+1";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask3()
    {
        if (JobManager.t003_CorpseCorrection_complete == true)
        {
            TaskName_Box.LocalizationId = "Task_Title_CorpseCorrection";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "I got my staff to clear away the corpses strewn across Cortex. May they rest in peace.";
            Rewards.SetActive(true);
            CP_Reward.text = "+1";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask4()
    {
        if (JobManager.t004_YouRaiseMeUp_complete == true)
        {
            TaskName_Box.LocalizationId = "Task_Title_RaiseUp";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "I fixed up the elevator, which should speed up how quickly we can all move about Cortex, speeding up the flow of infomration in Theo's brain.";
            Rewards.SetActive(true);
            CP_Reward.text = "+1";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask5()
    {
        if (JobManager.t012_ClearTheClots_complete == true)
        {
            TaskName_Box.LocalizationId = "Task_Title_ClearDebris";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "Debris outside of the Control Room was blocking access to the Left Hemisphere of Cortex. " +
                "My staff have cleared away the offending objects and I'm able to move freely from corridor to corridor once more.";
            Rewards.SetActive(true);
            CP_Reward.text = "+1";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask6()
    {
        if (JobManager.t006_PestControl_complete == true)
        {
            TaskName_Box.LocalizationId = "Task_Title_PestControl";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "Rats had found their way into Cortex and were causing general havoc. " +
                "I bought an Office cat and I've not seen them since. Sorted.";
            Rewards.SetActive(true);
            CP_Reward.text = "+1";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask7()
    {
        if (JobManager.t005_TeamBuilding_complete == true)
        {
            TaskName_Box.LocalizationId = "Task_Title_TeamBuilding";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "Staff Morale around Cortex is better than it's ever been - my team are happy, and performing at maximum productivty. To use a horrendous cliche: a happy team is an efficient one.";
            Rewards.SetActive(true);
            CP_Reward.text = "+1";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask8()
    {
        if (JobManager.t014_APresentForTeddy_complete == true)
        {
            TaskName_Box.LocalizationId = "Task_Title_PresentTeddy";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "I shouldn't have pandered to his pouting, but I got an apology present for Teddy. Hopefully shuts him up for a while.";
            Rewards.SetActive(true);
            CP_Reward.text = "+1";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask9()
    {
        if (JobManager.t011_BlowingOffSteam_complete == true)
        {
            TaskName_Box.LocalizationId = "Task_Title_BlowOffSteam";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "I was worried my team thought I was too stiff and stuck up, so I got blasted and showed them I have can let loose just like them. Hopefully I didn't make a fool of myself...";
            Rewards.SetActive(true);
            CP_Reward.text = "+1";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask10()
    {
        if (JobManager.t008_Concentrate_complete == true)
        {
            TaskName_Box.LocalizationId = "Task_Title_Focus";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "A lot of what we do in Cortex is helping Theo to focus and concentrate. I showed my team just how good we are in that endeavour.";
            Rewards.SetActive(true);
            CP_Reward.text = "+1";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask11()
    {
        if (JobManager.t015_MemoryLane_complete == true)
        {
            TaskName_Box.LocalizationId = "Task_Title_MemLane";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "With Arnold's help we've managed to recover and review all the missing memories after the accident. Theo should remember everything now...";
            Rewards.SetActive(true);
            CP_Reward.text = "+1";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    /// <summary>
    /// The repair entries carry larger rewards than the early jobs; for example, the memory bank
    /// repair shows +2 and the R&amp;D lab repair shows +3.
    /// </summary>
    public void DisplayCompleteTask12()
    {
        if (JobManager.RepairServerRoomComplete == true)
        {
            TaskName_Box.LocalizationId = "Task_Title_RepairMB";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "I've repaired the Memory Bank.";
            Rewards.SetActive(true);
            CP_Reward.text = "+2";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask13()
    {
        if (JobManager.RepairRandDComplete == true)
        {
            TaskName_Box.LocalizationId = "Task_Title_RepairRnD";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "I've repaired the R&D Lab, and my team are now able to undertake Research Projects.";
            Rewards.SetActive(true);
            CP_Reward.text = "+3";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask14()
    {
        if (JobManager.RepairStaffRoomComplete == true)
        {
            TaskName_Box.LocalizationId = "Task_Title_RepairStaffRm";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "My team now have a place to rest and relax - this should help boost morale around Cortex.";
            Rewards.SetActive(true);
            CP_Reward.text = "+3";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask15()
    {
        if (JobManager.RepairRestroomsComplete == true)
        {
            TaskName_Box.LocalizationId = "Task_Title_RepairRestroom";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "The Restrooms are back in a working and respectable condition.";
            Rewards.SetActive(true);
            CP_Reward.text = "+2";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask16()
    {
        if (JobManager.RepairDreamTheatreComplete == true)
        {
            TaskName_Box.LocalizationId = "Task_Title_RepairDT";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "I've never particuarly been a fan of the Dream Theatre, but it's good to see it back up and running. Teddy will be pleased too, no doubt.";
            Rewards.SetActive(true);
            CP_Reward.text = "+3";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask17()
    {
        if (JobManager.RepairReverieBarComplete == true)
        {
            TaskName_Box.LocalizationId = "Task_Title_RepairBar";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "Everybody needs to blow off steam every once in a while - with drinks being served at the bar again, my team have somewhere to relax. As do I.";
            Rewards.SetActive(true);
            CP_Reward.text = "+3";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask18()
    {
        if (JobManager.RepairImaginariumComplete == true)
        {
            TaskName_Box.LocalizationId = "Task_Title_RepairImagi";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "I've repaired the Imaginarium. Theo's power of imagination and abstract thought should now be returned.";
            Rewards.SetActive(true);
            CP_Reward.text = "+4";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask19()
    {
        // Entries 19 to 23 are gated on the same RennovationManager fixed flags that
        // UpdateTaskList uses for their ticks.
        if (RennovationManager.AtriumTopFixed == true)
        {
            TaskName_Box.LocalizationId = "Task_Title_RepairBridge";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "My team have cleaned up and repaired the Bridge.";
            Rewards.SetActive(true);
            CP_Reward.text = "+2";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask20()
    {
        if (RennovationManager.LivingQuartersFixed == true)
        {
            TaskName_Box.LocalizationId = "Task_Title_RepairLQ";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "With the Imaginarium back in working order, Theo will access to the power of imagination and abstract thought again";
            Rewards.SetActive(true);
            CP_Reward.text = "+2";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask21()
    {
        if (RennovationManager.RightHemTopFixed == true)
        {
            TaskName_Box.LocalizationId = "Task_Title_RepairRHemi";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "Teddy's half of Cortex - I'm sure he'll be pleased to see the place all fixed up.";
            Rewards.SetActive(true);
            CP_Reward.text = "+2";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask22()
    {
        if (RennovationManager.LeftHemTopFixed == true)
        {
            TaskName_Box.LocalizationId = "Task_Title_RepairLHemi";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "My side of Cortex - it's good to have it looking all neat and tidy again.";
            Rewards.SetActive(true);
            CP_Reward.text = "+2";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask23()
    {
        if (RennovationManager.AtriumBottomFixed == true)
        {
            TaskName_Box.LocalizationId = "Task_Title_RepairAtrium";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "The Atrium was always the social hub of Cortex - a place to forget about the pressures of work for a while. It's nice to see it looking good again.";
            Rewards.SetActive(true);
            CP_Reward.text = "+2";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    /// <summary>
    /// Research entries from 24 on show "N/A" as the reward instead of a CP amount, and they are
    /// gated on StatManager flags.
    /// </summary>
    public void DisplayCompleteTask24()
    {
        if (StatManager.MeditationAvailable == true)
        {
            TaskName_Box.LocalizationId = "Research_Task5";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "My team have researched the Medidtation Activity; a great way to earn Neuros and decrease stress at the same time.";
            Rewards.SetActive(true);
            CP_Reward.text = "N/A";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask25()
    {
        if (StatManager.RandDExpanded == true)
        {
            TaskName_Box.LocalizationId = "Research_Task1";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "My team have used the resources in R&D to develop a host of new rennovations for Cortex. I can commission this work from HR as before.";
            Rewards.SetActive(true);
            CP_Reward.text = "N/A";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask26()
    {
        if (StatManager.BonusSchemeAvailable == true)
        {
            TaskName_Box.LocalizationId = "Research_Task3";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "We've researched a new scheme which will allow me to offer bonuses to my team, increasing their productivity.";
            Rewards.SetActive(true);
            CP_Reward.text = "N/A";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask27()
    {
        if (StatManager.LateBedTimeAvailable == true)
        {
            TaskName_Box.LocalizationId = "Research_Task4";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "New research has allowed us to shift Theo's bedtime an hour later, meaning we can pack more into each day and earn more Neuros.";
            Rewards.SetActive(true);
            CP_Reward.text = "N/A";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask28()
    {
        if (StatManager.GenerateNC == true)
        {
            TaskName_Box.LocalizationId = "Research_Task2";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "This completed R&D Project means if my staff have no other tasks, they can generate NC instead. I should make use of every member of the team; nobody should be idle.";
            Rewards.SetActive(true);
            CP_Reward.text = "N/A";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask29()
    {
        if (StatManager.NewDecorItems == true)
        {
            TaskName_Box.LocalizationId = "Research_Task2";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "My team have devised new items for the store - I should head to HR to check them out sometime.";
            Rewards.SetActive(true);
            CP_Reward.text = "N/A";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    public void DisplayCompleteTask30()
    {
        if (StatManager.PurchaseCP == true)
        {
            TaskName_Box.LocalizationId = "Research_Task7";
            TaskStatus.LocalizationId = "Task_Completed";
            TaskDescription.text = "With this Reserch complete, I can now use the Finance Screen to convert my Neuros into Cortex Power. This should allow us to complete Theo's recovery.";
            Rewards.SetActive(true);
            CP_Reward.text = "N/A";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
        else
        {
            Uncollected();
        }
    }

    /// <summary>
    /// Shows staff member 1 (index 0) and records the 1-based number in
    /// StaffManager.StaffMemberHighlighted. The contribution is CP times the morale level; for
    /// example, CP 2 at morale level 3 shows "6".
    /// </summary>
    public void DisplayStaff1()
    {
        StaffName = StaffManager.Staff[0].Name;
        StaffManager.StaffMemberHighlighted = 1;

        Staff_current_task.LocalizationId = StaffManager.Staff[0].Task;
        // The multiplication binds before the string concatenation, so the product is computed
        // first and the empty string turns it into text.
        Staff_contributes.text = StaffManager.Staff[0].CP * StatManager.StaffMoraleLevel + "";
        StaffProficiency.text = StaffManager.Staff[0].BuildSpeed + "";

        UpdateStaffCard();
    }

    /// <summary>
    /// DisplayStaff2 to DisplayStaff13 repeat this pattern with index N − 1 and highlight number N;
    /// each one ends by rebuilding the cards.
    /// </summary>
    public void DisplayStaff2()
    {
        StaffName = StaffManager.Staff[1].Name;
        StaffManager.StaffMemberHighlighted = 2;

        Staff_current_task.LocalizationId = StaffManager.Staff[1].Task;
        Staff_contributes.text = StaffManager.Staff[1].CP * StatManager.StaffMoraleLevel + "";
        StaffProficiency.text = StaffManager.Staff[1].BuildSpeed + "";

        UpdateStaffCard();
    }

    public void DisplayStaff3()
    {
        StaffName = StaffManager.Staff[2].Name;
        StaffManager.StaffMemberHighlighted = 3;

        Staff_current_task.LocalizationId = StaffManager.Staff[2].Task;
        Staff_contributes.text = StaffManager.Staff[2].CP * StatManager.StaffMoraleLevel + "";
        StaffProficiency.text = StaffManager.Staff[2].BuildSpeed + "";

        UpdateStaffCard();
    }

    public void DisplayStaff4()
    {
        StaffName = StaffManager.Staff[3].Name;
        StaffManager.StaffMemberHighlighted = 4;

        Staff_current_task.LocalizationId = StaffManager.Staff[3].Task;
        Staff_contributes.text = StaffManager.Staff[3].CP * StatManager.StaffMoraleLevel + "";
        StaffProficiency.text = StaffManager.Staff[3].BuildSpeed + "";

        UpdateStaffCard();
    }

    public void DisplayStaff5()
    {
        StaffName = StaffManager.Staff[4].Name;
        StaffManager.StaffMemberHighlighted = 5;

        Staff_current_task.LocalizationId = StaffManager.Staff[4].Task;
        Staff_contributes.text = StaffManager.Staff[4].CP * StatManager.StaffMoraleLevel + "";
        StaffProficiency.text = StaffManager.Staff[4].BuildSpeed + "";

        UpdateStaffCard();
    }

    public void DisplayStaff6()
    {
        StaffName = StaffManager.Staff[5].Name;
        StaffManager.StaffMemberHighlighted = 6;

        Staff_current_task.LocalizationId = StaffManager.Staff[5].Task;
        Staff_contributes.text = StaffManager.Staff[5].CP * StatManager.StaffMoraleLevel + "";
        StaffProficiency.text = StaffManager.Staff[5].BuildSpeed + "";

        UpdateStaffCard();
    }

    public void DisplayStaff7()
    {
        StaffName = StaffManager.Staff[6].Name;
        StaffManager.StaffMemberHighlighted = 7;

        Staff_current_task.LocalizationId = StaffManager.Staff[6].Task;
        Staff_contributes.text = StaffManager.Staff[6].CP * StatManager.StaffMoraleLevel + "";
        StaffProficiency.text = StaffManager.Staff[6].BuildSpeed + "";

        UpdateStaffCard();
    }

    public void DisplayStaff8()
    {
        StaffName = StaffManager.Staff[7].Name;
        StaffManager.StaffMemberHighlighted = 8;

        Staff_current_task.LocalizationId = StaffManager.Staff[7].Task;
        Staff_contributes.text = StaffManager.Staff[7].CP * StatManager.StaffMoraleLevel + "";
        StaffProficiency.text = StaffManager.Staff[7].BuildSpeed + "";

        UpdateStaffCard();
    }

    public void DisplayStaff9()
    {
        StaffName = StaffManager.Staff[8].Name;
        StaffManager.StaffMemberHighlighted = 9;

        Staff_current_task.LocalizationId = StaffManager.Staff[8].Task;
        Staff_contributes.text = StaffManager.Staff[8].CP * StatManager.StaffMoraleLevel + "";
        StaffProficiency.text = StaffManager.Staff[8].BuildSpeed + "";

        UpdateStaffCard();
    }

    public void DisplayStaff10()
    {
        StaffName = StaffManager.Staff[9].Name;
        StaffManager.StaffMemberHighlighted = 10;

        Staff_current_task.LocalizationId = StaffManager.Staff[9].Task;
        Staff_contributes.text = StaffManager.Staff[9].CP * StatManager.StaffMoraleLevel + "";
        StaffProficiency.text = StaffManager.Staff[9].BuildSpeed + "";

        UpdateStaffCard();
    }

    public void DisplayStaff11()
    {
        StaffName = StaffManager.Staff[10].Name;
        StaffManager.StaffMemberHighlighted = 11;

        Staff_current_task.LocalizationId = StaffManager.Staff[10].Task;
        Staff_contributes.text = StaffManager.Staff[10].CP * StatManager.StaffMoraleLevel + "";
        StaffProficiency.text = StaffManager.Staff[10].BuildSpeed + "";

        UpdateStaffCard();
    }

    public void DisplayStaff12()
    {
        StaffName = StaffManager.Staff[11].Name;
        StaffManager.StaffMemberHighlighted = 12;

        Staff_current_task.LocalizationId = StaffManager.Staff[11].Task;
        Staff_contributes.text = StaffManager.Staff[11].CP * StatManager.StaffMoraleLevel + "";
        StaffProficiency.text = StaffManager.Staff[11].BuildSpeed + "";

        UpdateStaffCard();
    }

    /// <summary>
    /// Reads index 12, so it requires at least 13 staff entries.
    /// </summary>
    public void DisplayStaff13()
    {
        StaffName = StaffManager.Staff[12].Name;
        StaffManager.StaffMemberHighlighted = 13;

        Staff_current_task.LocalizationId = StaffManager.Staff[12].Task;
        Staff_contributes.text = StaffManager.Staff[12].CP * StatManager.StaffMoraleLevel + "";
        StaffProficiency.text = StaffManager.Staff[12].BuildSpeed + "";

        UpdateStaffCard();
    }

    /// <summary>
    /// Rebuilds the staff tab from StaffName and StaffManager.Staff. It hides every portrait, shows
    /// the one whose name pair contains StaffName, and then hides all twelve buttons and re-shows
    /// one per staff member. It is called from each DisplayStaffN, from DisplayStaffScreen, and on
    /// each task-screen toggle.
    /// </summary>
    private void UpdateStaffCard()
    {
        TheaCard.SetActive(false);
        RogerCard.SetActive(false);
        RosieCard.SetActive(false);
        DennisCard.SetActive(false);
        FrankCard.SetActive(false);
        CharlieCard.SetActive(false);
        BarkeepCard.SetActive(false);
        HugoCard.SetActive(false);
        HarrietCard.SetActive(false);
        DougieCard.SetActive(false);
        JessCard.SetActive(false);
        FelixCard.SetActive(false);
        AxiomCard.SetActive(false);

        // Each card accepts two spellings: a plain upper-case name and a Staff_Name localization
        // id. Since all the pairs differ, at most one card matches a given StaffName.
        if (StaffName == "THEA" || StaffName == "Staff_Name15")
        {
            TheaCard.SetActive(true);
        }

        if (StaffName == "ROGER" || StaffName == "Staff_Name10")
        {
            RogerCard.SetActive(true);
        }

        if (StaffName == "FRANK" || StaffName == "Staff_Name6")
        {
            FrankCard.SetActive(true);
        }

        if (StaffName == "DENNIS" || StaffName == "Staff_Name3")
        {
            DennisCard.SetActive(true);
        }

        if (StaffName == "ROSIE" || StaffName == "Staff_Name11")
        {
            RosieCard.SetActive(true);
        }

        if (StaffName == "CHARLIE" || StaffName == "Staff_Name2")
        {
            CharlieCard.SetActive(true);
        }

        if (StaffName == "TESS" || StaffName == "Staff_Name14")
        {
            BarkeepCard.SetActive(true);
        }

        if (StaffName == "HUGO" || StaffName == "Staff_Name8")
        {
            HugoCard.SetActive(true);
        }

        if (StaffName == "HARRIET" || StaffName == "Staff_Name7")
        {
            HarrietCard.SetActive(true);
        }

        if (StaffName == "DOUGIE" || StaffName == "Staff_Name4")
        {
            DougieCard.SetActive(true);
        }

        if (StaffName == "JESS" || StaffName == "Staff_Name9")
        {
            JessCard.SetActive(true);
        }

        if (StaffName == "FELIX" || StaffName == "Staff_Name5")
        {
            FelixCard.SetActive(true);
        }

        if (StaffName == "ARNOLD" || StaffName == "Staff_Name1")
        {
            AxiomCard.SetActive(true);
        }

        // StaffName is also used as the heading's localization id, so both the upper-case name
        // form and the id form go through the localizer.
        StaffNameText.LocalizationId = StaffName;

        // All twelve buttons are hidden first, so a smaller staff list leaves no stale buttons
        // behind.
        StaffButton1.SetActive(false);
        StaffButton2.SetActive(false);
        StaffButton3.SetActive(false);
        StaffButton4.SetActive(false);
        StaffButton5.SetActive(false);
        StaffButton6.SetActive(false);
        StaffButton7.SetActive(false);
        StaffButton8.SetActive(false);
        StaffButton9.SetActive(false);
        StaffButton10.SetActive(false);
        StaffButton11.SetActive(false);
        StaffButton12.SetActive(false);

        // Buttons are filled in order, up to twelve. For example, 7 staff show buttons 1 to 7,
        // with names taken from indices 0 to 6.
        if (StaffManager.Staff.Count >= 1)
        {
            Staff1_Name.LocalizationId = StaffManager.Staff[0].Name;
            StaffButton1.SetActive(true);
        }

        if (StaffManager.Staff.Count >= 2)
        {
            Staff2_Name.LocalizationId = StaffManager.Staff[1].Name;
            StaffButton2.SetActive(true);
        }

        if (StaffManager.Staff.Count >= 3)
        {
            Staff3_Name.LocalizationId = StaffManager.Staff[2].Name;
            StaffButton3.SetActive(true);
        }

        if (StaffManager.Staff.Count >= 4)
        {
            Staff4_Name.LocalizationId = StaffManager.Staff[3].Name;
            StaffButton4.SetActive(true);
        }

        if (StaffManager.Staff.Count >= 5)
        {
            Staff5_Name.LocalizationId = StaffManager.Staff[4].Name;
            StaffButton5.SetActive(true);
        }

        if (StaffManager.Staff.Count >= 6)
        {
            Staff6_Name.LocalizationId = StaffManager.Staff[5].Name;
            StaffButton6.SetActive(true);
        }

        if (StaffManager.Staff.Count >= 7)
        {
            Staff7_Name.LocalizationId = StaffManager.Staff[6].Name;
            StaffButton7.SetActive(true);
        }

        if (StaffManager.Staff.Count >= 8)
        {
            Staff8_Name.LocalizationId = StaffManager.Staff[7].Name;
            StaffButton8.SetActive(true);
        }

        if (StaffManager.Staff.Count >= 9)
        {
            Staff9_Name.LocalizationId = StaffManager.Staff[8].Name;
            StaffButton9.SetActive(true);
        }

        if (StaffManager.Staff.Count >= 10)
        {
            Staff10_Name.LocalizationId = StaffManager.Staff[9].Name;
            StaffButton10.SetActive(true);
        }

        if (StaffManager.Staff.Count >= 11)
        {
            Staff11_Name.LocalizationId = StaffManager.Staff[10].Name;
            StaffButton11.SetActive(true);
        }

        if (StaffManager.Staff.Count >= 12)
        {
            Staff12_Name.LocalizationId = StaffManager.Staff[11].Name;
            StaffButton12.SetActive(true);
        }
    }

    public void ControlRoomClicked()    // activates FAST TRAVEL to Control Room
    {
        // Blocked in the bridge and hub scenes, and in two story states: day 4 once Scene4Played
        // is set, or while FindTeddyAfterScene6 is set and its second trigger is not.
        if (SceneManager.GetActiveScene().name == "6_Bridge" || SceneManager.GetActiveScene().name == "5_ControlRoomHub" || ((StatManager.Scene4Played == true && TimeManager.DaysPassedStat  == 4) || (CharacterDialogueManager.FindTeddyAfterScene6 == true && CharacterDialogueManager.FindTeddyAfterScene6Trigger2 == false))) // if the current scene is the one you''re clicking to travel to, OR you're in a dialogue sequence, DISABLE FAST TRAVEL
        {
            allowFastTravel = false;
        }
        else
        {
            allowFastTravel = true;
        }

        // Sets the static FastTravelControlRoom flag, which Update checks first once the 1.5 s
        // timer ends, leading to the 6_Bridge load. Time is stopped, the fade starts, and the
        // screen closes.
        if (allowFastTravel)
        {
            LOCATION_MANAGER.AllLocationOff();
            LocationManager.FastTravelControlRoom = true;
            LocationManager.LastDoorLeft = 23;
            exitTimer = 0f;
            ExitTiming = true;
            SceneFadeAni.SetTrigger("FadeOut");
            TimeManager.timeActive = false;
            // Called last here, after allowFastTravel has become true, so TaskScreenDisappear
            // skips its Cancel sound.
            TaskScreenDisappear();
        }
        else
        {
                // A blocked click plays Cancel and shows the not-available text. The screen stays
                // open and no timer starts.
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
                FastTravelNotAvailableText.SetActive(true);
        }
    }

    public void TedsRoomClicked()    // activates FAST TRAVEL to Theo's Room
    {

        // Also blocked in the hub on day 1 while a shift is in progress, and inside 5_TedsRoom
        // itself, along with the two story states shared by all the handlers.
        if ((SceneManager.GetActiveScene().name == "5_ControlRoomHub" && TimeManager.DaysPassedStat == 1 && StatManager.ShiftInProgress == true) || SceneManager.GetActiveScene().name == "5_TedsRoom" || ((StatManager.Scene4Played == true && TimeManager.DaysPassedStat == 4) || (CharacterDialogueManager.FindTeddyAfterScene6 == true && CharacterDialogueManager.FindTeddyAfterScene6Trigger2 == false))) // if the current scene is the one you''re clicking to travel to, OR you're in a dialogue sequence, DISABLE FAST TRAVEL
        {
            allowFastTravel = false;
        }
        else
        {
            allowFastTravel = true;
        }

        if (allowFastTravel)
        {
            // Closing first still skips the Cancel sound, because allowFastTravel has already been
            // set true above.
            TaskScreenDisappear();  // unskips the Task Screen to be ready for the next time Q is pressed in the Control Room
            LOCATION_MANAGER.AllLocationOff();
            // InTheosRoom is the second flag Update checks, and it leads to the 5_TedsRoom load.
            LOCATION_MANAGER.InTheosRoom = true;
            exitTimer = 0f;
            ExitTiming = true;
            SceneFadeAni.SetTrigger("FadeOut");
            TimeManager.timeActive = false;
        }
        else
        {
            GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            FastTravelNotAvailableText.SetActive(true);
        }
    }

    public void MemoryBankClicked()    // activates FAST TRAVEL to Memory Bank
    {
        // Starts as allowed and is then blocked inside 5_MemoryBank, before the memory bank has
        // been visited, or in the two shared story states.
        allowFastTravel = true;

        if (SceneManager.GetActiveScene().name == "5_MemoryBank" || JobManager.MemoryBankVisited == false || ((StatManager.Scene4Played == true && TimeManager.DaysPassedStat == 4) || (CharacterDialogueManager.FindTeddyAfterScene6 == true && CharacterDialogueManager.FindTeddyAfterScene6Trigger2 == false)))  // if the current scene is the one you''re clicking to travel to, OR you're in a dialogue sequence, DISABLE FAST TRAVEL
        {
            allowFastTravel = false;
        }

        if (allowFastTravel)
        {
            LOCATION_MANAGER.AllLocationOff();
            // InServerRoom is the third flag Update checks, and it leads to the 5_MemoryBank load.
            LOCATION_MANAGER.InServerRoom = true;
            exitTimer = 0f;
            ExitTiming = true;
            TaskScreenDisappear();  // unskips the Task Screen to be ready for the next time Q is pressed in the Control Room
            SceneFadeAni.SetTrigger("FadeOut");
            TimeManager.timeActive = false;
        }
        else
        {
            GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            FastTravelNotAvailableText.SetActive(true);
        }
    }

    public void RandDClicked()    // activates FAST TRAVEL to R&D Lab
    {
        // Unlike the memory-bank handler, this one checks no unlock flag; RandDReady only decides
        // in Start whether the button is visible.
        allowFastTravel = true;

        if (SceneManager.GetActiveScene().name == "5_RandD" || ((StatManager.Scene4Played == true && TimeManager.DaysPassedStat == 4) || (CharacterDialogueManager.FindTeddyAfterScene6 == true && CharacterDialogueManager.FindTeddyAfterScene6Trigger2 == false)))  // if the current scene is the one you''re clicking to travel to, OR you're in a dialogue sequence, DISABLE FAST TRAVEL
        {
            allowFastTravel = false;
        }

        if (allowFastTravel)
        {
            LOCATION_MANAGER.AllLocationOff();
            // InMainOfficeFromRight is the last flag Update checks and leads to the 5_RandD load.
            // If an earlier flag were also true at that moment, that destination would load
            // instead.
            LOCATION_MANAGER.InMainOfficeFromRight = true;
            exitTimer = 0f;
            ExitTiming = true;
            TaskScreenDisappear();  // unskips the Task Screen to be ready for the next time Q is pressed in the Control Room
            SceneFadeAni.SetTrigger("FadeOut");
            TimeManager.timeActive = false;
        }
        else
        {
            GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            FastTravelNotAvailableText.SetActive(true);
        }
    }


    /// <summary>
    /// Keeps a two-step selection history. When the event system's selection differs from the
    /// recorded one, the recorded one becomes lastSelectedGameObject and the new one is recorded.
    /// For example, selecting A then B leaves last = A and recent = B, and selecting B again
    /// changes nothing.
    /// </summary>
    public void GetLastGameObjectSelected()
    {
        // Deactivated on each call, including calls on frames where the selection has not changed.
        EventSystemCustom.SetActive(false);
        if (WI_HUD.Instance.EventSystem.currentSelectedGameObject != currentSelectedGameObject_Recent)
        {
            lastSelectedGameObject = currentSelectedGameObject_Recent;

            currentSelectedGameObject_Recent = WI_HUD.Instance.EventSystem.currentSelectedGameObject;
        }
    }

    /// <summary>
    /// Reselects the most recently recorded object, not lastSelectedGameObject, and turns tracking
    /// back on so that Update resumes sampling every frame.
    /// </summary>
    public void SetLastSelected()
    {
      WI_HUD.Instance.EventSystem.SetSelectedGameObject(currentSelectedGameObject_Recent);
        AllowLastSelected = true;
    }
}
