/*
 * Runs the conversation shown when a staff member is summoned. It types localized lines one
 * character at a time and switches the speech box between Ted and the staff member. It also offers
 * talk, assign and dismiss options and turns a chosen job into staff, task and renovation state.
 * Entry points such as Hello, Hello2, RogerDialogue1, AssignTask, ConfirmTaskGiven and the routine
 * breakers load a set of lines into textLinesLoc, pick a StaffLine and call SkipToNextText, which
 * starts the AnimateText coroutine. Each frame, Update reads the typed text, the float timer and a
 * set of flags: it detects when a line is complete, stops at fixed line numbers to show buttons or
 * end the talk, and routes clicks to skip, advance or Clear. Clear acts only while ClearTimer is
 * set; it dismisses staff models, releases tutorial locks and resets the flags the entry points
 * depend on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DrabeLia.UI;
using DrabeLia.Core;
using DrabeLia.Subtitles;
using DrabeLia.Localization;
using DrabeLia.Save;
using DrabeLia.Achievements;
using DrabeLia.Video;
using Resources2DDL;



public class SummonStaffDialogueManager : MonoBehaviour
{
	[HideInInspector]
	public EventSystem eventSystem;
	public ControlScreenButtonManager ButtonManager;
	public LocalizedText Dialogue;
	public LocalizedText StaffDialogueText;
	public Text TalkButtonText;
	/// <summary>
	/// Full-screen blocker; the routine breakers and the R&amp;D tutorial start turn it on, and
	/// Clear turns it off at the end of routine-breaker talks and once the finance tutorial is
	/// done.
	/// </summary>
	public GameObject ScreenLock;

	//Text Contents//
	public TextAsset summonhedStaffDialogueTextFile;
	public TextAsset RogerDialogueText;
	public TextAsset FrankDialogueText;
	public TextAsset DennisDialogueText;
	public TextAsset RosieDialogueText;
	public TextAsset CharlieDialogueText;
	public TextAsset HugoDialogueText;
	public TextAsset HarrietDialogueText;
	public TextAsset DougieDialogueText;
	public TextAsset JessDialogueText;
	public TextAsset FelixDialogueText;
	/// <summary>
	/// Lines of the loaded conversation, indexed by line number. The array is reallocated per
	/// conversation (150, 130, 85, 50 or 20 slots) and filled only up to 128, 127, 84, 47 or 16
	/// entries, so unfilled slots hold null.
	/// </summary>
	public string[] textLinesLoc;

	/////////////////OBJECTS//////////////////
	public GameObject Ted;
	public GameObject ScreenItems;
	public GameObject NavigationButtons;
	public GameObject BlackOverlay;
	public GameObject TedDialogue;
	public GameObject TeddyDialogue;
    public GameObject StaffDialogue;

    public GameObject DialogueBoxes;
	public GameObject EventSystem;
	

	////////////////BUTTONS////////////////////
	public GameObject StaffOptionButtons;
	public Button AssignStaffJobButton;
	public GameObject AssignStaffJobButtonObj;
	public GameObject ConfirmTaskButtonObj;
	public GameObject CancelTaskButtonObj;
	public GameObject YesNoButtons;



	/// <summary>
	/// Names of jobs that can be handed to staff, shared by every instance. Start and Hello rebuild
	/// it from delegatable, non-research, unassigned JobManager tasks, and ConfirmTaskGiven removes
	/// names as jobs are taken. Entries are shown through LocalizationId, so they act as
	/// localization keys.
	/// </summary>
	public static List<string> StaffTaskList = new List<string>();



	/// <summary>
	/// Parents for the spawned next-line arrows: NextArrow1 goes under NextTransform while Ted
	/// talks, NextArrow2 under NextTransform2 while the staff member talks.
	/// </summary>
	public Transform NextTransform;
	public Transform NextTransform2;
	public GameObject NextArrow1;
	public GameObject NextArrow2;
	public Button exitButton;

	/// <summary>
	/// Index of the line AnimateText was last started for. SkipToNextText copies StaffLine into it,
	/// and Update compares the shown text with textLinesLoc[currentLine] to tell when typing has
	/// finished.
	/// </summary>
	[HideInInspector]
	public int currentLine = 0;
	/// <summary>
	/// Line the conversation is moving to. Clicks increment it by one, and entry points set it
	/// directly to jump to a section: 1 for the options prompt, 8 for AssignTask, 9 for JobGiven,
	/// 92, 108 or 118 for the routine breakers, and 125 for RepairMemoryBankFirst.
	/// </summary>
	private int StaffLine;
	/// <summary>
	/// Also encodes the line state. Below 20 the line is still typing and a click skips to its end.
	/// startTimer sets it to 20. At 20.1 or more a click advances. Update pins it at 21 once the
	/// text is complete, which is also the threshold for a closing click.
	/// </summary>
	private float timer;
	/// <summary>
	/// Seconds since Hello saw an available staff member; at 7 seconds Hello2 opens the options
	/// prompt, and Hello2Trigger keeps that to one call per Hello.
	/// </summary>
	private float appearTimer = 0;
	private bool isAppearTiming = false;
	private bool Hello2Trigger = false;
	/// <summary>
	/// Set once the option buttons have been opened for the current line and cleared by
	/// SkipToNextText, so the StaffLine 1 prompt opens the buttons once per display rather than
	/// every frame.
	/// </summary>
	private bool navButtonTrigger = false;
	/// <summary>
	/// When true, a click on a finished line closes the dialogue through Clear instead of advancing
	/// to the next line.
	/// </summary>
	private bool AllowDialogueDropOff = false;
	/// <summary>
	/// Armed by AssignTask so that finishing StaffLine 8 opens the job list through AssignTask2;
	/// assignTrigger blocks a second call while the line stays on screen.
	/// </summary>
	private bool assignATask;
	////////////////////////////////////////////



	////////////////DIALOGUE SOUNDS/////////////
	public AudioClip typeClip1;
	public AudioClip typeClip2;
	public AudioClip typeClip3;
	private AudioSource typing;
	private AudioSource typing2;
	private AudioSource typing3;
	public GameObject Typing2;
	public GameObject Typing3;
	////////////////////////////////////
	////////////////////////////////////
	public static float TextSpeed;

	[HideInInspector]
	public bool playerInputRequired = false;

	/// <summary>
	/// Gate for the advancing click; entry points and Clear set it true.
	/// </summary>
	private bool AllowNextLine;

	[HideInInspector]
	public bool TriggerIntelAni = false;

	[HideInInspector]
	public bool TheoInactive;

	[HideInInspector]
	public bool TeddyTalking;

	[HideInInspector]
	public bool AllowTalkingAnimation;

	[HideInInspector]
	public bool TheoTalking;

	[HideInInspector]
	public bool StaffTalking;

	private bool altStaffDialogue;

	public int endAtLine;





	private string _LineID = "Dialogue_SummonedStaff";
	private string _LineIDRoger = "Dialogue_Roger";
	private string _LineIDFrank = "Dialogue_Frank";
	private string _LineIDDennis = "Dialogue_Dennis";
	private string _LineIDRosie = "Dialogue_Rosie";
	private string _LineIDCharlie = "Dialogue_Charlie";
	private string _LineIDHugo = "Dialogue_Hugo";
	private string _LineIDHarriet = "Dialogue_Harriet";
	private string _LineIDDougie = "Dialogue_Dougie";
	private string _LineIDJess = "Dialogue_Jess";
	private string _LineIDFelix = "Dialogue_Felix";
	/// <summary>
	/// Prefix of the set now loaded, reused by RefreshLanguage to refetch the same lines.
	/// </summary>
	private string _CurrentLineID = "";



	/// <summary>
	/// While isTiming is set, TimerForClear runs for 0.1 seconds and then sets ClearTimer, so a
	/// Clear call in the same frame as the entry point that armed it does nothing.
	/// </summary>
	private float TimerForClear;
	private bool isTiming;
	private bool ClearTimer = false;

	/// <summary>
	/// Delay after an entry point: at 0.2 seconds a pending JobsActive is turned off, and at 0.3
	/// seconds allowSkip is restored, so clicks in the first 0.3 seconds cannot skip the new line's
	/// typing.
	/// </summary>
	private bool isDelayTiming;
	private float delayTimer = 0;

	/// <summary>
	/// After 0.3 seconds, EVENT_MANAGER is asked to restore the last selected UI object; Clear
	/// starts this only when the cursor is hidden.
	/// </summary>
	private bool isEventTiming;
	private float eventTimer;

	private bool allowSkip;



	/// <summary>
	/// Cancel dismisses the staff member only while this is true. It is set when the option buttons
	/// open and tasks exist, and cleared when talking starts or when no task remains.
	/// </summary>
	private bool allowDismiss = false;
	/// <summary>
	/// Set by Clear when an R&amp;D assignment happened before the R&amp;D tutorial; it skips
	/// restoring the UI selection, and the same Clear call resets it in its R&amp;D tutorial block.
	/// </summary>
	private bool preventSummon = false;
	
	/// <summary>
	/// True while buttons are expected to answer. It hides the next arrow, keeps a click from
	/// closing the dialogue and lets Cancel act.
	/// </summary>
	private bool WaitingForAnswer = false;
	private bool DialogueOnScreen = false;
	private bool assignTrigger;

	/// <summary>
	/// Shared across instances; UpdateSpeaker swaps boxes only while it is true.
	/// </summary>
	public static bool StaffOnScreen = false;
	/// <summary>
	/// TalkingWithStaff1 covers the 85-slot staff sets and the routine breakers; TalkingWithStaff2
	/// covers the 20-slot sets. Each selects which speaker table and which stopping lines apply.
	/// </summary>
	private bool TalkingWithStaff1 = false;
	private bool TalkingWithStaff2 = false;
	/// <summary>
	/// Record whose line set is loaded; when the option buttons open, the matching
	/// CharacterDialogueManager progress counter rises by one.
	/// </summary>
	private bool InConvoWithThea = false;
	private bool InConvoWithRoger = false;
	private bool InConvoWithFrank = false;
	private bool InConvoWithDennis = false;
	private bool InConvoWithRosie = false;
	private bool InConvoWithCHARLIE = false;
	private bool InConvoWithHugo = false;
	private bool InConvoWithHarriet = false;
	private bool InConvoWithDougie = false;
	private bool InConvoWithJess = false;
	private bool InConvoWithFelix = false;
	private bool InConvoWithBarkeep = false;


	/////////////////////JOBS LIST/////////////////////
	public GameObject JobElements;
	public LocalizedText JobAvailableText;
	public Text NumberOfJobsAvailable;
	/// <summary>
	/// JobDisplayCounter is 1-based: a value of n shows StaffTaskList[n-1]. Update maps only values
	/// 1 to 8 and raises anything below 1 back to 1.
	/// </summary>
	private bool JobsActive = false;
	private int JobDisplayCounter = 1;
	/// <summary>
	/// Recomputed every frame from StaffTaskList.Count to decide whether the Next button can be
	/// pressed.
	/// </summary>
	private int MaxNumberOfJobs;
	private string Job1String;
	private string Job2String;
	private string Job3String;

	/// <summary>
	/// Entry ConfirmTaskGiven matches; each case accepts an upper-case title or a localization key.
	/// </summary>
	private string AssignedJobText;

	public Button NextButton;
	public Button PreviousButton;

	public Button StaffDismissButton;

	/// <summary>
	/// Set by JobGiven so that the next Clear dismisses the staff model, handles tutorials and
	/// releases the screen.
	/// </summary>
	private bool JobAssigned = false;

	/// <summary>
	/// Set by the first R&amp;D assignment; Clear uses it to start the R&amp;D tutorial while that
	/// tutorial flag is still unset.
	/// </summary>
	private bool FirstStaffAssignedToRandD = false;

	/// <summary>
	/// Limits the next arrow to one instance per line; the advancing click resets it.
	/// </summary>
	private bool arrowTrigger;

	private Animator DialogueBoxAni;
	private Animator StaffOptionsAni;

	private bool allowClicking;



	/////////////////////OTHER SCRIPTS/////////////////////
	public SummonStaffManager SUMMON_STAFF;
	public CharacterDialogueManager CHAR_DIAG_MANAGER;
	public DialogueManager_Hub DIAG_HUB;
	public SetCurrentEventObject EVENT_MANAGER;

	private int currentlyDisplayingText;
	private ButtonControl _AssignButton;
	private ButtonControl _ConfirmTaskButton;
	private ButtonControl _CancelTaskButton;








	//////////////////////////////////////////////////////

	void Start()
	{
		// Typing speed is reset whenever this component starts.
		TextSpeed = .06f;

		// Managers are found by scene object name, so a missing or renamed object makes these
		// lookups throw a null reference.
		var CHAR_DIAG_MANAGER_OBJ = GameObject.Find("Character Dialogue Manager");
		CHAR_DIAG_MANAGER = CHAR_DIAG_MANAGER_OBJ.GetComponent<CharacterDialogueManager>();

		var DIAG_HUB_OBJ = GameObject.Find("DialogueManagerHub");
		DIAG_HUB = DIAG_HUB_OBJ.GetComponent<DialogueManager_Hub>();

		var SUMMON_STAFF_OBJ = GameObject.Find("Summon Staff");
		SUMMON_STAFF = SUMMON_STAFF_OBJ.GetComponent<SummonStaffManager>();


		// Start-up state: no line shown yet, clicks and skipping allowed.
		currentLine = 0;
		DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();
		StaffOptionsAni = StaffOptionButtons.GetComponent<Animator>();
		allowClicking = true;
		Dialogue.text = "";
		playerInputRequired = false;
		AllowNextLine = true;
		allowSkip = true;
		// Awake runs before Start and sets ClearTimer, so this Clear runs fully: it plays the
		// DropOff trigger, resets the flags and leaves ClearTimer false until an entry point arms
		// it again.
		Clear();
		// Builds the assignable job list. For example, three delegatable, non-research, unassigned
		// tasks plus GenerateNC give four entries, the last being the R&D NC entry.
		StaffTaskList = JobManager.Tasks.Where(x => x.Delegate).Where(x => !x.ResearchTask).Where(x => !x.Assigned).Select(x => x.Name).ToList();

		if (StatManager.GenerateNC)
		{
			StaffTaskList.Add("R&D | GENERATE NC");
		}

		if(JobManager.Tasks != null)
		{
			MaxNumberOfJobs = StaffTaskList.Count;

			// Paging buttons are shown only when there are at least two jobs to page through.
			if (StaffTaskList.Count >= 2)
			{
				NavigationButtons.SetActive(true);
			}
			else
			{
				NavigationButtons.SetActive(false);
			}



		}
	}

	/// <summary>
	/// Caches the button helpers and audio sources and loads the generic lines before Start or any
	/// entry point can read them.
	/// </summary>
	private void Awake()
	{
		_AssignButton = AssignStaffJobButtonObj.GetComponent<ButtonControl>();
		_ConfirmTaskButton = ConfirmTaskButtonObj.GetComponent<ButtonControl>();
		_CancelTaskButton = CancelTaskButtonObj.GetComponent<ButtonControl>();

		// 150 slots, of which the loop below fills 128.
		textLinesLoc = new string[150];

		// Language changes reload the loaded set through RefreshLanguage.
		LocalizationSystem.OnLanguageChanged += RefreshLanguage;

		eventSystem = WI_HUD.Instance.EventSystem;
		EVENT_MANAGER = WI_HUD.Instance.EventSystem.GetComponent<SetCurrentEventObject>();
		typing = GetComponent<AudioSource>();
		// The same 0.13 volume is set on all three typing sources so that the randomly chosen
		// clips sound alike.
		typing.volume = 0.13f;
		typing2 = Typing2.GetComponent<AudioSource>();
		typing3 = Typing3.GetComponent<AudioSource>();
		typing2.volume = 0.13f;
		typing3.volume = 0.13f;
		// A timer of 1 starts below the skip threshold of 20.
		timer = 1f;
		// Lets the Clear call in Start run fully.
		ClearTimer = true;
		allowDismiss = false;

		for (int i = 0; i < 128; i++)
		{
			textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
		}
		_CurrentLineID = _LineID;
		StaffLine = 1;
	}

	void Update()
	{
	// Runs every frame; the thresholds that give this value meaning are on the timer field.
	timer += Time.deltaTime;




		// Appear delay from Hello: at 7 seconds Hello2 opens the options prompt and hides the
		// yes/no buttons.
		if (isAppearTiming)
		{
			appearTimer += Time.deltaTime;
			if (appearTimer >= 7f && isAppearTiming && !Hello2Trigger)
			{
				Hello2();
				
				YesNoButtons.SetActive(false);
				Hello2Trigger = true;
				isAppearTiming = false;
				appearTimer = 0;
			}
			if (appearTimer >= 9.2f && isAppearTiming)
			{
				isAppearTiming = false;
				appearTimer = 0;
			}
		}


		// Delay started by entry points: at 0.2 seconds JobsActive is cleared, and at 0.3 seconds
		// skipping is allowed again.
		if (isDelayTiming)
		{
			delayTimer += Time.deltaTime;

			if(JobsActive && delayTimer >= .2f)
			{
				JobsActive = false;
				isDelayTiming = false;
				delayTimer = 0;
			}

			if(delayTimer >= .3f)
			{
				allowSkip = true;
				isDelayTiming = false;
				delayTimer = 0;
			}

		}


		// Restores UI selection 0.3 seconds after Clear ends a routine-breaker talk.
		if (isEventTiming)
		{
			eventTimer += Time.deltaTime;
			if (eventTimer >= .3f)
			{
				EVENT_MANAGER.SetLastSelected();
				eventTimer = 0;
				isEventTiming = false;


			}
		}







		// A line counts as finished when either box shows the whole of textLinesLoc[currentLine];
		// both boxes get the same text, so either match works. This block runs every frame for as
		// long as the line stays complete.
		if (Dialogue.text == textLinesLoc[currentLine] || StaffDialogueText.text == textLinesLoc[currentLine])
		{
			if (!WaitingForAnswer)
			{
				// Spawns the next arrow once per line under the anchor of whoever is speaking.
				if(TheoTalking && !arrowTrigger)
				{
					var NA = Instantiate(NextArrow1);
					NA.transform.parent = NextTransform.transform;
					NA.transform.localPosition = new Vector3(NextTransform.position.x, NextTransform.position.y, NextTransform.position.z);
					arrowTrigger = true;
				}

				if (StaffTalking && !arrowTrigger)
				{
					var NB = Instantiate(NextArrow2);
					NB.transform.parent = NextTransform2.transform;
					NB.transform.localPosition = new Vector3(NextTransform2.position.x, NextTransform2.position.y, NextTransform2.position.z);
					arrowTrigger = true;
				}

				ArrowSpinAnimation.ArrowOnScreen = true;
				AllowTalkingAnimation = false;

				// Pinning timer at 21 lets both the advancing click and the closing click pass
				// their thresholds.
				timer = 21;

				
			}

			if(StaffLine == 105 || StaffLine == 115 || StaffLine == 123)
			{
				TalkingWithStaff1 = false;
				AllowDialogueDropOff = true;
				timer = 21;
				WaitingForAnswer = false;
				allowClicking = true;
				ClearTimer = true;
			}


			if(StaffLine == 8 && !assignTrigger && assignATask)
			{
				AssignTask2();
				assignTrigger = true;
				assignATask = false;
			}



			// Operator precedence makes this (listed line and TalkingWithStaff1) or (StaffLine 1
			// and buttons not yet opened). The generic options prompt therefore opens without any
			// conversation flag, and the listed lines end a long staff talk.
			if ((StaffLine == 19 || StaffLine == 22 || StaffLine == 34 || StaffLine == 44 || StaffLine == 54 || StaffLine == 62 || StaffLine == 83) && TalkingWithStaff1 || (StaffLine == 1 && !navButtonTrigger))
			{
				if(InConvoWithRoger)
				{
					CharacterDialogueManager.RogerConvoProgress++;
				}
				if (InConvoWithFrank)
				{
					CharacterDialogueManager.FrankConvoProgress++;
				}
				if (InConvoWithDennis)
				{
					CharacterDialogueManager.DennisConvoProgress++;
				}
				if (InConvoWithRosie)
				{
					CharacterDialogueManager.RosieConvoProgress++;
				}
				if (InConvoWithCHARLIE)
				{
					CharacterDialogueManager.CHARLIEConvoProgress++;
				}





				// The buttons take over: clicks on the text are blocked, the Assign button gets
				// focus for gamepad navigation, and the long talk ends.
				WaitingForAnswer = true;
				allowClicking = false;
				timer = 21;
				navButtonTrigger = true;

				StaffOptionButtons.SetActive(true);


				_AssignButton.Select();

				TalkingWithStaff1 = false;

				// Dismissing is allowed only when there is still a job to offer.
				if(StaffTaskList.Count != 0)
				{
					allowDismiss = true;
				}

			}

			if (StaffLine == 15 && TalkingWithStaff2)
			{
				if(InConvoWithHugo)
				{
					CharacterDialogueManager.HugoConvoProgress++;
				}
				if (InConvoWithDougie)
				{
					CharacterDialogueManager.DougieConvoProgress++;
				}
				if (InConvoWithJess)
				{
					CharacterDialogueManager.JessConvoProgress++;
				}
				if (InConvoWithHarriet)
				{
					CharacterDialogueManager.HarrietConvoProgress++;
				}
				if (InConvoWithFelix)
				{
					CharacterDialogueManager.FelixConvoProgress++;
				}



				WaitingForAnswer = true;
				allowClicking = false;
				timer = 21;
				navButtonTrigger = true;
				StaffOptionButtons.SetActive(true);
				_AssignButton.Select();
				TalkingWithStaff2 = false;

				if (StaffTaskList.Count != 0)
				{
					allowDismiss = true;
				}
			}
		}

		// Arms Clear 0.1 seconds after an entry point started isTiming.
		if (isTiming)
		{
			TimerForClear += Time.deltaTime;

			if (TimerForClear >= .1f)
			{
				TimerForClear = 0;
				isTiming = false;
				ClearTimer = true;
			}
		}




		if (currentLine == 0)
		{
			TheoTalking = true;
		}
		
		


		// Input is ignored while the menu or the task screen is open.
		if (!WI_HUD.Instance.MenuActive && !TaskDisplayManager.taskScreenActive)
		{
			// The three click handlers below test the same input in one frame, in this order.
			// SkipToEnd sets timer to 20, under the 20.1 needed to advance, so one click either
			// finishes the typing or moves on, never both.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || HS_InputSystem.Submit.WasPressed)
			{
				if (timer < 20 && allowClicking && allowSkip)
				{
					SkipToEnd();
				}
			}

			// STAFF CONVERSATION CONTINUATION //
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || HS_InputSystem.Submit.WasPressed)
			{
				// Advances only when the line is done, the dialogue is not set to close and clicks
				// are allowed.
				if (timer >= 20.1f && !AllowDialogueDropOff && allowClicking && AllowNextLine)
				{
					//for Thea ending convo
					if (currentLine != 125)
					{
						// UpdateSpeaker runs after the increment but before SkipToNextText, so it
						// sees the new StaffLine together with the previous currentLine.
						StaffLine++;
						UpdateSpeaker();
						timer = 0;



						currentlyDisplayingText++;
						SkipToNextText();


						// The click sound comes from a scene object found by name.
						GameObject.Find("Next").GetComponent<AudioSource>().Play();
						arrowTrigger = false;



						if(StaffLine == 103)
						{
							GameObject.Find("Cortex_Staff_Female(Clone)").GetComponent<Staff_Female_Manager>().Dismiss();
						}

					}



					if (currentLine == 125)
					{
						Hello2();
					}
				}
			}

			//dialogue CLEAR
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || HS_InputSystem.Submit.WasPressed)
			{
				// Closes the dialogue only on a finished line that is marked to close and has no
				// pending answer.
				if (AllowDialogueDropOff && DialogueOnScreen && timer >= 21 && !WaitingForAnswer && allowClicking)
				{
					Clear();
					GameObject.Find("Next").GetComponent<AudioSource>().Play();
				}
			}



			// Cancel first backs out of the job list; with no list open it dismisses the staff
			// member, unlocks the screen buttons and closes the dialogue.
			if(HS_InputSystem.Cancel.WasPressed && WaitingForAnswer)
			{
				if (JobsActive)
				{
					CancelAssignTask();
				}
				else if(allowDismiss)
				{
					SUMMON_STAFF.DismissStaff();
					DIAG_HUB.UnlockAllScreenButtons();
					allowDismiss = false;
					Clear();
				}

			}

			// Shoulder buttons page through the job list while it is open.
			if(HS_InputSystem.ShoulderRight.WasPressed && JobsActive)
			{
				NextTask();
			}
			if (HS_InputSystem.ShoulderLeft.WasPressed && JobsActive)
			{
				PreviousTask();
			}
			




		}



		// Maps the 1-based counter to a list entry: a counter of 2 shows StaffTaskList[1] and
		// stores it as the job to confirm.
		if(JobsActive)
		{
			if(JobDisplayCounter == 1 && JobManager.Tasks != null && StaffTaskList.Count != 0)
			{
				JobAvailableText.LocalizationId = StaffTaskList[0];

				AssignedJobText = StaffTaskList[0];
			}

			if (JobDisplayCounter == 2 && StaffTaskList.Count != 0)
			{
				JobAvailableText.LocalizationId = StaffTaskList[1];
				AssignedJobText = StaffTaskList[1];
			}
			if (JobDisplayCounter == 3 && StaffTaskList.Count != 0)
			{
				JobAvailableText.LocalizationId = StaffTaskList[2];
				AssignedJobText = StaffTaskList[2];
			}
			if(JobDisplayCounter == 4 && StaffTaskList.Count != 0)
			{
				JobAvailableText.LocalizationId = StaffTaskList[3];
				AssignedJobText = StaffTaskList[3];
			}
			if (JobDisplayCounter == 5 && StaffTaskList.Count != 0)
			{
				JobAvailableText.LocalizationId = StaffTaskList[4];
				AssignedJobText = StaffTaskList[4];
			}
			if (JobDisplayCounter == 6 && StaffTaskList.Count != 0)
			{
				JobAvailableText.LocalizationId = StaffTaskList[5];
				AssignedJobText = StaffTaskList[5];
			}
			if (JobDisplayCounter == 7 && StaffTaskList.Count != 0)
			{
				JobAvailableText.LocalizationId = StaffTaskList[6];
				AssignedJobText = StaffTaskList[6];
			}
			if (JobDisplayCounter == 8 && StaffTaskList.Count != 0)
			{
				JobAvailableText.LocalizationId = StaffTaskList[7];
				AssignedJobText = StaffTaskList[7];
			}

			// For example, the third of five jobs reads 3/5. An empty list shows placeholder text
			// and hides Confirm.
			if(StaffTaskList.Count != 0)
			{
				NumberOfJobsAvailable.text = JobDisplayCounter + "/" + StaffTaskList.Count;
				ConfirmTaskButtonObj.SetActive(true);
			}
			else
			{
				NumberOfJobsAvailable.text = "No Jobs Available";
				JobAvailableText.text = "None Assigned";
				AssignedJobText = "None Assigned";
				ConfirmTaskButtonObj.SetActive(false);
			}
			
			
		}
		

		// With 3 jobs, a counter of 3 disables Next and enables Previous, and a counter of 1 does
		// the reverse.
		MaxNumberOfJobs = StaffTaskList.Count;
		if(JobDisplayCounter >= MaxNumberOfJobs)
		{
			NextButton.interactable = false;
		}
		if(JobDisplayCounter < MaxNumberOfJobs)
		{
			NextButton.interactable = true;
		}


		// Keeps the counter at 1 or higher, which also undoes PreviousTask stepping down to 0.
		if(JobDisplayCounter <= 1)
		{
			PreviousButton.interactable = false;
			JobDisplayCounter = 1;
		}
		if (JobDisplayCounter > 1)
		{
			PreviousButton.interactable = true;
		}


		
	}



	/// <summary>
	/// Picks which box shows the line about to be typed. In each table, listed StaffLine values
	/// belong to the staff member and all others to Ted. The long table applies while
	/// TalkingWithStaff1 is set and the short one while TalkingWithStaff2 is set; both need
	/// StaffOnScreen, and with neither flag set nothing changes.
	/// </summary>
	public void UpdateSpeaker()
	{
		if(currentLine == 1 && !TalkingWithStaff1)		//this is needed at the start of the convo to BypassUpdateSpeaker completely and allow Theo to start talking
		{
			AllowDialogueDropOff = true;
			isTiming = true;
		}

		if ((StaffLine == 1 || StaffLine == 9 || StaffLine == 10 || StaffLine == 12 || StaffLine == 14 || StaffLine == 16 || StaffLine == 19 || StaffLine == 22
			|| StaffLine == 26 || StaffLine == 29 || StaffLine == 32 || StaffLine == 34 || StaffLine == 35 || StaffLine == 39 || StaffLine == 40 || StaffLine == 42 || StaffLine == 44 || StaffLine == 47
			|| StaffLine == 49 || StaffLine == 51 || StaffLine == 54 || StaffLine == 57 || StaffLine == 59 || StaffLine == 61 || StaffLine == 69 || StaffLine == 70
			|| StaffLine == 73 || StaffLine == 80 || StaffLine == 82 || StaffLine == 86 || StaffLine == 92 || StaffLine == 94 || StaffLine == 96 || StaffLine == 97
			|| StaffLine == 100 || StaffLine == 102 || StaffLine == 108 || StaffLine == 110 || StaffLine == 112 || StaffLine == 114 || StaffLine == 118
			|| StaffLine == 120 || StaffLine == 122)
			&& DialogueOnScreen && StaffOnScreen && TalkingWithStaff1)
		{
			TedDialogue.SetActive(false);
			StaffDialogue.SetActive(true);

			TheoTalking = false;
			StaffTalking = true;
		}
		else if (TalkingWithStaff1 && StaffOnScreen)
		{
			TedDialogue.SetActive(true);
			StaffDialogue.SetActive(false);

			TheoTalking = true;
			StaffTalking = false;
		}




		if ((StaffLine == 3 || StaffLine == 4 || StaffLine == 7 || StaffLine == 10 || StaffLine == 13 || StaffLine == 15)
			&& DialogueOnScreen && StaffOnScreen && TalkingWithStaff2)
		{
			TedDialogue.SetActive(false);
			StaffDialogue.SetActive(true);
		}
		else if (TalkingWithStaff2 && StaffOnScreen)
		{
			TedDialogue.SetActive(true);
			StaffDialogue.SetActive(false);

			
		}

	}



	/// <summary>
	/// Stops the typing coroutine and writes the full line to both boxes. startTimer puts timer at
	/// 20, and Update's completion check then pins it at 21 so that the next click advances.
	/// </summary>
	public void SkipToEnd()
	{
		StopAllCoroutines();
		AllowTalkingAnimation = false;
		Dialogue.text = textLinesLoc[currentLine];
		StaffDialogueText.text = textLinesLoc[currentLine];
		playerInputRequired = true;
		startTimer();
	}

	/// <summary>
	/// Starts typing StaffLine. currentLine is synced first so that Update's completion check
	/// compares against the same entry, and navButtonTrigger is cleared so that a stopping point on
	/// this line can open the buttons again.
	/// </summary>
	public void SkipToNextText()
	{
		StopAllCoroutines();
		currentLine = StaffLine;
		currentlyDisplayingText = 0;
		navButtonTrigger = false;
		if (currentlyDisplayingText > textLinesLoc.Length)
			currentlyDisplayingText = 0;
		StartCoroutine(AnimateText());

	}

	/// <summary>
	/// Refetches up to the first 50 entries of the loaded set under _CurrentLineID, then shows the
	/// current line in full through SkipToEnd instead of retyping it.
	/// </summary>
	public void RefreshLanguage(string languageId)
	{
		for (int i = 0; i < 50 && i < textLinesLoc.Length; i++)
		{
			textLinesLoc[i] = LocalizationSystem.Instance.GetText(_CurrentLineID + i);
		}
		SkipToEnd();
	}

	/// <summary>
	/// Prepares a summoned staff member. It rebuilds the job list and locks the task screen. When
	/// the highlighted staff member's task is one of the two available markers, it starts the
	/// 7-second appear timer that leads to Hello2. It then loads that staff member's own set by
	/// StaffNumberToInstantiate: 1, 2, 3, 4 and 9 get 84 lines in 85 slots; 7, 10, 11, 12 and 13
	/// get 16 in 20; other numbers keep the set already loaded.
	/// </summary>
	public void Hello()
	{
		StaffTaskList = JobManager.Tasks.Where(x => x.Delegate).Where(x => !x.ResearchTask).Where(x => !x.Assigned).Select(x => x.Name).ToList();

		if (StatManager.GenerateNC)
		{
			StaffTaskList.Add("R&D | GENERATE NC");
		}

		TaskManager.lockTaskScreen = true;
		if (StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task == "AVAILABLE" || StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task == "Staff_Job_Available")
		{
			isAppearTiming = true;
			appearTimer = 0;
			Hello2Trigger = false;


			TeddyDialogue.SetActive(false);
			ControlScreenManager.LockNavButtons = true;
		}


		// With no job to offer, Assign is disabled and Cancel cannot dismiss.
		if (StaffTaskList.Count == 0)
		{
			AssignStaffJobButton.interactable = false;
			allowDismiss = false;
		}
		// Dismissing through the button is possible only after the finance tutorial.
		if (!TutorialManager.CortexFinanceTut)
		{
			StaffDismissButton.interactable = false;
		}
		else
		{
			StaffDismissButton.interactable = true;
		}



		if(SummonStaffManager.StaffNumberToInstantiate == 1)
		{
			InConvoWithRoger = true;
			textLinesLoc = new string[85];
			for (int i = 0; i < 84; i++)
			{
				textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineIDRoger + i);
			}
			_CurrentLineID = _LineIDRoger;
		}

		if (SummonStaffManager.StaffNumberToInstantiate == 2)
		{
			InConvoWithFrank = true;
			textLinesLoc = new string[85];
			for (int i = 0; i < 84; i++)
			{
				textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineIDFrank + i);
			}
			_CurrentLineID = _LineIDFrank;
		}

		if (SummonStaffManager.StaffNumberToInstantiate == 3)
		{
			InConvoWithDennis = true;
			textLinesLoc = new string[85];
			for (int i = 0; i < 84; i++)
			{
				textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineIDDennis + i);
			}
			_CurrentLineID = _LineIDDennis;
		}

		if (SummonStaffManager.StaffNumberToInstantiate == 4)
		{
			InConvoWithRosie = true;
			textLinesLoc = new string[85];
			for (int i = 0; i < 84; i++)
			{
				textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineIDRosie + i);
			}
			_CurrentLineID = _LineIDRosie;
		}

		if (SummonStaffManager.StaffNumberToInstantiate == 9)
		{
			InConvoWithCHARLIE = true;
			textLinesLoc = new string[85];
			for (int i = 0; i < 84; i++)
			{
				textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineIDCharlie + i);
			}
			_CurrentLineID = _LineIDCharlie;
		}

		if (SummonStaffManager.StaffNumberToInstantiate == 7)
		{
			InConvoWithHugo= true;
			textLinesLoc = new string[20];
			for (int i = 0; i < 16; i++)
			{
				textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineIDHugo + i);
			}
			_CurrentLineID = _LineIDHugo;
		}

		if (SummonStaffManager.StaffNumberToInstantiate == 11)
		{
			InConvoWithHarriet = true;
			textLinesLoc = new string[20];
			for (int i = 0; i < 16; i++)
			{
				textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineIDHarriet + i);
			}
			_CurrentLineID = _LineIDHarriet;
		}

		if (SummonStaffManager.StaffNumberToInstantiate == 10)
		{
			InConvoWithDougie = true;
			textLinesLoc = new string[20];
			for (int i = 0; i < 16; i++)
			{
				textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineIDDougie + i);
			}
			_CurrentLineID = _LineIDDougie;
		}

		if (SummonStaffManager.StaffNumberToInstantiate == 13)
		{
			InConvoWithJess = true;
			textLinesLoc = new string[20];
			for (int i = 0; i < 16; i++)
			{
				textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineIDJess + i);
			}
			_CurrentLineID = _LineIDJess;
		}

		if (SummonStaffManager.StaffNumberToInstantiate == 12)
		{
			InConvoWithFelix = true;
			textLinesLoc = new string[20];
			for (int i = 0; i < 16; i++)
			{
				textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineIDFelix + i);
			}
			_CurrentLineID = _LineIDFelix;
		}
	}

	public void Hello2()
	{
		textLinesLoc = new string[130];
		for (int i = 0; i < 128; i++)
		{
			textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
		}
		_CurrentLineID = _LineID;



		if (!DialogueOnScreen)
		{
			DialogueBoxAni.SetTrigger("DropIn");
			DialogueOnScreen = true;

		}

		StaffLine = 1;
		timer = 0;
		SkipToNextText();
		WaitingForAnswer = true;

		TedDialogue.SetActive(false);
		TeddyDialogue.SetActive(false);
		StaffDialogue.SetActive(true);
		allowClicking = true;
		AllowDialogueDropOff = false;
		ClearTimer = false;
		isTiming = true;
	}


	public void RepairMemoryBankFirst()
	{
		textLinesLoc = new string[130];
		for (int i = 0; i < 128; i++)
		{
			textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
		}
		_CurrentLineID = _LineID;

		if (!DialogueOnScreen)
		{
			DialogueBoxAni.SetTrigger("DropIn");
			DialogueOnScreen = true;

		}

		StaffLine = 125;
		timer = 0;
		SkipToNextText();
		WaitingForAnswer = false;

		TedDialogue.SetActive(true);
		TeddyDialogue.SetActive(false);
		StaffDialogue.SetActive(false);
		allowClicking = true;
		// Skipping is blocked until the 0.3-second delay ends.
		allowSkip = false;
		isDelayTiming = true;
		AllowNextLine = true;
		AllowDialogueDropOff = false;
		ClearTimer = false;
		isTiming = true;
	}




	public void JobGiven()
	{
		textLinesLoc = new string[50];
		for (int i = 0; i < 47; i++)
		{
			textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
		}
		_CurrentLineID = _LineID;

		JobAssigned = true;

		DialogueOnScreen = true;
		if (InConvoWithRoger)
		{
			StaffLine = 9;
		}
		if (InConvoWithFrank)
		{
			StaffLine = 9;
		}
		if (InConvoWithDennis)
		{
			StaffLine = 9;
		}
		if (InConvoWithRosie)
		{
			StaffLine = 9;
		}
		if (InConvoWithCHARLIE)
		{
			StaffLine = 9;
		}
		if (InConvoWithThea)
		{
			StaffLine = 9;
		}
		if (InConvoWithHugo)
		{
			StaffLine = 9;
		}
		if (InConvoWithHarriet)
		{
			StaffLine = 9;
		}
		if (InConvoWithDougie)
		{
			StaffLine = 9;
		}
		if (InConvoWithJess)
		{
			StaffLine = 9;
		}
		if (InConvoWithFelix)
		{
			StaffLine = 9;
		}



		timer = 0;
		SkipToNextText();
		WaitingForAnswer = false;

		TedDialogue.SetActive(false);
		StaffDialogue.SetActive(true);
		StaffOptionButtons.SetActive(false);
		allowSkip = false;

		// Blocks skipping for 0.3 seconds so that the confirming click does not also skip the
		// reply.
		isDelayTiming = true;
		allowClicking = true;
		AllowDialogueDropOff = true;





	}

	public void AssignTask()
	{
		textLinesLoc = new string[50];
		for (int i = 0; i < 47; i++)
		{
			textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
		}
		_CurrentLineID = _LineID;



		StaffOptionButtons.SetActive(false);
		StaffLine = 8;
		timer = 0;
		SkipToNextText();

		


		TedDialogue.SetActive(true);
		StaffDialogue.SetActive(false);

		AllowDialogueDropOff = false;

		assignATask = true;
		assignTrigger = false;

	}





	/// <summary>
	/// Opens the job panel at its first entry and hands input to its buttons, with Confirm
	/// selected; Update fills the panel text every frame while JobsActive is set.
	/// </summary>
	public void AssignTask2()
	{

		JobElements.SetActive(true);
		JobsActive = true;
		JobDisplayCounter = 1;

		WaitingForAnswer = true;
		allowClicking = false;

		_ConfirmTaskButton.Select();





	}

	/// <summary>
	/// Steps to the next job and stops at the last one. For example, with 3 jobs, going from 2 to 3
	/// plays no sound because 3 is the last, and going from 3 leaves the counter at 3.
	/// </summary>
	public void NextTask()
	{
		JobDisplayCounter++;
		if(JobDisplayCounter > StaffTaskList.Count)
		{
			JobDisplayCounter = StaffTaskList.Count;
		}

		if(JobDisplayCounter != StaffTaskList.Count && !OptionManager.CursorVisible)
		{
			GameObject.Find("TypingS2").GetComponent<AudioSource>().Play();
		}


	}
	
	/// <summary>
	/// Steps back and can reach 0; Update raises 0 back to 1 on the next frame, and no sound plays
	/// at 0.
	/// </summary>
	public  void PreviousTask()
	{
		JobDisplayCounter--;
		if(JobDisplayCounter <= 0)
		{
			JobDisplayCounter = 0;
		}

		if (JobDisplayCounter != 0 && !OptionManager.CursorVisible)
		{
			GameObject.Find("TypingS2").GetComponent<AudioSource>().Play();
		}
	}





	/// <summary>
	/// Applies the selected job. Each block matches AssignedJobText against a title or its key. A
	/// repair job sets the staff task to a Staff_Job_Repairing key, marks the staff member on the
	/// job, marks each JobManager task with that name as assigned, removes the name from
	/// StaffTaskList, and starts a renovation flag with its countdown. The blocks are separate ifs,
	/// so the memory bank block's flag change lets the closing step at the end run in the same
	/// call.
	/// </summary>
	public void ConfirmTaskGiven()
	{
		// The memory bank job sets MemoryBankJobAssigned, which gates the other repairs and the
		// closing step of this method.
		if(AssignedJobText == "REPAIR MEMORY BANK" || AssignedJobText == "Task_Title_RepairMB")
		{
			StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task = "Staff_Job_Repairing11";
			StaffManager.Staff[StaffManager.StaffMemberHighlighted].OnJob = true;

			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_RepairMB")
				{
					JobManager.Tasks[i].Assigned = true;
				}
			}
			StaffTaskList.Remove("Task_Title_RepairMB");


			RennovationManager.MemoryBankConstruction = true;
			RennovationManager.MemoryBankConstructionTimer = 120;
			RennovationManager.MemoryBankJobAssigned = true;
		}



		if(AssignedJobText == "REPAIR THE STAFF ROOM" || AssignedJobText == "Task_Title_RepairStaffRm")
		{
			

			if(!RennovationManager.MemoryBankJobAssigned)
			{
				RepairMemoryBankFirst();
				JobElements.SetActive(false);
				JobsActive = false;
				StaffOptionsAni.SetTrigger("FadeOut");
			}

			if (RennovationManager.MemoryBankJobAssigned)
			{
				StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task = "Staff_Job_Repairing16";
				StaffManager.Staff[StaffManager.StaffMemberHighlighted].OnJob = true;

				for (int i = 0; i < JobManager.Tasks.Count; i++)
				{
					if (JobManager.Tasks[i].Name == "Task_Title_RepairStaffRm")
					{
						JobManager.Tasks[i].Assigned = true;
					}
				}
				StaffTaskList.Remove("Task_Title_RepairStaffRm");


				RennovationManager.StaffRoomConstruction = true;
				RennovationManager.StaffRoomConstructionTimer = 240;
			}
		}


		// The R&D lab repair is not gated by the memory bank job.
		if(AssignedJobText == "REPAIR THE R&D LAB" || AssignedJobText == "Task_Title_RepairRnD")
		{
			StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task = "Staff_Job_Repairing13";
			StaffManager.Staff[StaffManager.StaffMemberHighlighted].OnJob = true;

			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_RepairRnD")
				{
					JobManager.Tasks[i].Assigned = true;
				}
			}
			StaffTaskList.Remove("Task_Title_RepairRnD");


			RennovationManager.RandDConstruction = true;
			RennovationManager.RandDConstructionTimer = 180;
		}


		// The bar is gated on the memory bank job in the same way as the staff room.
		if (AssignedJobText == "REPAIR THE BAR" || AssignedJobText == "Task_Title_RepairBar")
		{
			if (!RennovationManager.MemoryBankJobAssigned)
			{
				RepairMemoryBankFirst();
				JobElements.SetActive(false);
				JobsActive = false;
				StaffOptionsAni.SetTrigger("FadeOut");
			}

			if (RennovationManager.MemoryBankJobAssigned)
			{
				StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task = "Staff_Job_Repairing4";
				StaffManager.Staff[StaffManager.StaffMemberHighlighted].OnJob = true;

				for (int i = 0; i < JobManager.Tasks.Count; i++)
				{
					if (JobManager.Tasks[i].Name == "Task_Title_RepairBar")
					{
						JobManager.Tasks[i].Assigned = true;
					}
				}
				StaffTaskList.Remove("Task_Title_RepairBar");


				RennovationManager.ReverieBarConstruction = true;
				RennovationManager.ReverieBarConstructionTimer = 480;
			}
		}


		// The dream theatre is gated in the same way.
		if (AssignedJobText == "REPAIR THE DREAM THEATRE" || AssignedJobText == "Task_Title_RepairDT")
		{
			if (!RennovationManager.MemoryBankJobAssigned)
			{
				RepairMemoryBankFirst();
				JobElements.SetActive(false);
				JobsActive = false;
				StaffOptionsAni.SetTrigger("FadeOut");
			}

			if (RennovationManager.MemoryBankJobAssigned)
			{
				StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task = "Staff_Job_Repairing6";
				StaffManager.Staff[StaffManager.StaffMemberHighlighted].OnJob = true;

				for (int i = 0; i < JobManager.Tasks.Count; i++)
				{
					if (JobManager.Tasks[i].Name == "Task_Title_RepairDT")
					{
						JobManager.Tasks[i].Assigned = true;
					}
				}
				StaffTaskList.Remove("Task_Title_RepairDT");


				RennovationManager.DreamTheatreConstruction = true;
				RennovationManager.DreamTheatreConstructionTimer = 480;
			}
		}


		// The restrooms are gated in the same way.
		if (AssignedJobText == "REPAIR THE RESTROOMS" || AssignedJobText == "Task_Title_RepairRestroom")
		{
			if (!RennovationManager.MemoryBankJobAssigned)
			{
				RepairMemoryBankFirst();
				JobElements.SetActive(false);
				JobsActive = false;
				StaffOptionsAni.SetTrigger("FadeOut");
			}

			if (RennovationManager.MemoryBankJobAssigned)
			{
				StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task = "Staff_Job_Repairing14";
				StaffManager.Staff[StaffManager.StaffMemberHighlighted].OnJob = true;

				for (int i = 0; i < JobManager.Tasks.Count; i++)
				{
					if (JobManager.Tasks[i].Name == "Task_Title_RepairRestroom")
					{
						JobManager.Tasks[i].Assigned = true;
					}
				}
				StaffTaskList.Remove("Task_Title_RepairRestroom");


				RennovationManager.RestroomsConstruction = true;
				RennovationManager.RestroomsConstructionTimer = 240;
			}
		}


		// The imaginarium, bridge, atrium, both hemispheres and living quarters are not gated.
		if (AssignedJobText == "REPAIR THE IMAGINARIUM" || AssignedJobText == "Task_Title_RepairImagi")
		{
			StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task = "Staff_Job_Repairing8";
			StaffManager.Staff[StaffManager.StaffMemberHighlighted].OnJob = true;

			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_RepairImagi")
				{
					JobManager.Tasks[i].Assigned = true;
				}
			}
			StaffTaskList.Remove("Task_Title_RepairImagi");


			RennovationManager.ImaginariumConstruction = true;
			RennovationManager.ImaginariumConstructionTimer = 480;
		}


		if (AssignedJobText == "REPAIR THE BRIDGE" || AssignedJobText == "Task_Title_RepairBridge")
		{
			StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task = "Staff_Job_Repairing5";
			StaffManager.Staff[StaffManager.StaffMemberHighlighted].OnJob = true;

			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_RepairBridge")
				{
					JobManager.Tasks[i].Assigned = true;
				}
			}
			StaffTaskList.Remove("Task_Title_RepairBridge");


			RennovationManager.AtriumTopConstruction = true;
			RennovationManager.AtriumTopConstructionTimer = 320;
		}


		if (AssignedJobText == "REPAIR THE ATRIUM" || AssignedJobText == "Task_Title_RepairAtrium")
		{
			StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task = "Staff_Job_Repairing3";
			StaffManager.Staff[StaffManager.StaffMemberHighlighted].OnJob = true;

			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_RepairAtrium")
				{
					JobManager.Tasks[i].Assigned = true;
				}
			}
			StaffTaskList.Remove("Task_Title_RepairAtrium");


			RennovationManager.AtriumBottomConstruction = true;
			RennovationManager.AtriumBottomConstructionTimer = 320;
		}


		if (AssignedJobText == "REPAIR THE RIGHT HEMISPHERE" || AssignedJobText == "Task_Title_RepairRHemi")
		{
			StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task = "Staff_Job_Repairing15";
			StaffManager.Staff[StaffManager.StaffMemberHighlighted].OnJob = true;

			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_RepairRHemi")
				{
					JobManager.Tasks[i].Assigned = true;
				}
			}
			StaffTaskList.Remove("Task_Title_RepairRHemi");


			RennovationManager.RightHemTopConstruction = true;
			RennovationManager.RightHemTopConstructionTimer = 520;
		}


		if (AssignedJobText == "REPAIR THE LEFT HEMISPHERE" || AssignedJobText == "Task_Title_RepairLHemi")
		{
			StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task = "Staff_Job_Repairing9";
			StaffManager.Staff[StaffManager.StaffMemberHighlighted].OnJob = true;

			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_RepairLHemi")
				{
					JobManager.Tasks[i].Assigned = true;
				}
			}
			StaffTaskList.Remove("Task_Title_RepairLHemi");


			RennovationManager.LeftHemTopConstruction = true;
			RennovationManager.LeftHemTopConstructionTimer = 520;
		}


		if (AssignedJobText == "REPAIR THE LIVING QUARTERS" || AssignedJobText == "Task_Title_RepairLQ")
		{
			StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task = "Staff_Job_Repairing10";
			StaffManager.Staff[StaffManager.StaffMemberHighlighted].OnJob = true;

			for (int i = 0; i < JobManager.Tasks.Count; i++)
			{
				if (JobManager.Tasks[i].Name == "Task_Title_RepairLQ")
				{
					JobManager.Tasks[i].Assigned = true;
				}
			}
			StaffTaskList.Remove("Task_Title_RepairLQ");


			RennovationManager.LivingQuartersConstruction = true;
			RennovationManager.LivingQuartersConstructionTimer = 320;
		}


		// Corpse clearing is gated on the memory bank job.
		if (AssignedJobText == "CLEAR THE CORPSES" || AssignedJobText == "Task_Title_CorpseCorrection")
		{
			if (!RennovationManager.MemoryBankJobAssigned)
			{
				RepairMemoryBankFirst();
				JobElements.SetActive(false);
				JobsActive = false;
				StaffOptionsAni.SetTrigger("FadeOut");
			}

			if (RennovationManager.MemoryBankJobAssigned)
			{
				StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task = "Staff_Job_Repairing1";
				StaffManager.Staff[StaffManager.StaffMemberHighlighted].OnJob = true;

				for (int i = 0; i < JobManager.Tasks.Count; i++)
				{
					if (JobManager.Tasks[i].Name == "Task_Title_CorpseCorrection")
					{
						JobManager.Tasks[i].Assigned = true;
					}
				}
				StaffTaskList.Remove("Task_Title_CorpseCorrection");


				RennovationManager.DeadBodyRemoval = true;
				RennovationManager.DeadBodyRemovalTimer = 120;
			}
		}


		// The elevator is gated in the same way.
		if (AssignedJobText == "REPAIR THE ELEVATOR" || AssignedJobText == "Task_Title_RaiseUp")
		{
			if (!RennovationManager.MemoryBankJobAssigned)
			{
				RepairMemoryBankFirst();
				JobElements.SetActive(false);
				JobsActive = false;
				StaffOptionsAni.SetTrigger("FadeOut");
			}

			if (RennovationManager.MemoryBankJobAssigned)
			{
				StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task = "Staff_Job_Repairing7";
				StaffManager.Staff[StaffManager.StaffMemberHighlighted].OnJob = true;

				for (int i = 0; i < JobManager.Tasks.Count; i++)
				{
					if (JobManager.Tasks[i].Name == "Task_Title_RaiseUp")
					{
						JobManager.Tasks[i].Assigned = true;
					}
				}
				StaffTaskList.Remove("Task_Title_RaiseUp");


				RennovationManager.ElevatorConstruction = true;
				RennovationManager.ElevatorConstructionTimer = 60;
			}
		}


		// Debris clearing is gated in the same way.
		if (AssignedJobText == "CLEAR THE DEBRIS" || AssignedJobText == "Task_Title_ClearDebris")
		{
			if (!RennovationManager.MemoryBankJobAssigned)
			{
				RepairMemoryBankFirst();
				JobElements.SetActive(false);
				JobsActive = false;
				StaffOptionsAni.SetTrigger("FadeOut");
			}

			if (RennovationManager.MemoryBankJobAssigned)
			{
				StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task = "Staff_Job_Repairing2";
				StaffManager.Staff[StaffManager.StaffMemberHighlighted].OnJob = true;

				for (int i = 0; i < JobManager.Tasks.Count; i++)
				{
					if (JobManager.Tasks[i].Name == "Task_Title_ClearDebris")
					{
						JobManager.Tasks[i].Assigned = true;
					}
				}
				StaffTaskList.Remove("Task_Title_ClearDebris");


				RennovationManager.DebrisRemoval = true;
				RennovationManager.DebrisRemovalTimer = 80;
			}
		}







		// A research job sets the staff task key and an in-progress flag and adds the staff
		// member's BuildSpeed to that project's combined speed. For example, staff with speeds 2
		// and 3 make the total 5. It then records the staff member in the R&D roster.
		if (AssignedJobText == "R&D | STAFF BONUS SCHEME" || AssignedJobText == "Research_Task3")
		{
			StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task = "Research_Task3";
			RennovationManager.Bonus_Scheme_inProg = true;
			RennovationManager.BonusScheme_CombinedStaffSpeed += StaffManager.Staff[StaffManager.StaffMemberHighlighted].BuildSpeed;
			DoForAllResearchAssignment();
		}
		if (AssignedJobText == "R&D | EXPAND HR STORE" || AssignedJobText == "Research_Task1")
		{
			StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task = "Research_Task1";
			RennovationManager.RandD_ExpandTheStore_inProg = true;
			RennovationManager.ExpandStore_CombinedStaffSpeed += StaffManager.Staff[StaffManager.StaffMemberHighlighted].BuildSpeed;
			DoForAllResearchAssignment();
		}
		if (AssignedJobText == "R&D | LATE BEDTIME" || AssignedJobText == "Research_Task4")
		{
			StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task = "Research_Task4";
			RennovationManager.LateBedtime_inProg = true;
			RennovationManager.LateBedtime_CombinedStaffSpeed += StaffManager.Staff[StaffManager.StaffMemberHighlighted].BuildSpeed;
			DoForAllResearchAssignment();
		}
		if (AssignedJobText == "R&D | MEDITATION ACTIVITY" || AssignedJobText == "Research_Task5")
		{
			StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task = "Research_Task5";
			RennovationManager.Meditation_inProg = true;
			RennovationManager.Meditation_CombinedStaffSpeed += StaffManager.Staff[StaffManager.StaffMemberHighlighted].BuildSpeed;
			DoForAllResearchAssignment();
		}
		if (AssignedJobText == "R&D | NEW COMIC RESEARCH" || AssignedJobText == "Research_Task6")
		{
			StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task = "Research_Task6";
			RennovationManager.NewComic_inProg = true;
			RennovationManager.NewComic_CombinedStaffSpeed += StaffManager.Staff[StaffManager.StaffMemberHighlighted].BuildSpeed;
			DoForAllResearchAssignment();
		}
		// Generating NC only sets the task key and records the R&D assignment; no renovation flag
		// is set.
		if (AssignedJobText == "R&D | GENERATE NC" || AssignedJobText == "Staff_Job_Task2")
		{
			StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task = "Staff_Job_Task2";
			DoForAllResearchAssignment();
		}
		if (AssignedJobText == "R&D | CONVERT NC TO CP" || AssignedJobText == "Research_Task7")
		{
			StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task = "Research_Task7";
			RennovationManager.ConvertNCtoCP_inProg = true;
			RennovationManager.ConvertNCtoCP_CombinedStaffSpeed += StaffManager.Staff[StaffManager.StaffMemberHighlighted].BuildSpeed;
			DoForAllResearchAssignment();
		}
		if (AssignedJobText == "R&D | EXPAND THE STORE #2" || AssignedJobText == "Research_Task2")
		{
			StaffManager.Staff[StaffManager.StaffMemberHighlighted].Task = "Research_Task2";
			RennovationManager.RandD_ExpandTheStore2_inProg = true;
			RennovationManager.ExpandStore2_CombinedStaffSpeed += StaffManager.Staff[StaffManager.StaffMemberHighlighted].BuildSpeed;
			DoForAllResearchAssignment();
		}



		// Closing the panel, JobGiven and the assigned sound happen only once the memory bank job
		// has been given; a gated refusal has already closed the panel above.
		if(RennovationManager.MemoryBankJobAssigned)
		{
			JobGiven();
			JobElements.SetActive(false);
			JobsActive = false;
			StaffOptionsAni.SetTrigger("FadeOut");
			GameObject.Find("TaskAssigned").GetComponent<AudioSource>().Play();
		}
	}




	//RandDStaff

	public void DoForAllResearchAssignment()
	{
		// Records the highlighted staff member in the R&D roster: a new entry with name, number
		// and sex is appended, and the roster count and the memo counter each rise by one.
		StaffManager.Staff[StaffManager.StaffMemberHighlighted].OnJob = true;
		RandD_StaffManager.RandD_StaffData RandD_Data = new RandD_StaffManager.RandD_StaffData();
		RandD_Data.StaffName = StaffManager.Staff[StaffManager.StaffMemberHighlighted].Name;
		RandD_Data.Number = StaffManager.Staff[StaffManager.StaffMemberHighlighted].Number;
		RandD_Data.sex = StaffManager.Staff[StaffManager.StaffMemberHighlighted].sex;      //"male" or "female"
		RandD_StaffManager.RandD_StaffList.Add(RandD_Data);

		RandD_StaffManager.NumberOfStaffAssigned++;
		MemoDisplayManager.RandDStaff++;                            //Updates R&D stats element

		// Marks the first R&D assignment so that Clear can start the R&D tutorial.
		if (!FirstStaffAssignedToRandD)
		{
			FirstStaffAssignedToRandD = true;
		}
	}



	public void CancelAssignTask()
	{
		textLinesLoc = new string[130];
		for (int i = 0; i < 128; i++)
		{
			textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
		}
		_CurrentLineID = _LineID;
		JobElements.SetActive(false);

		isDelayTiming = true;
		StaffDialogue.SetActive(true);






		StaffLine = 1;
		timer = 0;
		SkipToNextText();
		
		WaitingForAnswer = true;

		TedDialogue.SetActive(false);
		allowClicking = false;
		AllowDialogueDropOff = false;
	}









	//staff routine interruptions

	private void DoForAllRoutineBreakers()
	{
		// When the box was not already shown, it drops in and the control screen buttons are
		// disabled for the talk.
		if (!DialogueOnScreen)
		{
			DialogueBoxAni.SetTrigger("DropIn");
			DialogueOnScreen = true;
			ButtonManager.SetInteractable(false);

		}
		// UpdateSpeaker swaps boxes only while this is true.
		StaffOnScreen = true;

		StaffOptionButtons.SetActive(false);
		YesNoButtons.SetActive(false);

		DialogueOnScreen = true;
		timer = 0;
		SkipToNextText();
		// Locks the screen until Clear ends the routine-breaker talk.
		ScreenLock.SetActive(true);
		WaitingForAnswer = false;

		TedDialogue.SetActive(false);
		TeddyDialogue.SetActive(false);
		StaffDialogue.SetActive(true);
		allowClicking = true;
		AllowDialogueDropOff = false;
		TaskManager.lockTaskScreen = true;
		// Skipping is blocked for the first 0.3 seconds.
		allowSkip = false;
		isDelayTiming = true;


	}



	public void TheaRoutineBreaker()
	{
		textLinesLoc = new string[130];
		for (int i = 0; i < 128; i++)
		{
			textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
		}

		StaffLine = 92;
		TalkingWithStaff1 = true;
		DoForAllRoutineBreakers();
	}

	public void AxiomRoutineBreaker()
	{
		textLinesLoc = new string[130];
		for (int i = 0; i < 127; i++)
		{
			textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
		}
		_CurrentLineID = _LineID;

		if(!StatManager.Scene6Played)
		{
			StaffLine = 108;
		}
		if (StatManager.Scene6Played)
		{
			StaffLine = 118;
		}
		TalkingWithStaff1 = true;
		DoForAllRoutineBreakers();
	}

	public void RogerDialogue1()
	{
		allowSkip = false;
		isDelayTiming = true;

		// Cancel cannot dismiss during a talk.
		allowDismiss = false;

		if (SummonStaffManager.StaffNumberToInstantiate == 1)
		{
			textLinesLoc = new string[85];
			for (int i = 0; i < 84; i++)
			{
				textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineIDRoger + i);
			}
			_CurrentLineID = _LineIDRoger;
			InConvoWithRoger = true;

			// Progress counters rise each time a long talk reaches its buttons, so the third
			// completed talk in scene 2 unlocks the alternate opening for later scenes.
			if (StatManager.SceneNumber == 2 && CharacterDialogueManager.RogerConvoProgress >= 3)
			{
				altStaffDialogue = true;
			}

			TalkingWithStaff1 = true;
			UpdateStaffDialogue();
		}








		if (SummonStaffManager.StaffNumberToInstantiate == 2)
		{
			textLinesLoc = new string[85];
			for (int i = 0; i < 84; i++)
			{
				textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineIDFrank + i);
			}
			_CurrentLineID = _LineIDFrank;
			InConvoWithFrank = true;

			if (StatManager.SceneNumber == 2 && CharacterDialogueManager.FrankConvoProgress >= 3)
			{
				altStaffDialogue = true;
			}

			TalkingWithStaff1 = true;
			UpdateStaffDialogue();
		}

		if (SummonStaffManager.StaffNumberToInstantiate == 3)
		{
			textLinesLoc = new string[85];
			for (int i = 0; i < 84; i++)
			{
				textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineIDDennis + i);
			}
			_CurrentLineID = _LineIDDennis;
			InConvoWithDennis = true;

			if (StatManager.SceneNumber == 2 && CharacterDialogueManager.DennisConvoProgress >= 3)
			{
				altStaffDialogue = true;
			}

			TalkingWithStaff1 = true;
			UpdateStaffDialogue();
		}

		if (SummonStaffManager.StaffNumberToInstantiate == 4)
		{
			textLinesLoc = new string[85];
			for (int i = 0; i < 84; i++)
			{
				textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineIDRosie + i);
			}
			_CurrentLineID = _LineIDRosie;
			InConvoWithRosie = true;

			if (StatManager.SceneNumber == 2 && CharacterDialogueManager.RosieConvoProgress >= 3)
			{
				altStaffDialogue = true;
			}

			TalkingWithStaff1 = true;
			UpdateStaffDialogue();
		}

		if (SummonStaffManager.StaffNumberToInstantiate == 9)
		{
			textLinesLoc = new string[85];
			for (int i = 0; i < 84; i++)
			{
				textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineIDCharlie + i);
			}
			_CurrentLineID = _LineIDCharlie;
			InConvoWithCHARLIE = true;

			if(StatManager.SceneNumber == 2 && CharacterDialogueManager.CHARLIEConvoProgress >= 3)
			{
				altStaffDialogue = true;
			}

			TalkingWithStaff1 = true;
			UpdateStaffDialogue();
		}







		if (SummonStaffManager.StaffNumberToInstantiate == 7)
		{
			textLinesLoc = new string[20];
			for (int i = 0; i < 16; i++)
			{
				textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineIDHugo + i);
			}
			_CurrentLineID = _LineIDHugo;
			InConvoWithHugo = true;

			StaffLine = 3;
			TalkingWithStaff2 = true;
		}

		if (SummonStaffManager.StaffNumberToInstantiate == 11)
		{
			textLinesLoc = new string[20];
			for (int i = 0; i < 16; i++)
			{
				textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineIDHarriet + i);
			}
			_CurrentLineID = _LineIDHarriet;

			StaffLine = 3;
			InConvoWithHarriet = true;
			TalkingWithStaff2 = true;
		}

		if (SummonStaffManager.StaffNumberToInstantiate == 10)
		{
			InConvoWithDougie = true;
			StaffLine = 3;
			textLinesLoc = new string[20];
			for (int i = 0; i < 16; i++)
			{
				textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineIDDougie + i);
			}
			_CurrentLineID = _LineIDDougie;
			TalkingWithStaff2 = true;
		}

		if (SummonStaffManager.StaffNumberToInstantiate == 13)
		{
			InConvoWithJess = true;
			StaffLine = 3;
			textLinesLoc = new string[20];
			for (int i = 0; i < 16; i++)
			{
				textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineIDJess + i);
			}
			_CurrentLineID = _LineIDJess;
			TalkingWithStaff2 = true;
		}

		if (SummonStaffManager.StaffNumberToInstantiate == 12)
		{
			InConvoWithFelix = true;
			StaffLine = 3;
			textLinesLoc = new string[20];
			for (int i = 0; i < 16; i++)
			{
				textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineIDFelix + i);
			}
			_CurrentLineID = _LineIDFelix;
			TalkingWithStaff2 = true;
		}


		if(SummonStaffManager.StaffNumberToInstantiate == 6)
		{
			InConvoWithThea = true;
			StaffLine = 65;
		}





		// Fades the option buttons out and types the chosen line with clicks allowed.
		StaffOptionsAni.SetTrigger("FadeOut");
		DialogueOnScreen = true;
		timer = 0;
		SkipToNextText();
		WaitingForAnswer = false;
		
		allowClicking = true;
		AllowDialogueDropOff = false;
	}

	/// <summary>
	/// Picks the opening line of a long talk by scene. The checks run in order and later ones
	/// overwrite earlier ones: scene 3 without the alternate flag gives 10, scene 5 gives 47, scene
	/// 7 with Memory13 gives 57, and scene 12 gives 69.
	/// </summary>
	public void UpdateStaffDialogue()
	{
		StaffLine = 10;  //STANDARD DIALOGUE

		if (StatManager.SceneNumber >= 3 && altStaffDialogue)     //LINE 26
		{
			StaffLine = 25;
		}
		if (StatManager.SceneNumber >= 4)     //LINE 39
		{
			StaffLine = 37;
		}
		if (StatManager.SceneNumber >= 5)     //LINE 49
		{
			StaffLine = 47;
		}
		if (StatManager.SceneNumber >= 7 && StatManager.Memory13)  //LINE 61
		{
			StaffLine = 57;
		}
		if (StatManager.SceneNumber >= 10)     //LINE 70
		{
			StaffLine = 69;
		}

	}

	/// <summary>
	/// Clears the staff conversation flags so that the next talk increments only its own progress
	/// counter.
	/// </summary>
	public void AllConvoBoolsOff()
	{
		InConvoWithFrank = false;
		InConvoWithRoger = false;
		InConvoWithDennis = false;
		InConvoWithRosie = false;
		InConvoWithCHARLIE = false;
		InConvoWithHugo = false;
		InConvoWithHarriet = false;
		InConvoWithDougie = false;
		InConvoWithJess = false;
		InConvoWithFelix = false;
	}

	/// <summary>
	/// Closes the dialogue and ends the current talk; it does nothing unless ClearTimer has been
	/// armed.
	/// </summary>
	public void Clear()
	{
		if (ClearTimer)
		{
			// After a job was given, the staff model on screen is dismissed and the screen buttons
			// become usable again.
			if(JobAssigned)
			{
				if (StaffManager.MaleStaffOnScreen)
				{
					GameObject.Find("SummonedStaff(Clone)").GetComponent<Staff_Male_Manager>().Dismiss();
					ButtonManager.SetInteractable(true);
				}
				if (StaffManager.FemaleStaffOnscreen)
				{
					GameObject.Find("Cortex_Staff_Female(Clone)").GetComponent<Staff_Female_Manager>().Dismiss();
					ButtonManager.SetInteractable(true);
				}
				// During the staff tutorial, before the finance tutorial, the hub's tutorial timer
				// is started.
				if(!TutorialManager.CortexFinanceTut && TutorialManager.CortexStaffTut)
				{
					DIAG_HUB.StartTutorialTimer();
				}

				// Once the finance tutorial is done, all screen buttons are unlocked and the
				// screen lock is lifted.
				if(TutorialManager.CortexFinanceTut)
				{
					DIAG_HUB.UnlockAllScreenButtons();
					ScreenLock.SetActive(false);
				}

				DIAG_HUB.EnableLeaveDisplay_SummonStaff();

				// A pending R&D tutorial suppresses the selection restore below, because the R&D
				// tutorial block at the end of this method takes over.
				if(!TutorialManager.CortexRandDTut && FirstStaffAssignedToRandD)
				{
					preventSummon = true;
				}

				if (TutorialManager.CortexFinanceTut && !preventSummon)
				{
					EVENT_MANAGER.SetLastSelected();
				}


				JobAssigned = false;
				StaffOnScreen = false;	
			}








			// End of the Thea routine breaker: the recruitment drive starts, the Thea scene flag
			// clears and the screen is released.
			if(StaffLine == 105)
			{
				JobManager.t013_RecruitmentDrive2_started = true;
				SummonStaffManager.TheaScene = false;
				DIAG_HUB.EnableLeaveDisplay_SummonStaff();
				StaffOnScreen = false;
				ScreenLock.SetActive(false);
				ButtonManager.SetInteractable(true);

				if(!OptionManager.CursorVisible)
				{
					isEventTiming = true;
					eventTimer = 0;
				}
			}


			// End of either Axiom routine breaker: the male staff model is dismissed and the
			// screen is released.
			if (StaffLine == 115 || StaffLine == 123)
			{
				SummonStaffManager.TheaScene = false;
				GameObject.Find("SummonedStaff(Clone)").GetComponent<Staff_Male_Manager>().Dismiss();
				ButtonManager.SetInteractable(true);
				ScreenLock.SetActive(false);

				if (!OptionManager.CursorVisible)
				{
					isEventTiming = true;
					eventTimer = 0;
				}
			}

			// Common reset: the box drops off, typing stops, the job panel hides and ClearTimer
			// goes false, so further calls do nothing until re-armed.
			AllConvoBoolsOff();

			DialogueBoxAni.SetTrigger("DropOff");
			DialogueOnScreen = false;
			StopAllCoroutines();
			AllowDialogueDropOff = false;
			JobElements.SetActive(false);

			ClearTimer = false;
			WaitingForAnswer = false;
			allowClicking = false;
			AllowNextLine = true;
			TaskManager.lockTaskScreen = false;

			// The first R&D assignment starts the R&D tutorial once, locks the screen and sets the
			// tutorial flag so that this block does not run again.
			if(!TutorialManager.CortexRandDTut && FirstStaffAssignedToRandD)
			{
				DIAG_HUB.StartTutorialTimer();
				TutorialManager.CortexRandDTut = true;
				ScreenLock.SetActive(true);
				preventSummon = false;
			}

		}




	}

	public void DisableStaffDialogue()
	{
		StaffDialogue.SetActive(false);
	}


	/// <summary>
	/// Clears a DropOff trigger that has not been used yet, so it cannot fire on a later
	/// transition.
	/// </summary>
	public void ResetAniTrigger()
	{
		DialogueBoxAni.ResetTrigger("DropOff");
	}


	/// <summary>
	/// Reveals StaffLine one character per step. The loop runs to Length inclusive, so "Hi" shows
	/// "", "H" and then "Hi", waiting TextSpeed between steps.
	/// </summary>
	IEnumerator AnimateText()
	{
		for (int i = 0; i < (textLinesLoc[StaffLine].Length + 1); i++)
		{
			Dialogue.text = textLinesLoc[StaffLine].Substring(0, i);
			StaffDialogueText.text = textLinesLoc[StaffLine].Substring(0, i);
			// Random.Range with int bounds excludes the maximum, so Sound is 0, 1 or 2 and picks
			// one of the three typing clips.
			int Sound = UnityEngine.Random.Range(0, 3);
			if (Sound == 0)
			{
				typing.PlayOneShot(typeClip1);
			}
			if (Sound == 1)
			{
				typing2.PlayOneShot(typeClip2);
			}
			if (Sound == 2)
			{
				typing3.PlayOneShot(typeClip3);
			}
			yield return new WaitForSeconds(TextSpeed);
			// Set after each wait, so the talking animation starts after the first character;
			// SkipToEnd clears it.
			AllowTalkingAnimation = true;            
		}
	}

	/// <summary>
	/// Puts timer at the skip threshold of 20; Update's completion check then raises it to 21,
	/// which allows advancing.
	/// </summary>
	public void startTimer()
	{
		timer = 20;
	}

}
