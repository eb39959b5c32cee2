/*
 * Runs the conversation and shop screen for one room. Dialogue lines are loaded from localization
 * keys "Dialogue_HR0" to "Dialogue_HR252" into textLinesLoc. Each conversation starts by setting
 * StoreTextLine and calling InitiateNewDialogue or InitiateNewDialogue_PurchaseRoute. AnimateText
 * types the line out, and Update reads the per-frame timer and flags to decide whether a click
 * finishes, advances or closes the dialogue. Purchase_ methods check currency and set one pending
 * flag, YesClicked turns that flag into a confirmation line, and Clear closes the dialogue box and
 * applies the task and UI effects tied to the line it ended on.
 */
using System.Collections;
using System.Collections.Generic;
using InControl;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;
using UnityEngine.EventSystems;
using DrabeLia.Core;
using DrabeLia.Localization;
using DrabeLia.UI;
using Resources2DDL;

public class DialogueManager_HR : MonoBehaviour
{
    [HideInInspector] public EventSystem eventSystem;

    /// <summary>
    /// Index of the line to show next. SkipToNextText copies it into currentLine, AnimateText reads
    /// it, and Update's advance step adds one to it.
    /// </summary>
    int StoreTextLine;

    public LocalizedText DialogueLoc;
    public LocalizedText DialogueChar2Loc;

    public TextAsset textFile_Engineering;

    /// <summary>
    /// Holds localized dialogue lines by index. Awake and RefreshLanguage fill indices 0 to 252, so
    /// indices 253 and 254 stay null.
    /// </summary>
    public string[] textLinesLoc;
    public string[] BranchingResponses = new string[3];

    public GameObject DialogueCanvas;
    public GameObject DialogueBoxes;
    public GameObject BlackOverlay;
    public GameObject StoreBlackOverlay;
    public GameObject TedDialogue;
    public GameObject EngineerDialogue;
    public Transform NextTransform;
    public Transform NextTransform2;
    public GameObject NextArrow1;
    public GameObject NextArrow2;
    public GameObject YesNoButtons;
    public GameObject YesButtonObject;
    public GameObject SceneTransition;
    public GameObject LeaveDisplay;
    public GameObject CortexCat;
    public GameObject PreventClicking;

    bool UrgeResponseRequired = false;

    public int currentLine; // This int indicates the line of dialogue we are currently viewing
    public int endAtLine; // This ints indicates the line of dialogue in which we want the typeout the end

    private int random;
    /// <summary>
    /// Serves as both a clock and a display state. Update sets it to 21 when the full line is on
    /// screen, startTimer sets it to 20 after a skip, and InitiateNewDialogue resets it to 0. The
    /// click checks in Update compare against 20, 20.1 and 21.
    /// </summary>
    private float timer;
    float LoadingTimer;

    /// <summary>
    /// When set, Update waits 0.25 seconds, then allows Cancel to slide the monitor out and
    /// re-enables interactTheaButton.
    /// </summary>
    private bool isButtonTiming;
    private float buttonTimer;

    public Shader BlurShader;
    public Material BlurMat;

    private bool isBlurTiming;
    private float blurTimer;
    private bool blurTrigger;

    private bool StoreScreenActive;

    private bool isBlurOutTiming;
    private bool blurOutTrigger;
    private float blurOutTimer;

    public AudioClip typeClip1, typeClip2, typeClip3;
    private AudioSource typing, typing2, typing3;
    public AudioSource HR_Music;

    public GameObject Typing2, Typing3;

    public Button exitButton;                               // Reference to the attached exit Button UI object.
    public Button interactTheaButton;
    public Button RoomsButton;
    public Button StaffButton;
    public Button DecorButton;
    public Button StaffNextButton;
    public Button StaffBackButton;

    public bool playerInputRequired = false;

    public bool TriggerIntelAni;
    public bool TheoInactive;
    public bool RobotTalking;
    public bool AllowTalkingAnimation;
    /// <summary>
    /// Gates both the skip-to-end click and the advance click. New dialogues clear it, and the
    /// isTiming countdown turns it back on 0.2 seconds later.
    /// </summary>
    bool allowClicking;
    bool playerHasEnough;
    public bool TheoTalking;

    /// <summary>
    /// Static so that code outside this object can tell an exit is under way. YesClicked sets it
    /// when Exit is confirmed, and the scene-load step in Update clears it.
    /// </summary>
    public static bool LeaveRoom;

    bool OnButtonPushed = false;

    int UrgeOptionNumber;

    /// <summary>
    /// True while a yes/no question is on screen. While a completed line waits for an answer,
    /// Update keeps allowClicking false, so clicks neither advance nor close the box.
    /// </summary>
    bool WaitingForAnswer;

    /// <summary>
    /// When true, a click on a fully shown line calls Clear instead of advancing. This makes the
    /// current line the last one of the conversation.
    /// </summary>
    bool AllowDialogueDropOff;
    /// <summary>
    /// True between a dialogue start and Clear. MonitorSlideIn refuses to run while it is set, and
    /// Update only shows the engineer speaker while it is set.
    /// </summary>
    bool ConvoInProgress;

    /// <summary>
    /// Static flag for whether the store monitor has slid in. It decides whether Cancel slides the
    /// monitor out and whether Restore slides it in.
    /// </summary>
    public static bool monitorOnScreen;
    /// <summary>
    /// Lets Cancel slide the monitor out. After Cancel closes a question it is turned off, and the
    /// 0.25 s button timer turns it back on.
    /// </summary>
    bool allowMonitorClear;

    /// <summary>
    /// Latches the recruitment check in Clear, so the 1.5 s countdown to CompleteRecruitmentDrive
    /// starts at most once per instance.
    /// </summary>
    bool generalTrigger;

    /// <summary>
    /// Lets Cancel start LeaveEngineering. It is enabled by the 0.25 s wait timer or by an
    /// end-of-scene line in Clear, and disabled when a leave or purchase dialogue begins.
    /// </summary>
    bool allowExit;

    /// <summary>
    /// Ensures only one next-arrow object is created for each line. It is reset when the player
    /// advances.
    /// </summary>
    bool arrowTrigger;

    /// <summary>
    /// One-shot request to show YesNoButtons once the current line is fully typed. Update consumes
    /// it.
    /// </summary>
    bool yesNo;
    /// <summary>
    /// Marks a refusal dialogue, such as not enough currency or a locked room. Cancel can close it
    /// like a question, and Clear then restores the previously selected UI object.
    /// </summary>
    bool cantAfford;
    /// <summary>
    /// Set when a purchase is confirmed, so that Clear restores the previously selected UI object.
    /// </summary>
    bool purchasedSomething;

    bool PowerUpTrigger;
    private bool Line19Trigger;


    bool SceneEndTrigger = true;
    /// <summary>
    /// One-shot guard for the ending-line block in Update. It is reset only by CortexTabTutorial,
    /// so that block runs on the first ending line reached and again after the tablet tutorial
    /// starts.
    /// </summary>
    bool Line21Trigger = true;

    public GameObject StoreMonitor;
    Animator StoreAni;
    Animator EngineerDialogueAni;
    Animator SceneFadeAni;
    Animator LeaveDisplayAni;
    Animator DialogueBoxAni;
    Animator StoreBlackOverlayAni;

    /// <summary>
    /// isTiming counts TimerForClear up to 0.2 s after a dialogue starts, then sets ClearTimer.
    /// Clear does nothing until ClearTimer is true, which keeps the click that opened a dialogue
    /// from also closing it.
    /// </summary>
    float TimerForClear;
    bool isTiming;
    bool ClearTimer;

    /// <summary>
    /// isExitTiming drives the one-second music fade before the scene load. _Once keeps that load
    /// from being requested twice.
    /// </summary>
    private bool isExitTiming;
    private float exitTimer;
    private int _FrameCount = 1;
    private bool _Once = true;

    /// <summary>
    /// Counts 1.5 s before CompleteRecruitmentDrive runs. Clear starts it when seven or more staff
    /// are present.
    /// </summary>
    private bool isDelayTiming;
    private float delayTimer;

    /// <summary>
    /// Counts 0.25 s after Clear shows the leave display, then enables allowExit.
    /// </summary>
    private bool isWaitTiming;
    private float waitTimer;

    private string _LineID = "Dialogue_HR";

    //1st Floor
    bool MemoryBank;
    /// <summary>
    /// Like MemoryBank above, each room and decor flag is set by its Purchase_ method only when the
    /// item is affordable. It is consumed by YesClicked, which picks that item's confirmation line,
    /// and AllClear resets them all.
    /// </summary>
    bool RandD;
    bool DreamTheatre;
    bool ReverieBar;

    //2nd Floor
    bool HRDept;
    bool LivingQuarters;
    bool StaffRoom;
    bool Restrooms;

    //3rd Floor
    bool Imaginarium;
    bool Bridge;

    //4th Floor
    bool Atrium;
    bool RightHemTop;
    bool RightHemBottom;
    bool LeftHemTop;
    bool LeftHemBottom;

