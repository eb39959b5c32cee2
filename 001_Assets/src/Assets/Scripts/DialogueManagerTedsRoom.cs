/*
 * Runs the dialogue in Ted's room. On load it saves the game, advances the calendar when a new day
 * begins, loads one of two sets of localized lines chosen by the hour, and picks an opening line
 * from story and time flags held in static manager classes. A coroutine types each line one
 * character at a time, and Update watches for the moment the shown text equals the full line; it
 * then unlocks presses and shows the next-arrow, the yes/no buttons or Ted animations.
 * TedsRoomLine holds the line to show next and SkipToNextText copies it into currentLine before
 * typing, so callers must set TedsRoomLine first. Explore and bed choices set waiting flags that
 * Yes, No, Clear and the exit timer in Update resolve: either the box drops away and the room
 * buttons return, or a two-second fade ends in another scene loading.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using InControl;
using DrabeLia.Core;
using DrabeLia.Localization;
using DrabeLia.UI;
using Resources2DDL;


/// <summary>
/// Relies on Unity calling Awake before Start. Awake sizes textLinesLoc and fetches the animators
/// and audio sources that Clear and Update use, and Start then fills the array and opens the first
/// conversation.
/// </summary>
public class DialogueManagerTedsRoom : MonoBehaviour {

	/// <summary>
	/// Only its length is read here, in SkipToNextText, as the wrap bound for
	/// currentlyDisplayingBranchText.
	/// </summary>
	public string[] BranchingResponses = new string[2];

    // Managers
    [HideInInspector]
    public EventSystem eventSystem;
    /// <summary>
    /// Awake and Start overwrite these references by looking up scene objects by name, so inspector
    /// values are replaced. TED_CONTROL, RENNOVATION_MANAGER, CHAR_DIAG_MANAGER and LEAVE_ROOM are
    /// found in Start, TIME_DISPLAY_MANAGER in Awake, and LOCATION_MANAGER in both.
    /// </summary>
    public LocationManager LOCATION_MANAGER;
    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    public TimeDisplayManager TIME_DISPLAY_MANAGER;
    public TedManager TED_CONTROL;
    public RennovationManager RENNOVATION_MANAGER;
    public LeaveRoom LEAVE_ROOM;

    private string _LineID = "Dialogue_TedsRoom";
    private string _LineIDNight = "Dialogue_TedsRoom_Night";
	public LocalizedText DialogueLoc;
	public TextAsset textFile_TedsRoom_DAY;
	public TextAsset textFile_TedsRoom_NIGHT;
	/// <summary>
	/// Awake allocates 70 slots. Start and RefreshLanguage fill indices 0 to 68 at night but only 0
	/// to 52 by day, so in the day set the higher indices are not filled by these loads.
	/// </summary>
	public string[] textLinesLoc;
	/// <summary>
	/// The line that Update, Clear and SkipToEnd treat as the one on screen; SkipToNextText sets it
	/// from TedsRoomLine just before typing starts.
	/// </summary>
	public int currentLine;
	public int endAtLine;
	/// <summary>
	/// The line chosen to show next. The opening methods set it, AnimateText types textLinesLoc at
	/// this index, and the advance branch of Update increments it. Awake starts it at -1, which
	/// matches none of the line numbers that Clear and Update test.
	/// </summary>
	private int TedsRoomLine;

    /// <summary>
    /// ExploreClicked sets WaitingForAnswer, and YesClicked or NoClicked answers it. GoToBed sets
    /// WaitingForBed when sleep is allowed, which makes the exit timer load the new-day scene
    /// instead of another room.
    /// </summary>
    private bool WaitingForAnswer;
    private bool WaitingForBed;

    // GameObjects
    public GameObject Ted;
    public GameObject Camera;
    public GameObject DialogueBoxes;
    public GameObject BlackOverlay;
    public GameObject TheoInactiveOverlay;

    public Transform NextTransform;
    public GameObject NextArrow1;
    public GameObject YesNoButtons;
    public GameObject EndOfTheDay;
    public GameObject YesButtonObject;

    // Buttons
    public Button exitButton;
    public Button BedButton;
    public Button WardrobeButton;
    public Button InteractWithTedButton;

    // Transition
    public GameObject SceneTransition;

    // Leave display
    public GameObject LeaveDisplay;

    // Save Icon
    public GameObject SaveIcon;

    // Button Guide
    public GameObject ButtonGuide;

	/// <summary>
	/// Seconds since the current line started typing. Update forces it to 21 once the full line is
	/// shown, and the press checks rely on that jump: below 20 a press completes the line, from
	/// 20.1 it advances a long conversation, and from 21 it can close the dialogue.
	/// </summary>
	private float timer;
    /// <summary>
    /// Counts up while isButtonTiming is set. At 0.5 seconds the room buttons come back, and at 3.5
    /// seconds the button guide may fade in and timing stops.
    /// </summary>
    private float buttonTimer;
    private bool isButtonTiming;
    /// <summary>
    /// Together with isTiming, this holds ClearTimer false for 0.2 seconds after a conversation
    /// opens, so Clear cannot close it straight away.
    /// </summary>
    private float TimerForClear;
	/// <summary>
	/// Counts down while isSleepTiming is set; StartEndOfDayTimer restarts it at 3 seconds.
	/// </summary>
	private float sleepTimer;
    private bool isSleepTiming;
    /// <summary>
    /// Counts up after a Yes or fast-travel choice; the scene load is requested once it reaches 2
    /// seconds.
    /// </summary>
    private float exitTimer;
    private bool isExitTiming;

    /// <summary>
    /// Static, so it outlives this component. FastTravelToControlRoom sets it, and the exit branch
    /// of Update clears it after choosing the scene.
    /// </summary>
    public static bool fastTravel;

    public AudioClip typeClip1;
	public AudioClip typeClip2;
	public AudioClip typeClip3;
	/// <summary>
	/// Three sources let consecutive keystroke sounds overlap. Awake takes the first from this
	/// object and the other two from Typing2 and Typing3.
	/// </summary>
	private AudioSource typing;
	private AudioSource typing2;
	private AudioSource typing3;
	public GameObject Typing2;
	public GameObject Typing3;


    public bool playerInputRequired;
    public bool TriggerIntelAni;
    public bool TheoInactive;
    /// <summary>
    /// AnimateText sets this true after each typed character. Update clears it once the line is
    /// complete and uses it to decide the head-scratch pose.
    /// </summary>
    public bool AllowTalkingAnimation;
    public bool TheoTalking;
    private bool isTiming;
    /// <summary>
    /// Gate for Clear, which does nothing unless this is true. It is set false when a conversation
    /// opens and becomes true again 0.2 seconds later, or at once in ExploreClicked and GoToBed.
    /// </summary>
    private bool ClearTimer;
    /// <summary>
    /// A press closes the dialogue through Clear only while this is true; Update sets it once a
    /// line that needs no answer has finished.
    /// </summary>
    private bool AllowDialogueDropOff;
    /// <summary>
    /// Static, so other classes and later loads see the same value. Opening a conversation sets it
    /// false and the button timer sets it back to true.
    /// </summary>
    public static bool AllowInteraction;
    private int currentlyDisplayingText;
    private int currentlyDisplayingBranchText;
    /// <summary>
    /// Ensures the meditate animation is triggered once per component, even though Update checks
    /// the line every frame.
    /// </summary>
    private bool animationTrigger;
    /// <summary>
    /// Limits the hour-5 handling in Update to a single run for this component.
    /// </summary>
    private bool WaitForBed_Trigger;
    /// <summary>
    /// Static. YesClicked and FastTravelToControlRoom set it, and the exit branch of Update clears
    /// it. While it is true, Clear skips the dialogue box drop-off trigger.
    /// </summary>
    public static bool LeaveRoom;
    private bool StartOfNewDay;
    /// <summary>
    /// While true, a press after a finished line moves TedsRoomLine on by one instead of closing
    /// the box. A multi-line conversation therefore runs through consecutive indices until Update
    /// reaches one of its end lines and clears this flag.
    /// </summary>
    private bool allowLongerConvo;
    /// <summary>
    /// GoToBed sets this when a story condition blocks sleeping, and it offers sleep only while the
    /// flag is still false.
    /// </summary>
    private bool dontAllowSleep;

    /// <summary>
    /// Tracks whether the leave display has popped in, so the PopIn and PopOff triggers are sent
    /// only when the state changes.
    /// </summary>
    private bool LeaveDisplayOnScreen;

    /// <summary>
    /// Stops Update from re-showing the yes/no buttons and resetting the selection every frame;
    /// ExploreClicked and GoToBed clear it before asking their question.
    /// </summary>
    private bool navButtonTrigger;

    /// <summary>
    /// Allows one next-arrow instance per finished line; the advance branch of Update clears it for
    /// the following line.
    /// </summary>
    private bool arrowTrigger;
    private bool buttonGuideOnScreen;
    /// <summary>
    /// Makes the exit timer request a scene load at most once, even though Update keeps running
    /// during the fade.
    /// </summary>
    bool _Once = true;

    public bool TedHeadScratch;

    Animator DialogueBoxAni;
    Animator SceneFadeAni;
    Animator LeaveDisplayAni;
    Animator ButtonGuideAni;

    // Use this for initialization
    void Start()
	{
		isTiming = false;
        sleepTimer = 3.0f;

		// save game
		SaveLoad.saveload.Save();

		// The game is saved as the room starts, and the save icon is switched on when one is
		// assigned.
		if (SaveIcon != null) {
			SaveIcon.SetActive (true);
		}

		// FIND MANAGERS //
		GameObject _tedControl = GameObject.Find("TED_Spine");
		// GameObject.Find matches these names exactly and returns null when no such object is
		// active, in which case the GetComponent call on it throws; the same holds for each lookup
		// below.
		TED_CONTROL = _tedControl.GetComponent<TedManager> ();

		GameObject _LocMan = GameObject.Find("LocationManager");
		LOCATION_MANAGER = _LocMan.GetComponent<LocationManager> ();

		GameObject _RennovationMan = GameObject.Find("Renovation Manager");
		RENNOVATION_MANAGER = _RennovationMan.GetComponent<RennovationManager> ();

		GameObject _dialogueMan = GameObject.Find("Character Dialogue Manager");
		CHAR_DIAG_MANAGER = _dialogueMan.GetComponent<CharacterDialogueManager> ();

		GameObject _leaveRoomMan = GameObject.Find("LEAVE DISPLAY");
		LEAVE_ROOM = _leaveRoomMan.GetComponent<LeaveRoom> ();

        // Awake already assigned these two animators. ButtonGuideAni is assigned only here, before
        // any Update that triggers it.
        DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();
        SceneFadeAni = SceneTransition.GetComponent<Animator>();

        ButtonGuideAni = ButtonGuide.GetComponent<Animator>();

		// The wardrobe stays locked until Clear or the button timer in Update enables it.
		WardrobeButton.interactable = false;

		// OPTIONS CONTROL //
		AllowInteraction = true;

		// TED ANIMATION //
		animationTrigger = false;

        // TEXT LINES //
        if (TimeManager.timeCounter >= 21 && TimeManager.amPm == "pm" || TimeManager.timeCounter <= 5 && TimeManager.amPm == "am" ) {
			// Night means 21 or later with pm, or 5 or earlier with am, because && binds tighter
			// than ||. So 22 pm and 5 am load the night set and 6 am loads the day set. On a new
			// day Awake has already set the hour to 7 or 8 am, so a wake-up gets the day lines.
			// The night set fills indices 0 to 68.
			textLinesLoc [0 + 0] = LocalizationSystem.Instance.GetText (_LineIDNight + 0);
			textLinesLoc [0 + 1] = LocalizationSystem.Instance.GetText (_LineIDNight + 1);
			textLinesLoc [0 + 2] = LocalizationSystem.Instance.GetText (_LineIDNight + 2);
			textLinesLoc [0 + 3] = LocalizationSystem.Instance.GetText (_LineIDNight + 3);
			textLinesLoc [0 + 4] = LocalizationSystem.Instance.GetText (_LineIDNight + 4);
			textLinesLoc [0 + 5] = LocalizationSystem.Instance.GetText (_LineIDNight + 5);
			textLinesLoc [0 + 6] = LocalizationSystem.Instance.GetText (_LineIDNight + 6);
			textLinesLoc [0 + 7] = LocalizationSystem.Instance.GetText (_LineIDNight + 7);
			textLinesLoc [0 + 8] = LocalizationSystem.Instance.GetText (_LineIDNight + 8);
			textLinesLoc [0 + 9] = LocalizationSystem.Instance.GetText (_LineIDNight + 9);
			textLinesLoc [0 + 10] = LocalizationSystem.Instance.GetText (_LineIDNight + 10);
			textLinesLoc [0 + 11] = LocalizationSystem.Instance.GetText (_LineIDNight + 11);
			textLinesLoc [0 + 12] = LocalizationSystem.Instance.GetText (_LineIDNight + 12);
			textLinesLoc [0 + 13] = LocalizationSystem.Instance.GetText (_LineIDNight + 13);
            textLinesLoc[0 + 14] = LocalizationSystem.Instance.GetText(_LineIDNight + 14);
            textLinesLoc[0 + 15] = LocalizationSystem.Instance.GetText(_LineIDNight + 15);
            textLinesLoc[0 + 16] = LocalizationSystem.Instance.GetText(_LineIDNight + 16);
            textLinesLoc[0 + 17] = LocalizationSystem.Instance.GetText(_LineIDNight + 17);
            textLinesLoc[0 + 18] = LocalizationSystem.Instance.GetText(_LineIDNight + 18);
            textLinesLoc[0 + 19] = LocalizationSystem.Instance.GetText(_LineIDNight + 19);
            textLinesLoc[0 + 20] = LocalizationSystem.Instance.GetText(_LineIDNight + 20);
            textLinesLoc[0 + 21] = LocalizationSystem.Instance.GetText(_LineIDNight + 21);
            textLinesLoc[0 + 22] = LocalizationSystem.Instance.GetText(_LineIDNight + 22);
			textLinesLoc [0 + 23] = LocalizationSystem.Instance.GetText (_LineIDNight + 23);
            textLinesLoc [0 + 24] = LocalizationSystem.Instance.GetText (_LineIDNight + 24);
			textLinesLoc [0 + 25] = LocalizationSystem.Instance.GetText (_LineIDNight + 25);
			textLinesLoc [0 + 26] = LocalizationSystem.Instance.GetText (_LineIDNight + 26);
			textLinesLoc [0 + 27] = LocalizationSystem.Instance.GetText (_LineIDNight + 27);
			textLinesLoc [0 + 28] = LocalizationSystem.Instance.GetText (_LineIDNight + 28);
			textLinesLoc [0 + 29] = LocalizationSystem.Instance.GetText (_LineIDNight + 29);
			textLinesLoc [0 + 30] = LocalizationSystem.Instance.GetText (_LineIDNight + 30);
            textLinesLoc [0 + 31] = LocalizationSystem.Instance.GetText (_LineIDNight + 31);
            textLinesLoc [0 + 32] = LocalizationSystem.Instance.GetText (_LineIDNight + 32);
			textLinesLoc [0 + 33] = LocalizationSystem.Instance.GetText (_LineIDNight + 33);
			textLinesLoc [0 + 34] = LocalizationSystem.Instance.GetText (_LineIDNight + 34);
			textLinesLoc [0 + 35] = LocalizationSystem.Instance.GetText (_LineIDNight + 35);
			textLinesLoc [0 + 36] = LocalizationSystem.Instance.GetText (_LineIDNight + 36);
			textLinesLoc [0 + 37] = LocalizationSystem.Instance.GetText (_LineIDNight + 37);
			textLinesLoc [0 + 38] = LocalizationSystem.Instance.GetText (_LineIDNight + 38);
		
			textLinesLoc[0+39] = LocalizationSystem.Instance.GetText(_LineIDNight + 39);
			textLinesLoc[0+40] = LocalizationSystem.Instance.GetText(_LineIDNight + 40);
			textLinesLoc[0+41] = LocalizationSystem.Instance.GetText(_LineIDNight + 41);
			textLinesLoc[0+42] = LocalizationSystem.Instance.GetText(_LineIDNight + 42);
			textLinesLoc[0+43] = LocalizationSystem.Instance.GetText(_LineIDNight + 43);
			textLinesLoc[0+44] = LocalizationSystem.Instance.GetText(_LineIDNight + 44);
			textLinesLoc[0+45] = LocalizationSystem.Instance.GetText(_LineIDNight + 45);
			textLinesLoc[0+46] = LocalizationSystem.Instance.GetText(_LineIDNight + 46);
			textLinesLoc[0+47] = LocalizationSystem.Instance.GetText(_LineIDNight + 47);
			textLinesLoc[0+48] = LocalizationSystem.Instance.GetText(_LineIDNight + 48);
			textLinesLoc[0+49] = LocalizationSystem.Instance.GetText(_LineIDNight + 49);
			textLinesLoc[0+50] = LocalizationSystem.Instance.GetText(_LineIDNight + 50);
			textLinesLoc[0+51] = LocalizationSystem.Instance.GetText(_LineIDNight + 51);
			textLinesLoc[0+52] = LocalizationSystem.Instance.GetText(_LineIDNight + 52);
			textLinesLoc[0+53] = LocalizationSystem.Instance.GetText(_LineIDNight + 53);
			textLinesLoc[0+54] = LocalizationSystem.Instance.GetText(_LineIDNight + 54);
			textLinesLoc[0+55] = LocalizationSystem.Instance.GetText(_LineIDNight + 55);
			textLinesLoc[0+56] = LocalizationSystem.Instance.GetText(_LineIDNight + 56);
			textLinesLoc[0+57] = LocalizationSystem.Instance.GetText(_LineIDNight + 57);
			textLinesLoc[0+58] = LocalizationSystem.Instance.GetText(_LineIDNight + 58);
			textLinesLoc[0+59] = LocalizationSystem.Instance.GetText(_LineIDNight + 59);
			textLinesLoc[0+60] = LocalizationSystem.Instance.GetText(_LineIDNight + 60);
			textLinesLoc[0+61] = LocalizationSystem.Instance.GetText(_LineIDNight + 61);
			textLinesLoc[0+62] = LocalizationSystem.Instance.GetText(_LineIDNight + 62);
			textLinesLoc[0+63] = LocalizationSystem.Instance.GetText(_LineIDNight + 63);
			textLinesLoc[0+64] = LocalizationSystem.Instance.GetText(_LineIDNight + 64);
			textLinesLoc[0+65] = LocalizationSystem.Instance.GetText(_LineIDNight + 65);
			textLinesLoc[0+66] = LocalizationSystem.Instance.GetText(_LineIDNight + 66);
			textLinesLoc[0+67] = LocalizationSystem.Instance.GetText(_LineIDNight + 67);
			textLinesLoc[0+68] = LocalizationSystem.Instance.GetText(_LineIDNight + 68);
		} else {

			// DAY //
			textLinesLoc[0+0] = LocalizationSystem.Instance.GetText(_LineID + 0);
			// The day set fills only indices 0 to 52, each from the day prefix plus its index.
			textLinesLoc[0+1] = LocalizationSystem.Instance.GetText(_LineID + 1);
			textLinesLoc[0+2] = LocalizationSystem.Instance.GetText(_LineID + 2);
			textLinesLoc[0+3] = LocalizationSystem.Instance.GetText(_LineID + 3);
			textLinesLoc[0+4] = LocalizationSystem.Instance.GetText(_LineID + 4);
			textLinesLoc[0+5] = LocalizationSystem.Instance.GetText(_LineID + 5);
			textLinesLoc[0+6] = LocalizationSystem.Instance.GetText(_LineID + 6);
			textLinesLoc[0+7] = LocalizationSystem.Instance.GetText(_LineID + 7);
			textLinesLoc[0+8] = LocalizationSystem.Instance.GetText(_LineID + 8);
			textLinesLoc[0+9] = LocalizationSystem.Instance.GetText(_LineID + 9);
			textLinesLoc[0+10] = LocalizationSystem.Instance.GetText(_LineID + 10);
			textLinesLoc[0+11] = LocalizationSystem.Instance.GetText(_LineID + 11);
			textLinesLoc[0+12] = LocalizationSystem.Instance.GetText(_LineID + 12);
			textLinesLoc[0+13] = LocalizationSystem.Instance.GetText(_LineID + 13);
			textLinesLoc[0+14] = LocalizationSystem.Instance.GetText(_LineID + 14);
			textLinesLoc[0+15] = LocalizationSystem.Instance.GetText(_LineID + 15);
			textLinesLoc[0+16] = LocalizationSystem.Instance.GetText(_LineID + 16);
			textLinesLoc[0+17] = LocalizationSystem.Instance.GetText(_LineID + 17);
			textLinesLoc[0+18] = LocalizationSystem.Instance.GetText(_LineID + 18);
			textLinesLoc[0+19] = LocalizationSystem.Instance.GetText(_LineID + 19);
			textLinesLoc[0+20] = LocalizationSystem.Instance.GetText(_LineID + 20);
			textLinesLoc[0+21] = LocalizationSystem.Instance.GetText(_LineID + 21);
			textLinesLoc[0+22] = LocalizationSystem.Instance.GetText(_LineID + 22);
			textLinesLoc[0+23] = LocalizationSystem.Instance.GetText(_LineID + 23);
			textLinesLoc[0+24] = LocalizationSystem.Instance.GetText(_LineID + 24);
			textLinesLoc[0+25] = LocalizationSystem.Instance.GetText(_LineID + 25);
			textLinesLoc[0+26] = LocalizationSystem.Instance.GetText(_LineID + 26);
			textLinesLoc[0+27] = LocalizationSystem.Instance.GetText(_LineID + 27);
			textLinesLoc[0+28] = LocalizationSystem.Instance.GetText(_LineID + 28);
			textLinesLoc[0+29] = LocalizationSystem.Instance.GetText(_LineID + 29);
			textLinesLoc[0+30] = LocalizationSystem.Instance.GetText(_LineID + 30);
			textLinesLoc[0+31] = LocalizationSystem.Instance.GetText(_LineID + 31);
			textLinesLoc[0+32] = LocalizationSystem.Instance.GetText(_LineID + 32);
			textLinesLoc[0+33] = LocalizationSystem.Instance.GetText(_LineID + 33);
			textLinesLoc[0+34] = LocalizationSystem.Instance.GetText(_LineID + 34);
			textLinesLoc[0+35] = LocalizationSystem.Instance.GetText(_LineID + 35);
			textLinesLoc[0+36] = LocalizationSystem.Instance.GetText(_LineID + 36);
			textLinesLoc[0+37] = LocalizationSystem.Instance.GetText(_LineID + 37);
			textLinesLoc[0+38] = LocalizationSystem.Instance.GetText(_LineID + 38);
			textLinesLoc[0+39] = LocalizationSystem.Instance.GetText(_LineID + 39);
			textLinesLoc[0+40] = LocalizationSystem.Instance.GetText(_LineID + 40);
			textLinesLoc[0+41] = LocalizationSystem.Instance.GetText(_LineID + 41);
			textLinesLoc[0+42] = LocalizationSystem.Instance.GetText(_LineID + 42);
			textLinesLoc[0+43] = LocalizationSystem.Instance.GetText(_LineID + 43);
			textLinesLoc[0+44] = LocalizationSystem.Instance.GetText(_LineID + 44);
			textLinesLoc[0+45] = LocalizationSystem.Instance.GetText(_LineID + 45);
			textLinesLoc[0+46] = LocalizationSystem.Instance.GetText(_LineID + 46);
			textLinesLoc[0+47] = LocalizationSystem.Instance.GetText(_LineID + 47);
			textLinesLoc[0+48] = LocalizationSystem.Instance.GetText(_LineID + 48);
			textLinesLoc[0+49] = LocalizationSystem.Instance.GetText(_LineID + 49);
			textLinesLoc[0+50] = LocalizationSystem.Instance.GetText(_LineID + 50);
			textLinesLoc[0+51] = LocalizationSystem.Instance.GetText(_LineID + 51);
			textLinesLoc[0+52] = LocalizationSystem.Instance.GetText(_LineID + 52);
		}

		// On a new day Ted's wake-up line opens and interaction is locked until the dialogue ends.
		// The previous day's drunk state is cleared here, before the blur check below reads it.
		if (TimeManager.NewDay) {
			AllowInteraction = false;
			TedWakeUp ();
			StartOfNewDay = true;
			StatManager.TedDrunk = false;
            LOCATION_MANAGER.InTedsRoom();
        }

        if (TimeManager.NewDay == false)
        {
            // On an ordinary visit after the main quest has started, Ted's situational line opens
            // and he is moved 7 units to the left along x.
            if (CharacterDialogueManager.Task0_MainQuest_Started_Trigger == true)
            {
                AllowInteraction = false;
                TedDialogue();
                Ted.transform.Translate(-7, 0, 0);
            }
        }

        if (TimeManager.DaysPassedStat == 0)
        {
            if (CharacterDialogueManager.Task0_MainQuest_Started_Trigger == false)
            {
                Chapter0();
                TED_CONTROL.Ted_IdleUnhappy();
         
            }
        }

        // The drunk blur can turn on only for loads that are not a new day, because the new-day
        // branch above has already cleared TedDrunk.
        if (StatManager.TedDrunk == true) {
		Camera.GetComponent<UnityStandardAssets.ImageEffects.MotionBlurDrunk>().enabled = true;
		}

		LOCATION_MANAGER.InTheosRoom = true;
		// NewDay is cleared only after Awake and the checks above have read it. Later loads of
		// this room therefore skip the new-day steps unless something sets the flag again.
		TimeManager.NewDay = false;

		// Starts typing whatever line TedsRoomLine holds after the branches above. The opening
		// methods those branches call also start typing, through SkipToNextText.
		StartCoroutine (AnimateText ());

	}

	void Awake()
	{
        // Subscribing to a static event keeps a reference to this component. OnDestroy removes it,
        // so a language change after the room unloads does not call into a destroyed object.
        LocalizationSystem.OnLanguageChanged += RefreshLanguage;

        AllowInteraction = true;
		// Seventy slots cover the night indices 0 to 68. The array must exist before Start fills
		// it, which the Awake-then-Start order guarantees.
		textLinesLoc = new string[(68+2)];

		AllowDialogueDropOff = false;

        // Taken from the HUD singleton; Update uses it to select the Yes button when the cursor is
        // hidden.
        eventSystem = WI_HUD.Instance.EventSystem;

        GameObject _LocMan = GameObject.Find("LocationManager");
        LOCATION_MANAGER = _LocMan.GetComponent<LocationManager>();

        GameObject _TimeDisplay = GameObject.Find("TIME DISPLAY");
        TIME_DISPLAY_MANAGER = _TimeDisplay.GetComponent<TimeDisplayManager>();

        DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();
        SceneFadeAni = SceneTransition.GetComponent<Animator>();
        LeaveDisplayAni = LeaveDisplay.GetComponent<Animator>();

		// The first typing source comes from this object and is set quiet; the other two keep
		// their own volumes.
		typing = GetComponent<AudioSource>();
		typing.volume = 0.08f;

		typing2 = Typing2.GetComponent<AudioSource>();
		typing3 = Typing3.GetComponent<AudioSource>();

		timer = 0f;
		// -1 means no line has been chosen yet; Start's opening methods replace it.
		TedsRoomLine = -1;
		ClearTimer = true;

        buttonGuideOnScreen = false;

		// Because ClearTimer was just set true, this Clear runs in full at load. It sends the
		// drop-off trigger unless LeaveRoom is set, enables the exit and wardrobe buttons, and
		// pops in the leave display. Start locks the wardrobe again afterwards, and the -1 line
		// does not start the button timer.
		Clear();

        if (TimeManager.NewDay)
        {
			// New-day setup runs in Awake so the hour is already 7 or 8 am when Start picks the
			// line set: 7 with the alarm clock, whose sound object is found by name and played,
			// and 8 without it.
			if (RennovationManager.AlarmClockBought == true) { // check if alarm clock is bought
				TimeManager.timeCounter = 7;
                GameObject alarmSound = GameObject.Find("WakeUpAlarm");
                alarmSound.GetComponent<AudioSource>().Play();
            } else
            {
				TimeManager.timeCounter = 8;
			}
            TimeManager.amPm = "am";
			// All three day counters advance by one, the sleeping and boot-up flags reset, and
			// stress drops by 25.
			TimeManager.DayCounter += 1;
			TimeManager.DaysPassedStat += 1;

			TimeManager.DateCounter += 1;
			TimeManager.Sleeping = false;
			TimeManager.BootUpAnimationHasPlayed = false;
            StatManager.stress -= 25f;

            StatManager.SentHomeFromWork = false;

            // Refreshed after the hour and counters change, so the display shows the new morning.
            TIME_DISPLAY_MANAGER.UpdateTimeDisplay();

            // From the first new day after scene 9, the final dialogue is allowed.
            if (StatManager.Scene9Played == true) {
				CharacterDialogueManager.AllowFinalDialogue = true;
			}

			StartOfNewDay = true;

            // Each new day sets the main task title and description keys; day 1 also sets the hint
            // number to 7.
            if (TimeManager.DaysPassedStat == 1) {
                TaskManager.MainTaskTitle = "Task_Title_Cortex";
                TaskManager.MainTaskDescription = "Task_Title_Cortex";
                StatManager.HintNumber = 7;
            }

            if (TimeManager.DaysPassedStat >= 2) {
                TaskManager.MainTaskTitle = "Task_Title_Cortex";
                TaskManager.MainTaskDescription = "Task_Title_Cortex";
            }

            if (StatManager.Scene8Played == true && StatManager.Scene9Played == false)
            {
                TaskManager.MainTaskTitle = "Task_Title_Cortex";
                TaskManager.MainTaskDescription = "Task_Title_Cortex";
            }
        }

    }

    private void OnDestroy()
    {
        LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
    }

    // Update is called once per frame
    void Update() {

		// Counts 0.2 seconds after a conversation opens, then lets Clear act again.
		if (isTiming) {
			TimerForClear += Time.deltaTime;
			if (TimerForClear >= 0.2f) {
				TimerForClear = 0;
				isTiming = false;
				ClearTimer = true;
			}
		}

        if (isButtonTiming)
        {
            buttonTimer += Time.deltaTime;
            // Half a second after Clear starts this timer, the bed, wardrobe and exit buttons and
            // interaction come back if interaction was locked.
            if (buttonTimer >= 0.5f && AllowInteraction == false)
            {
                BedButton.interactable = true;
                WardrobeButton.interactable = true;
                exitButton.interactable = true;
                AllowInteraction = true;
            }

            // At 3.5 seconds, with the wardrobe closed and interaction allowed, the guide fades in
            // when the cursor is hidden and the timer stops. If those conditions are not met, it
            // keeps counting and checks again on the next frame.
            if (buttonTimer >= 3.5f && WardrobeManager.WardrobeActive == false && AllowInteraction == true)
            {
                if (OptionManager.CursorVisible == false)
                {
                    ButtonGuideAni.SetTrigger("FadeIn");
                    buttonGuideOnScreen = true;
                }
                isButtonTiming = false;
                buttonTimer = 0;
            }
        }

        if (isSleepTiming)
        {
            sleepTimer -= Time.deltaTime;
        }

        // The exit sequence lasts 2 seconds while the scene fades. The music source, found by name
        // each frame, loses 0.3 volume per second, so about 0.6 by the time the load happens.
        if (isExitTiming) {
			exitTimer += Time.deltaTime;

			GameObject musicFadeOutPlayer = GameObject.Find("Music");
			AudioSource FadeOut = musicFadeOutPlayer.GetComponent<AudioSource>();
			FadeOut.volume -= 0.3f * Time.deltaTime;

			// After 2 seconds, _Once makes sure a single load is requested. When leaving rather
			// than going to bed, the location flags are cleared and the next scene is chosen: the
			// repaired memory bank scene the first time the server room is ready, otherwise the
			// left hemisphere bottom.
			if (exitTimer >= 2f && _Once) {
				if (WaitingForBed == false) {
					isExitTiming = false;
					LOCATION_MANAGER.InTheosRoom = false;
					LOCATION_MANAGER.InLeftHemisphereBottom = false;
					LOCATION_MANAGER.InLeftHemBottomFromLowerAtrium = false;
					LOCATION_MANAGER.InLowerAtriumFromRight = false;
					LeaveRoom = false;
					if (RennovationManager.ServerRoomReady == true && RennovationManager.ServerRoomScenePlayed == false && fastTravel == false) {
						_Once = false;
						MonoSingleton<HS_SceneManager>.Instance.LoadScene("5a_MemoryBankRepaired");
						LOCATION_MANAGER.InLeftHemisphereBottomFromTedsRoom = true;
						RennovationManager.ServerRoomScenePlayed = true;
					} else if (fastTravel == false) {
						_Once = false;
						MonoSingleton<HS_SceneManager>.Instance.LoadScene("6_LeftHemisphereBottom");
						LOCATION_MANAGER.InLeftHemisphereBottomFromTedsRoom = true;
					}

					// Fast travel follows the same first-time rule for the repaired memory bank
					// but otherwise goes to the bridge. It then resets fastTravel and sets the
					// control-room flag for the arriving scene.
					if (fastTravel == true) {
                        if (RennovationManager.ServerRoomReady == true && RennovationManager.ServerRoomScenePlayed == false)
                        {
                            _Once = false;
                            MonoSingleton<HS_SceneManager>.Instance.LoadScene("5a_MemoryBankRepaired");
                            RennovationManager.ServerRoomScenePlayed = true;
                        }
                        else
                        {
                            _Once = false;
                            MonoSingleton<HS_SceneManager>.Instance.LoadScene("6_Bridge");
                        }
						fastTravel = false;
						LocationManager.FastTravelControlRoom = true;
					}
				} 

				// Going to bed loads the new-day transition scene instead, and WaitingForBed is
				// cleared before the load.
				if (WaitingForBed == true) {
					isExitTiming = false;
					WaitingForBed = false;
					_Once = false;
					MonoSingleton<HS_SceneManager>.Instance.LoadScene("7_NewDayTransition");
				}
			}
		}

        #region TEXT TIMING

        // The line timer runs every frame; the checks below push it to 21 as soon as the whole
        // line is on screen.
        timer += Time.deltaTime;

        // At hour 5, the first finished line makes the dialogue closable and marks input as
        // required; WaitForBed_Trigger stops this from repeating.
        if (DialogueLoc.text == textLinesLoc[0+currentLine] && TimeManager.timeCounter == 5 && WaitForBed_Trigger == false)
        {
            AllowTalkingAnimation = false;
            playerInputRequired = true;
            timer = 21;
            AllowDialogueDropOff = true;
            WaitForBed_Trigger = true;
        }

        // Text equal to the full line means typing has finished or was skipped, and everything in
        // this block reacts to that moment, every frame it stays true.
        if (DialogueLoc.text == textLinesLoc[0+currentLine])
        {
            if (WaitingForAnswer == false && arrowTrigger == false)
            {
                // The arrow prefab is created under NextTransform, and arrowTrigger limits it to
                // one per line.
                GameObject NA1 = (GameObject)Instantiate(NextArrow1);
                NA1.transform.parent = NextTransform.transform;
                NA1.transform.localPosition = NextTransform.position;
                arrowTrigger = true; // make only appear once
            }

            // A line with no pending question and no long conversation becomes closable by the
            // next press.
            if (WaitingForAnswer == false && allowLongerConvo == false)
            {
                AllowTalkingAnimation = false;
                AllowDialogueDropOff = true;
                playerInputRequired = false;
            }

            if (WaitingForAnswer == true && allowLongerConvo == false)
            {
                playerInputRequired = true;
                AllowTalkingAnimation = false;
            }

            if (TedsRoomLine == 45 || TedsRoomLine == 49)
            {
                if (TimeManager.DaysPassedStat == 0 && TimeManager.timeCounter == 14) {
                    allowLongerConvo = false;
                    AllowTalkingAnimation = false;
                    AllowDialogueDropOff = true;
                    playerInputRequired = false;
                }
            }

            // These five lines end long conversations at 12 or from 21 to 24; at any other hour
            // the conversation continues past them.
            if (TedsRoomLine == 27 || TedsRoomLine == 43 || TedsRoomLine == 52 || TedsRoomLine == 63 || TedsRoomLine == 68)
            {
                if (allowLongerConvo == true)
                {
                    if (TimeManager.timeCounter == 12 || TimeManager.timeCounter == 21 || TimeManager.timeCounter == 22 || 
                        TimeManager.timeCounter == 23 || TimeManager.timeCounter == 24) {
                            allowLongerConvo = false;
                            AllowTalkingAnimation = false;
                            AllowDialogueDropOff = true;
                            playerInputRequired = false;
                        
                    }
                }
            }

            if (TedsRoomLine == 26 || TedsRoomLine == 36)
            {
                if (allowLongerConvo == true)
                {
                    if (TimeManager.timeCounter == 7 || TimeManager.timeCounter == 8)
                    {
                        if (TimeManager.DaysPassedStat != 0) {
                            allowLongerConvo = false;
                            AllowTalkingAnimation = false;
                            AllowDialogueDropOff = true;
                            playerInputRequired = false;
                        }
                    }
                }
            }

            if (currentLine == 23 || currentLine == 48)
            {
                if (animationTrigger == false)
                {
                   TED_CONTROL.Ted_Meditate();
                   animationTrigger = true;
                }
            }

            if (currentLine == 27 || currentLine == 52)
            {
               TED_CONTROL.Ted_Idle();
            }

            // These lines ask a yes/no question. The buttons are shown once per question, and when
            // the cursor is hidden the Yes button is selected so the submit input can confirm it
            // straight away.
            if (currentLine == 1 || currentLine == 2 || currentLine == 15 || currentLine == 29 || (currentLine == 49 && TimeManager.DaysPassedStat == 0))
            {
                if (navButtonTrigger == false)
                {
                    playerInputRequired = true;

                    YesNoButtons.SetActive(true);
                    navButtonTrigger = true;

                    if (OptionManager.CursorVisible == false)
                    {
                        eventSystem.SetSelectedGameObject(YesButtonObject);
                    }
                }
            }

            // Forcing 21 routes the next press to the advance or close path below instead of the
            // skip path.
            timer = 21;
        }
        #endregion TEXT TIMING


        // Presses are ignored while the HUD menu or the task screen is open.
        if (WI_HUD.Instance.MenuActive == false && TaskDisplayManager.taskScreenActive == false)
        {
            //+++++++++++NEXT TEXT+++++++++++//

            if (HS_InputSystem.Submit.WasPressed || Input.GetMouseButtonDown(0) || Input.GetKeyDown (KeyCode.RightArrow))
            {
                // A press during typing shows the whole line at once through SkipToEnd; on the
                // next frame Update sees the full text and raises timer to 21.
                if (timer < 20)
                {
                    SkipToEnd();
                }
            }

            if (HS_InputSystem.Submit.WasPressed || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow))
            {
                // In a long conversation, a press on a finished line moves to the next index, for
                // example from 39 to 40 in chapter 0, until an end line clears allowLongerConvo.
                // Resetting timer to 0 stops the close check below from firing on the same press.
                if (timer >= 20.1f && allowLongerConvo == true)
                {
                    TedsRoomLine++;
                    timer = 0;
                    currentlyDisplayingText += 1;

                    DialogueBoxAni.SetTrigger("NextClicked");

                    SkipToNextText();

                    arrowTrigger = false;
                }
            }

            if (HS_InputSystem.Submit.WasPressed || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow))
            {
                if (AllowDialogueDropOff == true)
                {
                    // The dialogue closes only when it has been made closable, the line is done,
                    // and no question, bed choice or long conversation is pending.
                    if (timer >= 21 && WaitingForAnswer == false && WaitingForBed == false && allowLongerConvo == false)
                    {
                        Clear();
                    }
                }
            }


            // Cancel acts as the explore button when no question is pending and the exit button is
            // enabled. It also hides the guide, stops the button timer and, when the cursor is
            // hidden, tells the leave display its button was pressed.
            if (HS_InputSystem.Cancel.WasPressed && WaitingForAnswer == false && exitButton.interactable == true)
            {
                if (WardrobeManager.WardrobeActive == false)
                {
                    if (TaskDisplayManager.taskScreenActive == true)
                    {
                        return;
                    }
                    ExploreClicked();
                    ButtonGuideAni.SetTrigger("FadeOut");

                    isButtonTiming = false;
                    buttonTimer = 0;

                    if (buttonGuideOnScreen == true)
                    {
                        ButtonGuideAni.SetTrigger("FadeOut");
                        buttonGuideOnScreen = false;
                    }

                    if (OptionManager.CursorVisible == false)
			        {
                        LEAVE_ROOM.LeaveButtonPressed();
                    }
            }
            }
            
            // Apply acts as the bed button when no question is pending and the wardrobe is closed,
            // and it cancels the guide the same way.
            if (HS_InputSystem.Apply.WasPressed && WaitingForAnswer == false)
            {
                if (WardrobeManager.WardrobeActive == false)
                {
                    if (TaskDisplayManager.taskScreenActive == true)
                    {
                        return;
                    }
                    GoToBed();
                    ButtonGuideAni.SetTrigger("FadeOut");
                    isButtonTiming = false;
                    buttonTimer = 0;

                    if (buttonGuideOnScreen == true)
                    {
                        ButtonGuideAni.SetTrigger("FadeOut");
                        buttonGuideOnScreen = false;
                    }
                    else
                    {
                        isButtonTiming = false;
                        buttonTimer = 0;
                    }
                }
            }

            // Any of these three inputs hides the guide if it is shown; otherwise it stops the
            // guide timer so the guide will not appear.
            if (HS_InputSystem.Restore.WasPressed || HS_InputSystem.Apply.WasPressed || HS_InputSystem.Cancel.WasPressed)
            {
                if (buttonGuideOnScreen == true)
                {
                    ButtonGuideAni.SetTrigger("FadeOut");
                    buttonGuideOnScreen = false;
                }
                else
                {
                    isButtonTiming = false;
                    buttonTimer = 0;
                }
            }

            // The early return leaves TedHeadScratch true; every other path through this block
            // sets it false.
            if (currentLine == 40 || (currentLine == 23 && StatManager.Scene8Played == true))
            {
                if (AllowTalkingAnimation == false)
                {
                    TedHeadScratch = true;
                    return;
                }
            }
            TedHeadScratch = false;
        }

    }

	/// <summary>
	/// Stops the typewriter and puts the whole of currentLine on screen, which Update then treats
	/// as a finished line. Stopping all coroutines ends every coroutine this component started, not
	/// only the typing.
	/// </summary>
	public void SkipToEnd()
	{
		StopAllCoroutines();
		AllowTalkingAnimation = false;
		DialogueLoc.text = textLinesLoc [currentLine];
	}

	/// <summary>
	/// Copies TedsRoomLine into currentLine, stops the current typing and restarts AnimateText for
	/// the new line, so callers set TedsRoomLine, and usually timer, first. The two display
	/// counters wrap to 0 only after they pass their array lengths.
	/// </summary>
	public void SkipToNextText()
	{
		currentLine = TedsRoomLine;
		StopAllCoroutines();
		if (currentlyDisplayingText > textLinesLoc.Length)
		{
			currentlyDisplayingText = 0;
		}

		if (currentlyDisplayingBranchText > BranchingResponses.Length)
		{
			currentlyDisplayingBranchText = 0;
		}

		StartCoroutine(AnimateText());
	}

	/// <summary>
	/// Shows prefixes of the line from empty to full, adding one character per step, so a
	/// 3-character line takes 4 steps and ends on the full text. Each step plays one of the three
	/// typing clips at random (the integer Range excludes 3) and then waits the text speed from the
	/// saved options. Update notices completion as soon as the text matches.
	/// </summary>
	IEnumerator AnimateText()
    {
        for (int i = 0; i < (textLinesLoc[TedsRoomLine].Length + 1); i++)
        {
            DialogueLoc.text = textLinesLoc[TedsRoomLine].Substring(0, i);

			int typingSFX = UnityEngine.Random.Range(0, 3);

			if (typingSFX == 0) {typing.PlayOneShot(typeClip1);}
			if (typingSFX == 1) {typing2.PlayOneShot(typeClip2);}
			if (typingSFX == 2) {typing3.PlayOneShot(typeClip3);}

            yield return new WaitForSeconds(SaveLoad.saveload.Options.textSpeed);
            AllowTalkingAnimation = true;
        }

    }

    /// <summary>
    /// Runs when the localization event fires. It reloads the line set, choosing day or night again
    /// from the current hour, and then SkipToEnd shows the current line in full in the new language
    /// instead of retyping it.
    /// </summary>
    public void RefreshLanguage(string languageId)
    {
        if (TimeManager.timeCounter >= 21 && TimeManager.amPm == "pm" || TimeManager.timeCounter <= 5 && TimeManager.amPm == "am")
        {
            textLinesLoc[0 + 0] = LocalizationSystem.Instance.GetText(_LineIDNight + 0);
            textLinesLoc[0 + 1] = LocalizationSystem.Instance.GetText(_LineIDNight + 1);
            textLinesLoc[0 + 2] = LocalizationSystem.Instance.GetText(_LineIDNight + 2);
            textLinesLoc[0 + 3] = LocalizationSystem.Instance.GetText(_LineIDNight + 3);
            textLinesLoc[0 + 4] = LocalizationSystem.Instance.GetText(_LineIDNight + 4);
            textLinesLoc[0 + 5] = LocalizationSystem.Instance.GetText(_LineIDNight + 5);
            textLinesLoc[0 + 6] = LocalizationSystem.Instance.GetText(_LineIDNight + 6);
            textLinesLoc[0 + 7] = LocalizationSystem.Instance.GetText(_LineIDNight + 7);
            textLinesLoc[0 + 8] = LocalizationSystem.Instance.GetText(_LineIDNight + 8);
            textLinesLoc[0 + 9] = LocalizationSystem.Instance.GetText(_LineIDNight + 9);
            textLinesLoc[0 + 10] = LocalizationSystem.Instance.GetText(_LineIDNight + 10);
            textLinesLoc[0 + 11] = LocalizationSystem.Instance.GetText(_LineIDNight + 11);
            textLinesLoc[0 + 12] = LocalizationSystem.Instance.GetText(_LineIDNight + 12);
            textLinesLoc[0 + 13] = LocalizationSystem.Instance.GetText(_LineIDNight + 13);
            textLinesLoc[0 + 14] = LocalizationSystem.Instance.GetText(_LineIDNight + 14);
            textLinesLoc[0 + 15] = LocalizationSystem.Instance.GetText(_LineIDNight + 15);
            textLinesLoc[0 + 16] = LocalizationSystem.Instance.GetText(_LineIDNight + 16);
            textLinesLoc[0 + 17] = LocalizationSystem.Instance.GetText(_LineIDNight + 17);
            textLinesLoc[0 + 18] = LocalizationSystem.Instance.GetText(_LineIDNight + 18);
            textLinesLoc[0 + 19] = LocalizationSystem.Instance.GetText(_LineIDNight + 19);
            textLinesLoc[0 + 20] = LocalizationSystem.Instance.GetText(_LineIDNight + 20);
            textLinesLoc[0 + 21] = LocalizationSystem.Instance.GetText(_LineIDNight + 21);
            textLinesLoc[0 + 22] = LocalizationSystem.Instance.GetText(_LineIDNight + 22);
            textLinesLoc[0 + 23] = LocalizationSystem.Instance.GetText(_LineIDNight + 23);
            textLinesLoc[0 + 24] = LocalizationSystem.Instance.GetText(_LineIDNight + 24);
            textLinesLoc[0 + 25] = LocalizationSystem.Instance.GetText(_LineIDNight + 25);
            textLinesLoc[0 + 26] = LocalizationSystem.Instance.GetText(_LineIDNight + 26);
            textLinesLoc[0 + 27] = LocalizationSystem.Instance.GetText(_LineIDNight + 27);
            textLinesLoc[0 + 28] = LocalizationSystem.Instance.GetText(_LineIDNight + 28);
            textLinesLoc[0 + 29] = LocalizationSystem.Instance.GetText(_LineIDNight + 29);
            textLinesLoc[0 + 30] = LocalizationSystem.Instance.GetText(_LineIDNight + 30);
            textLinesLoc[0 + 31] = LocalizationSystem.Instance.GetText(_LineIDNight + 31);
            textLinesLoc[0 + 32] = LocalizationSystem.Instance.GetText(_LineIDNight + 32);
            textLinesLoc[0 + 33] = LocalizationSystem.Instance.GetText(_LineIDNight + 33);
            textLinesLoc[0 + 34] = LocalizationSystem.Instance.GetText(_LineIDNight + 34);
            textLinesLoc[0 + 35] = LocalizationSystem.Instance.GetText(_LineIDNight + 35);
            textLinesLoc[0 + 36] = LocalizationSystem.Instance.GetText(_LineIDNight + 36);
            textLinesLoc[0 + 37] = LocalizationSystem.Instance.GetText(_LineIDNight + 37);
            textLinesLoc[0 + 38] = LocalizationSystem.Instance.GetText(_LineIDNight + 38);
            textLinesLoc[0 + 39] = LocalizationSystem.Instance.GetText(_LineIDNight + 39);
            textLinesLoc[0 + 40] = LocalizationSystem.Instance.GetText(_LineIDNight + 40);
            textLinesLoc[0 + 41] = LocalizationSystem.Instance.GetText(_LineIDNight + 41);
            textLinesLoc[0 + 42] = LocalizationSystem.Instance.GetText(_LineIDNight + 42);
            textLinesLoc[0 + 43] = LocalizationSystem.Instance.GetText(_LineIDNight + 43);
            textLinesLoc[0 + 44] = LocalizationSystem.Instance.GetText(_LineIDNight + 44);
            textLinesLoc[0 + 45] = LocalizationSystem.Instance.GetText(_LineIDNight + 45);
            textLinesLoc[0 + 46] = LocalizationSystem.Instance.GetText(_LineIDNight + 46);
            textLinesLoc[0 + 47] = LocalizationSystem.Instance.GetText(_LineIDNight + 47);
            textLinesLoc[0 + 48] = LocalizationSystem.Instance.GetText(_LineIDNight + 48);
            textLinesLoc[0 + 49] = LocalizationSystem.Instance.GetText(_LineIDNight + 49);
            textLinesLoc[0 + 50] = LocalizationSystem.Instance.GetText(_LineIDNight + 50);
            textLinesLoc[0 + 51] = LocalizationSystem.Instance.GetText(_LineIDNight + 51);
            textLinesLoc[0 + 52] = LocalizationSystem.Instance.GetText(_LineIDNight + 52);
            textLinesLoc[0 + 53] = LocalizationSystem.Instance.GetText(_LineIDNight + 53);
            textLinesLoc[0 + 54] = LocalizationSystem.Instance.GetText(_LineIDNight + 54);
            textLinesLoc[0 + 55] = LocalizationSystem.Instance.GetText(_LineIDNight + 55);
            textLinesLoc[0 + 56] = LocalizationSystem.Instance.GetText(_LineIDNight + 56);
            textLinesLoc[0 + 57] = LocalizationSystem.Instance.GetText(_LineIDNight + 57);
            textLinesLoc[0 + 58] = LocalizationSystem.Instance.GetText(_LineIDNight + 58);
            textLinesLoc[0 + 59] = LocalizationSystem.Instance.GetText(_LineIDNight + 59);
            textLinesLoc[0 + 60] = LocalizationSystem.Instance.GetText(_LineIDNight + 60);
            textLinesLoc[0 + 61] = LocalizationSystem.Instance.GetText(_LineIDNight + 61);
            textLinesLoc[0 + 62] = LocalizationSystem.Instance.GetText(_LineIDNight + 62);
            textLinesLoc[0 + 63] = LocalizationSystem.Instance.GetText(_LineIDNight + 63);
            textLinesLoc[0 + 64] = LocalizationSystem.Instance.GetText(_LineIDNight + 64);
            textLinesLoc[0 + 65] = LocalizationSystem.Instance.GetText(_LineIDNight + 65);
            textLinesLoc[0 + 66] = LocalizationSystem.Instance.GetText(_LineIDNight + 66);
            textLinesLoc[0 + 67] = LocalizationSystem.Instance.GetText(_LineIDNight + 67);
            textLinesLoc[0 + 68] = LocalizationSystem.Instance.GetText(_LineIDNight + 68);
        }
        else
        {

            // DAY //
            textLinesLoc[0 + 0] = LocalizationSystem.Instance.GetText(_LineID + 0);
            textLinesLoc[0 + 1] = LocalizationSystem.Instance.GetText(_LineID + 1);
            textLinesLoc[0 + 2] = LocalizationSystem.Instance.GetText(_LineID + 2);
            textLinesLoc[0 + 3] = LocalizationSystem.Instance.GetText(_LineID + 3);
            textLinesLoc[0 + 4] = LocalizationSystem.Instance.GetText(_LineID + 4);
            textLinesLoc[0 + 5] = LocalizationSystem.Instance.GetText(_LineID + 5);
            textLinesLoc[0 + 6] = LocalizationSystem.Instance.GetText(_LineID + 6);
            textLinesLoc[0 + 7] = LocalizationSystem.Instance.GetText(_LineID + 7);
            textLinesLoc[0 + 8] = LocalizationSystem.Instance.GetText(_LineID + 8);
            textLinesLoc[0 + 9] = LocalizationSystem.Instance.GetText(_LineID + 9);
            textLinesLoc[0 + 10] = LocalizationSystem.Instance.GetText(_LineID + 10);
            textLinesLoc[0 + 11] = LocalizationSystem.Instance.GetText(_LineID + 11);
            textLinesLoc[0 + 12] = LocalizationSystem.Instance.GetText(_LineID + 12);
            textLinesLoc[0 + 13] = LocalizationSystem.Instance.GetText(_LineID + 13);
            textLinesLoc[0 + 14] = LocalizationSystem.Instance.GetText(_LineID + 14);
            textLinesLoc[0 + 15] = LocalizationSystem.Instance.GetText(_LineID + 15);
            textLinesLoc[0 + 16] = LocalizationSystem.Instance.GetText(_LineID + 16);
            textLinesLoc[0 + 17] = LocalizationSystem.Instance.GetText(_LineID + 17);
            textLinesLoc[0 + 18] = LocalizationSystem.Instance.GetText(_LineID + 18);
            textLinesLoc[0 + 19] = LocalizationSystem.Instance.GetText(_LineID + 19);
            textLinesLoc[0 + 20] = LocalizationSystem.Instance.GetText(_LineID + 20);
            textLinesLoc[0 + 21] = LocalizationSystem.Instance.GetText(_LineID + 21);
            textLinesLoc[0 + 22] = LocalizationSystem.Instance.GetText(_LineID + 22);
            textLinesLoc[0 + 23] = LocalizationSystem.Instance.GetText(_LineID + 23);
            textLinesLoc[0 + 24] = LocalizationSystem.Instance.GetText(_LineID + 24);
            textLinesLoc[0 + 25] = LocalizationSystem.Instance.GetText(_LineID + 25);
            textLinesLoc[0 + 26] = LocalizationSystem.Instance.GetText(_LineID + 26);
            textLinesLoc[0 + 27] = LocalizationSystem.Instance.GetText(_LineID + 27);
            textLinesLoc[0 + 28] = LocalizationSystem.Instance.GetText(_LineID + 28);
            textLinesLoc[0 + 29] = LocalizationSystem.Instance.GetText(_LineID + 29);
            textLinesLoc[0 + 30] = LocalizationSystem.Instance.GetText(_LineID + 30);
            textLinesLoc[0 + 31] = LocalizationSystem.Instance.GetText(_LineID + 31);
            textLinesLoc[0 + 32] = LocalizationSystem.Instance.GetText(_LineID + 32);
            textLinesLoc[0 + 33] = LocalizationSystem.Instance.GetText(_LineID + 33);
            textLinesLoc[0 + 34] = LocalizationSystem.Instance.GetText(_LineID + 34);
            textLinesLoc[0 + 35] = LocalizationSystem.Instance.GetText(_LineID + 35);
            textLinesLoc[0 + 36] = LocalizationSystem.Instance.GetText(_LineID + 36);
            textLinesLoc[0 + 37] = LocalizationSystem.Instance.GetText(_LineID + 37);
            textLinesLoc[0 + 38] = LocalizationSystem.Instance.GetText(_LineID + 38);
            textLinesLoc[0 + 39] = LocalizationSystem.Instance.GetText(_LineID + 39);
            textLinesLoc[0 + 40] = LocalizationSystem.Instance.GetText(_LineID + 40);
            textLinesLoc[0 + 41] = LocalizationSystem.Instance.GetText(_LineID + 41);
            textLinesLoc[0 + 42] = LocalizationSystem.Instance.GetText(_LineID + 42);
            textLinesLoc[0 + 43] = LocalizationSystem.Instance.GetText(_LineID + 43);
            textLinesLoc[0 + 44] = LocalizationSystem.Instance.GetText(_LineID + 44);
            textLinesLoc[0 + 45] = LocalizationSystem.Instance.GetText(_LineID + 45);
            textLinesLoc[0 + 46] = LocalizationSystem.Instance.GetText(_LineID + 46);
            textLinesLoc[0 + 47] = LocalizationSystem.Instance.GetText(_LineID + 47);
            textLinesLoc[0 + 48] = LocalizationSystem.Instance.GetText(_LineID + 48);
            textLinesLoc[0 + 49] = LocalizationSystem.Instance.GetText(_LineID + 49);
            textLinesLoc[0 + 50] = LocalizationSystem.Instance.GetText(_LineID + 50);
            textLinesLoc[0 + 51] = LocalizationSystem.Instance.GetText(_LineID + 51);
            textLinesLoc[0 + 52] = LocalizationSystem.Instance.GetText(_LineID + 52);
        }

        SkipToEnd();
    }

    public void Chapter0()
    {
        TedsRoomLine = 39;
        allowLongerConvo = true;

        DialogueBoxes.SetActive(true);
        DialogueBoxAni.SetTrigger("DropIn");

        LeaveDisplay.SetActive(false);
        LeaveDisplayOnScreen = false;

        timer = 0;
        SkipToNextText();
        WaitingForAnswer = false;
        AllowDialogueDropOff = false;

        BedButton.interactable = false;
        WardrobeButton.interactable = false;
        AllowInteraction = false;

        ClearTimer = false;
        isTiming = true;
    }

    /// <summary>
    /// Chooses Ted's line for an ordinary visit. The checks run in order and each match overwrites
    /// TedsRoomLine, so the last matching check wins. Each monologue flag is set when its line is
    /// chosen, so each one-off monologue plays once.
    /// </summary>
    public void TedDialogue()
	{
		if (TimeManager.DaysPassedStat >= 1 || CharacterDialogueManager.EndOfDay1_Monologue == true) { // POST WORK DIALOGUE
			TedsRoomLine = UnityEngine.Random.Range(11, 15);
            if (StatManager.TedDrunk == true)
            {
                TedsRoomLine = 16;
            }
        }

		if (TimeManager.timeCounter == 21 || TimeManager.timeCounter == 22 || TimeManager.timeCounter == 23 || TimeManager.timeCounter == 24) {
			if (TimeManager.DaysPassedStat == 0 && CharacterDialogueManager.EndOfDay1_Monologue == false) {
				TedsRoomLine = 21;
				allowLongerConvo = true;
				CharacterDialogueManager.EndOfDay1_Monologue = true;
			} 
		}

		if (TimeManager.timeCounter == 21 || TimeManager.timeCounter == 22 || TimeManager.timeCounter == 23 || TimeManager.timeCounter == 24) {
			if (TimeManager.DaysPassedStat == 1 && JobManager.MemoryBankVisited == true && CharacterDialogueManager.EndOfDay2_Monologue == false) {
				TedsRoomLine = 46;
				allowLongerConvo = true;
				exitButton.interactable = false;
				CharacterDialogueManager.EndOfDay2_Monologue = true;
			} 
		}

        if (TimeManager.timeCounter == 21 || TimeManager.timeCounter == 22 || TimeManager.timeCounter == 23 || TimeManager.timeCounter == 24) {
			if (StatManager.Memory4 == true && CharacterDialogueManager.SuperAverageJoeMonologue == false) {
				TedsRoomLine = 33;
				allowLongerConvo = true;
				CharacterDialogueManager.SuperAverageJoeMonologue = true;
			} 
		}

        if (TimeManager.timeCounter == 21 || TimeManager.timeCounter == 22 || TimeManager.timeCounter == 23 || TimeManager.timeCounter == 24) {
			if (StatManager.Memory13 == true && CharacterDialogueManager.FightWithJackMonologue == false) {
				TedsRoomLine = 55;
				allowLongerConvo = true;
				CharacterDialogueManager.FightWithJackMonologue = true;
			} 
		}

		if (TimeManager.timeCounter == 24 || TimeManager.timeCounter == 12) {
			if (StatManager.Scene9Played == true && CharacterDialogueManager.Scene9Monologue == false) {
				TedsRoomLine = 66;
				allowLongerConvo = true;
				CharacterDialogueManager.Scene9Monologue = true;
			} 
		}

        if (TimeManager.timeCounter < 21)
        {
            if (StatManager.SentHomeFromWork == true)
            {
                TedsRoomLine = 30;
            } else
            {
                TedsRoomLine = 0;
            }
           
        }

        // These are the same opening steps as in Chapter0: the box drops in, the leave display
        // hides, typing starts from timer 0, and the buttons stay locked until the conversation is
        // cleared.
        DialogueBoxes.SetActive(true);
		DialogueBoxAni.SetTrigger("DropIn");

		LeaveDisplay.SetActive(false);
        LeaveDisplayOnScreen = false;

        timer = 0;
		SkipToNextText();
		WaitingForAnswer = false;
		AllowDialogueDropOff = false;

		BedButton.interactable = false;
		WardrobeButton.interactable = false;
		AllowInteraction = false;

		ClearTimer = false;
		isTiming = true;
	}

	public void TedWakeUp()
	{
		DialogueBoxes.SetActive(true);

		if (TimeManager.DayOfTheWeek == "S U N D A Y ") {
			TedsRoomLine = 16;
		}
		else if (TimeManager.DaysPassedStat == 1) {
			TedsRoomLine = 8;
		}
		else {
			if (StatManager.Scene8Played == false) {
				TedsRoomLine = UnityEngine.Random.Range(9, 15);
			} else if (StatManager.Scene8Played == true && CharacterDialogueManager.Scene8RevealTrigger == true) {
				TedsRoomLine = 18;
			}
		}

		if (JobManager.t011_BlowOffSteamUpdated == true && JobManager.t011_NumberOfStaffSpokenTo >= 3 && JobManager.t011_BlowOffSteamUpdated2 == false) {
			TedsRoomLine = 32;
			allowLongerConvo = true;
		}

		if (StatManager.Scene8Played == true && CharacterDialogueManager.Scene8RevealTrigger == false) {
			TedsRoomLine = 20;
			CharacterDialogueManager.Scene8RevealTrigger = true;
			allowLongerConvo = true;
			TimeManager.timeCounter = 23;
		}

		// As in the other opening methods, the box drops in and typing starts with the room
		// buttons locked until Clear runs.
		DialogueBoxAni.SetTrigger("DropIn");

		LeaveDisplay.SetActive(false);
        LeaveDisplayOnScreen = false;

		timer = 0;
		SkipToNextText();
		BedButton.interactable = false;
		WardrobeButton.interactable = false;
		WaitingForAnswer = false;
		AllowDialogueDropOff = false;
		AllowInteraction = false;

		ClearTimer = false;
		isTiming = true;
	}

	public void ExploreClicked()
	{
		WaitingForAnswer = true;
		playerInputRequired = true;

        GameObject confirmSound = GameObject.Find("Confirm");
        confirmSound.GetComponent<AudioSource>().Play();

        if (TimeManager.DaysPassedStat == 0 && StatManager.tieOption == 0 && TimeManager.timeCounter == 14) {
            TedsRoomLine = 49;
        } else
        {
            TedsRoomLine = 2;
        }

		// ClearTimer becomes true at once here, so the 0.2-second delay used by the opening
		// methods does not apply.
		ClearTimer = true;

		DialogueBoxAni.SetTrigger("DropIn");
		
		timer = 0;
		SkipToNextText();

		exitButton.interactable = false;
		BedButton.interactable = false;
		WardrobeButton.interactable = false;

		AllowInteraction = false;

		navButtonTrigger = false;
    }

	/// <summary>
	/// Sleeping hours are 21 or later, or any hour while Ted is drunk; outside them Ted only
	/// answers with a line and no question.
	/// </summary>
	public void GoToBed()
	{
		// sleeping hours
		if (TimeManager.timeCounter >= 21 || StatManager.TedDrunk == true) {

            // Each blocking check below replaces the line and sets dontAllowSleep. They run in
            // order, so the last match decides the line; for example, unfinished recruitment gives
            // 6, but if scene 8 has played without scene 9 the line ends as 30.
            if (JobManager.t001_RecruitmentDrive_complete == false) {
                TedsRoomLine = 6;
                dontAllowSleep = true;

            }

            if (TimeManager.DayCounter == 2 && JobManager.MemoryBankVisited == false) {
				TedsRoomLine = 7;
				dontAllowSleep = true;
			} 

            if (StatManager.Scene4Played == true && StatManager.AllowMemory4 == true && StatManager.Memory4 == false) {
                TedsRoomLine = 8;
                dontAllowSleep = true;
            }

            if (StatManager.Scene6Played == true && StatManager.Memory13 == false) {
                TedsRoomLine = 8;
                dontAllowSleep = true;
            }

            if (StatManager.Scene6Played == true && CharacterDialogueManager.FindTeddyAfterScene6 == true && CharacterDialogueManager.FindTeddyAfterScene6Trigger2 == false) {
                TedsRoomLine = 9;
                dontAllowSleep = true;
            }

            if (StatManager.Scene8Played == true && StatManager.Scene9Played == false)   {
				TedsRoomLine = 30;
				dontAllowSleep = true;
			}

            if (StatManager.Scene9Played == true && CharacterDialogueManager.TeddyFoundAfterScene9 == false) {
                TedsRoomLine = 30;
                dontAllowSleep = true;
            }

            if (JobManager.t011_BlowOffSteamUpdated == true && JobManager.t011_NumberOfStaffSpokenTo <= 1 && StatManager.TedDrunk == true) {
                TedsRoomLine = 17;
                dontAllowSleep = true;
			}

            if (dontAllowSleep == false)
            {
                if (StatManager.TedDrunk == true)
                {
                    if (TimeManager.Sleeping == true)
                    {
                        TedsRoomLine = 15;
                    } else
                    {
                        TedsRoomLine = 29;
                    }
                }
                else { 
                    TedsRoomLine = 1;
                }
                WaitingForBed = true;
                playerInputRequired = true;
			}

            // The confirm sound plays only in sleeping hours; the object is found by name.
            GameObject confirmSound = GameObject.Find("Confirm");
            confirmSound.GetComponent<AudioSource>().Play();
        } else {

            if (TimeManager.DaysPassedStat == 0 && TimeManager.timeCounter == 14) {
                TedsRoomLine = 50;
                dontAllowSleep = true;
            }
            else
            {
                TedsRoomLine = 5;
            }
		}

		// These common steps drop the box in, lock the room buttons and start typing.
		// navButtonTrigger is cleared so Update can show the yes/no buttons for this question.
		ClearTimer = true;
		DialogueBoxAni.SetTrigger("DropIn");
		AllowInteraction = false;

		timer = 0;
		BedButton.interactable = false;
		WardrobeButton.interactable = false;
		SkipToNextText();

		exitButton.interactable = false;

		navButtonTrigger = false;
    }

	/// <summary>
	/// Closes the dialogue and restores the room, but only while ClearTimer is true. It then sets
	/// ClearTimer false, so a second call does nothing until something sets it again.
	/// </summary>
	public void Clear()
	{
		if (ClearTimer)
        {
            
			// For these lines the button timer in Update is started, which unlocks the room
			// buttons after 0.5 seconds and may show the guide at 3.5.
			if (TedsRoomLine == 0 || TedsRoomLine == 2 || TedsRoomLine == 4 || TedsRoomLine == 5 || TedsRoomLine == 7 || TedsRoomLine == 8 || TedsRoomLine == 9
				|| TedsRoomLine == 10 || TedsRoomLine == 11 || TedsRoomLine == 12 || TedsRoomLine == 13 || TedsRoomLine == 14
				|| TedsRoomLine == 15 || TedsRoomLine == 16 || TedsRoomLine == 17 || TedsRoomLine == 18 || TedsRoomLine == 30
				|| TedsRoomLine == 26 || TedsRoomLine == 27 || TedsRoomLine == 36 || TedsRoomLine == 43 || TedsRoomLine == 45
				|| TedsRoomLine == 52 || TedsRoomLine == 63 || TedsRoomLine == 68) {

				isButtonTiming = true;
			}
			// While LeaveRoom is set, the drop-off trigger is skipped.
			if (LeaveRoom == false) {
				DialogueBoxAni.SetTrigger("DropOff");
			}
			StopAllCoroutines();
			AllowDialogueDropOff = false;

			exitButton.interactable = true;

			ClearTimer = false;
			WaitingForAnswer = false;
			playerInputRequired = false;

			WardrobeButton.interactable = true;

			// The leave display pops in only if it is not already shown.
			if (LeaveDisplayOnScreen == false) {
				LeaveDisplay.SetActive(true);
				LeaveDisplayAni.SetTrigger("PopIn");
				LeaveDisplayOnScreen = true;
			}

			if (currentLine == 36 && JobManager.t011_BlowOffSteamUpdated2 == false) {
				if (TimeManager.timeCounter == 7 || TimeManager.timeCounter == 8) {
					JobManager.t011_BlowOffSteamUpdated2 = true;
				}
			}

			// Any line at 45 or above starts the main quest while its trigger flag is still false,
			// and restarts the button timer from 0.
			if (currentLine >= 45) {
				if (CharacterDialogueManager.Task0_MainQuest_Started_Trigger == false) {
					CharacterDialogueManager.Task0_MainQuest_Started = true;
				}

				if (LeaveDisplayOnScreen == false) {
					LeaveDisplayAni.SetTrigger("PopIn");
					exitButton.interactable = true;
					InteractWithTedButton.interactable = true;
					LeaveDisplayOnScreen = true;
				}

				buttonTimer = 0;
				isButtonTiming = true;
			}
		}
	}

    /// <summary>
    /// Confirms the pending question. A leave answer fades the scene, starts the 2-second exit
    /// timer, sets LeaveRoom and drops the box. A bed answer fades, starts the same timer, has Ted
    /// walk to bed and pops off the leave display. Update's exit branch then picks the scene based
    /// on WaitingForBed.
    /// </summary>
    public void YesClicked()
    {
        if (WaitingForAnswer) {
			SceneFadeAni.SetTrigger("FadeOut");
			WaitingForAnswer = false;
			isExitTiming = true;
			LeaveRoom = true; // use this to purge the dialogue when no in theos room loads again
			DialogueBoxAni.SetTrigger("DropOff");
        }

        if (WaitingForBed) {
			SceneFadeAni.SetTrigger("FadeOut");
			WaitingForAnswer = false;
			isExitTiming = true;
			// Trigger animations
			GameObject Ted = GameObject.Find("TED_Spine");
			TedManager COM = Ted.GetComponent<TedManager>();
            COM.WalkToBed();

            LeaveDisplayDisappear();
        }
    }

    /// <summary>
    /// Clears the pending question through Clear, then resets the waiting flag and re-enables
    /// interaction and the bed button. If ClearTimer is false, Clear returns early, but the flags
    /// and the bed button are still reset.
    /// </summary>
    public void NoClicked()
    {
        if (WaitingForAnswer) {
			Clear();
			WaitingForAnswer = false;
        }

        if (WaitingForBed) {
			Clear();
			WaitingForBed = false;
        }
        AllowInteraction = true;
        BedButton.interactable = true;
    } 

	/// <summary>
	/// Starts the same fade and 2-second exit timer as leaving, with fastTravel set so that Update
	/// takes the fast-travel route and sets the control-room flag.
	/// </summary>
	public void FastTravelToControlRoom()
	{
		fastTravel = true;
		SceneFadeAni.SetTrigger("FadeOut");
		WaitingForAnswer = false;
		isExitTiming = true;
		LeaveRoom = true; // use this to purge the dialogue when no in theos room loads again
	}

	/// <summary>
	/// Pops the leave display in only when it is off, keeping LeaveDisplayOnScreen in step with the
	/// animator.
	/// </summary>
	public void LeaveDisplayAppear()
	{
		if (LeaveDisplayOnScreen == false) {
			LeaveDisplayAni.SetTrigger("PopIn");
			LeaveDisplayOnScreen = true;
		}
	}

	/// <summary>
	/// Pops the leave display off only when it is on.
	/// </summary>
	public void LeaveDisplayDisappear()
	{
		if (LeaveDisplayOnScreen == true)
		{
			LeaveDisplayAni.SetTrigger("PopOff");
			LeaveDisplayOnScreen = false;
		}
	}

	/// <summary>
	/// Fades the guide out only when it is shown, so the trigger is not sent twice.
	/// </summary>
	public void DisappearButtonGuide()
	{
        if (buttonGuideOnScreen == true)
        {
            ButtonGuideAni.SetTrigger("FadeOut");
            buttonGuideOnScreen = false;
        }
    }

	/// <summary>
	/// Restarts the 3-second countdown that Update runs while isSleepTiming is set.
	/// </summary>
	private void StartEndOfDayTimer()
	{
		isSleepTiming = true;
		sleepTimer = 3;
	}

	/// <summary>
	/// Puts the line timer at 20, past the skip threshold, so a press no longer calls SkipToEnd.
	/// The advance branch needs 20.1, which the per-frame increment reaches shortly afterwards.
	/// </summary>
	public void startTimer()
	{
		timer = 20;
	}

}
