/*
 * Moves the player character, Theo, through the overworld scenes and decides when each door opens,
 * shows a localized notice or leads to another scene. Awake runs first: it sizes the hint array,
 * hides the dialogue box and places Theo at a spawn point picked from the door code the previous
 * scene stored. Start then fills the hints and sets the hint index, one-off notices, door
 * animators and closeBar from the static progress fields of other managers, which keep their
 * values across scene loads. Trigger enter and exit set and clear per-door flags. Update runs
 * small timers and tests each action-key press against those flags; an exit fades out and loads
 * the next scene two seconds later.
 */
using UnityEngine.UI;
using UnityEngine;
using InControl;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using DrabeLia.UI;
using DrabeLia.Input;
using DrabeLia.Core;
using DrabeLia.Localization;
using Resources2DDL;

public class OverworldManager : MonoBehaviour {

    public EventSystem eventSystem;
    /// <summary>
    /// Guards the scene load in Update. Whichever exit branch calls LoadScene sets it false, so
    /// later frames past the two-second mark cannot load again. Awake sets it back to true.
    /// </summary>
    private bool _Once = true;

    //These managers hold the Diagolgue strings for the whole game and use a script to set and pass strings when the game loads
    //This avoids checking a string on the spot when dialogue needs to be popped.
    public LocationManager LOCATION_MANAGER;    // This stores the string with the locations, for the Dialogue manager to set the character position, on that location.
    /// <summary>
    /// Start replaces any Inspector value with the component on the object named "Character
    /// Dialogue Manager". The corpse counter, TaskCompleteConvo and Starring are read and written
    /// through this reference.
    /// </summary>
    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    /// <summary>
    /// Start replaces whatever the Inspector holds with the component found on the object named
    /// NOTIFICATIONS.
    /// </summary>
    public TaskManager TASK_MANAGER;    // Even though this public, its on a preserved gameobject in the first scene, so it carries over
    /// <summary>
    /// Start finds this by object name. While an exit fade runs, Update calls its Zooom, but only
    /// when camera tracking is allowed and the task screen is closed.
    /// </summary>
    public Camera2DFollow CAMERA;       // Need the Camera for position reference

    //Game objects, characters, constantly viewed in the overworld
    public GameObject Teddy;            // To add to scripts, or de/activate
    /// <summary>
    /// This object is moved to a spawn point in Awake, based on LocationManager.LastDoorLeft.
    /// </summary>
    public GameObject Theo;
    /// <summary>
    /// Awake deactivates this canvas, and every path that shows a notice turns it on again. Its
    /// Animator receives the FadeIn, FadeIn_Kneel, Rise and Disappear triggers used below.
    /// </summary>
    public GameObject DialogueCanvas;   // Canvas object
    /// <summary>
    /// Shown only for the control-room question after Scene9Played. TriggerScene10 and
    /// CancelScene10 both hide it again.
    /// </summary>
    public GameObject OverworldYesNoButtons;
    /// <summary>
    /// HandleSelectingYes selects this one frame after the yes/no buttons are activated, so key or
    /// pad navigation starts on Yes.
    /// </summary>
    public ButtonControl YesButton;
    public GameObject BlackOverlay;     // For case when we need to lockout player
    /// <summary>
    /// Every exit sends FadeOut to this object's Animator. The scene load happens two seconds later
    /// in Update, once exitTimer reaches 2.
    /// </summary>
    public GameObject SceneTransition;  // To success screen
    /// <summary>
    /// Its Animator fades the click prompt in when a zone offers an action. The prompt fades out
    /// when the zone is left or a notice opens through DiagAppear.
    /// </summary>
    public GameObject MouseClickIcon;

    //Animated Objects, such as doors and lights, these should do something on trigger events
    public GameObject DoorsLeft;
    /// <summary>
    /// Several zones store this door's Animator in DoorsLeftAni instead of the left door's. The
    /// matching exit then closes whichever door that variable last held.
    /// </summary>
    public GameObject DoorsRight;
    /// <summary>
    /// Lit when an elevator zone is entered and turned off when it is left. The two left-hemisphere
    /// elevators do this only when RennovationManager.ElevatorFixed is true; the two right
    /// elevators do it always.
    /// </summary>
    public GameObject ElevatorButtonON;
    public GameObject HR_Door_Light;
    public GameObject Door_Right_Light;
    public GameObject MemoryFile_RightHemTop;
    public GameObject OverworldYesButton;

    //Localized Dialog
    public LocalizedText DialogueLoc;

    //Bedrooms might be instantiated, started etc private
    private bool EnterControlRoom, EnterHR, EnterServerRoom, EnterReverieBar, EnterDreamTheatre, EnterStaffQuarters, EnterImaginarium, EnterRandD, EnterMainOfficeFromRight, EnterMainOfficeFromLeft, EnterRightHemFromMainOffice, EnterLeftHemFromMainOffice;
    /// <summary>
    /// Only ServerRoomFixed is read in this class. When it is false, leaving the ServerRoom zone
    /// hides the box at once with the Disappear trigger, without the 0.3 s fade.
    /// </summary>
    public bool ServerRoomFixed, DreamTheatreFixed;
    /// <summary>
    /// Read by the two-second exit block in Update to choose the destination scene. Passage zones
    /// that set one of these also start ExitTiming and the fade at once, so no key press is needed.
    /// </summary>
    private bool EnterLowerCortex, EnterUpperCortex, EnterAtriumFromLeftHemTop, EnterAtriumFromRightHemTop, EnterLeftHemisphereTop, EnterRightHemisphereTop;
    /// <summary>
    /// Set and cleared by the L_Hem+Top_Elevator zone. While it is true, the action key runs the
    /// first-floor elevator checks; once the exit fires, 6_LeftHemisphereBottom loads with door
    /// code 7.
    /// </summary>
    public bool EnterLeftHemisphereBottom;
    /// <summary>
    /// Static, so it keeps its value across scene loads. Start clears it, the
    /// Elevator_to_HemLeftTop zone sets it, and dismissing the elevator task notice or leaving that
    /// zone clears it again.
    /// </summary>
    public static bool EnterLHemTopFromElevator;
    /// <summary>
    /// Passage flags. Each one selects a single LoadScene branch in Update and writes the door code
    /// that the destination's Awake uses to place Theo.
    /// </summary>
    private bool ToAtriumBottomFromLeft, ToAtriumBottomFromRight, ToRightHemBottomFromLowerAtrium, ToLeftHemBottomFromAtrium, ToLeftHemBottomFromTedsRoom, ToTopRightFromLowerRight, ToLowerRightFromTopRight, ToToiletRight, ToToiletLeft;
    /// <summary>
    /// TitleCredit is set by the control-room press when a chapter card is due. The exit then loads
    /// 4_ChapterScreen, and EnterControlRoom is cleared so the control room branch does not also
    /// run.
    /// </summary>
    public bool EnterTheosRoom, EnterTeddysRoom, TitleCredit;
    /// <summary>
    /// DialogueTriggerTrigger is an instance field that starts false whenever this component is
    /// created. At GameStage 0 it makes the first DialogueTrigger contact show Overworld_Notice57
    /// only once for that instance.
    /// </summary>
    private bool DeadBody, DialogueTriggerTrigger, plaque, BrokenCoffeeMachine, AtriumTopBlock;
    /// <summary>
    /// Zone flags for props and the memory bank lock. The trigger handlers set and clear the prop
    /// flags, and the action-key checks in Update read them. lockMemoryBank is decided once in
    /// Start and stays fixed for the scene.
    /// </summary>
    private bool allowRandDTaskComplete, Debris, poster, NoticeBoard, mouseHole, pestControlOnScreen, triggerScene10, collectTie6, lockMemoryBank, clue1;

    //Hint Dialogue
    string HintString;
    public TextAsset Hints;
    /// <summary>
    /// Key prefix for the hints. Start and RefreshLanguage fetch the keys formed by appending 0
    /// through 19 to it.
    /// </summary>
    string _LineID = "Dialogue_Hints";
    /// <summary>
    /// Awake allocates 65 slots, but only indices 0 to 19 are filled. StatManager.HintNumber
    /// indexes this array, and every value Start assigns lies in 0 to 19.
    /// </summary>
    public string[] hintLinesLoc;
    /// <summary>
    /// True from the hint key press until the automatic close in Update. hintTimer only advances
    /// while DialogueOnScreen is true, so the 0.2 s appear delay is not counted.
    /// </summary>
    bool isHintTiming = false;
    float hintTimer = 0f;

    // Get the available spawn positions
    public Transform[] spawnPoint;
    public Transform teddyLowerLeftHemSpawn;        // Ted spawn point for the left hemispher bottom, location manager handles the main character, this just turns off Teddy

    //Fade music audio and before exiting for better user experience
    bool FadeTiming = false;
    float FadeTimer = 0f;
    /// <summary>
    /// Grows while ExitTiming is true. The scene change happens on the first frame where it reaches
    /// 2 s with _Once still true.
    /// </summary>
    float exitTimer = 0f;   // allow music to fade before exiting the screen
    bool ExitTiming = false;

    /// <summary>
    /// After ClearDialogueBox, keeps AllowDialogueClickAway true for another 0.3 s. The door checks
    /// later in Update all need it false, so the key press that closed a notice cannot reopen a
    /// door notice in the same frame.
    /// </summary>
    bool isDiagFadeTiming = false;
    float DiagFadeTimer = 0f;

    /// <summary>
    /// Delays the box's FadeIn by 0.2 s. Only when the delay ends does AllowDialogueClickAway
    /// become true; that is what then blocks the door checks until the box has faded again.
    /// </summary>
    bool isDiagAppearTiming = false;
    float DiagAppearTimer = 0f;

    //Tyypeing audio
    bool noClickTiming = false;
    float noClickTimer = 0f;
    bool noClick = false;
    /// <summary>
    /// Instance flag for the overworld box. It is separate from the static
    /// CharacterDialogueManager.DialogueOnScreen, which this class sets only for the control-room
    /// question and the scene 10 choices.
    /// </summary>
    bool DialogueOnScreen = false;

    // Ted animations
    public bool TedKneel, TedStand;

    //Dialogue feedback. This is used to start the dialogue after the user presses a button
    bool AllowDialogueClickAway, AllowTask2Start, AllowTask3Start, AllowTask4Start, AllowElevatorTaskPopUp;
    bool TriggerElevatorFixedTaskComplete;

    /// <summary>
    /// Static. Awake clears it so a new scene does not start with the last doorway value from the
    /// previous one. Most door zones set it on entry and clear it on exit.
    /// </summary>
    public static bool TedInDoorway;

    /// <summary>
    /// Static and recomputed by every Start. It is true while any of the pending story-scene
    /// clauses in Start holds; the bar door then does not open and its notice becomes
    /// Overworld_Notice19.
    /// </summary>
    public static bool closeBar;

    // Animators
    Animator OverworldDialogueAni, SceneFadeAni, DoorsLeftAni, MouseAni, RatAni;