    //Lower Atrium
    bool CoffeeMachine;
    bool Cleaner;
    bool AlarmClock;
    bool Comic;
    bool Comic2;
    bool BowTie;
    bool BowTie2;
    bool Cat;
    bool PoolTable;
    bool Posters;

    //Other
    bool Exit;
    /// <summary>
    /// OfferBonus, like HireStaff1 and Exit, is not reset by AllClear. YesClicked clears it, and
    /// Clear resets the other two.
    /// </summary>
    bool OfferBonus;

    /// <summary>
    /// Set to zero in SkipToNextText and incremented on advance, but no line index is derived from
    /// it here.
    /// </summary>
    private int currentlyDisplayingText;
    private int currentlyDisplayingBranchText;

    bool HireStaff1;

    public static bool AllowRecruitmentDriveTaskComplete;

    private AudioSource nextAudio;

    /// <summary>
    /// Assigned in Start by looking up scene objects by name. Awake runs earlier and must not use
    /// these references.
    /// </summary>
    public LocationManager LOCATION_MANAGER;
    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    public StaffManager STAFF_MANAGER;
    public JobManager JOB_MANAGER;
    public StoreManager STORE_MANAGER;
    public SetCurrentEventObject EVENT_MANAGER;
    public LeaveRoom LEAVE_ROOM;

    // Use this for initialization
    public void Start()
    {

        // Each lookup needs a scene object with exactly this name and component. A missing object
        // makes the GetComponent call throw here.
        GameObject LM = GameObject.Find("LocationManager");
        LOCATION_MANAGER = LM.GetComponent<LocationManager>();

        GameObject CDM = GameObject.Find("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = CDM.GetComponent<CharacterDialogueManager>();

        GameObject SM = GameObject.Find("StaffManager");
        STAFF_MANAGER = SM.GetComponent<StaffManager>();

        GameObject JM = GameObject.Find("JobList");
        JOB_MANAGER = JM.GetComponent<JobManager>();

        GameObject STM = GameObject.Find("STORE MONITOR");
        STORE_MANAGER = STM.GetComponent<StoreManager>();

        GameObject LeaveDisplay = GameObject.Find("LEAVE DISPLAY");
        LEAVE_ROOM = LeaveDisplay.GetComponent<LeaveRoom>();

        // eventSystem is assigned in Awake from the HUD, so it is already set when Start reads it.
        EVENT_MANAGER = eventSystem.GetComponent<SetCurrentEventObject>();

        DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();
        StoreAni = StoreMonitor.GetComponent<Animator>();

        StoreBlackOverlayAni = StoreBlackOverlay.GetComponent<Animator>();

        nextAudio = GameObject.Find("Next").GetComponent<AudioSource>();

        // Clicking is allowed here, but the InitiateNewDialogue call just below clears it again
        // until the 0.2 s isTiming countdown finishes.
        allowClicking = true;

        monitorOnScreen = false;

        if (CharacterDialogueManager.EngineerIntroDiag == false)
        {
            FirstEngineerTutorial();
        }
        if (CharacterDialogueManager.EngineerIntroDiag == true)
        {
            EngineerWelcome();
        }

        // Each task check below restarts the dialogue at its own line. SkipToNextText stops the
        // previous typing coroutine, so when several conditions hold, the last matching call
        // decides the line shown.
        if (JobManager.t013_RecruitmentDrive2_complete == true && JobManager.t005_TeamBuilding_started == false)
        {
            StartTeamBuildingTask();
        }
        if (JobManager.t005_TeamBuilding_started == true && StatManager.StaffMoraleLevel3Achieved == true && JobManager.t005_TeamBuilding_complete == false)
        {
            CompleteTeamBuildingTask();
        }

        // interactTheaButton stays disabled until a Clear finishes its 0.25 s button timer.
        interactTheaButton.interactable = false;

        if (JobManager.t007_PickMeUp_started == true && JobManager.t007_TheaSpokenTo == false)
        {
            PickMeUpTask();
        }

        if (JobManager.t014_APresentForTeddyPhase2_started == true && JobManager.t014_TheaSpokenTo == false)
        {
            PresentForTeddyPhase2();
        }

        if (JobManager.t011_BlowingOffSteam_started == true && JobManager.t011_BlowOffSteamUpdated == false)
        {
            BlowingOffSteam();
        }

        if (JobManager.t011_BlowOffSteamUpdated2 == true && JobManager.t011_BlowingOffSteam_complete == false)
        {
            BlowingOffSteamComplete();
        }

        // Random.Range with ints excludes the upper bound, so this yields 1, 2 or 3. The cat
        // appears for 1 or 2, which gives roughly a two-in-three chance once it is bought and the
        // pest-control task is complete.
        random = Random.Range(1, 4);

        if (RennovationManager.CatBought == true && JobManager.t006_PestControl_complete == true)
        {
            if (random == 1 || random == 2)
            {
                CortexCat.SetActive(true);
            }
        }

        // Clears any carried-over UI selection so that a stray Submit press does not activate a
        // button on entry.
        eventSystem.SetSelectedGameObject(null);

    }

    // Use this for initialization
    void Awake()
    {
        // The array is sized 255, but only 253 entries are loaded below.
        textLinesLoc = new string[255];
        // Subscribes to language changes. OnDestroy removes the same handler, so a destroyed
        // instance is not called.
        DrabeLia.Localization.LocalizationSystem.OnLanguageChanged += RefreshLanguage;
        eventSystem = WI_HUD.Instance.EventSystem;
        typing = GetComponent<AudioSource>();
        // Only the first typing source is turned down; typing2 and typing3 keep their own volume
        // settings.
        typing.volume = 0.08f;

        typing2 = Typing2.GetComponent<AudioSource>();
        typing3 = Typing3.GetComponent<AudioSource>();

        timer = 0;
        LoadingTimer = 0;

        StoreTextLine = 0;

        AllowDialogueDropOff = false;

        StoreAni = StoreMonitor.GetComponent<Animator>();
        EngineerDialogueAni = EngineerDialogue.GetComponent<Animator>();
        SceneFadeAni = SceneTransition.GetComponent<Animator>();
        LeaveDisplayAni = LeaveDisplay.GetComponent<Animator>();

        //LOCALIZED
        for (int i = 0; i < 253; i++)
        {
            // Loads indices 0 to 252 in one pass. A line's text is fixed until RefreshLanguage
            // reloads it.
            textLinesLoc[i] = LocalizationSystem.Instance.GetText($"{_LineID}{i}");
        }
    }
    /// <summary>
    /// Unsubscribes the static language event so it no longer holds a reference to this destroyed
    /// object.
    /// </summary>
    void OnDestroy()
    {
        DrabeLia.Localization.LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
    }
    /// <summary>
    /// Runs once per frame. It detects when a line has finished typing, counts the small delay
    /// timers, handles clicks and Cancel/Restore input, and finally picks which speaker box is
    /// visible for currentLine.
    /// </summary>
    void Update()
    {
        timer += Time.deltaTime;
        LoadingTimer += Time.deltaTime;

        // The line counts as finished when either text box shows the whole current line. This
        // happens when AnimateText reaches its final substring or SkipToEnd writes the full text.
        // An empty localized line matches on the first frame.
        if (DialogueLoc.text == textLinesLoc[currentLine] || DialogueChar2Loc.text == textLinesLoc[currentLine])
        {
            if (WaitingForAnswer == false && ConvoInProgress == false)
            {
                // Creates the next-arrow under the speaker box that is active. arrowTrigger keeps
                // this to one arrow per line, even though the block runs every frame while the
                // text is complete.
                if (TheoTalking == true && arrowTrigger == false)
                {
                    GameObject NextArrowObject = (GameObject)Instantiate(NextArrow1);
                    NextArrowObject.transform.parent = NextTransform.transform;
                    NextArrowObject.transform.localPosition = NextTransform.position;
                    arrowTrigger = true;
                }

                if (RobotTalking == true && arrowTrigger == false)
                {
                    GameObject NextArrowObject2 = (GameObject)Instantiate(NextArrow2);
                    NextArrowObject2.transform.parent = NextTransform2.transform;
                    NextArrowObject2.transform.localPosition = NextTransform2.position;
                    arrowTrigger = true;
                }

                ArrowSpinAnimation.ArrowOnScreen = true;
                AllowTalkingAnimation = false;
                // Marks the line as fully shown. Values of 20.1 or more allow an advance click,
                // and 21 or more allow a drop-off click.
                timer = 21;
            }
            // Performs the same arrow and timer steps as the block above, for the case where a
            // conversation is in progress.
            if (WaitingForAnswer == false && ConvoInProgress == true)
            {
                if (TheoTalking == true && arrowTrigger == false)
                {
                    GameObject NextArrowObject = (GameObject)Instantiate(NextArrow1);
                    NextArrowObject.transform.parent = NextTransform.transform;
                    NextArrowObject.transform.localPosition = NextTransform.position;
                    arrowTrigger = true;
                }

                if (RobotTalking == true && arrowTrigger == false)
                {
                    GameObject NextArrowObject2 = (GameObject)Instantiate(NextArrow2);
                    NextArrowObject2.transform.parent = NextTransform2.transform;
                    NextArrowObject2.transform.localPosition = NextTransform2.position;
                    arrowTrigger = true;
                }

                ArrowSpinAnimation.ArrowOnScreen = true;
                AllowTalkingAnimation = false;
                timer = 21;
            }

            // While a question is on screen, clicks are kept off every frame. This overrides the
            // isTiming countdown, which turns allowClicking back on after 0.2 s.
            if (WaitingForAnswer == true)
            {
                AllowTalkingAnimation = false;
                timer = 21;
                allowClicking = false;
            }

            // Shows the yes/no buttons once the question is fully typed. The Yes button is
            // preselected only when the cursor is hidden, so controller navigation has a starting
            // point.
            if (yesNo == true)
            { 
                    YesNoButtons.SetActive(true);
            if (OptionManager.CursorVisible == false)
            {
                      eventSystem.SetSelectedGameObject(YesButtonObject);
            }
                yesNo = false;
            }

            if (currentLine == 221)
            {
                playerInputRequired = true;
            }

            // Cancel on a completed question or refusal closes it. Clear only acts once ClearTimer
            // is set, so a Cancel within 0.2 s of the dialogue starting hides the buttons but
            // leaves the box up.
            if (HS_InputSystem.Cancel.WasPressed)
            {
                if (WaitingForAnswer == true || cantAfford == true)
                {
                    Clear();
                    StartCoroutine(STORE_MANAGER.ResetInteractables());
                    STORE_MANAGER.NoClicked();
                    allowMonitorClear = false;
                    isButtonTiming = true;
                    yesNo = false;
                    YesNoButtons.SetActive(false);
                }
            }

            // These are the last lines of each conversation. On the first one reached, drop-off is
            // enabled and clicking pauses for the 0.2 s isTiming delay, so the next click closes
            // the box instead of advancing.
            if (currentLine == 21 || currentLine == 54 || currentLine == 72 || currentLine == 109 || currentLine == 188 || currentLine == 206 || currentLine == 221 || currentLine == 235 || currentLine == 252)
            {
                if (Line21Trigger == true)
                {
                    isTiming = true;
                    AllowDialogueDropOff = true;
                    allowClicking = false;
                    WaitingForAnswer = false;
                    Line21Trigger = false;
                }
            }
        }

        // Fades the music by 0.3 volume units per second. After one second it switches location
        // state and loads "6_Bridge"; _Once prevents a second load request.
        if (isExitTiming == true)
        {
            exitTimer += Time.deltaTime;
            GameObject.Find("Music").GetComponent<AudioSource>().volume -= 0.3f * Time.deltaTime;

            if (exitTimer >= 1 && _Once == true)
            {
                LOCATION_MANAGER.AllLocationOff();
                LocationManager.LastDoorLeft = 5;
                LOCATION_MANAGER.InUpperCortex = true;
                LeaveRoom = false;
                _Once = false;
                HS_SceneManager.Instance.LoadScene("6_Bridge");
                isExitTiming = false;
            }
        }

        // Both checks test the same 0.25 s threshold, so allowMonitorClear and the Thea button are
        // enabled in the same frame that the timer stops.
        if (isButtonTiming == true)
        {
            buttonTimer += Time.deltaTime;
            if (buttonTimer >= 0.25f)
            {
                allowMonitorClear = true;
            }
            if (buttonTimer >= 0.25f)
            {
                isButtonTiming = false;
                buttonTimer = 0;
                interactTheaButton.interactable = true;
            }
        }

        if (isWaitTiming == true)
        {
            waitTimer += Time.deltaTime;
            if (waitTimer >= 0.25f)
            {
                isWaitTiming = false;
                waitTimer = 0;
                allowExit = true;
            }
        }

        // After 0.2 s, ClearTimer and allowClicking are set, which lets Clear run and lets clicks
        // skip or advance.
        if (isTiming == true)
        {
            TimerForClear += Time.deltaTime;
            if (TimerForClear >= 0.2f)
            {
                TimerForClear = 0;
                isTiming = false;
                ClearTimer = true;
                allowClicking = true;
            }
        }

        //click to update after intelligence animation
        if (WI_HUD.Instance.MenuActive == false && TaskDisplayManager.taskScreenActive == false && TaskManager.TaskCompleteScreenActive == false)
        {
            // The three click checks run in order in the same frame. After a skip, timer is 20,
            // which is below the 20.1 needed to advance and the 21 needed to drop off. One click
            // therefore cannot both finish a line and move past it.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed)
            {
                if (timer < 20 && allowClicking == true)
                {
                    SkipToEnd();
                }
            }

            //click to drop off dialogue window
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed)
            {
                // Closes the box only once the line is fully shown (timer 21). Clear still does
                // nothing if ClearTimer has not been set.
                if (AllowDialogueDropOff == true && timer >= 21 && WaitingForAnswer == false)
                {
                    Clear();
                }
            }


            //INCREASE CURRENTLINE & SKIP TO NEXT LINE

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed)
            {
                // Advances one line. For example, StoreTextLine 53 becomes 54, SkipToNextText
                // copies it into currentLine, and typing starts. timer returns to 0 and
                // arrowTrigger is reset so the new line gets its own arrow.
                if (timer >= 20.1f && playerInputRequired == false && allowClicking == true && AllowDialogueDropOff == false)
                {
                    StoreTextLine++;
                    nextAudio.Play();
                    timer = 0f;
                    currentlyDisplayingText++;
                    SkipToNextText();
                    arrowTrigger = false;
                }
            }

            // Cancel slides the monitor away only when no question is pending and the 0.25 s
            // button timer has finished.
            if (HS_InputSystem.Cancel.WasPressed && monitorOnScreen == true && WaitingForAnswer == false && allowMonitorClear == true)
            {
                MonitorSlideOut();
            }

            if (HS_InputSystem.Restore.WasPressed && monitorOnScreen == false)
            {
                MonitorSlideIn();
            }

            // The same Cancel press can also start leaving when allowExit is set. With the cursor
            // hidden, the leave display's button handler is called as well.
            if (HS_InputSystem.Cancel.WasPressed && WaitingForAnswer == false && allowExit == true)
            {
                LeaveEngineering();
                if (OptionManager.CursorVisible == false)
                {
					LEAVE_ROOM.LeaveButtonPressed();
                }
            }
        }