    /// <summary>
    /// Runs after Awake. It resolves the managers by object name, fills the hints, picks the hint
    /// index, may show one-off notices, sets the memory bank lock, door animators and closeBar, and
    /// ends with Check.
    /// </summary>
    void Start()
    {
        // PreventRoomEntry is static and read by almost every door check. Clearing it here makes
        // doors usable again at the start of each scene.
        OverworldDialogue.PreventRoomEntry = false;
        EnterLHemTopFromElevator = false;

        // Each lookup uses an exact object name. If that object is missing from the loaded scene,
        // GetComponent is called on null, throws, and the rest of Start does not run.
        GameObject LOCATION = GameObject.Find("LocationManager");
        LOCATION_MANAGER = LOCATION.GetComponent<LocationManager>();

        GameObject CHAR_DIAG = GameObject.Find("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = CHAR_DIAG.GetComponent<CharacterDialogueManager>();

        GameObject TASK = GameObject.Find("NOTIFICATIONS");
        TASK_MANAGER = TASK.GetComponent<TaskManager>();

        GameObject mainCamera = GameObject.Find("Main Camera");
        CAMERA = mainCamera.GetComponent<Camera2DFollow>();

        //Animation object for the overworld dialogue canvas
        OverworldDialogueAni = DialogueCanvas.GetComponent<Animator>();

        //Animation object for the black screen fade
        SceneFadeAni = SceneTransition.GetComponent<Animator>();

        //Animation object for the mouse click
        MouseAni = MouseClickIcon.GetComponent<Animator>();

        // Allow dialogue click away
        AllowDialogueClickAway = false;
        // Each new instance starts with no chapter card pending; only the control-room press sets
        // TitleCredit.
        TitleCredit = false;

        //Setup the hints
        for (int i = 0; i < 20; i++)
        {
            // Fills indices 0 to 19 from LocalizationSystem. Unity runs Awake before Start, so the
            // array exists by now.
            hintLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
        }

        // Reset hint line. First game play uses the last level, the rest go trough the hints
        HintString = hintLinesLoc[StatManager.HintNumber];

        // First game play
        if (CharacterDialogueManager.GameStage == 0 && StatManager.Scene1Played == false)
        {
            // HintString was read above, before any of these checks, so a hint number chosen here
            // is only shown after the next Start. The checks run in order and later matches
            // overwrite earlier ones. Example: a drunk Ted (18) with Scene8Played and Teddy not
            // yet found after Scene 9 ends at 19.
            StatManager.HintNumber = 0;
        }
        if (CharacterDialogueManager.GameStage == 0 && StatManager.Scene1Played == true)
        {
            StatManager.HintNumber = 1;
        }
        // End of Day3
        if (TimeManager.timeCounter == 21 || TimeManager.timeCounter == 22 || TimeManager.timeCounter == 23)
        {
            // This block and the Day 5 block below both test hours 21 to 23. When both match, the
            // later value, 9, replaces 2.
            if (JobManager.t001_RecruitmentDrive_complete == true)
            {
                StatManager.HintNumber = 2;
            }
        }
        // Fix memory bank
        if (RennovationManager.ServerRoomReady == true && JobManager.MemoryBankVisited == false)
        {
            StatManager.HintNumber = 4;
        }
        // 1AM - 3AM
        if (TimeManager.timeCounter == 7 || TimeManager.timeCounter == 8)
        {
            // Hours 7 and 8 set hint 3 only from GameStage 2 onward. Later checks may still
            // overwrite it.
            if (CharacterDialogueManager.GameStage >= 2)
            {
                StatManager.HintNumber = 3;
            }
        }
        // End of Day 5
        if (TimeManager.timeCounter == 21 || TimeManager.timeCounter == 22 || TimeManager.timeCounter == 23)
        {
            if (JobManager.t014_APresentForTeddy_started == false && TimeManager.DaysPassedStat >= 2)
            {
                StatManager.HintNumber = 9;
            }
        }
        // Fix R&D Lab
        if (RennovationManager.RandDFixed == true && JobManager.RepairRandDComplete == false)
        {
            StatManager.HintNumber = 10;
        }
        // After Scene 6
        if (CharacterDialogueManager.FindTeddyAfterScene6 && CharacterDialogueManager.FindTeddyAfterScene6Trigger2 == false)
        {
            StatManager.HintNumber = 8;
        }
        // Ted Drunk
        if (StatManager.TedDrunk == true)
        {
            StatManager.HintNumber = 18;
        }
        if (CharacterDialogueManager.TeddyFoundAfterScene9 == false && StatManager.Scene8Played == true)
        {
            StatManager.HintNumber = 19;
        }
        // && binds tighter than ||, so timeCounter 24 alone sets hint 12 regardless of the Scene 9
        // flags. As the last check, it overrides every earlier one.
        if (CharacterDialogueManager.TeddyFoundAfterScene9 == true && StatManager.Scene9Played == true || TimeManager.timeCounter == 24)
        {
            StatManager.HintNumber = 12;
        }


        // Memory Bank Enter Locked after Scene 6 unitl he is back
        if (RennovationManager.ServerRoomReady == true && RennovationManager.ServerRoomReadyTrigger == false)
        {
            // ServerRoomReadyTrigger is set here, so this notice shows only once. The same block
            // moves GameStage to 4 and flags the memory bank visit task.
            DialogueCanvas.SetActive(true);     // Turn on the canvas
            isDiagAppearTiming = true;
            DiagAppearTimer = 0f;
            DialogueLoc.LocalizationId = "Overworld_Notice5";
            RennovationManager.ServerRoomReadyTrigger = true;
            CharacterDialogueManager.VisitMemoryBankTask = true;
            CharacterDialogueManager.GameStage = 4;
            StatManager.HintNumber = 4;
        }

        // If this block and the one above both run in the same Start, the box shows
        // Overworld_Notice6, because LocalizationId is overwritten before the 0.2 s appear delay
        // ends.
        if (RennovationManager.MemoryBankPurchased == true && CharacterDialogueManager.ServerRoomInstructionTrigger == false)     // Only set to false When task is started in xml
        {
            DialogueCanvas.SetActive(true);     // Turn on the canvas
            isDiagAppearTiming = true;
            DiagAppearTimer = 0f;
            DialogueLoc.LocalizationId = "Overworld_Notice6";
            CharacterDialogueManager.ServerRoomInstructionTrigger = true;
            StatManager.HintNumber = 6;
        }

        // Construction going on when you enter play musi
        if ((RennovationManager.MemoryBankConstruction == true && SceneManager.GetActiveScene().name == "6_RightHemisphereTop") || (RennovationManager.ReverieBarConstruction == true && SceneManager.GetActiveScene().name == "6_Atrium"))
        {
            // Looped so the construction sound keeps playing until FadeOutSounds lowers it. Each
            // Find needs an object named Construction in these two scenes.
            GameObject.Find("Construction").GetComponent<AudioSource>().loop = true;
            GameObject.Find("Construction").GetComponent<AudioSource>().Play();
        }

        // Scene 7 lock door
        if (StatManager.Scene6Played == true && StatManager.SceneNumber == 7 && CharacterDialogueManager.FindTeddyAfterScene6 == false && TimeManager.timeCounter != 21 && TimeManager.timeCounter != 22 && TimeManager.timeCounter != 23)
        {
            // The lock holds only between Scene 6 and finding Teddy, and is off at hours 21 to 23.
            // While locked, the memory bank door stays shut and its notice switches to
            // Overworld_Notice15.
            lockMemoryBank = true;
        }
        else
        {
            lockMemoryBank = false;
        }

        //Animations for the door
        if (SceneManager.GetActiveScene().name != "5_RandD")
        {
            // No default door animator is fetched in 5_RandD. Its main office zones look up
            // DoorsLeft themselves before using DoorsLeftAni.
            DoorsLeftAni = DoorsLeft.GetComponent<Animator>();
        }
        //Animations for the door
        if (SceneManager.GetActiveScene().name == "6_RightHemisphereBottom")
        {
            // In 6_RightHemisphereBottom the right door's Animator replaces the left one. It gets
            // BROKEN when the imaginarium is neither ready nor under construction, and CLOSE once
            // it is under construction, ready or fixed.
            if (RennovationManager.ImaginariumReady == false && RennovationManager.ImaginariumConstruction == false)
            {
                DoorsLeftAni = DoorsRight.GetComponent<Animator>();
                DoorsLeftAni.SetTrigger("BROKEN");
            }
            if (RennovationManager.ImaginariumFixed == true || RennovationManager.ImaginariumReady == true || RennovationManager.ImaginariumConstruction == true)
            {
                DoorsLeftAni = DoorsRight.GetComponent<Animator>();
                DoorsLeftAni.SetTrigger("CLOSE");
            }
        }
        // Down the staircase for the first day
        if (SceneManager.GetActiveScene().name == "6_LeftHemisphereBottom" && CharacterDialogueManager.GameStage == 0)
        {
            // Starts the 4 s window in which noClick blocks the entry to Theo's room.
            noClickTiming = true;
            noClickTimer = 0f;
        }

        // Because && binds tighter than ||, this is an OR of clauses, one per story scene. Each
        // clause needs that SceneNumber current and unplayed, plus its own day or progress test; a
        // final clause covers Scene8Played with Teddy not found after Scene 9. Example:
        // SceneNumber 4, Scene4Played false and DayCounter 5 close the bar.
        if (StatManager.SceneNumber == 2 && StatManager.Scene2Played == false && TimeManager.DayCounter == 2 || StatManager.SceneNumber == 3 && StatManager.Scene3Played == false && TutorialManager.Task1Complete == true || StatManager.SceneNumber == 4 && StatManager.Scene4Played == false && TimeManager.DayCounter == 5 || StatManager.SceneNumber == 5 && StatManager.Scene5Played == false && TimeManager.DaysPassedStat == 6 || StatManager.SceneNumber == 6 && StatManager.Scene6Played == false && TimeManager.DaysPassedStat == 8 || StatManager.SceneNumber == 7 && StatManager.Scene7Played == false && CharacterDialogueManager.FindTeddyAfterScene6 == true && CharacterDialogueManager.FindTeddyAfterScene6Trigger2 == false || StatManager.SceneNumber == 8 && StatManager.Scene8Played == false && TimeManager.DaysPassedStat >= 11 && RennovationManager.ImaginariumReady == true && RennovationManager.DreamTheatreFixed == true || StatManager.SceneNumber == 10 && StatManager.Scene10Played == false && triggerScene10 == true && (TimeManager.timeCounter == 7 || TimeManager.timeCounter == 8) || (StatManager.Scene8Played == true && CharacterDialogueManager.TeddyFoundAfterScene9 == false))
        {
            closeBar = true;
        }
        else
        {
            closeBar = false;
        }

        // Check completes any elevator or corpse job whose timer has reached zero. It runs once
        // per scene start, not every frame.
        Check(); //Task Completion Checks
    }

    /// <summary>
    /// Runs before Start. It allocates the hint array, subscribes to language changes, hides the
    /// dialogue box, moves Theo to the spawn point for the stored door code and clears
    /// TedInDoorway.
    /// </summary>
    void Awake()
    {
        //Setup the hints
        hintLinesLoc = new string[65];

        // Whenever the language changes, RefreshLanguage refetches the 20 hint strings.
        LocalizationSystem.OnLanguageChanged += RefreshLanguage;

        _Once = true;
        // Hidden here so the box only appears through paths that activate the canvas again.
        DialogueCanvas.SetActive(false);    // Turn off the canvas

        //Set Teddy at a spawn according to which door was physically entered. A check of true was needed as all locations use a global variable
        //You cant check directly because there are 38 and you would have to create a spawn point for every scene.
        if (LocationManager.LastDoorLeft == 2)
        {
            //  EnterBACK
            Theo.transform.position = (spawnPoint[2].transform.position);
        }
        // Each door code picks one spawnPoint index, and several codes share an index: 3, 16, 18
        // and 26 all use index 0. The index reached must exist in this scene's array, or the
        // lookup throws. Codes with no branch, such as 19 or 22, leave Theo where the scene placed
        // him.
        if (LocationManager.LastDoorLeft == 3)
        {
            //  EnterBACK
            Theo.transform.position = (spawnPoint[0].transform.position);
        }

        if (LocationManager.LastDoorLeft == 1)
        {
            //  ENTERBACK
            Theo.transform.position = (spawnPoint[4].transform.position);
        }
        if (LocationManager.LastDoorLeft == 6)
        {
            //  EnterBACK
            Theo.transform.position = (spawnPoint[6].transform.position);
        }
        // The elevator exit to 6_LeftHemisphereTop writes code 8. This spawn also plays the
        // FirstFloor source; codes 14, 7 and 15 play the FirstFloor or GroundFloor source the same
        // way.
        if (LocationManager.LastDoorLeft == 8)
        {
            //  EnterBACK
            Theo.transform.position = (spawnPoint[8].transform.position);
            GameObject.Find("FirstFloor").GetComponent<AudioSource>().Play();
            if (TriggerElevatorFixedTaskComplete == true && JobManager.t004_YouRaiseMeUp_complete == false)
            {
                JobManager.t004_YouRaiseMeUp_complete = true;
            }
        }
        if (LocationManager.LastDoorLeft == 7)
        {
            //  EnterBACK
            Theo.transform.position = (spawnPoint[7].transform.position);
            GameObject.Find("GroundFloor").GetComponent<AudioSource>().Play();
        }
        if (LocationManager.LastDoorLeft == 9)
        {
            //  EnterBACK
            Theo.transform.position = (spawnPoint[6].transform.position);
        }
        if (LocationManager.LastDoorLeft == 10)
        {
            //  EnterBACK
            Theo.transform.position = (spawnPoint[8].transform.position);
        }
        if (LocationManager.LastDoorLeft == 11)
        {
            //  EnterBACK
            Theo.transform.position = (spawnPoint[4].transform.position);
        }
        if (LocationManager.LastDoorLeft == 17)
        {
            //  EnterBACK
            Theo.transform.position = (spawnPoint[2].transform.position);
        }
        if (LocationManager.LastDoorLeft == 12)
        {
            //  EnterBACK
            Theo.transform.position = (spawnPoint[5].transform.position);
        }
        if (LocationManager.LastDoorLeft == 13)
        {
            //  EnterBACK
            Theo.transform.position = (spawnPoint[4].transform.position);
        }
        if (LocationManager.LastDoorLeft == 14)
        {
            //  EnterBACK
            Theo.transform.position = (spawnPoint[6].transform.position);
            GameObject.Find("FirstFloor").GetComponent<AudioSource>().Play();
        }
        if (LocationManager.LastDoorLeft == 15)
        {
            //  EnterBACK
            Theo.transform.position = (spawnPoint[5].transform.position);
            GameObject.Find("GroundFloor").GetComponent<AudioSource>().Play();
        }
        if (LocationManager.LastDoorLeft == 16)
        {
            //  EnterBACK
            Theo.transform.position = (spawnPoint[0].transform.position);
        }
        // The lower-cortex stairs exit writes code 0, which puts Theo at spawnPoint[1].
        if (LocationManager.LastDoorLeft == 0)
        {
            //  EnterBACK
            Theo.transform.position = (spawnPoint[1].transform.position);
        }
        if (LocationManager.LastDoorLeft == 4)
        {
            //  EnterBACK
            Theo.transform.position = (spawnPoint[2].transform.position);
        }
        if (LocationManager.LastDoorLeft == 5)
        {
            //  EnterBACK
            Theo.transform.position = (spawnPoint[5].transform.position);
        }
        if (LocationManager.LastDoorLeft == 18)
        {
            //  EnterBACK
            Theo.transform.position = (spawnPoint[0].transform.position);
        }
        if (LocationManager.LastDoorLeft == 20)
        {
            //  EnterBACK
            Theo.transform.position = (spawnPoint[2].transform.position);
        }
        if (LocationManager.LastDoorLeft == 21)
        {
            //  EnterBACK
            Theo.transform.position = (spawnPoint[2].transform.position);
        }
        if (LocationManager.LastDoorLeft == 23)
        {
            Theo.transform.position = (spawnPoint[7].transform.position);
        }
        if (LocationManager.LastDoorLeft == 25)
        {
            //  ENTERBACK
            Theo.transform.position = (spawnPoint[1].transform.position);
        }
        if (LocationManager.LastDoorLeft == 26)
        {
            //  ENTERBACK
            Theo.transform.position = (spawnPoint[0].transform.position);
        }
        if (LocationManager.LastDoorLeft == 27)
        {
            //  ENTERBACK
            Theo.transform.position = (spawnPoint[2].transform.position);
        }
        if (LocationManager.LastDoorLeft == 28)
        {
            //  ENTERBACK
            Theo.transform.position = (spawnPoint[2].transform.position);
        }
        if (LocationManager.LastDoorLeft == 29)
        {
            //  ENTERBACK
            Theo.transform.position = (spawnPoint[5].transform.position);
        }
        if (LocationManager.LastDoorLeft == 30)
        {
            //  ENTERBACK
            Theo.transform.position = (spawnPoint[3].transform.position);
        }
        if (LocationManager.LastDoorLeft == 31)
        {
            //  ENTERBACK
            Theo.transform.position = (spawnPoint[5].transform.position);
        }
        if (LocationManager.LastDoorLeft == 34)
        {
            //  ENTERBACK
            Theo.transform.position = (spawnPoint[7].transform.position);
        }
        // Cleared because it is static and would otherwise carry the last doorway state over from
        // the previous scene.
        TedInDoorway = false;

        // Requested on every Awake while SceneNumber is above 8, not only the first time.
        if (StatManager.SceneNumber > 8)
        {
            HS_AchievementManager.Instance.UnlockAchievement(14);
        }
    }

    // Update is called once per frame
    void Update()
    {
        //Hint Key
        if (isHintTiming == true && DialogueOnScreen == true)
        {
            // A hint opened at time 0 becomes visible about 0.2 s later. The timer then runs 4 s,
            // so the box clears near 4.2 s unless it is dismissed sooner.
            hintTimer += Time.deltaTime;
            if (hintTimer >= 4f)
            {
                isHintTiming = false;
                hintTimer = 0f;
                ClearDialogueBox();
            }
        }
        // No clicking on dialogue for this amount of time. Used for typeing effect
        if (noClickTiming == true)
        {
            // noClick is held true on every frame until the 4 s are up. The typing period
            // therefore blocks the entry to Theo's room for that whole time.
            noClick = true;
            noClickTimer += Time.deltaTime;
            if (noClickTimer >= 4f)
            {
                noClick = false;
                noClickTiming = false;
            }
        }
        //Decrease construction amibent audio if construction is done
        if (FadeTiming == true)
        {
            // The timer counts whether or not the Construction source is playing. The Find is
            // repeated each frame, so that object must exist wherever FadeOutSounds can be called.
            FadeTimer += Time.deltaTime;
            GameObject.Find("Construction").GetComponent<AudioSource>().volume -= 0.2f * Time.deltaTime;    // Gradually fade construct the amibent sounds and stop them after maybe, 5 seconds. multiplied by time.deltatime to make this dependent on frame rate.
            if (SceneManager.GetActiveScene().name == "6_RightHemisphereBottom")
            {
                GameObject.Find("Door Opening Loop").GetComponent<AudioSource>().volume -= 0.2f * Time.deltaTime;
            }
            // After 4 s the fade stops and the volume stays wherever it got to. At 0.2 per second
            // that is about 0.8 below the starting level.
            if (FadeTimer >= 4f)
            {
                FadeTiming = false;
            }
        }
        // Gradually raise the diologuebox
        if (isDiagAppearTiming == true)
        {
            DiagAppearTimer += Time.deltaTime;
            if (DiagAppearTimer >= .2f)
            {
                // The kneeling variant is used when the notice was opened next to a corpse, the
                // cat hole or the tie.
                if (TedKneel == true)
                {
                    OverworldDialogueAni.SetTrigger("FadeIn_Kneel");
                }
                else
                {
                    OverworldDialogueAni.SetTrigger("FadeIn");
                }

                // Each notice plays the sound on the object named Next when it appears, so that
                // object must be in every overworld scene.
                GameObject.Find("Next").GetComponent<AudioSource>().Play();

                // Some paths turn on the canvas and start this timer without DiagAppear. For
                // those, DialogueOnScreen becomes true only here, when the box visibly fades in.
                DialogueOnScreen = true;
                AllowDialogueClickAway = true;

                DiagAppearTimer = 0f;
                isDiagAppearTiming = false;
            }
        }
        // Gradually fade the diologuebox
        if (isDiagFadeTiming == true)
        {
            // When the 0.3 s pass, the door checks are unblocked and TedStand is cleared, ready
            // for the next kneel.
            DiagFadeTimer += Time.deltaTime;
            if (DiagFadeTimer >= .3f)
            {
                isDiagFadeTiming = false;
                DialogueOnScreen = false;              // Clicking on the dialogue will advance the dialogue box appearing and disappearing
                AllowDialogueClickAway = false;
                TedStand = false;
            }
        }

        //Key to open the Hint Scripture
        if (Input.GetKeyDown("h") || HS_InputSystem.Restore.WasPressed)
        {
            if (DialogueOnScreen == false)     // Prevent user from spamming
            {
                // The hint uses the string chosen in Start and writes text instead of
                // LocalizationId. DialogueOnScreen stays false until the appear delay ends, so the
                // dismissal block below ignores this press; a second h or Restore press closes the
                // hint.
                DialogueCanvas.SetActive(true);     // Turn on the canvas
                isDiagAppearTiming = true;
                DiagAppearTimer = 0f;
                DialogueLoc.text = HintString;
                isHintTiming = true;
                hintTimer = 0f;
            }
        }

        if (ExitTiming == true)    // Added an exit timer to take the load off the Inspector Events on the button which acts instantaneously but dont allow it to fully mask the scene and fade the ambient music before exit.
        {
            exitTimer += Time.deltaTime;

            // Entering one of these rooms lowers the day or night theme by 0.4 per second, about
            // 0.8 over the 2 s exit, and puts Ted in the idle pose.
            if (EnterControlRoom == true || TitleCredit == true || EnterHR == true || EnterServerRoom == true || EnterTheosRoom == true || EnterStaffQuarters == true || EnterDreamTheatre == true || EnterImaginarium == true || EnterReverieBar == true || EnterTeddysRoom == true || ToToiletRight == true || ToToiletLeft == true || ToToiletLeft == true)
            {  //Don't fade music if entering bed
                // TimeManager.Sleeping decides which of the two theme objects is lowered.
                if (TimeManager.Sleeping == false)
                {
                    GameObject.Find("Overworld Theme").GetComponent<AudioSource>().volume -= 0.4f * Time.deltaTime;
                }
                if (TimeManager.Sleeping == true)
                {
                    GameObject.Find("Overworld Theme Night").GetComponent<AudioSource>().volume -= 0.4f * Time.deltaTime;
                }
                if (Camera2DFollow.AllowCameraTrack == true && TaskDisplayManager.taskScreenActive == false)
                {
                    CAMERA.Zooom();     // Orthographic Zoom
                }

                GetComponent<TedWalking>().Idle();
            }
            if (EnterMainOfficeFromRight == true || EnterMainOfficeFromLeft == true)
            {
                if (TaskDisplayManager.taskScreenActive == false && Camera2DFollow.AllowCameraTrack == true)
                {
                    CAMERA.Zooom();     // Orthographic Zoom
                }
            }
            
            // Movement stays off for the whole exit, so the player cannot walk out of the zone
            // that set the flag before the scene changes.
            GetComponent<TedWalking>().enabled = false;   // Turn off Ted's script for this, to disable WalkRight

            if (EnterControlRoom == true || TitleCredit == true || ToAtriumBottomFromRight == true || EnterRightHemisphereTop == true || ToLowerRightFromTopRight == true || ToTopRightFromLowerRight == true || EnterMainOfficeFromRight == true || EnterMainOfficeFromLeft == true || ToRightHemBottomFromLowerAtrium == true || ToAtriumBottomFromLeft == true || EnterAtriumFromRightHemTop == true || ToLeftHemBottomFromAtrium == true || EnterLeftHemFromMainOffice == true || EnterRightHemFromMainOffice == true)
            {
                // For passages the idle pose depends on StatManager.TedDrunk. The walking script
                // is disabled again afterwards.
                if (StatManager.TedDrunk == true)
                {
                    GetComponent<TedWalking>().IdleDrunk();
                }
                else
                {
                    GetComponent<TedWalking>().Idle();
                }
                GetComponent<TedWalking>().enabled = false;
            }
            // Timer runs the same trigger, for 2 seconds
            if (exitTimer >= 2f && _Once == true)
            {
                if (TitleCredit == true)
                {
                    LOCATION_MANAGER.AllLocationOff();  // See location manager script
                    LOCATION_MANAGER.InControlRoom = true;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("4_ChapterScreen");      // New scene in the Scenes file
                }
                if (EnterControlRoom == true)
                {
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InControlRoom = true;
                    // Each clause needs that SceneNumber unplayed plus its own day or progress
                    // test. The scene 10 clause needs triggerScene10, which only TriggerScene10
                    // sets. Example: after the player picks Yes, with SceneNumber 10 and
                    // Scene10Played false, this loads 5_ControlMainStory2; otherwise the hub
                    // loads.
                    if (StatManager.SceneNumber == 2 && StatManager.Scene2Played == false && TimeManager.DayCounter == 2 || StatManager.SceneNumber == 3 && StatManager.Scene3Played == false && TimeManager.DayCounter == 3 || StatManager.SceneNumber == 4 && StatManager.Scene4Played == false && TimeManager.DayCounter == 5 || StatManager.SceneNumber == 5 && StatManager.Scene5Played == false && TimeManager.DaysPassedStat == 6 || StatManager.SceneNumber == 6 && StatManager.Scene6Played == false && TimeManager.DaysPassedStat == 8 || StatManager.SceneNumber == 7 && StatManager.Scene7Played == false && CharacterDialogueManager.FindTeddyAfterScene6Trigger2 == true || StatManager.SceneNumber == 8 && StatManager.Scene8Played == false && TimeManager.DaysPassedStat >= 11 && RennovationManager.ImaginariumReady == true && RennovationManager.DreamTheatreFixed == true || StatManager.SceneNumber == 10 && StatManager.Scene10Played == false && triggerScene10 == true)
                    {
                        _Once = false;
                        HS_SceneManager.Instance.LoadScene("5_ControlMainStory2");
                    }
                    else
                    {
                        _Once = false;
                        HS_SceneManager.Instance.LoadScene("5_ControlRoomHub");
                    }
                }
                if (EnterHR == true)
                {
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InHR = true;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("5_HR_Office");
                }
                if (EnterServerRoom == true)
                {
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InServerRoom = true;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("5_MemoryBank");
                }

                if (EnterStaffQuarters == true)
                {
                    // This branch does not call AllLocationOff. It clears only the five flags
                    // listed, so any other location flag keeps its value.
                    LOCATION_MANAGER.InStaffRoom = true;
                    LOCATION_MANAGER.InLeftHemBottomFromLowerAtrium = false;
                    LOCATION_MANAGER.InUpperCortex = false;
                    LOCATION_MANAGER.InLeftHemisphereBottom = false;
                    LOCATION_MANAGER.InLeftHemisphereBottomFromTedsRoom = false;
                    LOCATION_MANAGER.GoneUpstairs = false;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("5_StaffRoom");
                }
                if (EnterMainOfficeFromRight == true)
                {
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InMainOfficeFromRight = true;
                    // Code 25 makes the next Awake use spawnPoint[1]. The left entrance writes 26,
                    // which maps to spawnPoint[0].
                    LocationManager.LastDoorLeft = 25;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("5_RandD");
                }
                if (EnterRightHemFromMainOffice == true)
                {
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InRightHemisphereTopFromMainOffice = true;
                    // Code 27 maps to spawnPoint[2] in 6_RightHemisphereTop's Awake.
                    LocationManager.LastDoorLeft = 27;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("6_RightHemisphereTop");
                }
                if (EnterMainOfficeFromLeft == true)
                {
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InMainOfficeFromLeft = true;
                    LOCATION_MANAGER.InLeftHemisphereTopFromMainOffice = false;
                    LOCATION_MANAGER.InUpperCortex = false;
                    LOCATION_MANAGER.InLeftHemisphereTop = false;
                    LOCATION_MANAGER.GoneUpstairs = false;
                    LocationManager.LastDoorLeft = 26;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("5_RandD");
                }
                if (EnterLeftHemFromMainOffice == true)
                {

                    LOCATION_MANAGER.InLeftHemisphereTopFromMainOffice = true;
                    LOCATION_MANAGER.InMainOfficeFromRight = false;
                    LOCATION_MANAGER.InMainOfficeFromLeft = false;
                    LOCATION_MANAGER.InUpperCortex = false;
                    LOCATION_MANAGER.InLeftHemisphereTop = false;
                    LOCATION_MANAGER.InLeftHemisphereTop = false;
                    // Code 28 maps to spawnPoint[2]. 6_LeftHemisphereTop is also reached with
                    // codes 6 and 8, which use spawnPoint[6] and spawnPoint[8].
                    LocationManager.LastDoorLeft = 28;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("6_LeftHemisphereTop");
                }
                if (ToToiletRight == true)
                {
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InToiletRight = true;
                    // Code 29 maps to spawnPoint[5] when the restroom scene's Awake runs.
                    LocationManager.LastDoorLeft = 29;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("5_Restroom");
                }
                if (ToToiletLeft == true)
                {
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InToiletLeft = true;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("ToiletLeft");
                }
                if (EnterReverieBar == true)
                {
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InBar = true;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("5_ReverieBar");
                }
                if (EnterImaginarium == true)
                {
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InImaginarium = true;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("5_Imaginarium");
                }
                if (EnterDreamTheatre == true)
                {
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InDreamTheatre = true;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("5_DreamTheatre");
                }
                if (EnterLeftHemisphereTop == true)
                {
                    // Code 6 maps to spawnPoint[6] in the destination's Awake.
                    LocationManager.LastDoorLeft = 6;
                    LOCATION_MANAGER.InLeftHemisphereTop = true;
                    LOCATION_MANAGER.InControlRoom = false;
                    LOCATION_MANAGER.InUpperCortex = false;
                    LOCATION_MANAGER.InLowerCortex = false;
                    LOCATION_MANAGER.GoneUpstairs = false;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("6_LeftHemisphereTop");
                }
                if (EnterRightHemisphereTop == true)
                {
                    LocationManager.LastDoorLeft = 1;
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InRightHemisphereTop = true;
                    LOCATION_MANAGER.InAtriumFromRightHem = false;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("6_RightHemisphereTop");
                }
                if (EnterLeftHemisphereBottom == true)
                {
                    LocationManager.LastDoorLeft = 7;
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InLeftHemisphereTop = false;
                    LOCATION_MANAGER.InLeftHemisphereBottom = true;
                    LOCATION_MANAGER.InUpperCortex = false;
                    LOCATION_MANAGER.InLowerCortex = false;
                    LOCATION_MANAGER.GoneUpstairs = false;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("6_LeftHemisphereBottom");
                }
                if (EnterLHemTopFromElevator == true)
                {
                    LocationManager.LastDoorLeft = 8;
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InLeftHemisphereTop = true;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("6_LeftHemisphereTop");
                }
                if (EnterLowerCortex == true)
                {
                    LocationManager.LastDoorLeft = 0;
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InControlRoom = false;
                    LOCATION_MANAGER.InServerRoom = false;
                    LOCATION_MANAGER.InUpperCortex = false;
                    LOCATION_MANAGER.InLowerCortex = true;
                    LOCATION_MANAGER.GoneUpstairs = false;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("Lower_Cortex_Overworld");
                }

                if (EnterTheosRoom == true)
                {
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InTheosRoom = true;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("5_TedsRoom");
                }
                if (EnterTeddysRoom == true)
                {
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InTeddysRoom = true;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("5_TeddysRoom");
                }

                if (EnterUpperCortex == true)
                {
                    // This branch and the two atrium branches below all load 6_Bridge. They differ
                    // only in door code and location flag: code 1 maps to spawnPoint[4], 9 to
                    // spawnPoint[6] and 10 to spawnPoint[8].
                    LocationManager.LastDoorLeft = 1;
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InUpperCortex = true;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("6_Bridge");
                }
                if (EnterAtriumFromLeftHemTop == true)
                {
                    LocationManager.LastDoorLeft = 9;
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InAtriumFromLeftHem = true;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("6_Bridge");
                }
                if (EnterAtriumFromRightHemTop == true)
                {
                    LocationManager.LastDoorLeft = 10;
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InAtriumFromRightHem = true;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("6_Bridge");
                }
                if (ToAtriumBottomFromLeft == true)
                {
                    // Example: leaving through the ToAtriumBottom zone stores 11, so 6_Atrium's
                    // Awake puts Theo at spawnPoint[4]. Entering from the right stores 12, which
                    // maps to spawnPoint[5].
                    LocationManager.LastDoorLeft = 11;
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InLowerAtriumFromLeft = true;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("6_Atrium");
                }
                if (ToLeftHemBottomFromAtrium == true)
                {
                    LocationManager.LastDoorLeft = 16;
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InLeftHemBottomFromLowerAtrium = true;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("6_LeftHemisphereBottom");
                }
                if (ToRightHemBottomFromLowerAtrium == true)
                {
                    LocationManager.LastDoorLeft = 13;
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InLeftHemisphereBottom = false;
                    LOCATION_MANAGER.InLowerAtriumFromLeft = false;
                    LOCATION_MANAGER.InLowerAtriumFromRight = false;
                    LOCATION_MANAGER.InRightHemisphereBottom = true;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("6_RightHemisphereBottom");
                }
                if (ToAtriumBottomFromRight == true)
                {
                    LocationManager.LastDoorLeft = 12;
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InLowerAtriumFromRight = true;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("6_Atrium");
                }
                if (ToTopRightFromLowerRight == true)
                {
                    // Code 14 maps to spawnPoint[6] and plays FirstFloor. The ride down below
                    // writes 15, which maps to spawnPoint[5] and plays GroundFloor.
                    LocationManager.LastDoorLeft = 14;
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InRightHemisphereBottom = false;
                    LOCATION_MANAGER.InRightHemisphereBottomFromTeddysRoom = false;
                    LOCATION_MANAGER.InRightHemisphereTop = true;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("6_RightHemisphereTop");
                }
                if (ToLowerRightFromTopRight == true)
                {
                    LocationManager.LastDoorLeft = 15;
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InRightHemisphereBottom = true;
                    LOCATION_MANAGER.InRightHemisphereTop = false;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("6_RightHemisphereBottom");

                }

                // Stops the timer block on later frames. ExitTiming stays set until this point,
                // whether or not a branch above matched.
                ExitTiming = false;
            }
        }

        //Key and click too exit screen to an area
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown("h") || HS_InputSystem.Restore.WasPressed)
        {
            // This dismissal block comes before the door checks, so it sees an open box before any
            // of them can open a new one. Task flags armed by a notice (corpse, elevator, debris,
            // pest control, R&D repair, tie) are committed here, when the notice is dismissed.
            if (DialogueOnScreen == true)              // Clicking on the dialogue will advance the dialogue box appearing and disappearing
            {
                // While the research assignment text is up or walking is blocked, the box stays
                // open. The task commits below still run on the same press.
                if (CharacterDialogueManager.RandD_Assign_Text_onScren == false && TedWalking.PreventWalking == false)
                {
                    ClearDialogueBox();
                    if (MemoDisplayManager.ResearchScreenActive == false)
                    {
                        GetComponent<TedWalking>().enabled = true;
                    }
                }
                // Every dismissal while on a corpse raises the counter, so the next corpse notice
                // switches from Overworld_Notice37 to Overworld_Notice38.
                if (DeadBody == true)
                {
                    CHAR_DIAG_MANAGER.DeadBodiesFound++;  // Advances each corpse dialogues.
                }

                // Swaps kneel for stand only after the appear delay has ended. ClearDialogueBox
                // has already chosen the Rise animation by this point.
                if (AllowDialogueClickAway == true && TedKneel == true)
                {
                    TedKneel = false;
                    TedStand = true;
                }

                // The corpse notice sets AllowTask2Start at GameStage 1 or higher. The task starts
                // on dismissal, and the flag is cleared so this happens only once.
                if (AllowTask2Start == true)
                {
                    JobManager.t003_CorpseCorrection_started = true;
                    AllowTask2Start = false;
                }
                if (AllowTask3Start == true)
                {
                    JobManager.t004_YouRaiseMeUp_started = true;
                    AllowTask3Start = false;
                }
                if (AllowTask4Start == true)
                {
                    JobManager.t012_ClearTheClots_started = true;
                    AllowTask4Start = false;
                }
                // Dismissing the elevator notice completes the t004 task. It also clears the
                // static elevator flag so the ground floor elevator zone stops acting.
                if (AllowElevatorTaskPopUp == true && JobManager.t004_YouRaiseMeUp_complete == false)
                {
                    JobManager.t004_YouRaiseMeUp_complete = true;
                    EnterLHemTopFromElevator = false;
                }
                // plaque is only set when the staff have been spoken to, so dismissing the plaque
                // notice completes t003.
                if (plaque == true && JobManager.t003_CorpseCorrection_complete == false)
                {
                    JobManager.t003_CorpseCorrection_complete = true;
                }
                // A main office door arms allowRandDTaskComplete when it shows the repair notice.
                // Dismissing that notice marks the R&D repair complete.
                if (allowRandDTaskComplete == true && JobManager.RepairRandDComplete == false)
                {
                    JobManager.RepairRandDComplete = true;
                }

                // At the mouse hole, the first dismissal starts t006. If the cat is already
                // bought, the next check completes the task on the same press.
                if (mouseHole == true && JobManager.t006_PestControl_started == false)
                {
                    JobManager.t006_PestControl_started = true;
                    pestControlOnScreen = false;
                }
                if (mouseHole == true && RennovationManager.CatBought == true && JobManager.t006_PestControl_complete == false)
                {
                    JobManager.t006_PestControl_complete = true;
                }

                // The tie counts as collected when its notice is dismissed, not when the zone is
                // entered.
                if (collectTie6 == true && TieManager.tie6_collected == false)
                {
                    TieManager.tie6_collected = true;
                }
            }
        }

        //Control Room Dialog KEY. Press Action key when stepping on the door
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            // The door acts only when no notice is still closing. The three chapter checks turn
            // this visit into a title-card exit by swapping EnterControlRoom for TitleCredit.
            // Example: the first visit at GameStage 0, at hour 5 with no memory bank pending,
            // reaches the else branch, fades, and 2 s later loads 4_ChapterScreen.
            if (EnterControlRoom == true && OverworldDialogue.PreventRoomEntry == false && AllowDialogueClickAway == false)
            {
                if (CharacterDialogueManager.GameStage == 0 && CharacterDialogueManager.ChapterOneScreen == false)
                {
                    CharacterDialogueManager.ChapterOneScreen = true;
                    EnterControlRoom = false;
                    TitleCredit = true;
                }
                // Chapter two's card shows once, on the first control-room press while DayCounter
                // is 5.
                if (TimeManager.DayCounter == 5 && CharacterDialogueManager.ChapterTwoScreen == false)
                {
                    StatManager.ChapterNumber = 2;
                    CharacterDialogueManager.ChapterTwoScreen = true;
                    EnterControlRoom = false;
                    TitleCredit = true;
                }
                // Chapter three's card shows once, on the first control-room press while
                // DaysPassedStat is 9.
                if (TimeManager.DaysPassedStat == 9 && CharacterDialogueManager.ChapterThreeScreen == false)
                {
                    StatManager.ChapterNumber = 3;
                    CharacterDialogueManager.ChapterThreeScreen = true;
                    EnterControlRoom = false;
                    TitleCredit = true;
                }

                // At hours 21 to 24 this block is skipped. The next block then shows
                // Overworld_Notice9 instead of entering.
                if (TimeManager.timeCounter != 21 && TimeManager.timeCounter != 22 && TimeManager.timeCounter != 23 && TimeManager.timeCounter != 24)
                {
                    // While the memory bank is ready but not yet visited, the press starts no exit
                    // here; the notice from Start covers that state.
                    if (RennovationManager.ServerRoomReady == true && JobManager.MemoryBankVisited == false)
                    {
                        ExitTiming = false;
                    }
                    else if (AllowDialogueClickAway == false && StatManager.Scene9Played == true)
                    {
                        // After Scene9Played the control room asks a yes/no question instead of
                        // entering. Walking stays blocked until TriggerScene10 or CancelScene10
                        // runs, and both of those start the exit.
                        TedWalking.PreventWalking = true;
                        CharacterDialogueManager.DialogueOnScreen = true;
                        GetComponent<TedWalking>().enabled = false;
                        DiagAppear();                                                   // See public method below, called by collisions also
                        EnterControlRoom = false;
                        if (StatManager.CortexPower <= 99f)
                        {
                            DialogueLoc.LocalizationId = "Overworld_Notice7";
                        }
                        if (StatManager.CortexPower >= 100f)
                        {
                            DialogueLoc.LocalizationId = "Overworld_Notice8";
                        }
                        OverworldYesNoButtons.SetActive(true);
                        // Runs as a coroutine so the selection happens on a later frame than the
                        // SetActive call above.
                        StartCoroutine(HandleSelectingYes());
                        // Repeats the canvas setup and also disables TedWalking, which DiagAppear
                        // does not.
                        ResearchDialogueAppear();
                    }

                    else
                    {
                        ExitTiming = true;
                        SceneFadeAni.SetTrigger("FadeOut");
                    }
                }

                // Overworld Dialog, for storyline events. DONT Exit        
                if (AllowDialogueClickAway == false)
                {
                    // At hours 21 to 24 the control room stays shut and shows Overworld_Notice9.
                    if (TimeManager.timeCounter == 21 || TimeManager.timeCounter == 22 || TimeManager.timeCounter == 23 || TimeManager.timeCounter == 24)
                    {
                        DiagAppear();
                        EnterControlRoom = false;
                        DialogueLoc.LocalizationId = "Overworld_Notice9";
                    }
                }

                // At hour 23, after Scene8Played with Teddy not found, this replaces Notice9 set
                // just above. Before Scene 9 it shows Notice10 and flags the dream theatre visit;
                // after Scene 9 it shows Notice11.
                if (AllowDialogueClickAway == false && TimeManager.timeCounter == 23 && StatManager.Scene8Played == true && CharacterDialogueManager.TeddyFoundAfterScene9 == false)
                {
                    DiagAppear();
                    EnterControlRoom = false;
                    if (StatManager.Scene9Played == false)
                    {
                        DialogueLoc.LocalizationId = "Overworld_Notice10";
                        CharacterDialogueManager.VisitTheDreamTheatre = true;
                    }
                    if (StatManager.Scene9Played == true)
                    {
                        DialogueLoc.LocalizationId = "Overworld_Notice11";
                    }
                }
            }
        }

        //Human Resources Dialog KEY
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (EnterHR == true && AllowDialogueClickAway == false && TaskDisplayManager.taskScreenActive == false)
            {
                // HR opens once Shift1Finished is set. Before that, only GameStage 0 gets a
                // notice; a later stage without Shift1Finished gets no response.
                if (CharacterDialogueManager.Shift1Finished == true)
                {
                    ExitTiming = true;
                    SceneFadeAni.SetTrigger("FadeOut");
                    TedWalking.PreventWalking = true;
                }
                if (CharacterDialogueManager.GameStage == 0 && CharacterDialogueManager.Shift1Finished == false)
                {
                    DiagAppear();
                    DialogueLoc.LocalizationId = "Overworld_Notice12";
                }
            }
        }

        //MEMORY BANK. when Lauren is away...
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            // Shown while the memory bank is neither repaired nor under construction. The stage
            // picks Notice13 or Notice14.
            if (EnterServerRoom == true && RennovationManager.MemoryBankFixed == false && RennovationManager.MemoryBankConstruction == false && AllowDialogueClickAway == false && TaskDisplayManager.taskScreenActive == false)
            {
                DiagAppear();
                if (CharacterDialogueManager.GameStage == 0)
                {
                    DialogueLoc.LocalizationId = "Overworld_Notice13";
                }
                if (CharacterDialogueManager.GameStage >= 1)
                {
                    DialogueLoc.LocalizationId = "Overworld_Notice14";
                }
                // Tested last, so the lock notice overrides the stage-based one.
                if (lockMemoryBank == true)
                {
                    DialogueLoc.LocalizationId = "Overworld_Notice15";
                }
            }
        }
        //MEMORY BANK. Work going on...
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            // During construction only the work notice shows. This check does not test
            // AllowDialogueClickAway.
            if (EnterServerRoom == true && RennovationManager.MemoryBankConstruction == true && TaskDisplayManager.taskScreenActive == false)
            {
                DiagAppear();
                DialogueLoc.LocalizationId = "Overworld_Notice16";
            }
        }
        //Memory Bank Enter
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            // Once repaired, the memory bank opens without the click-away test used by the other
            // doors.
            if (EnterServerRoom == true && RennovationManager.MemoryBankFixed == true && TaskDisplayManager.taskScreenActive == false)
            {
                ExitTiming = true;
                SceneFadeAni.SetTrigger("FadeOut");
                TedWalking.PreventWalking = true;
            }
        }

        //REVERIE BAR ENTER
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (EnterReverieBar == true && AllowDialogueClickAway == false && TaskDisplayManager.taskScreenActive == false && OverworldDialogue.PreventRoomEntry == false)
            {
                // The first two notices and the closeBar notice exclude each other through
                // else-if. Construction and entry are separate tests.
                if (CharacterDialogueManager.GameStage == 0 && RennovationManager.ReverieBarConstruction == false && RennovationManager.ReverieBarFixed == false)
                {
                    DiagAppear();
                    DialogueLoc.LocalizationId = "Overworld_Notice17";
                }
                else
                if (RennovationManager.ReverieBarConstruction == false && RennovationManager.ReverieBarFixed == false)
                {
                    DiagAppear();
                    DialogueLoc.LocalizationId = "Overworld_Notice18";
                }
                else
                if (closeBar == true)
                {
                    DiagAppear();
                    DialogueLoc.LocalizationId = "Overworld_Notice19";
                }

                if (RennovationManager.ReverieBarConstruction == true)
                {
                    DiagAppear();
                    DialogueLoc.LocalizationId = "Overworld_Notice20";
                }
                // Entry needs ReverieBarFixed with closeBar false.
                if (RennovationManager.ReverieBarFixed == true && closeBar == false)
                {
                    ExitTiming = true;
                    SceneFadeAni.SetTrigger("FadeOut");
                    TedWalking.PreventWalking = true;
                }
            }
        }

        //DREAM THEATRE ENTER
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (EnterDreamTheatre == true && AllowDialogueClickAway == false && TaskDisplayManager.taskScreenActive == false && OverworldDialogue.PreventRoomEntry == false)
            {
                // While the theatre is not repaired, the notice depends on GameStage: Notice21 at
                // stage 0, Notice22 after.
                if (RennovationManager.DreamTheatreFixed == false)
                {
                    if (CharacterDialogueManager.GameStage == 0)
                    {
                        DialogueLoc.LocalizationId = "Overworld_Notice21";
                    }
                    else
                    {
                        DialogueLoc.LocalizationId = "Overworld_Notice22";
                    }
                    DiagAppear();
                }
                // Entry accepts either DreamTheatreFixed or DreamTheatreReady.
                if (RennovationManager.DreamTheatreFixed == true || RennovationManager.DreamTheatreReady == true)
                {
                    ExitTiming = true;
                    SceneFadeAni.SetTrigger("FadeOut");
                    TedWalking.PreventWalking = true;
                }
            }
        }

        //Staff Quarters ENTER. Do You Wanna Fix this
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (EnterStaffQuarters == true && AllowDialogueClickAway == false && TaskDisplayManager.taskScreenActive == false && OverworldDialogue.PreventRoomEntry == false)
            {
                // The staff quarters show one of two notices, or enter once StaffRoomReady is set.
                if (RennovationManager.StaffRoomConstruction == false && RennovationManager.StaffRoomReady == false)
                {
                    DiagAppear();
                    DialogueLoc.LocalizationId = "Overworld_Notice23";
                }
                if (RennovationManager.StaffRoomConstruction == true)
                {
                    DiagAppear();
                    DialogueLoc.LocalizationId = "Overworld_Notice24";
                }
                if (RennovationManager.StaffRoomReady == true)
                {
                    ExitTiming = true;
                    SceneFadeAni.SetTrigger("FadeOut");
                    TedWalking.PreventWalking = true;
                }
            }
        }
        //IMAGINARIUM ENTER
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (EnterImaginarium == true && AllowDialogueClickAway == false && TaskDisplayManager.taskScreenActive == false && OverworldDialogue.PreventRoomEntry == false)
            {
                // The imaginarium follows the same pattern: a notice while not started, a
                // construction notice, and entry when ready or fixed.
                if (RennovationManager.ImaginariumReady == false && RennovationManager.ImaginariumConstruction == false)
                {
                    DiagAppear();
                    DialogueLoc.LocalizationId = "Overworld_Notice25";
                }
                if (RennovationManager.ImaginariumConstruction == true)
                {
                    DiagAppear();
                    DialogueLoc.LocalizationId = "Overworld_Notice26";
                }
                if (RennovationManager.ImaginariumFixed == true || RennovationManager.ImaginariumReady == true)
                {
                    ExitTiming = true;
                    SceneFadeAni.SetTrigger("FadeOut");
                    TedWalking.PreventWalking = true;
                }
            }
        }

        // Entering Main Office from R &D lab - from the right
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (EnterMainOfficeFromRight == true && AllowDialogueClickAway == false && TaskDisplayManager.taskScreenActive == false && OverworldDialogue.PreventRoomEntry == false)
            {
                // If R&D is repaired but its repair job is still open, the first press shows
                // Notice27 and arms allowRandDTaskComplete. Dismissing it completes the job, and
                // every later press falls through to the exit.
                if (RennovationManager.RandDConstruction == false)
                {
                    if (RennovationManager.RandDFixed == true && JobManager.RepairRandDComplete == false && allowRandDTaskComplete == false)    // Camera focuses on it. (when assigned to the Repair Me task R&D lab task, clicking on door prompts this dialogue until the DM is clicked with the mouse, after the view switches back)
                    {
                        DialogueCanvas.SetActive(true);     // Turn on the canvas
                        isDiagAppearTiming = true;
                        DiagAppearTimer = 0f;
                        DialogueLoc.LocalizationId = "Overworld_Notice27";
                        allowRandDTaskComplete = true;
                    }
                    else
                    {
                        ExitTiming = true;
                        SceneFadeAni.SetTrigger("FadeOut");
                        TedWalking.PreventWalking = true;
                    }
                }
                if (RennovationManager.RandDConstruction == true)
                {
                    DialogueCanvas.SetActive(true);     // Turn on the canvas
                    isDiagAppearTiming = true;
                    DiagAppearTimer = 0f;
                    DialogueLoc.LocalizationId = "Overworld_Notice28";
                }
            }
        }

        // Entering Main Office from R &D lab - from the left
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (EnterMainOfficeFromLeft == true && AllowDialogueClickAway == false && TaskDisplayManager.taskScreenActive == false && OverworldDialogue.PreventRoomEntry == false)
            {
                // Unlike the right entrance, this one needs the repair job complete before it
                // enters. If R&D is not repaired it shows Overworld_Notice30.
                if (RennovationManager.RandDConstruction == false)
                {
                    if (RennovationManager.RandDFixed == true && JobManager.RepairRandDComplete == false && allowRandDTaskComplete == false)
                    {
                        DialogueCanvas.SetActive(true);     // Turn on the canvas
                        isDiagAppearTiming = true;
                        DiagAppearTimer = 0f;
                        DialogueLoc.LocalizationId = "Overworld_Notice29";
                        allowRandDTaskComplete = true;
                    }
                    else
                    if (RennovationManager.RandDFixed == true && JobManager.RepairRandDComplete == true)
                    {
                        ExitTiming = true;
                        SceneFadeAni.SetTrigger("FadeOut");
                        TedWalking.PreventWalking = true;
                    }
                    else
                    {
                        DialogueCanvas.SetActive(true);     // Turn on the canvas
                        isDiagAppearTiming = true;
                        DiagAppearTimer = 0f;
                        DialogueLoc.LocalizationId = "Overworld_Notice30";
                    }
                }
                if (RennovationManager.RandDConstruction == true)
                {
                    DialogueCanvas.SetActive(true);     // Turn on the canvas
                    isDiagAppearTiming = true;
                    DiagAppearTimer = 0f;
                    DialogueLoc.LocalizationId = "Overworld_Notice31";
                }
            }
        }

        // From R&D lab to right hem top
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (EnterLowerCortex == true && TaskDisplayManager.taskScreenActive == false && OverworldDialogue.PreventRoomEntry == false)
            {
                ExitTiming = true;
                SceneFadeAni.SetTrigger("FadeOut");
                TedWalking.PreventWalking = true;
            }
        }
        // From R&D lab to left hem top
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (EnterUpperCortex == true && TaskDisplayManager.taskScreenActive == false && OverworldDialogue.PreventRoomEntry == false)
            {
                ExitTiming = true;
                SceneFadeAni.SetTrigger("FadeOut");
                TedWalking.PreventWalking = true;
            }
        }

        // First floor menu from first floor elevator. or the menu from Staff Quarters
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (EnterLeftHemisphereBottom == true && AllowDialogueClickAway == false && TaskDisplayManager.taskScreenActive == false && OverworldDialogue.PreventRoomEntry == false)
            {
                // With elevator use allowed, the press starts the ride and sets
                // TriggerElevatorFixedTaskComplete.
                if (RennovationManager.AllowElevatorUse == true)
                {
                    TriggerElevatorFixedTaskComplete = true;
                    ExitTiming = true;
                    SceneFadeAni.SetTrigger("FadeOut");
                    GameObject.Find("ElevatorInMotion").GetComponent<AudioSource>().Play();
                }
                // The notices below may open on the same press as the ride; the later one's
                // LocalizationId is what shows.
                if (RennovationManager.ElevatorFixed == false)
                {
                    DialogueLoc.LocalizationId = "Overworld_Notice32";
                    DiagAppear();
                }
                if (RennovationManager.ElevatorFixed == true && JobManager.t004_YouRaiseMeUp_complete == false)
                {
                    DialogueLoc.LocalizationId = "Overworld_Notice33";
                    AllowElevatorTaskPopUp = true;
                    DiagAppear();
                }

                // At any GameStage other than 0, the press also arms the t004 start. It is
                // committed when the notice is dismissed or the zone is left.
                if (CharacterDialogueManager.GameStage != 0)
                {
                    AllowTask3Start = true;
                }
            }
        }

        // Ground floor menu from ground floor elevator
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            // This is the ground floor counterpart of the elevator check above, with its own
            // notices: 34, 35 and 36.
            if (EnterLHemTopFromElevator == true && AllowDialogueClickAway == false && TaskDisplayManager.taskScreenActive == false)
            {
                if (RennovationManager.AllowElevatorUse == true && OverworldDialogue.PreventRoomEntry == false)
                {
                    ExitTiming = true;
                    SceneFadeAni.SetTrigger("FadeOut");
                    GameObject.Find("ElevatorInMotion").GetComponent<AudioSource>().Play();
                }
                if (RennovationManager.ElevatorFixed == false && JobManager.t004_YouRaiseMeUp_started == false)
                {
                    DialogueLoc.LocalizationId = "Overworld_Notice34";
                    DiagAppear();
                }
                // When the conditions for Notice34 and Notice35 both hold, 35 is set second and is
                // the one shown.
                if (RennovationManager.ElevatorFixed == false && CharacterDialogueManager.GameStage >= 1)
                {
                    DialogueLoc.LocalizationId = "Overworld_Notice35";
                    DiagAppear();
                }
                if (RennovationManager.ElevatorFixed == true && JobManager.t004_YouRaiseMeUp_complete == false)
                {
                    DialogueLoc.LocalizationId = "Overworld_Notice36";
                    AllowElevatorTaskPopUp = true;
                    RennovationManager.ElevatorFixedText = true;
                    DiagAppear();
                }

                if (CharacterDialogueManager.GameStage != 0)
                {
                    AllowTask3Start = true;
                }
            }
        }

        // Garage bottom back up to main
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (ToTopRightFromLowerRight == true && TaskDisplayManager.taskScreenActive == false && OverworldDialogue.PreventRoomEntry == false)
            {
                ExitTiming = true;
                SceneFadeAni.SetTrigger("FadeOut");
                GameObject.Find("ElevatorInMotion").GetComponent<AudioSource>().Play();
                TedWalking.PreventWalking = true;            // Dont allow to click on left door way is Teddy is clicking Yes on the Dialogue overworld canvas screen
                // Starring is set on the first ride up from the lower right hemisphere and stays
                // set.
                if (CHAR_DIAG_MANAGER.Starring == false)
                {
                    CHAR_DIAG_MANAGER.Starring = true;
                }
            }
        }

        // Garage main down elevator, press W
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (ToLowerRightFromTopRight == true && TaskDisplayManager.taskScreenActive == false && OverworldDialogue.PreventRoomEntry == false)
            {
                ExitTiming = true;
                SceneFadeAni.SetTrigger("FadeOut");
                GameObject.Find("ElevatorInMotion").GetComponent<AudioSource>().Play();
                TedWalking.PreventWalking = true;            // Dont allow to click on left door way is Teddy is clicking Yes on the Dialogue overworld canvas screen
            }
        }

        //Theo's room
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            // noClick is read only here, so during the opening 4 s typing period Theo's room
            // cannot be entered.
            if (EnterTheosRoom == true && noClick == false && TaskDisplayManager.taskScreenActive == false && OverworldDialogue.PreventRoomEntry == false)
            {
                ExitTiming = true;
                SceneFadeAni.SetTrigger("FadeOut");
                TedWalking.PreventWalking = true;            // Dont allow to click on left door way is Teddy is clicking Yes on the Dialogue overworld canvas screen
            }
        }
        //Teddy's room
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            // While DaysPassedStat is 0, Teddy's room stays shut; its door also does not open on
            // entry then.
            if (EnterTeddysRoom == true && TaskDisplayManager.taskScreenActive == false && OverworldDialogue.PreventRoomEntry == false && TimeManager.DaysPassedStat != 0)
            {
                ExitTiming = true;
                SceneFadeAni.SetTrigger("FadeOut");
                TedWalking.PreventWalking = true;            // Dont allow to click on left door way is Teddy is clicking Yes on the Dialogue overworld canvas screen
            }
        }
        //Right Toilet
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (ToToiletRight == true && TaskDisplayManager.taskScreenActive == false && OverworldDialogue.PreventRoomEntry == false)
            {
                ExitTiming = true;
                SceneFadeAni.SetTrigger("FadeOut");
                TedWalking.PreventWalking = true;            // Dont allow to click on left door way is Teddy is clicking Yes on the Dialogue overworld canvas screen
            }
        }

        // Press the action key to enter the dialog with the corpse
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            // Later tests override earlier ones. The counter picks 37 or 38, the scene name can
            // replace that, and any GameStage of 1 or more finally forces Overworld_Notice43 and
            // arms the t003 start.
            if (DeadBody == true && AllowDialogueClickAway == false && OverworldDialogue.PreventRoomEntry == false && TaskDisplayManager.taskScreenActive == false)
            {
                TedKneel = true;

                DiagAppear();
                if (CHAR_DIAG_MANAGER.DeadBodiesFound == 0)
                {
                    DialogueLoc.LocalizationId = "Overworld_Notice37";
                }
                if (CHAR_DIAG_MANAGER.DeadBodiesFound >= 1)
                {
                    DialogueLoc.LocalizationId = "Overworld_Notice38";
                }
                if (SceneManager.GetActiveScene().name == "6_RightHemisphereBottom")
                {
                    DialogueLoc.LocalizationId = "Overworld_Notice39";
                }
                if (SceneManager.GetActiveScene().name == "6_RightHemisphereTop")
                {
                    DialogueLoc.LocalizationId = "Overworld_Notice40";
                }
                if (SceneManager.GetActiveScene().name == "6_Bridge")
                {
                    if (StatManager.Scene1Played == false)
                    {
                        DialogueLoc.LocalizationId = "Overworld_Notice41";
                    }
                    else
                    {
                        DialogueLoc.LocalizationId = "Overworld_Notice42";
                    }
                }
                if (CharacterDialogueManager.GameStage >= 1)
                {
                    DialogueLoc.LocalizationId = "Overworld_Notice43";
                    AllowTask2Start = true;
                }
            }
        }

        // 1st hem back plaque
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            // The plaque notice shows only while t003 is still open and the staff have been spoken
            // to.
            if (plaque == true && JobManager.t003_CorpseCorrection_complete == false && JobManager.t003_StaffSpokenTo == true)
            {
                DialogueLoc.LocalizationId = "Overworld_Notice44";
                DiagAppear();
            }
        }

        //Left Toilet Questions
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            // This check requires the box to be closed, and only works from GameStage 1. Before
            // the cat is bought the press flags pestControlOnScreen; after, Ted kneels with
            // Notice46.
            if (mouseHole == true && DialogueOnScreen == false && CharacterDialogueManager.GameStage >= 1 && AllowDialogueClickAway == false)
            {
                if (RennovationManager.CatBought == false)
                {
                    DialogueLoc.LocalizationId = "Overworld_Notice45";
                    pestControlOnScreen = true;
                }
                else
                {
                    DialogueLoc.LocalizationId = "Overworld_Notice46";
                    TedKneel = true;
                }
                DiagAppear();
            }
        }

        //Maggies On the Move
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            // The poster and the notice board below each pick their text from
            // StatManager.TedDrunk.
            if (poster == true && DialogueOnScreen == false && AllowDialogueClickAway == false)
            {
                if (StatManager.TedDrunk == true)
                {
                    DialogueLoc.LocalizationId = "Overworld_Notice47";
                }
                else
                {
                    DialogueLoc.LocalizationId = "Overworld_Notice48";
                }
                DiagAppear();
            }
        }

        // First Floor Hem Noticeboard
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (NoticeBoard == true && DialogueOnScreen == false && AllowDialogueClickAway == false)
            {
                if (StatManager.TedDrunk == true)
                {
                    DialogueLoc.LocalizationId = "Overworld_Notice49";
                }
                else
                {
                    DialogueLoc.LocalizationId = "Overworld_Notice50";
                }
                DiagAppear();
            }

        }

        // Press the action key to enter Debris Scenario
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (AllowDialogueClickAway == false && Debris == true && DialogueOnScreen == false)
            {
                // If the clearing has finished, a debris press first completes t012. The notice
                // checks below then see the job complete and show nothing.
                if (JobManager.t012_ClearedButNotComplete == true && JobManager.t012_ClearTheClots_complete == false)
                {
                    JobManager.t012_ClearTheClots_complete = true;
                }

                if (CharacterDialogueManager.GameStage == 0 || JobManager.t012_ClearTheClots_started == true)
                {
                    if (AllowTask4Start == false && JobManager.t012_ClearTheClots_complete == false)
                    {
                        DialogueLoc.LocalizationId = "Overworld_Notice51";
                        DiagAppear();
                    }
                }
                // At GameStage 1 or more, the first press arms AllowTask4Start. The task starts
                // when the notice is dismissed or the debris zone is left.
                if (CharacterDialogueManager.GameStage >= 1 && JobManager.t012_ClearTheClots_started == false && AllowTask4Start == false)
                {
                    DialogueLoc.LocalizationId = "Overworld_Notice52";
                    AllowTask4Start = true;
                    DiagAppear();
                }
            }
        }

        // Press the action key for the coffee machine dialogue
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (AllowDialogueClickAway == false && BrokenCoffeeMachine == true && DialogueOnScreen == false)
            {
                DialogueLoc.LocalizationId = "Overworld_Notice53";
                if (JobManager.t007_PickMeUp_started == true)
                {
                    DialogueLoc.LocalizationId = "Overworld_Notice54";
                }
                DiagAppear();
            }
        }

        //Atrium top blocked
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            // This check has no box or click-away test, so each press while in the zone reopens
            // the notice.
            if (AtriumTopBlock == true)
            {
                DialogueLoc.LocalizationId = "Overworld_Notice55";
                DiagAppear();
            }
        }

        //Click on Tie For Ted
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow))
        {
            // The tie zone is only flagged while tie6 is uncollected. The notice kneels Ted, and
            // collection happens on dismissal.
            if (collectTie6 == true && DialogueOnScreen == false && AllowDialogueClickAway == false)
            {
                DialogueLoc.LocalizationId = "Overworld_Notice56";
                DiagAppear();
                TedKneel = true;
            }
        }
        // End of Update.
    }

    /// <summary>
    /// Waits one frame after the buttons were activated, then selects Yes so the first navigation
    /// input lands on it.
    /// </summary>
    IEnumerator HandleSelectingYes()
    {
        yield return null;
        YesButton.Select();
        yield return null;
    }

    /// <summary>
    /// Same loop as in Start. Awake subscribes this method to the language change event.
    /// </summary>
    public void RefreshLanguage(string languageId)
    {
        //Setup the hints
        for (int i = 0; i < 20; i++)
        {
            hintLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
        }
    }

    /// <summary>
    /// Shared notice opener. It marks the box as on screen at once, fades the click prompt and
    /// starts the 0.2 s appear delay; callers set DialogueLoc.LocalizationId around the call.
    /// </summary>
    void DiagAppear()
    {
        DialogueCanvas.SetActive(true);                             // Turn on the canvas
        DialogueOnScreen = true;
        MouseAni.SetTrigger("FadeOut");
        isDiagAppearTiming = true;                                  // Gradualy Pop in the dialogue here
        DiagAppearTimer = 0f;
    }

    /// <summary>
    /// Maps trigger tags to flags. Door zones set an entry flag and show the click prompt, then
    /// wait for the action key in Update; passage zones set their flag, ExitTiming and the fade at
    /// once. Each tag is tested independently, and most door zones are ignored while
    /// OverworldDialogue.PreventRoomEntry is set.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        //TRIGGERS
        if (other.gameObject.tag == "ControlRoom" && OverworldDialogue.PreventRoomEntry == false)
        {
            // Clears EnterHR so a press here cannot also act on the HR door.
            EnterHR = false;
            EnterControlRoom = true;
            MouseAni.SetTrigger("FadeIn");
            TedInDoorway = true;
        }

        // Hints for Skye
        if (other.gameObject.tag == "Clue1")
        {
            clue1 = true;
            MouseAni.SetTrigger("FadeIn");
        }

        // The Corpse
        if (other.gameObject.tag == "DeadBody" && DialogueOnScreen == false && OverworldDialogue.PreventRoomEntry == false)
        {
            // The corpse zone only counts when no box is open, so walking onto it mid-notice arms
            // nothing.
            DeadBody = true;
            MouseAni.SetTrigger("FadeIn");
        }

        // Human Resources Room
        if (other.gameObject.tag == "HumanResources" && OverworldDialogue.PreventRoomEntry == false)
        {
            // The HR door animates open only after Shift1Finished. Before that, the flag is still
            // set so the press can show Notice12.
            if (CharacterDialogueManager.Shift1Finished == true)
            {
                DoorsLeftAni = DoorsLeft.GetComponent<Animator>();
                DoorsLeftAni.SetTrigger("OPEN");
                GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
            }
            EnterHR = true;
            MouseAni.SetTrigger("FadeIn");
            TedInDoorway = true;

        }
        //Debris on Floor in Second Hem
        if (other.gameObject.tag == "Debris")
        {
            // Option to clean debris
            Debris = true;
            MouseAni.SetTrigger("FadeIn");
        }

        // Movies Poster Hallway First Floor
        if (other.gameObject.tag == "poster")
        {
            // poster
            poster = true;
            MouseAni.SetTrigger("FadeIn");
        }

        // Server Room
        if (other.gameObject.tag == "ServerRoom" && OverworldDialogue.PreventRoomEntry == false)
        {
            EnterServerRoom = true;
            ToLowerRightFromTopRight = false;
            MouseAni.SetTrigger("FadeIn");

            // The door opens only when the memory bank is repaired and not locked by Start.
            if (RennovationManager.MemoryBankFixed == true && lockMemoryBank == false)
            {
                DoorsLeftAni = DoorsRight.GetComponent<Animator>();
                HR_Door_Light.SetActive(true);
                DoorsLeftAni.SetTrigger("OPEN");
                GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
            }
        }

        // 1st floor Main Office Entry, from the right
        if (other.gameObject.tag == "EnterMainOfficeRight" && OverworldDialogue.PreventRoomEntry == false)
        {
            if (RennovationManager.RandDFixed == true)
            {
                DoorsLeftAni = DoorsLeft.GetComponent<Animator>();
                DoorsLeftAni.SetTrigger("OPEN");
                GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
                HR_Door_Light.SetActive(true);
            }
            EnterServerRoom = false;
            EnterMainOfficeFromRight = true;
            MouseAni.SetTrigger("FadeIn");
            TedInDoorway = true;
        }

        // 1st floor Main Office Entry, from the left
        if (other.gameObject.tag == "EnterRightHemFromMainOffice")
        {
            // This passage needs no key press. The exit starts as soon as the zone is touched.
            EnterRightHemFromMainOffice = true;
            ExitTiming = true;
            SceneFadeAni.SetTrigger("FadeOut");
            TedInDoorway = true;
        }

        // 1st floor Main Office Exit from the left
        if (other.gameObject.tag == "EnterMainOfficeLeft" && OverworldDialogue.PreventRoomEntry == false)
        {
            if (RennovationManager.RandDFixed == true)
            {
                HR_Door_Light.SetActive(true);
                DoorsLeftAni = DoorsLeft.GetComponent<Animator>();
                DoorsLeftAni.SetTrigger("OPEN");
                GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
            }
            EnterMainOfficeFromLeft = true;
            MouseAni.SetTrigger("FadeIn");
        }

        // 2nd floor Main Office Exit from the left leads to left hem top
        if (other.gameObject.tag == "EnterLeftHemFromMainOffice")
        {
            EnterLeftHemFromMainOffice = true;
            ExitTiming = true;
            SceneFadeAni.SetTrigger("FadeOut");
        }

        // Bar Entry
        if (other.gameObject.tag == "ReverieBar" && OverworldDialogue.PreventRoomEntry == false)
        {
            // This branch uses DoorsLeftAni as Start left it and looks up no animator of its own.
            if (RennovationManager.ReverieBarFixed == true || RennovationManager.BarReady == true)
            {
                if (closeBar == false)
                {
                    MouseAni.SetTrigger("FadeIn");
                    GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
                    HR_Door_Light.SetActive(true);
                    MouseAni.SetTrigger("FadeIn");
                    DoorsLeftAni.SetTrigger("OPEN");
                }
            }
            EnterReverieBar = true;
            MouseAni.SetTrigger("FadeIn");
            TedInDoorway = true;
        }

        //Movie Theatre Gateway
        if (other.gameObject.tag == "Dream Theatre" && OverworldDialogue.PreventRoomEntry == false)
        {
            EnterDreamTheatre = true;
            MouseAni.SetTrigger("FadeIn");
            TedInDoorway = true;
        }

        // Staff Quarters Entrance
        if (other.gameObject.tag == "StaffQuarters" && OverworldDialogue.PreventRoomEntry == false)
        {
            EnterStaffQuarters = true;
            MouseAni.SetTrigger("FadeIn");
            if (RennovationManager.StaffRoomReady == true)
            {

                // Stores the right door's Animator, so leaving the zone closes that same door.
                DoorsLeftAni = DoorsRight.GetComponent<Animator>();
                HR_Door_Light.SetActive(true);
                DoorsLeftAni.SetTrigger("OPEN");
                GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
            }
        }

        // Imaginarium Entrance
        if (other.gameObject.tag == "Imaginarium" && OverworldDialogue.PreventRoomEntry == false)
        {
            if (RennovationManager.ImaginariumFixed == true || RennovationManager.ImaginariumReady == true)
            {
                DoorsLeftAni = DoorsRight.GetComponent<Animator>();
                DoorsLeftAni.SetTrigger("OPEN");
                GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
            }
            EnterImaginarium = true;
            MouseAni.SetTrigger("FadeIn");
            TedInDoorway = true;
        }


        // R&D Entrance
        if (other.gameObject.tag == "RandD Room")
        {
            // The R&D door opens on contact. Nothing in Update reads EnterRandD.
            EnterRandD = true;
            MouseAni.SetTrigger("FadeIn");
            HR_Door_Light.SetActive(true);
            DoorsLeftAni.SetTrigger("OPEN");
            GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
        }

        //Coffee Machine
        if (other.gameObject.tag == "CoffeeBroken" && OverworldDialogue.PreventRoomEntry == false)
        {
            BrokenCoffeeMachine = true;
            MouseAni.SetTrigger("FadeIn");
        }
        // Toilet Rooms
        if (other.gameObject.tag == "ToToiletRight" && OverworldDialogue.PreventRoomEntry == false)
        {
            ToToiletRight = true;
            MouseAni.SetTrigger("FadeIn");
            // The right toilet door opens on contact, and its exit closes the right door again.
            DoorsLeftAni = DoorsRight.GetComponent<Animator>();
            DoorsLeftAni.SetTrigger("OPEN");
            GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
        }

        /* Dialogue Strings. When Teddy first is in a new room, go here for the correct string to activate the dialogue canvas */
        if (other.gameObject.tag == "DialogueTrigger")  // Dialogues
        {
            // At GameStage 0, the first DialogueTrigger contact for this instance shows
            // Overworld_Notice57.
            if (CharacterDialogueManager.GameStage == 0 && DialogueTriggerTrigger == false)
            {
                DialogueCanvas.SetActive(true);     // Turn on the canvas
                DiagAppearTimer = 0f;
                isDiagAppearTiming = true;
                DialogueLoc.LocalizationId = "Overworld_Notice57";
                DialogueTriggerTrigger = true;
            }

            // In 5_RandD a second check, guarded by a static flag, replaces that text with
            // Notice58 once per game.
            if (SceneManager.GetActiveScene().name == "5_RandD" && CharacterDialogueManager.GameStage == 0 && CharacterDialogueManager.RandD_DialogueTrigger == false)
            {
                DialogueCanvas.SetActive(true);     // Turn on the canvas
                DiagAppearTimer = 0f;
                isDiagAppearTiming = true;
                DialogueLoc.LocalizationId = "Overworld_Notice58";
                CharacterDialogueManager.RandD_DialogueTrigger = true;
            }
        }
        // DialogueTrigger2 zones only close a box that is already open.
        if (other.gameObject.tag == "DialogueTrigger2" && DialogueOnScreen == true)
        {
            ClearDialogueBox();
        }

        //The Atrium on Left Hem Top is currently blocked by the group of staff
        if (other.gameObject.tag == "LeftHemBlock" && CharacterDialogueManager.GameStage == 0)
        {
            // AtriumTopBlock is set only at GameStage 0. The matching press in Update shows
            // Notice55.
            AtriumTopBlock = true;
            MouseAni.SetTrigger("FadeIn");
        }

        // Scene change
        if (other.gameObject.tag == "LeftHemisphereTop")
        {
            // The passage zones below all start the exit on contact. Each sets the flag that the
            // two-second block uses to pick its scene.
            EnterLeftHemisphereTop = true;
            ExitTiming = true;
            SceneFadeAni.SetTrigger("FadeOut");
        }

        // To Right hem top
        if (other.gameObject.tag == "ToRightHemisphereTop")
        {
            EnterHR = false;
            EnterRightHemisphereTop = true;
            ExitTiming = true;
            SceneFadeAni.SetTrigger("FadeOut");
        }

        // To Atrium From Left Hem Top
        if (other.gameObject.tag == "ToAtriumFromLeftHemTop")
        {

            EnterAtriumFromLeftHemTop = true;
            ExitTiming = true;
            SceneFadeAni.SetTrigger("FadeOut");
        }
        // To Atrium From Right Top Hem going down
        if (other.gameObject.tag == "To AtriumFromRightHemTop")
        {
            EnterAtriumFromRightHemTop = true;
            ExitTiming = true;
            SceneFadeAni.SetTrigger("FadeOut");
        }

        //  To Bottom Right Hem From the Left Hem and back to main from right
        if (other.gameObject.tag == "ToAtriumBottom")
        {
            ToAtriumBottomFromLeft = true;
            ExitTiming = true;
            SceneFadeAni.SetTrigger("FadeOut");
        }

        // To Top Left Hem From the Atrium lower
        if (other.gameObject.tag == "ToLeftHemLower")
        {
            ToLeftHemBottomFromAtrium = true;
            ExitTiming = true;
            SceneFadeAni.SetTrigger("FadeOut");
        }

        // To Atrium From Bottom Left to Bottom Right
        if (other.gameObject.tag == "ToAtriumLowerFromRight")
        {
            ToAtriumBottomFromRight = true;
            ExitTiming = true;
            SceneFadeAni.SetTrigger("FadeOut");
        }

        // To Top Right from the Atrium lower
        if (other.gameObject.tag == "ToRightHemLower")
        {
            ToRightHemBottomFromLowerAtrium = true;
            ExitTiming = true;
            SceneFadeAni.SetTrigger("FadeOut");
        }

        // Elevators
        if (other.gameObject.tag == "RightBottomElevator")
        {
            // The right elevators light the button and ding on every contact. Their ride starts on
            // the action key in Update.
            ElevatorButtonON.SetActive(true);
            GameObject.Find("ElevatorDing").GetComponent<AudioSource>().Play();
            ToTopRightFromLowerRight = true;
            MouseAni.SetTrigger("FadeIn");
            TedInDoorway = true;
        }
        if (other.gameObject.tag == "RightTopElevator")
        {
            ElevatorButtonON.SetActive(true);
            GameObject.Find("ElevatorDing").GetComponent<AudioSource>().Play();
            EnterServerRoom = false;
            ToLowerRightFromTopRight = true;
            MouseAni.SetTrigger("FadeIn");
            TedInDoorway = true;
        }

        //Left Hem from cabinets
        if (other.gameObject.tag == "L_Hem+Top_Elevator")
        {
            // Before the elevator is repaired, only the flag is set, so the press shows the
            // broken-elevator notice.
            if (RennovationManager.ElevatorFixed == true)
            {
                ElevatorButtonON.SetActive(true);
                GameObject.Find("ElevatorDing").GetComponent<AudioSource>().Play();
                TedInDoorway = true;
            }
            EnterLeftHemisphereBottom = true;
            MouseAni.SetTrigger("FadeIn");
        }

        // Elevator from Left Hem Top
        if (other.gameObject.tag == "Elevator_to_HemLeftTop")
        {
            if (RennovationManager.ElevatorFixed == true)
            {
                ElevatorButtonON.SetActive(true);
                GameObject.Find("ElevatorDing").GetComponent<AudioSource>().Play();
            }
            EnterLHemTopFromElevator = true;
            MouseAni.SetTrigger("FadeIn");
            TedInDoorway = true;
        }

        // Stairs up to control room
        if (other.gameObject.tag == "Lower_Cortext_Stairs")
        {
            // The stairs start the exit to Lower_Cortex_Overworld on contact.
            EnterLowerCortex = true;
            ExitTiming = true;
            SceneFadeAni.SetTrigger("FadeOut");
        }

        // Theo's Room
        if (other.gameObject.tag == "TheosRoom" && OverworldDialogue.PreventRoomEntry == false)
        {
            EnterTheosRoom = true;
            MouseAni.SetTrigger("FadeIn");
            DoorsLeftAni = DoorsLeft.GetComponent<Animator>();
            DoorsLeftAni.SetTrigger("OPEN");
            GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
        }

        //Teddy's Room
        if (other.gameObject.tag == "TeddysRoom")
        {
            EnterTeddysRoom = true;
            // Teddy's room greeting at GameStage 0, shown once through the static
            // TeddysRoomFirstTime. It calls FadeIn directly rather than the delayed appear, so
            // AllowDialogueClickAway is not set.
            if (CharacterDialogueManager.TeddysRoomFirstTime == false && CharacterDialogueManager.GameStage == 0)
            {
                DialogueCanvas.SetActive(true);     // Turn on the canvas
                DialogueOnScreen = true;
                OverworldDialogueAni.SetTrigger("FadeIn");
                DialogueLoc.LocalizationId = "Overworld_Notice59";
                CharacterDialogueManager.TeddysRoomFirstTime = true;
            }

            if (TimeManager.DaysPassedStat != 0)
            {
                // After Scene9Played with Teddy not found, the room stays closed with the same
                // notice. The return leaves OnTriggerEnter2D, so the tag checks after this one are
                // skipped for this contact.
                if (StatManager.Scene9Played == true && CharacterDialogueManager.TeddyFoundAfterScene9 == false)
                {
                    EnterTeddysRoom = false;
                    DialogueCanvas.SetActive(true);     // Turn on the canvas
                    DialogueOnScreen = true;
                    OverworldDialogueAni.SetTrigger("FadeIn");
                    DialogueLoc.LocalizationId = "Overworld_Notice59";
                    return;
                }
                DoorsLeftAni = DoorsLeft.GetComponent<Animator>();
                DoorsLeftAni.SetTrigger("OPEN");
                GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
            }
        }

        // Plaque at entrance to 2nd hem
        if (other.gameObject.tag == "Plaque" && JobManager.t003_StaffSpokenTo == true)
        {
            // The plaque only counts once the staff have been spoken to. Before that, the zone
            // does nothing.
            plaque = true;
        }

        // Mouse Hole Partrol
        if (other.gameObject.tag == "MouseHole")
        {
            mouseHole = true;
        }

        //Notice Board
        if (other.gameObject.tag == "TeddyNoticeBoard")
        {
            NoticeBoard = true;
        }

        //Smoke in top right hem
        if (other.gameObject.tag == "ToggleSmoke")
        {
            // SmokeOnOff.ParticlesOn is static. It stays on until the matching exit clears it.
            SmokeOnOff.ParticlesOn = true;
        }

        //Collect Ted's tie
        if (other.gameObject.tag == "CollectTie" && TieManager.tie6_collected == false)
        {
            collectTie6 = true;
        }
    }

    /// <summary>
    /// Undoes what the matching enter did. It clears flags, fades the prompt, closes doors through
    /// DoorsLeftAni and closes any open box so no notice stays up after the zone is left.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        //TRIGGERS

        //smoke
        if (other.gameObject.tag == "ToggleSmoke")
        {
            SmokeOnOff.ParticlesOn = false;
        }

        // The Corpse
        if (other.gameObject.tag == "DeadBody")
        {
            DeadBody = false;
            MouseAni.SetTrigger("FadeOut");
            // Dont clear dialogue yet...
        }

        // Hints for Skye
        if (other.gameObject.tag == "Clue1")
        {
            clue1 = false;
            MouseAni.SetTrigger("FadeOut");
        }


        // Control Room
        if (other.gameObject.tag == "ControlRoom" && OverworldDialogue.PreventRoomEntry == false)
        {
            EnterControlRoom = false;
            MouseAni.SetTrigger("FadeOut");
            TedInDoorway = false;
            if (DialogueOnScreen == true)              // Fix for getting stuck in the dialogue box band not being able to leave
            {
                ClearDialogueBox();
            }
        }

        // Human Resources
        if (other.gameObject.tag == "HumanResources" && OverworldDialogue.PreventRoomEntry == false)
        {
            if (DialogueOnScreen == true)              // Fix for getting stuck in the dialogue box band not being able to leave
            {
                ClearDialogueBox();
            }
            if (CharacterDialogueManager.Shift1Finished == true)
            {
                // DoorsLeftAni still holds DoorsLeft, as set on entry, so the HR door is the one
                // that closes.
                DoorsLeftAni.SetTrigger("CLOSE");
                GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
            }
            MouseAni.SetTrigger("FadeOut");
            EnterHR = false;
            TedInDoorway = false;
        }

        // Memory Bank
        if (other.gameObject.tag == "ServerRoom" && RennovationManager.MemoryBankFixed == true && OverworldDialogue.PreventRoomEntry == false)
        {
            // The first check handles a repaired memory bank and closes its door unless the bank
            // is locked.
            MouseAni.SetTrigger("FadeOut");
            EnterServerRoom = false;
            if (lockMemoryBank == false)
            {
                DoorsLeftAni.SetTrigger("CLOSE");
                GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
            }
            TedInDoorway = false;
        }
        // Keyed on the local ServerRoomFixed, this check hides the box at once and fades the
        // construction audio while work is going on.
        if (other.gameObject.tag == "ServerRoom" && ServerRoomFixed == false && OverworldDialogue.PreventRoomEntry == false)
        {
            EnterServerRoom = false;
            MouseAni.SetTrigger("FadeOut");
            OverworldDialogueAni.SetTrigger("Disappear");
            AllowDialogueClickAway = false;
            DialogueOnScreen = false;
            TedInDoorway = false;
            if (RennovationManager.MemoryBankConstruction == true)
            {
                FadeOutSounds();
            }
        }

        // Bar Exit
        if (other.gameObject.tag == "ReverieBar" && OverworldDialogue.PreventRoomEntry == false)
        {
            if (DialogueOnScreen == true)              // Fix for getting stuck in the dialogue box band not being able to leave
            {
                ClearDialogueBox();
            }
            if (RennovationManager.ReverieBarFixed == true || RennovationManager.BarReady == true)
            {
                if (closeBar == false)
                {
                    // The bar door closes only under the same conditions that opened it on entry.
                    DoorsLeftAni.SetTrigger("CLOSE");
                    GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
                }
            }
            EnterReverieBar = false;
            MouseAni.SetTrigger("FadeOut");
            TedInDoorway = false;
        }

        //Movie Theatre Gateway
        if (other.gameObject.tag == "Dream Theatre" && OverworldDialogue.PreventRoomEntry == false)
        {
            if (DialogueOnScreen == true)              // Fix for getting stuck in the dialogue box band not being able to leave
            {
                ClearDialogueBox();
            }
            EnterDreamTheatre = false;
            MouseAni.SetTrigger("FadeOut");
            TedInDoorway = false;
        }

        // R&D Room
        if (other.gameObject.tag == "RandD Room")
        {
            if (DialogueOnScreen == true)              // Fix for getting stuck in the dialogue box band not being able to leave
            {
                ClearDialogueBox();
            }
            EnterRandD = false;
            MouseAni.SetTrigger("FadeOut");
            TedInDoorway = false;
        }

        // 1st floor Main Office From Right
        if (other.gameObject.tag == "EnterMainOfficeRight" && OverworldDialogue.PreventRoomEntry == false)
        {
            EnterMainOfficeFromRight = false;
            MouseAni.SetTrigger("FadeOut");
            TedInDoorway = false;
            if (RennovationManager.RandDFixed == true)
            {
                GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
                DoorsLeftAni.SetTrigger("CLOSE");
            }
        }

        // 1st floor Main Office Exit from the left
        if (other.gameObject.tag == "EnterMainOfficeLeft" && OverworldDialogue.PreventRoomEntry == false)
        {
            EnterMainOfficeFromLeft = false;
            MouseAni.SetTrigger("FadeOut");
            TedInDoorway = false;
            if (RennovationManager.RandDFixed == true)
            {
                GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
                DoorsLeftAni.SetTrigger("CLOSE");
            }
        }

        // Coffee Machine
        if (other.gameObject.tag == "CoffeeBroken")
        {
            if (DialogueOnScreen == true)              // Fix for getting stuck in the dialogue box band not being able to leave
            {
                ClearDialogueBox();
            }
            BrokenCoffeeMachine = false;
            MouseAni.SetTrigger("FadeOut");
        }
        // Staff Quarters Entrance
        if (other.gameObject.tag == "StaffQuarters" && OverworldDialogue.PreventRoomEntry == false)
        {
            if (DialogueOnScreen == true)              // Fix for getting stuck in the dialogue box band not being able to leave
            {
                ClearDialogueBox();
            }
            if (RennovationManager.StaffRoomReady == true)
            {
                
                MouseAni.SetTrigger("FadeOut");
                DoorsLeftAni.SetTrigger("CLOSE");
                GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
            }
            EnterStaffQuarters = false;
            MouseAni.SetTrigger("FadeOut");
            TedInDoorway = false;
        }

        // Imaginarium Entrance
        if (other.gameObject.tag == "Imaginarium" && OverworldDialogue.PreventRoomEntry == false)
        {
            if (DialogueOnScreen == true)              // Fix for getting stuck in the dialogue box band not being able to leave
            {
                ClearDialogueBox();
            }
            if (RennovationManager.ImaginariumFixed == true || RennovationManager.ImaginariumReady == true)
            {
                DoorsLeftAni.SetTrigger("CLOSE");
                GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
            }
            EnterImaginarium = false;
            MouseAni.SetTrigger("FadeOut");
            TedInDoorway = false;
            // Leaving the imaginarium always starts the 4 s construction sound fade.
            FadeOutSounds();
        }

        //Dialogue Strings
        if (other.gameObject.tag == "DialogueTrigger")
        {
            if (DialogueOnScreen == true)
            {
                ClearDialogueBox();
            }
            MouseAni.SetTrigger("FadeOut");
        }

        //Dialogue Strings
        if (other.gameObject.tag == "DialogueTrigger2")
        {
            if (DialogueOnScreen == true)
            {
                ClearDialogueBox();
            }
            MouseAni.SetTrigger("FadeOut");
        }

        // Theo's Room
        if (other.gameObject.tag == "TheosRoom" && OverworldDialogue.PreventRoomEntry == false)
        {
            EnterTheosRoom = false;
            MouseAni.SetTrigger("FadeOut");
            DoorsLeftAni.SetTrigger("CLOSE");
            GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
            TedInDoorway = false;
        }

        //Teddy's Room
        if (other.gameObject.tag == "TeddysRoom" && OverworldDialogue.PreventRoomEntry == false)
        {
            // Matches the early return on entry. While Teddy is missing after Scene 9, leaving
            // does nothing and the method stops here.
            if (StatManager.Scene9Played == true && CharacterDialogueManager.TeddyFoundAfterScene9 == false)
            {
                return;
            }
            EnterTeddysRoom = false;
            if (DialogueOnScreen == true)              // Fix for getting stuck in the dialogue box band not being able to leave
            {
                DialogueOnScreen = false;
                // This path uses Disappear directly and starts no 0.3 s fade, so
                // AllowDialogueClickAway is not changed here.
                OverworldDialogueAni.SetTrigger("Disappear");
            }
            if (TimeManager.DaysPassedStat != 0)
            {
                DoorsLeftAni.SetTrigger("CLOSE");
                GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
                MouseAni.SetTrigger("FadeOut");
            }
            TedInDoorway = false;
        }

        // Toilet Rooms
        if (other.gameObject.tag == "ToToiletRight" && OverworldDialogue.PreventRoomEntry == false)
        {
            ToToiletRight = false;
            DoorsLeftAni = DoorsRight.GetComponent<Animator>();
            DoorsLeftAni.SetTrigger("CLOSE");
            GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
            MouseAni.SetTrigger("FadeOut");
        }
        // Debris on Floor in Second Hem
        if (other.gameObject.tag == "Debris")
        {
            // Option to clean debris
            Debris = false;
            MouseAni.SetTrigger("FadeOut");

            // Leaving the debris after the notice armed t012 starts the task, just as dismissing
            // the notice would.
            if (AllowTask4Start == true)
            {
                JobManager.t012_ClearTheClots_started = true;
                AllowTask4Start = false;
            }

            if (DialogueOnScreen == true)              // Fix for getting stuck in the dialogue box band not being able to leave
            {
                ClearDialogueBox();
            }
        }

        // Movies Poster Hallway First Floor
        if (other.gameObject.tag == "poster" || other.gameObject.tag == "TeddyNoticeBoard")
        {
            if (DialogueOnScreen == true)              // Fix for getting stuck in the dialogue box band not being able to leave
            {
                ClearDialogueBox();
            }
            // poster
            poster = false;
            NoticeBoard = false;
            MouseAni.SetTrigger("FadeOut");
        }

        // Elevator down
        if (other.gameObject.tag == "Elevator_to_HemLeftTop" && OverworldDialogue.PreventRoomEntry == false)
        {
            // Leaving the elevator zone with its notice open commits what dismissing it would:
            // t004 starts if armed, and an armed task pop-up enables the elevator and completes
            // t004.
            if (DialogueOnScreen == true)              // Fix for getting stuck in the dialogue box band not being able to leave, full close
            {
                OverworldDialogueAni.SetTrigger("Disappear");
                DialogueOnScreen = false;                   // Clear the canvas and reset any open Dialogue Strings, no tasks on exit for an elevator?
                AllowDialogueClickAway = false;

                if (AllowTask3Start == true && JobManager.t004_YouRaiseMeUp_started == false)
                {
                    JobManager.t004_YouRaiseMeUp_started = true;
                    AllowTask3Start = false;
                }
                if (AllowElevatorTaskPopUp == true)
                {
                    RennovationManager.AllowElevatorUse = true;
                    JobManager.t004_YouRaiseMeUp_complete = true;
                }
            }
            // The button was only lit on entry when the elevator was repaired, so it is turned off
            // under the same condition.
            if (RennovationManager.ElevatorFixed == true)
            {
                ElevatorButtonON.SetActive(false);
            }
            EnterLHemTopFromElevator = false;
            MouseAni.SetTrigger("FadeOut");
            TedInDoorway = false;
        }

        // Elevator Left Hem Top to Bottom
        if (other.gameObject.tag == "L_Hem+Top_Elevator" && OverworldDialogue.PreventRoomEntry == false)
        {
            if (DialogueOnScreen == true)              // Fix for getting stuck in the dialogue box band not being able to leave, full close
            {
                OverworldDialogueAni.SetTrigger("Disappear");
                DialogueOnScreen = false;                   // Clear the canvas and reset any open Dialogue Strings, no tasks on exit for an elevator?
                AllowDialogueClickAway = false;

                if (AllowTask3Start == true && JobManager.t004_YouRaiseMeUp_started == false)
                {
                    JobManager.t004_YouRaiseMeUp_started = true;
                    AllowTask3Start = false;
                }
                if (AllowElevatorTaskPopUp == true && JobManager.t004_YouRaiseMeUp_complete == false)
                {
                    RennovationManager.AllowElevatorUse = true;
                    JobManager.t004_YouRaiseMeUp_complete = true;
                }
            }
            if (RennovationManager.ElevatorFixed == true)
            {
                ElevatorButtonON.SetActive(false);
            }
            EnterLeftHemisphereBottom = false;
            TedInDoorway = false;
            MouseAni.SetTrigger("FadeOut");
        }

        // Elevators
        if (other.gameObject.tag == "RightBottomElevator")
        {
            ToTopRightFromLowerRight = false;
            MouseAni.SetTrigger("FadeOut");
            TedInDoorway = false;
            ElevatorButtonON.SetActive(false);
        }
        if (other.gameObject.tag == "RightTopElevator")
        {
            ToLowerRightFromTopRight = false;
            MouseAni.SetTrigger("FadeOut");
            TedInDoorway = false;
            ElevatorButtonON.SetActive(false);
        }

        // Reset plaque
        if (other.gameObject.tag == "Plaque")
        {
            plaque = false;
        }
        // TedNoticeBoard
        if (other.gameObject.tag == "TeddyNoticeBoard")
        {
            NoticeBoard = false;
        }
        // Reset moushole
        if (other.gameObject.tag == "MouseHole")
        {
            mouseHole = false;
            if (mouseHole == true && JobManager.t006_PestControl_started == false && pestControlOnScreen == true)
            {
                JobManager.t006_PestControl_started = true;

                pestControlOnScreen = false;
            }
        }

        //Collect Ted's tie
        if (other.gameObject.tag == "CollectTie")
        {
            collectTie6 = false;
        }
    }

    /// <summary>
    /// Starts closing the box. A kneeling Ted without TedStand gets the Rise animation and
    /// TedStand; otherwise the box gets Disappear. DialogueOnScreen drops at once, and the 0.3 s
    /// fade in Update later clears AllowDialogueClickAway and TedStand.
    /// </summary>
    public void ClearDialogueBox()
    {
        if (TedWalking.TedKneeling == true && TedStand == false)
        {
            OverworldDialogueAni.SetTrigger("Rise");
            TedStand = true;
            Debug.Log("STAND");
        }
        else
        {
            OverworldDialogueAni.SetTrigger("Disappear");
        }


        isDiagFadeTiming = true;
        DiagFadeTimer = 0f;
        DialogueOnScreen = false;                   // Clear the canvas and reset any open Dialogue Strings, no tasks on exit for an elevator?
    }

    // Fade the construction audio after so much time, because its good in case the player exits the room.
    void FadeOutSounds()
    {
        // Calling it again restarts the 4 s window. The volume keeps falling from its current
        // level.
        FadeTiming = true;
        FadeTimer = 0f;
    }

    // Research Based on Story State
    public void MeditationResearchClicked()
    {
        // Each research step needs the previous one started or bought and a higher GM: 2000, 3000,
        // 4000, 5000, 6000. Example: with GM 3500, meditation bought and generation not started,
        // GenerateResearchClicked opens the dialogue but ExpandStoreResearchClicked does not.
        if (MemoDisplayManager.MeditationPurchased == false && StatManager.GM >= 2000)
        {
            ResearchDialogueAppear();
        }
    }
    public void GenerateResearchClicked()
    {
        if (MemoDisplayManager.GenerateNC_started == false && MemoDisplayManager.MeditationPurchased == true && StatManager.GM >= 3000)
        {
            ResearchDialogueAppear();
        }
    }
    public void ExpandStoreResearchClicked()
    {
        if (MemoDisplayManager.ExpandStore2_started == false && MemoDisplayManager.GenerateNC_started == true && StatManager.GM >= 4000)
        {
            ResearchDialogueAppear();
        }
    }
    public void ComicResearchClicked()
    {
        if (MemoDisplayManager.Comic_started == false && MemoDisplayManager.ExpandStore2_started == true && StatManager.GM >= 5000)
        {
            ResearchDialogueAppear();
        }
    }
    public void PurchaseCPResearchClicked()
    {
        if (MemoDisplayManager.ConvertNCtoCP_started == false && MemoDisplayManager.Comic_started == true && StatManager.GM >= 6000)
        {
            ResearchDialogueAppear();
        }
    }

    /// <summary>
    /// Like DiagAppear, but it also disables TedWalking so the player stays put while the dialogue
    /// is up.
    /// </summary>
    public void ResearchDialogueAppear()
    {
        GetComponent<TedWalking>().enabled = false;
        DialogueCanvas.SetActive(true);
        DialogueOnScreen = true;
        MouseAni.SetTrigger("FadeOut");
        isDiagAppearTiming = true;                                  // Gradualy Pop in the dialogue here
        DiagAppearTimer = 0f;
    }

    /// <summary>
    /// The Yes choice for the control-room question. It unblocks walking, closes the box and
    /// buttons, sets triggerScene10 and starts the control-room exit. Two seconds later Update
    /// loads 5_ControlMainStory2 if SceneNumber is 10 and Scene 10 is unplayed, otherwise the hub.
    /// </summary>
    public void TriggerScene10()
    {
        TedWalking.PreventWalking = false;
        CharacterDialogueManager.DialogueOnScreen = false;                          // i) Hide the Overworld Canvas, ii) Hide the FadeTransition Canvas, iii) Raise the Power Bar and reset meters.
        ClearDialogueBox();
        OverworldYesNoButtons.SetActive(false);
        SceneFadeAni.SetTrigger("FadeOut");
        triggerScene10 = true;
        StatManager.PreventScene10 = false;
        EnterControlRoom = true;
        ExitTiming = true;
    }
    /// <summary>
    /// The No choice. It runs the same exit, but with triggerScene10 false and PreventScene10 true,
    /// so the scene 10 clause cannot hold; the hub loads unless another story clause does.
    /// </summary>
    public void CancelScene10()
    {
        TedWalking.PreventWalking = false;
        CharacterDialogueManager.DialogueOnScreen = false;                          // i) Hide the Overworld Canvas, ii) Hide the FadeTransition Canvas, iii) Raise the Power Bar and reset meters.
        triggerScene10 = false;
        StatManager.PreventScene10 = true;
        OverworldYesNoButtons.SetActive(false);
        ClearDialogueBox();
        SceneFadeAni.SetTrigger("FadeOut");
        EnterControlRoom = true;
        ExitTiming = true;
    }

    /// <summary>
    /// Completes timed jobs. When a timer has reached zero and its trigger is still set, it updates
    /// the construction flags and clears the trigger, so the block runs once.
    /// </summary>
    void Check()
    {
        if (RennovationManager.ElevatorConstructionTimer <= 0f && RennovationManager.Elevator_Trigger == true)
        {
            RennovationManager.ElevatorConstruction = false;
            RennovationManager.ElevatorFixed = true;
            RennovationManager.Elevator_Trigger = false;
            // Every staff member whose Task equals either string for the elevator job gets
            // Staff_Job_Available and OnJob false. The comparison is exact, so any other Task text
            // is left alone.
            for (int i = 0; i < StaffManager.Staff.Count; ++i)
            {
                if (StaffManager.Staff[i].Task == "REPAIRING THE ELEVATOR" || StaffManager.Staff[i].Task == "Staff_Job_Repairing7")
                {
                    StaffManager.Staff[i].Task = "Staff_Job_Available";
                    StaffManager.Staff[i].OnJob = false;
                }
            }
        }
        if (RennovationManager.DeadBodyRemovalTimer <= 0f && RennovationManager.Corpse_Trigger == true)
        {
            RennovationManager.DeadBodyRemoval = false;
            // The corpse job is only marked as cleared here. t003 itself completes when the plaque
            // notice is dismissed, and TaskCompleteConvo is raised on the dialogue manager.
            JobManager.t003_ClearedButNotComplete = true;
            CHAR_DIAG_MANAGER.TaskCompleteConvo = true;
            RennovationManager.Corpse_Trigger = false;
            for (int i = 0; i < StaffManager.Staff.Count; ++i)
            {
                if (StaffManager.Staff[i].Task == "CLEARING THE CORPSES" || StaffManager.Staff[i].Task == "Staff_Job_Repairing1")
                {
                    StaffManager.Staff[i].Task = "Staff_Job_Available";
                    StaffManager.Staff[i].OnJob = false;
                }
            }
        }
    }
}