        // Counts down after Clear detects seven or more staff, then starts the recruitment-drive
        // completion dialogue. The flag is turned off so it fires once.
        if (isDelayTiming == true)
        {
            delayTimer += Time.deltaTime;
            if (delayTimer >= 1.50f)
            {
                isDelayTiming = false;
                CompleteRecruitmentDrive();
            }
        }

        // Lines in this list belong to the speaker shown by TedDialogue, and any other line during
        // a conversation belongs to the engineer. This sets the TheoTalking/RobotTalking flags,
        // which decide which arrow is spawned.
        if (currentLine == 0 || currentLine == 2 || currentLine == 3 || currentLine == 6 || currentLine == 8
            || currentLine == 12 || currentLine == 14 || currentLine == 20 || currentLine == 181 || currentLine == 183
          || currentLine == 185 || currentLine == 188 || currentLine == 193 || currentLine == 195 || currentLine == 197 || currentLine == 200
           || currentLine == 202 || currentLine == 204 || currentLine == 205 || currentLine == 215 || currentLine == 217 ||
            currentLine == 220 || currentLine == 224 || currentLine == 226 || currentLine == 228 || currentLine == 230 || currentLine == 232
             || currentLine == 232 || currentLine == 235 || currentLine == 239 || currentLine == 240 || currentLine == 242 || currentLine == 246 || currentLine == 250 || currentLine == 251)
        {
            EngineerDialogue.SetActive(false);
            TedDialogue.SetActive(true);

            RobotTalking = false;
            TheoTalking = true;
        }
        else if (ConvoInProgress == true)
        {
            RobotTalking = true;
            TheoTalking = false;

            TheoInactive = true;

            EngineerDialogue.SetActive(true);
            TedDialogue.SetActive(false);
        }
    }

    /// <summary>
    /// Slides the store monitor in and hands input to store navigation. It only acts when no
    /// conversation is in progress and the monitor is off screen, which is why callers clear
    /// ConvoInProgress first.
    /// </summary>
    public void MonitorSlideIn()
    {
        if (ConvoInProgress == false && monitorOnScreen == false)
        {
            StoreBlackOverlayAni.SetTrigger("FadeIn");
            StoreAni.SetTrigger("SlideIn");
            monitorOnScreen = true;
            GameObject.Find("ScreenWhoosh").GetComponent<AudioSource>().Play();
            CharacterDialogueManager.EngineerIntroDiag = true;
            TedDialogue.SetActive(false);
            // Setting SceneEndTrigger false stops Clear from repeating its scene-ending effects.
            // playerInputRequired blocks line advancing while the store is open.
            SceneEndTrigger = false;
            StoreNavManager.AllowNav = true;
            playerInputRequired = true;
            StartCoroutine(STORE_MANAGER.ResetInteractables());
            STORE_MANAGER.SetDefaultSelectable();
        }
    }

    /// <summary>
    /// Reverses MonitorSlideIn. AllClear also drops any pending purchase flag, so a question left
    /// open cannot be confirmed later.
    /// </summary>
    public void MonitorSlideOut()
    {
        if (monitorOnScreen == true)
        {
            StoreBlackOverlayAni.SetTrigger("FadeOut");
            GameObject.Find("ScreenWhoosh").GetComponent<AudioSource>().Play();
            StoreAni.SetTrigger("SlideOut");
            monitorOnScreen = false;
            StoreNavManager.AllowNav = false;
            AllClear();
        }
    }

    /// <summary>
    /// Finishes the typewriter at once. Stopping the coroutine keeps it from overwriting the full
    /// text on its next step. startTimer then puts the timer at 20, and Update raises it to 21 on
    /// the next frame when it sees the complete text.
    /// </summary>
    public void SkipToEnd()
    {
        StopAllCoroutines();
        AllowTalkingAnimation = false;
        DialogueLoc.text = textLinesLoc[currentLine];
        DialogueChar2Loc.text = textLinesLoc[currentLine];

        startTimer();
    }

    /// <summary>
    /// Starts typing the line at StoreTextLine. Stopping all coroutines first means a new dialogue
    /// always replaces any line still typing.
    /// </summary>
    public void SkipToNextText()
    {
        StopAllCoroutines();
        currentLine = StoreTextLine;
        currentlyDisplayingText = 0;
        if (currentlyDisplayingText > textLinesLoc.Length)
            currentlyDisplayingText = 0;
        StartCoroutine(AnimateText());
    }

    /// <summary>
    /// Reveals the line one character per step, including an empty first step and the full string
    /// last. For "Hi" it shows "", "H" and "Hi", plays a random click each step, and waits
    /// textSpeed seconds between steps.
    /// </summary>
    IEnumerator AnimateText()
    {
        for (int i = 0; i < (textLinesLoc[StoreTextLine].Length + 1); i++)
        {
            DialogueLoc.text = textLinesLoc[StoreTextLine].Substring(0, i);
            DialogueChar2Loc.text = textLinesLoc[StoreTextLine].Substring(0, i);
            
                // Range(0, 3) yields 0, 1 or 2, which selects one of the three typing sources with
                // equal chance.
                int random = Random.Range(0, 3);

                if (random == 0)
                {
                    typing.PlayOneShot(typeClip1);
                }
                if (random == 1)
                {
                    typing2.PlayOneShot(typeClip2);
                }
                if (random == 2)
                {
                    typing3.PlayOneShot(typeClip3);
                }
            

            // The delay comes from the saved options, so the typing speed follows the player's
            // setting.
            yield return new WaitForSeconds(SaveLoad.saveload.Options.textSpeed);
            AllowTalkingAnimation = true;
        }
    }

    /// <summary>
    /// Reloads the same 253 keys in the new language, then redraws the current line in full. The
    /// line does not retype, and the timer moves to its skipped state.
    /// </summary>
    public void RefreshLanguage(string languageId)
    {
        for (int i = 0; i < 253; i++)
        {
            textLinesLoc[i] = LocalizationSystem.Instance.GetText($"{_LineID}{i}");
        }

        SkipToEnd();

    }

    /// <summary>
    /// Value 20 is the skipped state: it is past the skip check (below 20) but short of both the
    /// advance threshold (20.1) and the drop-off threshold (21).
    /// </summary>
    public void startTimer()
    {
        timer = 20;
    }

    /// <summary>
    /// Starts a plain dialogue at StoreTextLine. It blocks the exit button, store navigation and
    /// clicks behind PreventClicking, and begins the 0.2 s isTiming countdown that re-enables
    /// clicking and Clear.
    /// </summary>
    void InitiateNewDialogue()
    {

        timer = 0;
        SkipToNextText();
        WaitingForAnswer = false;
        ConvoInProgress = true;
        exitButton.interactable = false;
        StoreNavManager.AllowNav = false;
        PreventClicking.SetActive(true);

        allowClicking = false;
        ClearTimer = false;
        isTiming = true;
    }

    /// <summary>
    /// Starts a yes/no question at StoreTextLine. WaitingForAnswer keeps clicks from advancing or
    /// closing the box, exit is locked, and yesNo makes Update show the buttons once the line is
    /// fully typed.
    /// </summary>
    void InitiateNewDialogue_PurchaseRoute()
    {
        DialogueBoxAni.SetTrigger("DropIn");
        eventSystem.SetSelectedGameObject(null);
        yesNo = true;
        allowExit = false;
        timer = 0;
        SkipToNextText();
        WaitingForAnswer = true;
        ConvoInProgress = true;
        allowClicking = false;
        exitButton.interactable = false;
        StoreNavManager.AllowNav = false;
        PreventClicking.SetActive(true);

        ClearTimer = false;
        isTiming = true;
    }


    #region Methods For Interaction
    /// <summary>
    /// Each interaction method sets the conversation's first line and starts it. The lines then
    /// advance until one of the ending lines checked in Update.
    /// </summary>
    public void FirstEngineerTutorial()
    {
        TedDialogue.SetActive(true);
        StoreTextLine = 0;
        InitiateNewDialogue();
    }

    public void EngineerWelcome()
    {
        TedDialogue.SetActive(true);
        StoreTextLine = 53;
        InitiateNewDialogue();
    }

    public void CortexTabTutorial()
    {
        DialogueBoxAni.SetTrigger("DropIn");
        TedDialogue.SetActive(true);
        StoreTextLine = 214;
        playerInputRequired = false;
        InitiateNewDialogue();
        Line21Trigger = true;
        SceneEndTrigger = true;
    }

    public void PickMeUpTask()
    {
        TedDialogue.SetActive(true);
        StoreTextLine = 180;
        InitiateNewDialogue();
    }

    public void PresentForTeddyPhase2()
    {
        TedDialogue.SetActive(true);
        StoreTextLine = 193;
        InitiateNewDialogue();
    }

    public void BlowingOffSteam()
    {
        TedDialogue.SetActive(true);
        StoreTextLine = 224;
        InitiateNewDialogue();
    }

    public void BlowingOffSteamComplete()
    {
        TedDialogue.SetActive(true);
        StoreTextLine = 238;
        InitiateNewDialogue();
    }

    void StartTeamBuildingTask()
    {
        TedDialogue.SetActive(true);
        StoreTextLine = 70;
        InitiateNewDialogue();
    }


    void CompleteTeamBuildingTask()
    {
        TedDialogue.SetActive(true);
        StoreTextLine = 108;
        InitiateNewDialogue();
    }

    void CompleteRecruitmentDrive()
    {
        DialogueBoxAni.SetTrigger("DropIn");
        TedDialogue.SetActive(true);
        StoreTextLine = 161;
        StatManager.NumberOfTiesCollected = StatManager.NumberOfTiesCollected + 1;
        AllowDialogueDropOff = true;
        InitiateNewDialogue();
        MonitorSlideOut();
    }

    /// <summary>
    /// Shared refusal path. It hides the buttons and records the current selection through
    /// EVENT_MANAGER; Clear restores that selection when it sees cantAfford. The caller must set
    /// StoreTextLine first.
    /// </summary>
    void DoForAllCantAfford()
    {
        YesNoButtons.SetActive(false);
        EVENT_MANAGER.GetLastGameObjectSelected();
        DialogueBoxAni.SetTrigger("DropIn");
        AllowDialogueDropOff = true;
        eventSystem.SetSelectedGameObject(null);
        InitiateNewDialogue();

        cantAfford = true;

        allowClicking = false;
        ClearTimer = false;
        isTiming = true;
    }

    public void NoticeButtonClicked()
    {
        TedDialogue.SetActive(true);
        StoreTextLine = 75;
        DialogueBoxAni.SetTrigger("DropIn");
        AllowDialogueDropOff = true;
        InitiateNewDialogue();
    }


    #endregion

    #region StorePart
    #region No
    #endregion

    #region Yes

    public void Purchase_MemoryBank()
    {
        if (StatManager.GM < 300)
        {
            DialogueBoxAni.SetTrigger("DropIn");
            StoreTextLine = 24;
            AllowDialogueDropOff = true;
            InitiateNewDialogue();
        }
        if (StatManager.GM >= 300)
        {
            MemoryBank = true;
            DialogueBoxAni.SetTrigger("DropIn");
            StoreTextLine = 25;
            InitiateNewDialogue_PurchaseRoute();
        }
    }

    public void Purchase_Restrooms()
    {
        if (StatManager.tieOption == 5)
        {
            if (StatManager.GM < 1800 && RennovationManager.MemoryBankPurchased == true)
            {
                DialogueBoxAni.SetTrigger("DropIn");
                StoreTextLine = 32;
                AllowDialogueDropOff = true;
                InitiateNewDialogue();
            }
            if (StatManager.GM >= 1800 && RennovationManager.MemoryBankPurchased == true)
            {
                Restrooms = true;
                DialogueBoxAni.SetTrigger("DropIn");
                StoreTextLine = 33;
                InitiateNewDialogue_PurchaseRoute();
            }
        }
        else
        {
            if (StatManager.GM < 2000 && RennovationManager.MemoryBankPurchased == true)
            {
                DialogueBoxAni.SetTrigger("DropIn");
                StoreTextLine = 32;
                AllowDialogueDropOff = true;
                InitiateNewDialogue();
            }
            if (StatManager.GM >= 2000 && RennovationManager.MemoryBankPurchased == true)
            {
                Restrooms = true;
                DialogueBoxAni.SetTrigger("DropIn");
                StoreTextLine = 33;
                InitiateNewDialogue_PurchaseRoute();
            }
        }

        // Runs after the price checks, which all require MemoryBankPurchased, so at most one
        // branch of this method starts a dialogue.
        if (RennovationManager.MemoryBankPurchased == false)
        {
            DialogueBoxAni.SetTrigger("DropIn");
            StoreTextLine = 22;
            AllowDialogueDropOff = true;
            InitiateNewDialogue();
            eventSystem.SetSelectedGameObject(null);
            cantAfford = true;
        }
    }

    public void Purchase_RandD()
    {
        if (StatManager.tieOption == 5)
        {
            if (StatManager.GM < 1575 && RennovationManager.MemoryBankPurchased == true)
            {
                StoreTextLine = 40;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 1575 && RennovationManager.MemoryBankPurchased == true)
            {
                RandD = true;
                DialogueBoxAni.SetTrigger("DropIn");
                StoreTextLine = 41;
                InitiateNewDialogue_PurchaseRoute();
            }
        }
        else
        {
            if (StatManager.GM < 1750 && RennovationManager.MemoryBankPurchased == true)
            {
                StoreTextLine = 40;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 1750 && RennovationManager.MemoryBankPurchased == true)
            {
                RandD = true;
                DialogueBoxAni.SetTrigger("DropIn");
                StoreTextLine = 41;
                InitiateNewDialogue_PurchaseRoute();
            }
        }

        if (RennovationManager.MemoryBankPurchased == false)
        {
            StoreTextLine = 22;
            DoForAllCantAfford();
        }
    }

    public void Purchase_ReverieBar()
    {
        if (StatManager.tieOption == 5)
        {
            if (StatManager.GM < 1350 && RennovationManager.MemoryBankPurchased == true)
            {
                StoreTextLine = 44;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 1350 && RennovationManager.MemoryBankPurchased == true)
            {
                ReverieBar = true;
                DialogueBoxAni.SetTrigger("DropIn");
                StoreTextLine = 45;
                InitiateNewDialogue_PurchaseRoute();
            }
        }
        else
        {
            if (StatManager.GM < 1500 && RennovationManager.MemoryBankPurchased == true)
            {
                StoreTextLine = 44;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 1500 && RennovationManager.MemoryBankPurchased == true)
            {
                ReverieBar = true;
                DialogueBoxAni.SetTrigger("DropIn");
                StoreTextLine = 45;
                InitiateNewDialogue_PurchaseRoute();
            }
        }

        if (RennovationManager.MemoryBankPurchased == false)
        {
            StoreTextLine = 22;
            DoForAllCantAfford();
        }
    }

    public void Purchase_DreamTheatre()
    {
        if (StatManager.tieOption == 5)
        {
            if (StatManager.GM < 1350 && RennovationManager.MemoryBankPurchased == true)
            {
                StoreTextLine = 49;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 1350 && RennovationManager.MemoryBankPurchased == true)
            {
                DreamTheatre = true;
                DialogueBoxAni.SetTrigger("DropIn");
                StoreTextLine = 50;
                InitiateNewDialogue_PurchaseRoute();
            }
        }
        else
        {
            if (StatManager.GM < 1500 && RennovationManager.MemoryBankPurchased == true)
            {
                StoreTextLine = 49;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 1500 && RennovationManager.MemoryBankPurchased == true)
            {
                DreamTheatre = true;
                DialogueBoxAni.SetTrigger("DropIn");
                StoreTextLine = 50;
                InitiateNewDialogue_PurchaseRoute();
            }
        }

        if (RennovationManager.MemoryBankPurchased == false)
        {
            StoreTextLine = 22;
            DoForAllCantAfford();
        }
    }

    public void Purchase_Imaginarium()
    {
        if (StatManager.tieOption == 5)
        {
            if (StatManager.GM < 1800 && RennovationManager.MemoryBankPurchased == true)
            {
                StoreTextLine = 117;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 1800 && RennovationManager.MemoryBankPurchased == true)
            {
                Imaginarium = true;
                DialogueBoxAni.SetTrigger("DropIn");
                StoreTextLine = 118;
                InitiateNewDialogue_PurchaseRoute();
            }
        }
        else
        {
            if (StatManager.GM < 2000 && RennovationManager.MemoryBankPurchased == true)
            {
                StoreTextLine = 117;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 2000 && RennovationManager.MemoryBankPurchased == true)
            {
                Imaginarium = true;
                DialogueBoxAni.SetTrigger("DropIn");
                StoreTextLine = 118;
                InitiateNewDialogue_PurchaseRoute();
            }
        }

        if (RennovationManager.MemoryBankPurchased == false)
        {
            StoreTextLine = 22;
            DoForAllCantAfford();
        }
    }

    public void Purchase_LivingQuarters()
    {
        if (StatManager.tieOption == 5)
        {
            if (StatManager.GM < 900 && RennovationManager.MemoryBankPurchased == true)
            {
                StoreTextLine = 36;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 900 && RennovationManager.MemoryBankPurchased == true)
            {
                DialogueBoxAni.SetTrigger("DropIn");
                LivingQuarters = true;
                StoreTextLine = 37;
                InitiateNewDialogue_PurchaseRoute();
            }
        }
        else
        {
            if (StatManager.GM < 1000 && RennovationManager.MemoryBankPurchased == true)
            {
                StoreTextLine = 36;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 1000 && RennovationManager.MemoryBankPurchased == true)
            {
                DialogueBoxAni.SetTrigger("DropIn");

                LivingQuarters = true;
                StoreTextLine = 37;
                InitiateNewDialogue_PurchaseRoute();
            }
        }

        if (RennovationManager.MemoryBankPurchased == false)
        {
            StoreTextLine = 22;
            DoForAllCantAfford();
        }
    }

    /// <summary>
    /// Price is 2700 or 3000. Unlike the refusals above, the missing-MemoryBank case uses the plain
    /// dialogue path, so it does not set cantAfford and no selection is restored afterward.
    /// </summary>
    public void Purchase_Bridge()
    {
        if (StatManager.tieOption == 5)
        {
            if (StatManager.GM < 2700 && RennovationManager.MemoryBankPurchased == true)
            {
                StoreTextLine = 126;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 2700 && RennovationManager.MemoryBankPurchased == true)
            {
                DialogueBoxAni.SetTrigger("DropIn");
                Bridge = true;
                StoreTextLine = 127;
                InitiateNewDialogue_PurchaseRoute();
            }
        }
        else
        {
            if (StatManager.GM < 3000 && RennovationManager.MemoryBankPurchased == true)
            {
                StoreTextLine = 126;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 3000 && RennovationManager.MemoryBankPurchased == true)
            {
                DialogueBoxAni.SetTrigger("DropIn");

                Bridge = true;
                StoreTextLine = 127;
                InitiateNewDialogue_PurchaseRoute();
            }
        }

        if (RennovationManager.MemoryBankPurchased == false)
        {
            DialogueBoxAni.SetTrigger("DropIn");
            StoreTextLine = 22;
            AllowDialogueDropOff = true;
            InitiateNewDialogue();
        }
    }

    public void Purchase_Atrium()
    {
        if (StatManager.tieOption == 5)
        {
            if (StatManager.GM < 2700 && RennovationManager.MemoryBankPurchased == true)
            {
                StoreTextLine = 131;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 2700 && RennovationManager.MemoryBankPurchased == true)
            {
                DialogueBoxAni.SetTrigger("DropIn");
                Atrium = true;
                StoreTextLine = 132;
                InitiateNewDialogue_PurchaseRoute();
            }
        }
        else
        {
            if (StatManager.GM < 3000 && RennovationManager.MemoryBankPurchased == true)
            {
                StoreTextLine = 131;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 3000 && RennovationManager.MemoryBankPurchased == true)
            {
                DialogueBoxAni.SetTrigger("DropIn");

                Atrium = true;
                StoreTextLine = 132;
                InitiateNewDialogue_PurchaseRoute();
            }
        }
        if (RennovationManager.MemoryBankPurchased == false)
        {
            DialogueBoxAni.SetTrigger("DropIn");
            StoreTextLine = 22;
            AllowDialogueDropOff = true;
            InitiateNewDialogue();
        }
    }

    public void Purchase_RightHemTop()
    {
        if (StatManager.tieOption == 5)
        {
            if (StatManager.GM < 1800 && RennovationManager.MemoryBankPurchased == true)
            {
                StoreTextLine = 136;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 1800 && RennovationManager.MemoryBankPurchased == true)
            {
                DialogueBoxAni.SetTrigger("DropIn");
                RightHemTop = true;
                StoreTextLine = 137;
                InitiateNewDialogue_PurchaseRoute();
            }
        }
        else
        {
            if (StatManager.GM < 2000 && RennovationManager.MemoryBankPurchased == true)
            {
                StoreTextLine = 136;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 2000 && RennovationManager.MemoryBankPurchased == true)
            {
                DialogueBoxAni.SetTrigger("DropIn");

                RightHemTop = true;
                StoreTextLine = 137;
                InitiateNewDialogue_PurchaseRoute();
            }
        }
        if (RennovationManager.MemoryBankPurchased == false)
        {
            DialogueBoxAni.SetTrigger("DropIn");
            StoreTextLine = 22;
            AllowDialogueDropOff = true;
            InitiateNewDialogue();
        }
    }

    public void Purchase_RightHemBottom()
    {
        if (StatManager.tieOption == 5)
        {
            if (StatManager.GM < 1800 && RennovationManager.MemoryBankPurchased == true)
            {
                StoreTextLine = 141;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 1800 && RennovationManager.MemoryBankPurchased == true)
            {
                DialogueBoxAni.SetTrigger("DropIn");
                RightHemBottom = true;
                StoreTextLine = 142;
                InitiateNewDialogue_PurchaseRoute();
            }
        }
        else
        {
            if (StatManager.GM < 2000 && RennovationManager.MemoryBankPurchased == true)
            {
                StoreTextLine = 141;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 2000 && RennovationManager.MemoryBankPurchased == true)
            {
                DialogueBoxAni.SetTrigger("DropIn");

                RightHemBottom = true;
                StoreTextLine = 142;
                InitiateNewDialogue_PurchaseRoute();
            }
        }

        if (RennovationManager.MemoryBankPurchased == false)
        {
            DialogueBoxAni.SetTrigger("DropIn");
            StoreTextLine = 22;
            AllowDialogueDropOff = true;
            InitiateNewDialogue();
        }
    }

    public void Purchase_LeftHemTop()
    {
        if (StatManager.tieOption == 5)
        {
            if (StatManager.GM < 1800 && RennovationManager.MemoryBankPurchased == true)
            {
                StoreTextLine = 146;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 1800 && RennovationManager.MemoryBankPurchased == true)
            {
                DialogueBoxAni.SetTrigger("DropIn");
                LeftHemTop = true;
                StoreTextLine = 147;
                InitiateNewDialogue_PurchaseRoute();
            }
        }
        else
        {
            if (StatManager.GM < 2000 && RennovationManager.MemoryBankPurchased == true)
            {
                StoreTextLine = 146;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 2000 && RennovationManager.MemoryBankPurchased == true)
            {
                DialogueBoxAni.SetTrigger("DropIn");

                LeftHemTop = true;
                StoreTextLine = 147;
                InitiateNewDialogue_PurchaseRoute();
            }
        }

        if (RennovationManager.MemoryBankPurchased == false)
        {
            DialogueBoxAni.SetTrigger("DropIn");
            StoreTextLine = 22;
            AllowDialogueDropOff = true;
            InitiateNewDialogue();
        }
    }

    public void Purchase_LeftHemBottom()
    {
        if (StatManager.tieOption == 5)
        {
            if (StatManager.GM < 1800 && RennovationManager.MemoryBankPurchased == true)
            {
                StoreTextLine = 151;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 1800 && RennovationManager.MemoryBankPurchased == true)
            {
                DialogueBoxAni.SetTrigger("DropIn");
                LeftHemBottom = true;
                StoreTextLine = 152;
                InitiateNewDialogue_PurchaseRoute();
            }
        }
        else
        {
            if (StatManager.GM < 2000 && RennovationManager.MemoryBankPurchased == true)
            {
                StoreTextLine = 151;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 2000 && RennovationManager.MemoryBankPurchased == true)
            {
                DialogueBoxAni.SetTrigger("DropIn");

                LeftHemBottom = true;
                StoreTextLine = 152;
                InitiateNewDialogue_PurchaseRoute();
            }
        }

        if (RennovationManager.MemoryBankPurchased == false)
        {
            DialogueBoxAni.SetTrigger("DropIn");
            StoreTextLine = 22;
            AllowDialogueDropOff = true;
            InitiateNewDialogue();
        }
    }

    /// <summary>
    /// Decor item that is only offered while NewDecorItems is set. Price is 900 or 1000; it also
    /// requires MemoryBankPurchased but has no separate message when that is missing, so nothing is
    /// shown in that case.
    /// </summary>
    public void Purchase_CoffeeMachine()
    {
        if (StatManager.NewDecorItems == true)
        {
            if (StatManager.tieOption == 5)
            {
                if (StatManager.GM < 900 && RennovationManager.MemoryBankPurchased == true)
                {
                    StoreTextLine = 88;
                    DoForAllCantAfford();
                }
                if (StatManager.GM >= 900 && RennovationManager.MemoryBankPurchased == true)
                {
                    CoffeeMachine = true;
                    DialogueBoxAni.SetTrigger("DropIn");
                    StoreTextLine = 89;
                    InitiateNewDialogue_PurchaseRoute();
                }
            }
            else
            {
                if (StatManager.GM < 1000 && RennovationManager.MemoryBankPurchased == true)
                {
                    StoreTextLine = 88;
                    DoForAllCantAfford();
                }
                if (StatManager.GM >= 1000 && RennovationManager.MemoryBankPurchased == true)
                {
                    CoffeeMachine = true;
                    DialogueBoxAni.SetTrigger("DropIn");
                    StoreTextLine = 89;
                    InitiateNewDialogue_PurchaseRoute();
                }
            }
        }
    }

    public void Purchase_BowTie2()
    {
        if (StatManager.NewDecorItems == true)
        {

            if (StatManager.tieOption == 5)
            {
                if (StatManager.GM < 2700)
                {
                    StoreTextLine = 98;
                    DoForAllCantAfford();
                }
                if (StatManager.GM >= 2700)
                {
                    BowTie2 = true;
                    DialogueBoxAni.SetTrigger("DropIn");
                    StoreTextLine = 99;
                    InitiateNewDialogue_PurchaseRoute();
                }
            }
            else
            {
                if (StatManager.GM < 3000)
                {
                    StoreTextLine = 98;
                    DoForAllCantAfford();
                }
                if (StatManager.GM >= 3000)
                {
                    BowTie2 = true;
                    DialogueBoxAni.SetTrigger("DropIn");
                    StoreTextLine = 99;
                    InitiateNewDialogue_PurchaseRoute();
                }
            }
        }
    }

    public void Purchase_Cleaner()
    {
        if (StatManager.tieOption == 5)
        {
            if (StatManager.GM < 900)
            {
                StoreTextLine = 112;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 900)
            {
                Cleaner = true;
                DialogueBoxAni.SetTrigger("DropIn");
                StoreTextLine = 113;
                InitiateNewDialogue_PurchaseRoute();
            }
        }
        else
        {
            if (StatManager.GM < 1000)
            {
                StoreTextLine = 112;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 1000)
            {
                Cleaner = true;
                DialogueBoxAni.SetTrigger("DropIn");
                StoreTextLine = 113;
                InitiateNewDialogue_PurchaseRoute();
            }
        }
    }

    public void Purchase_Comic()
    {
        if (StatManager.tieOption == 5)
        {
            if (StatManager.GM < 675)
            {
                StoreTextLine = 165;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 675)
            {
                Comic = true;
                DialogueBoxAni.SetTrigger("DropIn");
                StoreTextLine = 166;
                InitiateNewDialogue_PurchaseRoute();
            }
        }
        else
        {
            if (StatManager.GM < 750)
            {
                StoreTextLine = 165;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 750)
            {
                Comic = true;
                DialogueBoxAni.SetTrigger("DropIn");
                StoreTextLine = 166;
                InitiateNewDialogue_PurchaseRoute();
            }
        }
    }

    public void Purchase_Posters()
    {
        if (StatManager.NewDecorItems == true)
        {

            if (StatManager.tieOption == 5)
            {
                if (StatManager.GM < 900)
                {
                    StoreTextLine = 93;
                    DoForAllCantAfford();
                }
                if (StatManager.GM >= 900)
                {
                    Posters = true;
                    DialogueBoxAni.SetTrigger("DropIn");
                    StoreTextLine = 94;
                    InitiateNewDialogue_PurchaseRoute();
                }
            }
            else
            {
                if (StatManager.GM < 1000)
                {
                    StoreTextLine = 93;
                    DoForAllCantAfford();
                }
                if (StatManager.GM >= 1000)
                {
                    Posters = true;
                    DialogueBoxAni.SetTrigger("DropIn");
                    StoreTextLine = 94;
                    InitiateNewDialogue_PurchaseRoute();
                }
            }
        }
    }

    public void Purchase_Comic2()
    {
        if (StatManager.NewComicBookAvailable == true)
        {
            if (StatManager.tieOption == 5)
            {
                if (StatManager.GM < 4500)
                {
                    StoreTextLine = 209;
                    DoForAllCantAfford();
                }
                if (StatManager.GM >= 4500)
                {
                    Comic2 = true;
                    DialogueBoxAni.SetTrigger("DropIn");
                    StoreTextLine = 210;
                    InitiateNewDialogue_PurchaseRoute();
                }
            }
            else
            {
                if (StatManager.GM < 5000)
                {
                    StoreTextLine = 209;
                    DoForAllCantAfford();
                }
                if (StatManager.GM >= 5000)
                {
                    Comic2 = true;
                    DialogueBoxAni.SetTrigger("DropIn");
                    StoreTextLine = 210;
                    InitiateNewDialogue_PurchaseRoute();
                }
            }
        }

    }

    public void Purchase_AlarmClock()
    {
        if (StatManager.tieOption == 5)
        {
            if (StatManager.GM < 675)
            {
                StoreTextLine = 170;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 675)
            {
                AlarmClock = true;
                DialogueBoxAni.SetTrigger("DropIn");
                StoreTextLine = 171;
                InitiateNewDialogue_PurchaseRoute();
            }
        }
        else
        {
            if (StatManager.GM < 750)
            {
                StoreTextLine = 170;
                DoForAllCantAfford();
            }
            if (StatManager.GM >= 750)
            {
                AlarmClock = true;
                DialogueBoxAni.SetTrigger("DropIn");
                StoreTextLine = 171;
                InitiateNewDialogue_PurchaseRoute();
            }
        }

    }

    public void Purchase_BowTie()
    {
        if (StatManager.NewDecorItems == true)
        {
            if (StatManager.tieOption == 5)
            {
                if (StatManager.GM < 2700)
                {
                    StoreTextLine = 121;
                    DoForAllCantAfford();
                }
                if (StatManager.GM >= 2700)
                {
                    BowTie = true;
                    DialogueBoxAni.SetTrigger("DropIn");
                    StoreTextLine = 122;
                    InitiateNewDialogue_PurchaseRoute();
                }
            }
            else
            {
                if (StatManager.GM < 3000)
                {
                    StoreTextLine = 121;
                    DoForAllCantAfford();
                }
                if (StatManager.GM >= 3000)
                {
                    BowTie = true;
                    DialogueBoxAni.SetTrigger("DropIn");
                    StoreTextLine = 122;
                    InitiateNewDialogue_PurchaseRoute();
                }
            }
        }
    }

    public void Purchase_Cat()
    {
        if (StatManager.NewDecorItems == true)
        {
            if (StatManager.tieOption == 5)
            {
                if (StatManager.GM < 4500)
                {
                    StoreTextLine = 103;
                    DoForAllCantAfford();
                }
                if (StatManager.GM >= 4500)
                {
                    Cat = true;
                    DialogueBoxAni.SetTrigger("DropIn");
                    StoreTextLine = 104;
                    InitiateNewDialogue_PurchaseRoute();
                }
            }
            else
            {
                if (StatManager.GM < 5000)
                {
                    StoreTextLine = 103;
                    DoForAllCantAfford();
                }
                if (StatManager.GM >= 5000)
                {
                    Cat = true;
                    DialogueBoxAni.SetTrigger("DropIn");
                    StoreTextLine = 104;
                    InitiateNewDialogue_PurchaseRoute();
                }
            }
        }
    }

    public void Purchase_PoolTable()
    {
        if (StatManager.NewDecorItems == true)
        {
            if (StatManager.tieOption == 5)
            {
                if (StatManager.GM < 1350)
                {
                    StoreTextLine = 78;
                    DoForAllCantAfford();
                }
                if (StatManager.GM >= 1350)
                {
                    PoolTable = true;
                    DialogueBoxAni.SetTrigger("DropIn");
                    StoreTextLine = 79;
                    InitiateNewDialogue_PurchaseRoute();
                }
            }
            else
            {
                if (StatManager.GM < 1500)
                {
                    StoreTextLine = 78;
                    DoForAllCantAfford();
                }
                if (StatManager.GM >= 1500)
                {
                    PoolTable = true;
                    DialogueBoxAni.SetTrigger("DropIn");
                    StoreTextLine = 79;
                    InitiateNewDialogue_PurchaseRoute();
                }
            }
        }
    }

    /// <summary>
    /// Relies on StoreManager's NotEnoughGM and EnoughToHire flags instead of checking GM here. If
    /// neither flag is set, only store navigation is turned off and no dialogue starts.
    /// </summary>
    public void HireStaff()
    {
        // This local lookup hides the STORE_MANAGER field of the same name inside this method.
        StoreManager STORE_MANAGER = GameObject.Find("STORE MONITOR").GetComponent<StoreManager>();
        StoreNavManager.AllowNav = false;
        if (StoreManager.NotEnoughGM == true)
        {
            StoreTextLine = 57;
            DialogueBoxAni.SetTrigger("DropIn");
            AllowDialogueDropOff = true;
            YesNoButtons.SetActive(false);
            eventSystem.SetSelectedGameObject(null);
            InitiateNewDialogue();
        }
        if (StoreManager.EnoughToHire == true)
        {
            StoreTextLine = Random.Range(58, 61);
            DialogueBoxAni.SetTrigger("DropIn");
            HireStaff1 = true;
            InitiateNewDialogue_PurchaseRoute();

        }
    }

    public void OfferStaffBonus()
    {
        if (StatManager.GM < 5000)
        {
            DialogueBoxAni.SetTrigger("DropIn");
            StoreTextLine = 157;
            AllowDialogueDropOff = true;
            eventSystem.SetSelectedGameObject(null);
            InitiateNewDialogue();
        }
        if (StatManager.GM >= 5000)
        {
            OfferBonus = true;
            DialogueBoxAni.SetTrigger("DropIn");
            StoreTextLine = 156;
            InitiateNewDialogue_PurchaseRoute();
        }
        StoreNavManager.AllowNav = false;
    }

    #endregion
    #endregion

    #region Yes&No
    /// <summary>
    /// Called by the Yes button. Each pending flag picks its confirmation line, is cleared, and
    /// restarts typing. The shared tail then makes the confirmation a close-on-click line: drop-off
    /// is allowed, advancing is blocked, and the 0.2 s isTiming delay restarts.
    /// </summary>
    public void YesClicked()
    {
        if (MemoryBank == true)
        {
            StoreTextLine = 26;
            MemoryBank = false;
            YesClickedDoForAll();
        }
        if (RandD == true)
        {
            StoreTextLine = 42;
            RandD = false;
            YesClickedDoForAll();
        }

        if (LivingQuarters == true)
        {
            StoreTextLine = 38;
            LivingQuarters = false;
            YesClickedDoForAll();
        }
        if (Restrooms == true)
        {
            StoreTextLine = 34;
            Restrooms = false;
            YesClickedDoForAll();
        }

        if (ReverieBar == true)
        {
            StoreTextLine = 46;
            ReverieBar = false;
            YesClickedDoForAll();
        }
        if (DreamTheatre == true)
        {
            StoreTextLine = 51;
            DreamTheatre = false;
            YesClickedDoForAll();
        }
        if (Imaginarium == true)
        {
            StoreTextLine = 119;
            Imaginarium = false;
            YesClickedDoForAll();
        }

        if (Bridge == true)
        {
            StoreTextLine = 128;
            Bridge = false;
            YesClickedDoForAll();
        }
        if (Atrium == true)
        {
            StoreTextLine = 133;
            Atrium = false;
            YesClickedDoForAll();
        }
        if (RightHemTop == true)
        {
            StoreTextLine = 138;
            RightHemTop = false;
            YesClickedDoForAll();
        }
        if (RightHemBottom == true)
        {
            StoreTextLine = 143;
            RightHemBottom = false;
            YesClickedDoForAll();
        }
        if (LeftHemTop == true)
        {
            StoreTextLine = 148;
            LeftHemTop = false;
            YesClickedDoForAll();
        }
        if (LeftHemBottom == true)
        {
            StoreTextLine = 153;
            LeftHemBottom = false;
            YesClickedDoForAll();
        }

        if (CoffeeMachine == true)
        {
            StoreTextLine = 90;
            CoffeeMachine = false;
            YesClickedDoForAll();
        }
        if (Cleaner == true)
        {
            StoreTextLine = 114;
            Cleaner = false;
            YesClickedDoForAll();
        }
        if (Comic == true)
        {
            StoreTextLine = 167;
            Comic = false;
            YesClickedDoForAll();
        }
        if (Comic2 == true)
        {
            StoreTextLine = 211;
            Comic2 = false;
            YesClickedDoForAll();
        }
        if (AlarmClock == true)
        {
            StoreTextLine = 172;
            AlarmClock = false;
            YesClickedDoForAll();
        }
        if (Posters == true)
        {
            StoreTextLine = 95;
            Posters = false;
            YesClickedDoForAll();
        }
        if (Cat == true)
        {
            StoreTextLine = 105;
            Cat = false;
            YesClickedDoForAll();
        }
        if (BowTie == true || BowTie2 == true)
        {
            StoreTextLine = 123;
            BowTie = false;
            BowTie2 = false;
            YesClickedDoForAll();
        }
        if (PoolTable == true)
        {
            StoreTextLine = 80;
            PoolTable = false;
            YesClickedDoForAll();
        }
        if (HireStaff1 == true)
        {
            StoreTextLine = 62;
            CharacterDialogueManager.Staff1_InLowerAtrium = true;
            HireStaff1 = false;
            StoreManager.staffNextTrigger = true;
            YesClickedDoForAll();
        }
        if (OfferBonus == true)
        {
            StoreTextLine = 158;
            OfferBonus = false;
            YesClickedDoForAll();
        }


        // Confirming the exit slides the monitor away and starts the fade that Update turns into a
        // scene load after one second. The Clear call here only acts if ClearTimer is already set.
        if (Exit == true)
        {
            if (monitorOnScreen == true)
            {
                StoreAni.SetTrigger("SlideOut");
                monitorOnScreen = false;
            }
            isExitTiming = true;
            SceneFadeAni.SetTrigger("FadeOut");
            exitTimer = 0;
            LeaveRoom = true;
            allowClicking = false;
            Clear();
        }

        // Runs for every answer, including Exit. The next click on the fully shown confirmation
        // line then closes the box through Clear.
        AllClear();
        timer = 0;
        WaitingForAnswer = false;
        AllowDialogueDropOff = true;
        playerInputRequired = true;
        ClearTimer = false;
        isTiming = true;
    }
    /// <summary>
    /// Shared steps for a confirmed purchase. The caller must set StoreTextLine before calling, and
    /// purchasedSomething makes Clear restore the previously selected UI object.
    /// </summary>
    void YesClickedDoForAll()
    {
        YesNoButtons.SetActive(false);
        SkipToNextText();
        allowClicking = false;
        ClearTimer = false;
        isTiming = true;
        purchasedSomething = true;
    }
    #endregion

    /// <summary>
    /// Closes the dialogue box and applies the effects of the line it ended on. It does nothing
    /// until ClearTimer is set, which happens 0.2 s after a dialogue starts. It resets conversation
    /// state and re-enables store UI before the line-specific checks, which read currentLine.
    /// </summary>
    public void Clear()
    {
        if (ClearTimer == true)
        {
            DialogueBoxAni.SetTrigger("DropOff");
            ConvoInProgress = false;
            StopAllCoroutines();
            AllowDialogueDropOff = false;
            ClearTimer = false;
            WaitingForAnswer = false;
            StaffBackButton.interactable = true;
            StaffNextButton.interactable = true;
            StoreManager.NotEnoughGM = false;
            HireStaff1 = false;
            Exit = false;
            AllClear();

            StartCoroutine(STORE_MANAGER.ResetInteractables());

            // During an exit the yes/no buttons are left as they are, while the fade and scene
            // load run.
            if (isExitTiming == false)
            {
                YesNoButtons.SetActive(false);
            }

            if (monitorOnScreen == true)
            {
                StoreNavManager.AllowNav = true;
            }

            STORE_MANAGER.AllBoolClear();
            PreventClicking.SetActive(false);

            // With at least two staff, the exit button and leave display come back. allowExit
            // follows 0.25 s later through the wait timer.
            if (StaffManager.Staff.Count >= 2)
            {
                exitButton.interactable = true;
                LeaveDisplay.SetActive(true);
                LeaveDisplayAni.SetTrigger("PopIn");
                isWaitTiming = true;
            }

            if (currentLine == 26)
            {
                StaffButton.interactable = true;
            }

            if (currentLine == 62)
            {
                DecorButton.interactable = true;
                StoreManager.staffNextTrigger = false;
            }

            // Ends the first tutorial by sliding the monitor in. ConvoInProgress must be false
            // first, because MonitorSlideIn refuses while a conversation is marked in progress.
            if (currentLine == 21)
            {
                if (SceneEndTrigger == true)
                {
                    ConvoInProgress = false;
                    MonitorSlideIn();
                    SceneEndTrigger = false;
                }
            }

            if (currentLine == 221)
            {
                if (SceneEndTrigger == true)
                {
                    CharacterDialogueManager.CortexTabletTutorial = true;
                    CharacterDialogueManager.GameStage = 1;
                    StatManager.HintNumber = 2;
                    SceneEndTrigger = false;
                    ConvoInProgress = false;
                }
            }

            if (currentLine == 235)
            {
                if (JobManager.t011_BlowOffSteamUpdated == false)
                {
                    JobManager.t011_BlowOffSteamUpdated = true;
                    ConvoInProgress = false;
                }
            }

            if (currentLine == 252)
            {
                if (JobManager.t011_BlowingOffSteam_complete == false)
                {
                    JobManager.t011_BlowingOffSteam_complete = true;
                    ConvoInProgress = false;
                    MonitorSlideIn();
                }
            }



            if (currentLine == 54 || currentLine == 72 || currentLine == 109 || currentLine == 188 || currentLine == 206 || currentLine == 252 || currentLine == 235)
            {
                if (SceneEndTrigger == true)
                {
                    ConvoInProgress = false;
                    MonitorSlideIn();
                    LeaveDisplay.SetActive(true);
                    LeaveDisplayAni.SetTrigger("PopIn");
                    allowExit = true;

                    if (currentLine == 72 && (JobManager.t005_TeamBuilding_started == false))
                    {
                        JobManager.t005_TeamBuilding_started = true;
                    }
                    if (currentLine == 109 && (JobManager.t005_TeamBuilding_complete == false))
                    {
                        JobManager.t005_TeamBuilding_complete = true;
                        TieManager.tie5_collected = true;
                        StatManager.NumberOfTiesCollected = StatManager.NumberOfTiesCollected + 1;
                    }
                    if (currentLine == 188 && (JobManager.t007_TheaSpokenTo == false))
                    {
                        JobManager.t007_TheaSpokenTo = true;
                    }
                    if (currentLine == 206 && (JobManager.t014_TheaSpokenTo == false))
                    {
                        JobManager.t014_TheaSpokenTo = true;
                    }

                }
            }

            // Once seven or more staff exist, the store tabs are locked and the 1.5 s delay to
            // CompleteRecruitmentDrive begins. generalTrigger stops a second countdown.
            if (StaffManager.Staff.Count >= 7 && JobManager.t013_RecruitmentDrive2_complete == false && generalTrigger == false)
            {
                isDelayTiming = true;
                RoomsButton.interactable = false;
                StaffButton.interactable = false;
                DecorButton.interactable = false;
                generalTrigger = true;
            }

            if (currentLine == 161)
            {
                if (JobManager.t013_RecruitmentDrive2_complete == false)
                {
                    JobManager.t013_RecruitmentDrive2_complete = true;
                    RoomsButton.interactable = true;
                    StaffButton.interactable = true;
                    DecorButton.interactable = true;
                }
            }

            if (currentLine == 62)
            {
                if (AllowRecruitmentDriveTaskComplete == false)
                {
                    AllowRecruitmentDriveTaskComplete = true;
                }
            }

            // Both cases hand selection back to the object recorded before the dialogue opened,
            // then reset their flag so the next Clear does not repeat it.
            if (cantAfford == true)
            {
                EVENT_MANAGER.SetLastSelected();
                cantAfford = false;
            }

            if (purchasedSomething == true)
            {
                EVENT_MANAGER.SetLastSelected();
                purchasedSomething = false;
            }
            // Starts the 0.25 s delay before Cancel can slide the monitor out and the Thea button
            // becomes usable.
            isButtonTiming = true;
        }
    }

    /// <summary>
    /// Drops every pending room and decor purchase flag. HireStaff1, OfferBonus and Exit are not
    /// reset here.
    /// </summary>
    void AllClear()
    {
        MemoryBank = false;
        RandD = false;
        ReverieBar = false;

        LivingQuarters = false;
        DreamTheatre = false;
        Restrooms = false;

        Atrium = false;
        Bridge = false;
        RightHemBottom = false;
        RightHemTop = false;
        LeftHemBottom = false;
        LeftHemTop = false;

        CoffeeMachine = false;
        Cleaner = false;
        AlarmClock = false;
        BowTie = false;
        BowTie2 = false;
        Comic = false;
        Comic2 = false;
        Cat = false;
        PoolTable = false;
    }

    public void LeaveEngineering()
    {
        if (CharacterDialogueManager.CortexTabletTutorial == false)
        {
            CortexTabTutorial();
            allowExit = false;
        }
        else
        {
            yesNo = true;

            Exit = true;
            allowExit = false;

            DialogueBoxAni.SetTrigger("DropIn");
            StoreTextLine = 67;
            InitiateNewDialogue();
        }
    }
}
