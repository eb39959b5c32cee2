using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using DrabeLia.Save;
using DrabeLia.Localization;
using DrabeLia.UI;
using DrabeLia.Achievements;
using DrabeLia.Core;
using InControl;
using Resources2DDL;

/// <summary>
/// Must sit on a GameObject that also has an AudioSource, because Awake takes the first typing
/// sound source from this object with GetComponent.
/// </summary>
public class DialogueManager_Hub : MonoBehaviour
{
    /// <summary>
    /// Filled from WI_HUD in Awake rather than the inspector; used to move controller focus onto a
    /// button when the cursor is hidden.
    /// </summary>
    [HideInInspector]
    public EventSystem eventSystem;

    //Child Game Objects//
    public ControlScreenManager ControlManager;
    public GameObject EventSystem;
    public LocalizedText DialogueLoc;
    public LocalizedText DialogueChar2Loc;

    public TextAsset textFile;
    /// <summary>
    /// Localized line table indexed by dialogue line number. Awake sizes it to 160 and fills
    /// indices 0 to 157 from keys built as _LineID plus the index, so index 74 reads key
    /// Dialogue_ControlHub74.
    /// </summary>
    public string[] textLinesLoc;
    private readonly string _LineID = "Dialogue_ControlHub";

    public GameObject Ted;
    public GameObject Teddy;
    public GameObject TeddyOffScreen;
    public GameObject StopTeddyCollider;
    public Transform TeddyOffscreenSpawnTransform;
    private int TeddyHintNumber = 1;
    public GameObject LifeScreen;
    public GameObject EyeView;
    public GameObject ScreenItems;
    public GameObject ScreenCover;
    public GameObject NavigationButtons;
    public GameObject BrainLoading;
    public GameObject CortexIconOff;
    public GameObject BlackOverlay;
    public GameObject TedDialogue;
    public GameObject TeddyDialogue;
    public GameObject StaffDialogue;
    public GameObject StaffDialogueManager;
    public GameObject DialogueBoxes;
    public GameObject YesNoButtons;
    public GameObject YesButton;
    public GameObject ConcentrateBonusButton;
    public Transform NextTransform;
    public Transform NextTransform2;
    public GameObject NextArrow1;
    public GameObject NextArrow2;
    public GameObject LeaveDisplay;
    public GameObject ConcetnrateGame;
    public GameObject DexterityGame;
    public GameObject SaveIcon;
    public GameObject ShiftNotifierObject;
    public GameObject SummonStaff1Button;

    public Transform TedTutorialTransform;

    public AudioSource HubMusic;

    //Button Components
    public Button DiagnosticsButton;
    public Button ActivitiesButton;
    public Button MemoryButton;
    public Button StaffButton;
    public Button LiveButton;
    public Button exitButton;
    public GameObject screenBlock;
    public GameObject ScreenBlockNavFree;
    public Button ThalamusButton;
    public GameObject ButtonGuide;

    //Activity Button Components//
    public ButtonControl ChoresButton;
    public ButtonControl GamesButton;
    public ButtonControl BookButton;
    public Button CrosswordButton;
    public Button MusicButton;
    public Button LockedButton1;
    public Button LockedButton2;
    public Button LockedButton3;
    public Button LockedButton4;
    public GameObject SleepButton;
    public GameObject ReadButton;
    public GameObject CrosswordButtonObj;
    public GameObject ExerciseButton;
    public GameObject SudokuButton;
    public GameObject MeditateButton;

    //Line Changing Variables//
    public static int currentLine = 0;
    /// <summary>
    /// Dialogue line to show next. Entry methods assign it directly, and a press on a finished line
    /// adds one to it before SkipToNextText copies it into currentLine.
    /// </summary>
    private int TutorialLine = 0;
    public int endAtLine;
    /// <summary>
    /// Per-line phase clock: 0 when a line starts, set to 20 by SkipToEnd, and pinned at 21 by
    /// Update while the whole line is visible. The input checks compare against these values.
    /// </summary>
    private float timer = 1;
    private int currentlyDisplayingText = 0;
    /// <summary>
    /// When true, a press on a fully shown line closes the box through Clear instead of moving on
    /// to the next line.
    /// </summary>
    private bool AllowDialogueDropOff = false;
    public static float TextSpeed = 0.03f;
    /// <summary>
    /// Boot-up clock started by StartLoadingTimer; Update acts on it at 3.5 and 4 seconds.
    /// </summary>
    private float LoadingTimer = 0f;
    private bool isLoadingTiming = false;
    private bool Task1Complete_Trigger = true;
    private bool waitTrigger = false;
    /// <summary>
    /// Keeps the next-arrow prefab from being spawned more than once per line; a press that
    /// advances the line sets it back to false.
    /// </summary>
    private bool arrowTrigger = false;
    private bool navButtonTrigger = false;
    private bool allowExit = false;

    /// <summary>
    /// Static code of the last chosen activity, 2 to 7; ReturnSelectedButton uses it to put focus
    /// back on the matching activity button.
    /// </summary>
    public static int ActivityChoice;

    private bool allowFinanceTutorialTimer = false;
    private bool coolDown;


    public AudioClip typeClip1;
    public AudioClip typeClip2;
    public AudioClip typeClip3;
    private AudioSource typing;
    private AudioSource nextAudio;
    private AudioSource typing2;
    private AudioSource typing3;
    public GameObject Typing2;
    public GameObject Typing3;
    public GameObject TeddyPrefab;

    private bool TeddyInDaHouse = false;
    public Button InteractWithTeddy;
    public Button InteractWithTed;

    private int StaffNumber;
    private bool RemoveFromResearch = false;

    public bool playerInputRequired;
    /// <summary>
    /// Must be true for a press to advance to the next line. One-line and question dialogues set it
    /// false, and Clear sets it back to true.
    /// </summary>
    private bool AllowNextLine;
    public bool TriggerIntelAni;
    public bool TheoInactive;
    public bool TeddyTalking;
    public bool AllowTalkingAnimation;
    public bool TheoTalking;

    //Activity Dialogue Bools//
    private bool OnButtonPushed;
    /// <summary>
    /// True while an activity message is up, so a second activity click swaps the text without
    /// replaying the DropIn animation.
    /// </summary>
    private bool ActivityDialogueOnScreen;
    private int UrgeOptionNumber;
    /// <summary>
    /// Read by Clear: when false, the Teddy object is hidden and its interact button disabled as
    /// the dialogue closes.
    /// </summary>
    private bool TeddyStay;

    //Shift Dialogue Bools//
    private bool EndOfShift;
    private bool shiftStartTrigger = false;
    private bool StartShiftQuestion;
    private bool StartShift;
    private bool teddyWalkTrigger = false;
    public bool ShiftInProgressInspector;

    //Black Fade
    private bool BlackOnScreen;

    //Leave Room Bools//
    private bool LeaveRoom;
    private bool LeaveDisplayOnScreen = false;

    private float TimerForClear = 0;
    private bool isTiming = false;
    /// <summary>
    /// Gate for Clear, which does nothing while this is false. Dialogue openers set it false and
    /// start isTiming, and Update raises it again 0.1 seconds later.
    /// </summary>
    private bool ClearTimer;

    //Tutorial Timings//
    private float tutorialTimer;
    /// <summary>
    /// Public and static, so code outside this class can start the tutorial follow-up checks that
    /// Update runs each frame.
    /// </summary>
    public static bool isTutorialTiming;
    private bool isFadeTiming;
    private float fadeTimer;
    private bool isButtonTiming;
    private float buttonTimer;

    /// <summary>
    /// While true, a press neither advances nor closes the line; the line waits for a Yes/No choice
    /// or for a tutorial button to be pressed.
    /// </summary>
    private bool WaitingForAnswer;
    private bool DialogueOnScreen;
    private Animator DialogueBoxAni;
    private Animator LeaveDisplayAni;
    private Animator BlackFadeAni;
    private Animator YesNoAni;
    private Animator ButtonGuideAni;
    public bool allowClicking;
    private bool PowerUpTrigger = false;
    private bool PowerUpTrigger2 = false;
    private bool NightTrigger = false;
    private bool allowRecruitmentDriveTask;
    /// <summary>
    /// Lets the Yes/No buttons pop up once per question. Activity prompts and Exit set it true
    /// again, and the cooldown message sets it false so no buttons appear.
    /// </summary>
    private bool yesNo = true;
    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    public ControlScreenManager SCREEN_MANAGER;
    public ButtonAniManager BUTTON_MANAGER;
    public StaffDisplayManager STAFF_DISPLAY;
    public ActivityManager ACTIVITY_MANAGER;
    public TedManager TED_CONTROL;
	public GM_CountUp_Animation GM_ANI;
    public ShiftNotifier SHIFT_NOTIFIER;
	public MovieManager MOVIE_MANAGER;
    public SetCurrentEventObject EVENT_MANAGER;
    public LeaveRoom LEAVE_ROOM;
    public ControlHubMusicManager MUSIC_MANAGER;

    /// <summary>
    /// Runs after Awake. It autosaves, resolves the managers by scene object name, then chooses the
    /// opening state of the hub from the saved shift, time and scene counters. GameObject.Find
    /// returns null for a name that is not in the scene, and the GetComponent call that follows
    /// would then throw.
    /// </summary>
    void Start()
    {
        //AUTOSAVE//
        SaveLoad.saveload.Save();
        SaveIcon.SetActive(true);

        // This sound plays whenever a press advances to the next line.
        nextAudio = GameObject.Find("Next").GetComponent<AudioSource>();

        //Find All Components//
        GameObject charDiag = GameObject.Find("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = charDiag.GetComponent<CharacterDialogueManager>();

        GameObject manager = GameObject.Find("SCREEN MANAGER");
        SCREEN_MANAGER = manager.GetComponent<ControlScreenManager>();

        GameObject butMan = GameObject.Find("ButtonAnimatioNManager");
        BUTTON_MANAGER = butMan.GetComponent<ButtonAniManager>();

        GameObject staffDis = GameObject.Find("STAFF");
        STAFF_DISPLAY = staffDis.GetComponent<StaffDisplayManager>();

        GameObject lifeScreenObject = GameObject.Find("LifeScreen");
        MOVIE_MANAGER = lifeScreenObject.GetComponent<MovieManager>();

        GameObject actManager = GameObject.Find("ACTIVITIES");
        ACTIVITY_MANAGER = actManager.GetComponent<ActivityManager>();

        GameObject tedManager = GameObject.Find("Ted_Spine");
        TED_CONTROL = tedManager.GetComponent<TedManager>();

        GameObject taskScore = GameObject.Find("ScoreText");
        GM_ANI = taskScore.GetComponent<GM_CountUp_Animation>();

        GameObject leaveDis = GameObject.Find("LEAVE DISPLAY");
        LEAVE_ROOM = leaveDis.GetComponent<LeaveRoom>();

        GameObject soundManager = GameObject.Find("HubMusic");
        MUSIC_MANAGER = soundManager.GetComponent<ControlHubMusicManager>();

        DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();
        LeaveDisplayAni = LeaveDisplay.GetComponent<Animator>();
        BlackFadeAni = BlackOverlay.GetComponent<Animator>();
        ButtonGuideAni = ButtonGuide.GetComponent<Animator>();

        ActivityManager.WakeUp = true;

        // Reads the ShiftInProgress value carried over from before this scene, because the next
        // block overwrites it. With a shift in progress at any time counter except 7, 8 or 10, the
        // hub opens with the leave display up, exit allowed, game time stopped and the hub music
        // looping; counter 10 is handled in Awake.
        if (StatManager.ShiftInProgress == true)
        {
            if (TimeManager.timeCounter != 7 && TimeManager.timeCounter != 8 && TimeManager.timeCounter != 10)
            {
                LeaveDisplayOnScreen = true;
                LeaveDisplay.SetActive(true);
                LeaveDisplayAni.SetTrigger("PopIn");
                exitButton.interactable = true;
                allowExit = true;
                TimeManager.timeActive = false;
                HubMusic.Play();
                MUSIC_MANAGER.PlayLoop();
            }
        }

        // From here on the inspector flag decides: a shift counts as in progress only when
        // ShiftInProgressInspector is set and the counter is neither 7 nor 8. Start runs after
        // Awake, so this also replaces the value Awake sets for counter 10.
        if (ShiftInProgressInspector == true && TimeManager.timeCounter != 8 && TimeManager.timeCounter != 7)
        {
            StatManager.ShiftInProgress = true;
        } else {
            StatManager.ShiftInProgress = false;
        }

        allowClicking = true;
        ThalamusButton.interactable = false;
        playerInputRequired = false;
        AllowNextLine = true;
        TedDialogue.SetActive(false);
        teddyWalkTrigger = false;

        InteractWithTeddy.interactable = false;

        // Awake left ClearTimer true, so this Clear runs in full and resets the box to its closed
        // state before any opening dialogue starts.
        Clear();

        // Overview and staff tutorials done, no shift running and the counter at 7 or 8: the
        // screen starts powered down with Teddy present, and ReadyForShift asks whether to begin
        // the shift. ReadyForShift picks its own line, replacing the random one set here.
        if (TutorialManager.CortexOverviewTut == true && TutorialManager.CortexStaffTut == true && StatManager.ShiftInProgress == false)
        {
            if (TimeManager.timeCounter == 7 || TimeManager.timeCounter == 8)
            {
                Teddy.SetActive(true);
                ScreenItems.SetActive(false);
                LifeScreen.SetActive(true);
                ScreenCover.SetActive(true);
                CharacterDialogueManager.TeddyInDaHouse = true;
                InteractWithTeddy.interactable = true;
                CortexIconOff.SetActive(true);
                TutorialLine = Random.Range(74, 76);
                ReadyForShift();
                ActivityManager.WakeUp = false;
            }
        }

        if (TutorialManager.CortexOverviewTut == false && StatManager.SceneNumber == 2)
        {
            FirstTutorial();
            Ted.transform.position = TedTutorialTransform.transform.position;
            Teddy.SetActive(true);
            CharacterDialogueManager.TeddyInDaHouse = true;
            CortexIconOff.SetActive(false);
            StatManager.ShiftInProgress = true;
            TheoTalking = true;
            Debug.Log("STEAMACHIVEMENT!");
            MonoSingleton<HS_AchievementManager>.Instance.UnlockAchievement(1);
        }
        if (StatManager.SceneNumber == 3 && TutorialManager.CortexStaffTut == false)
        {
            Day2Tutorial();
            Ted.transform.position = TedTutorialTransform.transform.position;
            Teddy.SetActive(true);
            CharacterDialogueManager.TeddyInDaHouse = true;
            CortexIconOff.SetActive(false);
            StatManager.ShiftInProgress = true;
        }
        if (StatManager.SceneNumber == 10 && StatManager.PreventScene10 == false)
        {
            Scene9_Played();
            Ted.transform.position = TedTutorialTransform.transform.position;
            Teddy.SetActive(false);
            CortexIconOff.SetActive(false);
            StatManager.ShiftInProgress = true;
        }
        // Achievements tied to scene numbers. Scenes 5 and 7 also record a StatManager flag, so
        // their unlock call is made only the first time; the others call it on every Start.
        if (StatManager.SceneNumber == 3)
        {
            MonoSingleton<HS_AchievementManager>.Instance.UnlockAchievement(2);
        }
        if (StatManager.SceneNumber == 4)
        {
            MonoSingleton<HS_AchievementManager>.Instance.UnlockAchievement(3);
        }
        if (StatManager.SceneNumber == 5 && StatManager.Achievement_H02 == false)
        {
            MonoSingleton<HS_AchievementManager>.Instance.UnlockAchievement(4);
            StatManager.Achievement_H02 = true;
        }
        if (StatManager.SceneNumber == 6)
        {
            MonoSingleton<HS_AchievementManager>.Instance.UnlockAchievement(5);
        }
        if (StatManager.SceneNumber == 7 && StatManager.Achievement_H03 == false)
        {
            MonoSingleton<HS_AchievementManager>.Instance.UnlockAchievement(8);
            StatManager.Achievement_H03 = true;
        }
        if (StatManager.SceneNumber == 8)
        {
            MonoSingleton<HS_AchievementManager>.Instance.UnlockAchievement(9);
        }
        if (TimeManager.Sleeping == true)
        {
            LeaveDisplay.SetActive(true);
            LeaveDisplayAni.SetTrigger("PopIn");
        }
        // Each played story scene opens a memory slot: scene 4 opens memory 4, 5 opens 6, 6 opens
        // 12, 7 opens 10 and 9 opens 14. The inner checks only set flags that are still false.
        if (StatManager.Scene4Played == true)
        {
            if (StatManager.AllowMemory4 == false)
            {
                StatManager.AllowMemory4 = true;
            }
        }
        if (StatManager.Scene5Played == true)
        {
            if (StatManager.AllowMemory6 == false)
            {
                StatManager.AllowMemory6 = true;
            }
        }
        if (StatManager.Scene6Played == true)
        {
            if (StatManager.AllowMemory12 == false)
            {
                StatManager.AllowMemory12 = true;
            }
        }
        if (StatManager.Scene7Played == true)
        {
            if (StatManager.AllowMemory10 == false)
            {
                StatManager.AllowMemory10 = true;
            }
        }
        if (StatManager.Scene9Played == true)
        {
            if (StatManager.AllowMemory14 == false)
            {
                StatManager.AllowMemory14 = true;
            }
        }
    }

    /// <summary>
    /// Runs before Start. It loads the line table, subscribes to language changes (removed again in
    /// OnDestroy), caches the three typing sources and leaves the Clear gate open so that Start's
    /// first Clear goes through.
    /// </summary>
    void Awake()
    {
        textLinesLoc = new string[160];
        LocalizationSystem.OnLanguageChanged += RefreshLanguage;
        eventSystem = WI_HUD.Instance.EventSystem;
        // The event-object helper comes from the same HUD event system, not from the inspector.
        EVENT_MANAGER = WI_HUD.Instance.EventSystem.GetComponent<SetCurrentEventObject>();
        typing = GetComponent<AudioSource>();
        typing2 = Typing2.GetComponent<AudioSource>();
        typing3 = Typing3.GetComponent<AudioSource>();
        typing.volume = 0.08f;

        timer = 1;
        LoadingTimer = 0f;
        ClearTimer = true;

        CharacterDialogueManager.TeddyInDaHouse = true;
        LeaveDisplayAni = LeaveDisplay.GetComponent<Animator>();
        GameObject soundManager = GameObject.Find("HubMusic");
        MUSIC_MANAGER = soundManager.GetComponent<ControlHubMusicManager>();

        AllowDialogueDropOff = false;

        // Loads indices 0 to 157. The highest dialogue line named anywhere in this class is 157,
        // and slots 158 and 159 stay null.
        for (int i = 0; i < 158; i++)
        {
            textLinesLoc[i] = MonoSingletonPrefab<LocalizationSystem>.Instance.GetText(_LineID + i);
        }

        //If Theo Event Not Triggered, Teddy Here//
        if (TimeManager.timeCounter == 10 && TutorialManager.CortexOverviewTut == true && TutorialManager.CortexStaffTut == true)
        {
            if (StatManager.SceneNumber == 6)
            {
                Teddy.SetActive(false);
                TeddyStay = false;
                CharacterDialogueManager.TeddyInDaHouse = false;
                InteractWithTeddy.interactable = false;
                InteractWithTeddy.image.enabled = false;
            }
            else
            {
                Teddy.SetActive(true);
                TeddyStay = true;
                CharacterDialogueManager.TeddyInDaHouse = true;
            }

            StatManager.ShiftInProgress = true;
            HubMusic.Play();
            MUSIC_MANAGER.PlayLoop();
            StatManager.ShiftOver = false;

            TimeManager.timeActive = false;
            ThalamusButton.interactable = false;
            if(TimeManager.DaysPassedStat >= 2)
            {
                exitButton.interactable = true;
                LeaveDisplay.SetActive(true);
                LeaveDisplayAni.SetTrigger("PopIn");
                LeaveDisplayOnScreen = true;
                allowExit = true;
            }

        }
        TutorialLine = 0;
    }

    /// <summary>
    /// Removes the handler from the static event, so a destroyed hub is not called back on a
    /// language change.
    /// </summary>
    private void OnDestroy()
    {
        LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
    }

    /// <summary>
    /// Runs the timers, shows per-line prompts once a line is fully typed, and handles input. The
    /// order of the press checks matters: finishing the typing is tested before advancing, so a
    /// press during typing sets timer to 20, which fails the 20.1 test below in the same frame and
    /// cannot also skip the line.
    /// </summary>
    void Update()
    {
        // Always counts up; the text-match block below pins it back to 21 every frame while a full
        // line is shown.
        timer += Time.deltaTime;

        //Loading Timer Nums//
        if (isLoadingTiming == true)
        {
            LoadingTimer += Time.deltaTime;

            // At 3.5 seconds the screen and activity views switch to live view, and at 4 seconds
            // PowerUp runs and the loading clock stops. PowerUpTrigger and PowerUpTrigger2 are
            // never cleared in this class, so each step happens once per instance of this
            // component.
            if (LoadingTimer >= 3.5f)
            {
                if (PowerUpTrigger2 == false)
                {
                    SCREEN_MANAGER.LiveViewClicked();
                    ACTIVITY_MANAGER.LiveViewClicked();
                    PowerUpTrigger2 = true;
                }
            }

            if (LoadingTimer >= 4f)
            {
                if (PowerUpTrigger == false)
                {
                    PowerUp();
                    PowerUpTrigger = true;
                    isLoadingTiming = false;
                    LoadingTimer = 0f;
                }
            }
        }

        //Start of Shift Fade Timer//
        if (isFadeTiming == true)
        {
            // Lowers both music sources by 0.08 volume per second; from full volume 1.0 the loop
            // reaches 0 after 12.5 seconds, and the fade stops there. Both objects are looked up
            // by name on every frame.
            fadeTimer += Time.deltaTime;
            GameObject.Find("Loop").GetComponent<AudioSource>().volume -= .08f * Time.deltaTime;
            GameObject.Find("Intro").GetComponent<AudioSource>().volume -= .08f * Time.deltaTime;

            if (GameObject.Find("Loop").GetComponent<AudioSource>().volume <= 0)
            {
                isFadeTiming = false;
            }
        }
        // Delay started by Clear: 0.2 seconds after a dialogue closes, the character buttons are
        // enabled again, the screen blocker is removed and exit is allowed, so the press that
        // closed the box does not also reach them.
        if (isButtonTiming == true)
        {
            buttonTimer += Time.deltaTime;

            if (buttonTimer >= 0.2f)
            {
                buttonTimer = 0f;
                InteractWithTeddy.interactable = true;
                InteractWithTed.interactable = true;
                screenBlock.SetActive(false);
                isButtonTiming = false;

                if (allowExit == false)
                {
                    allowExit = true;
                }
            }
        }


        // Follow-ups after tutorial dialogues close. After 1 second the first pending tutorial is
        // marked done and focus moves to the button it teaches: the staff summon button, or, once
        // allowFinanceTutorialTimer is set, the concentrate bonus button; either stops the clock.
        // ActivityCounter 15 holds back both of these. If the clock reaches 2 seconds,
        // Day2FinanceTutorial may start, and at 8 seconds the work card dialogue opens if it has
        // not been viewed.
        if (isTutorialTiming == true)
        {
            tutorialTimer += Time.deltaTime;

            if (tutorialTimer >= 1f && TutorialManager.CortexStaffTut == false && ActivityManager.ActivityCounter != 15)
            {
                TutorialManager.CortexStaffTut = true;
                eventSystem.SetSelectedGameObject(SummonStaff1Button);
                tutorialTimer = 0f;
                isTutorialTiming = false;
            }

            if (tutorialTimer >= 1f && TutorialManager.CortexFinanceTut == false && TutorialManager.CortexStaffTut == true && ActivityManager.ActivityCounter != 15 && allowFinanceTutorialTimer == true)
            {
                TutorialManager.CortexFinanceTut = true;
                eventSystem.SetSelectedGameObject(ConcentrateBonusButton);
                tutorialTimer = 0f;
                isTutorialTiming = false;
            }

            if (tutorialTimer >= 2f)
            {
                // && binds tighter than ||, so this reads as (day 1 and finance tutorial not done)
                // or (first R&D tutorial done and the second not).
                if (TimeManager.DaysPassedStat == 1 && TutorialManager.CortexFinanceTut == false || TutorialManager.CortexRandDTut == true && TutorialManager.CortexRandDTut2 == false)
                {
                    Day2FinanceTutorial();
                    isTutorialTiming = false;
                    tutorialTimer = 0f;
                }
            }
            if(tutorialTimer >= 8f && CharacterDialogueManager.WorkGetWellCardViewed == false)
            {
                ViewWorkCard();
                isTutorialTiming = false;
                tutorialTimer = 0f;
            }
        }

        //Auto-Lock Ted
        if (Teddy.activeInHierarchy == false)
        {
            InteractWithTeddy.interactable = false;
        }

        //Display Next Arrows//

        if (DialogueLoc.text == textLinesLoc[currentLine] || DialogueChar2Loc.text == textLinesLoc[currentLine])
        {
            // Reached once the typed text equals the whole current line in either the Ted box or
            // the second character box. Without a pending question, one arrow prefab is spawned
            // for whoever is speaking and timer is pinned at 21, so the next press can advance or
            // close the line.
            if (WaitingForAnswer == false)
                {
                    if (TheoTalking == true && arrowTrigger == false)
                    {
                        GameObject arrow = Instantiate(NextArrow1);
                        arrow.transform.parent = NextTransform.transform;
                        arrow.transform.localPosition = NextTransform.position;
                        arrowTrigger = true;
                    }
                    if (TeddyTalking == true && arrowTrigger == false)
                    {
                        GameObject arrow = Instantiate(NextArrow2);
                        arrow.transform.parent = NextTransform2.transform;
                        arrow.transform.localPosition = NextTransform2.position;
                        arrowTrigger = true;
                    }
                ArrowSpinAnimation.ArrowOnScreen = true;
                AllowTalkingAnimation = false;
                timer = 21f;
            }

                    //Display Y/N//
                    if (WaitingForAnswer == true && waitTrigger == false)
                    {
                        // First full frame of a question line: clicks are blocked and, if yesNo
                        // allows it, the Yes/No buttons appear with Yes focused for controller
                        // play. waitTrigger stops this from repeating until Clear resets it.
                        AllowTalkingAnimation = false;
                        allowClicking = false;
                        timer = 21f;
                        waitTrigger = true;

                        if (yesNo == true)
                        {
                            YesNoButtons.SetActive(true);
                            YesNoAni = YesNoButtons.GetComponent<Animator>();
                            if (OptionManager.CursorVisible == false)
                            {
                                eventSystem.SetSelectedGameObject(YesButton);
                            }
                            yesNo = false;
                        }
                    }
                    //Automatic Close Y/N//
                    if (HS_InputSystem.Cancel.WasPressed && WaitingForAnswer == true)
                    {
                        // Cancel on a question closes it as a No: Clear runs if its gate is open,
                        // exit stays blocked until the 0.2-second button delay ends, and live view
                        // is stopped. With the cursor hidden, focus returns to the activity
                        // button.
                        Clear();
                        allowExit = false;
                        isButtonTiming = true;
                        YesNoAni.SetTrigger("FadeOut");
                        MOVIE_MANAGER.StopLiveView();
                        if (OptionManager.CursorVisible == false)
                        {
                            ReturnSelectedButton();
                        }
                    }
            if (currentLine == 32)
            {
                GameObject.Find("TEDDY_Spine").GetComponent<TeddyAnimations>().FlipBirdFromClick();
            }
            if (currentLine == 44)
            {
                if (BUTTON_MANAGER.HighlightTrigger == false)
                {
                    BUTTON_MANAGER.Tut44();
                    playerInputRequired = true;
                    WaitingForAnswer = true;
                    ActivitiesButton.interactable = true;
                    GamesButton.interactable = false;
                    ChoresButton.interactable = false;
                    BookButton.interactable = false;
                    MusicButton.interactable = false;
                    LockedButton1.interactable = false;
                    LockedButton2.interactable = false;
                    LockedButton3.interactable = false;
                    LockedButton4.interactable = false;
                    DiagnosticsButton.interactable = false;
                    allowClicking = false;
                }
            }
            if (currentLine == 47)
            {
                if (BUTTON_MANAGER.HighlightTrigger2 == false)
                {
                    BUTTON_MANAGER.Tut47();
                    playerInputRequired = true;
                    WaitingForAnswer = true;
                    ActivitiesButton.interactable = false;
                    MemoryButton.interactable = true;
                    allowClicking = false;
                }
            }
            if (currentLine == 50)
            {
                if (BUTTON_MANAGER.HighlightTrigger3 == false)
                {
                    BUTTON_MANAGER.Tut50();
                    playerInputRequired = true;
                    WaitingForAnswer = true;
                    MemoryButton.interactable = false;
                    StaffButton.interactable = true;
                    GamesButton.interactable = true;
                    ChoresButton.interactable = true;
                    BookButton.interactable = true;
                    MusicButton.interactable = true;
                    LockedButton1.interactable = true;
                    LockedButton2.interactable = true;
                    LockedButton3.interactable = true;
                    LockedButton4.interactable = true;
                    allowClicking = false;
                }
            }
            if (currentLine == 53)
            {
                if (BUTTON_MANAGER.HighlightTrigger4 == false)
                {
                    BUTTON_MANAGER.Tut53();
                    ACTIVITY_MANAGER.PrepareDadCard();
                    playerInputRequired = true;
                    WaitingForAnswer = true;
                    ControlManager.preventNavigation = true;
                    StaffButton.interactable = false;
                    LiveButton.interactable = true;
                    allowClicking = false;
                }
            }
            if (currentLine == 83)
            {
                playerInputRequired = true;
                WaitingForAnswer = true;
                allowClicking = false;
            }
            if (currentLine == 113)
            {
                if (BUTTON_MANAGER.HighlightTrigger5 == false)
                {
                    BUTTON_MANAGER.Tut110();
                    playerInputRequired = true;
                    WaitingForAnswer = true;
                    StaffButton.interactable = true;
                    ScreenBlockNavFree.SetActive(true);
                    allowClicking = false;
                    ControlScreenManager.LockNavButtons = false;
                }
            }
            if (currentLine == 130)
            {
                if (BUTTON_MANAGER.HighlightTrigger6 == false)
                {
                    BUTTON_MANAGER.Tut129();
                    playerInputRequired = true;
                    WaitingForAnswer = true;
                    MemoryButton.interactable = true;
                    allowClicking = false;
                    ControlScreenManager.LockNavButtons = false;
                    screenBlock.SetActive(false);
                    ScreenBlockNavFree.SetActive(true);
                }
            }
            if (currentLine == 106 || currentLine == 114 || currentLine == 123 || currentLine == 134 || currentLine == 151 || currentLine == 157)
            {
                AllowDialogueDropOff = true;
                ClearTimer = true;
                TeddyStay = true;
            }

            if (currentLine == 137)
            {
                AllowDialogueDropOff = true;
                ClearTimer = true;
            }

            if (currentLine == 63 && teddyWalkTrigger == false)
            {
                GameObject.Find("TEDDY_Spine").GetComponent<TeddyAnimations>().WalkOffScreenRight();
                teddyWalkTrigger = true;
        }
            if (currentLine == 63 && shiftStartTrigger == false)
            {
                AllowDialogueDropOff = true;
                ClearTimer = true;
            }
            if (currentLine == 120)
            {
                AllowDialogueDropOff = true;
                ClearTimer = true;
                ThalamusButton.interactable = true;
            }
            if(currentLine == 5 || currentLine == 6 || currentLine == 7 || currentLine == 9)
            {
                if(navButtonTrigger == false)
                {
                    YesNoButtons.SetActive(true);
                    if (OptionManager.CursorVisible == false)
                    {
                        eventSystem.SetSelectedGameObject(YesButton);
                    }
                    navButtonTrigger = true;
                }
            }
        }
        // Sleeping may already be true when the scene loads or may be set later; either way
        // NightTime runs on the first frame it is seen, and only once, since NightTrigger is not
        // cleared in this class.
        if (TimeManager.Sleeping == true)
        {
            if (NightTrigger == false)
            {
                NightTime();
                NightTrigger = true;
            }
        }


        //Event Manager//
        if (isTiming == true)
        {
            // The 0.1-second gate opened by every dialogue starter: only after it passes can Clear
            // run and clicks count. For example, a Cancel press opens Exit's question with
            // ClearTimer false, so that press cannot close it; about six frames later at 60 fps
            // ClearTimer becomes true.
            TimerForClear += Time.deltaTime;
            if (TimerForClear >= 0.1f)
            {
                TimerForClear = 0f;
                isTiming = false;
                ClearTimer = true;
                allowClicking = true;
            }
        }
        if(currentLine == 0)
        {
            TheoTalking = true;
        }


        //User Input//
        if (WI_HUD.Instance.MenuActive == false && TaskDisplayManager.taskScreenActive == false)
        {
            // Reached only while neither the HUD menu nor the task screen is open. Mouse button 0,
            // the right arrow and Submit all count as a press.
            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || HS_InputSystem.Submit.WasPressed)
            {
                // A press while the line is still typing, timer below 20, shows it in full through
                // SkipToEnd.
                if (timer < 20f && allowClicking == true)
                {
                    SkipToEnd();
                }
            }
            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || HS_InputSystem.Submit.WasPressed)
            {
                if (timer >= 20.1f && AllowDialogueDropOff == false && allowClicking == true && AllowNextLine == true)
                {
                    TutorialLine++;
                    UpdateSpeaker();
                    timer = 0;
                    currentlyDisplayingText++;
                    SkipToNextText();
                    nextAudio.Play();
                    arrowTrigger = false;
                }
            }

            //Tutorial Line 1//
            if (currentLine == 1)
            {
                AllowDialogueDropOff = true;
                isTiming = true;
            }

            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || HS_InputSystem.Submit.WasPressed)
            {
                // Closing press: only for a line marked closable, fully shown and with no pending
                // question. Once the overview tutorial is done, closing any such line also marks
                // the server-room task as started.
                if (AllowDialogueDropOff == true && DialogueOnScreen == true && timer >= 21f && WaitingForAnswer == false && allowClicking == true)
                {
                    Clear();
                    GameObject.Find("Next").GetComponent<AudioSource>().Play();
                    if(TutorialManager.CortexOverviewTut == true)
                    {
                        CharacterDialogueManager.Task1_ServerRoom_Started = true;       
                    }
                }
            }

            //Exit//
            if (HS_InputSystem.Cancel.WasPressed && LeaveDisplayOnScreen == true && LeaveRoom == false && allowExit == true)
            {
                // Cancel while the leave display is shown and no leave question is open asks to
                // leave through Exit; with the cursor hidden the LeaveRoom component is also told
                // the button was pressed.
                eventSystem.SetSelectedGameObject(null);
                Exit();
                //Return Selection To Yes//
               if (OptionManager.CursorVisible == false)
                {
                    LEAVE_ROOM.LeaveButtonPressed();
                }
            }

            //Start Shift//
            if (HS_InputSystem.Restore.WasPressed && ThalamusButton.interactable == true && StartShiftQuestion == true)
            {
                // Restore starts the shift directly while the start-shift question is pending and
                // the Thalamus button is enabled.
                TurnOn();
                Clear();
            }

        }

        if (currentLine >= 2 && CharacterDialogueManager.Task1_Started_Trigger == false)
        {
            CharacterDialogueManager.Task1_ServerRoom_Started = true;
        }
    }

    private void UpdateSpeaker()
    {
        if (SummonStaffDialogueManager.StaffOnScreen == false)
        {
            if (TutorialLine == 27 || TutorialLine == 29 || TutorialLine == 31 || (TutorialLine >= 33 && TutorialLine <= 42) || (TutorialLine >= 44 && TutorialLine <= 60) || (TutorialLine == 62) || (TutorialLine == 70) || (TutorialLine == 74) || (TutorialLine == 99) ||
                (TutorialLine == 101) || (TutorialLine == 103) || (TutorialLine == 104) || (TutorialLine == 106) || (TutorialLine == 108) || (TutorialLine == 110) ||
                (TutorialLine == 112) || (TutorialLine == 113) || (TutorialLine == 114) || (TutorialLine == 118) || (TutorialLine == 120) ||
                (TutorialLine == 122) || (TutorialLine >= 126 && TutorialLine <= 135) || (TutorialLine == 142) || (TutorialLine == 144) ||
                (TutorialLine == 146) || (TutorialLine == 148) || (TutorialLine == 150))
            {
                TeddyDialogue.SetActive(true);
                TeddyTalking = true;
                TheoTalking = false;
                TedDialogue.SetActive(false);
            }
            else
            {
                TedDialogue.SetActive(true);
                TeddyDialogue.SetActive(false);
                TeddyTalking = false;
                TheoTalking = true;
            }
            if (SummonStaffDialogueManager.StaffOnScreen == true)
            {
                TeddyDialogue.SetActive(false);
            }

            if (TutorialLine == 30)
            {
                TED_CONTROL.Annoyed();
            }
        }
       
    }

    /// <summary>
    /// Starts a shift unless Ted is drunk: shows the loading brain, starts the music and shift
    /// notice, blocks clicks and line advances, and starts the loading clock that Update finishes
    /// with PowerUp four seconds later. ActivityCounter is set to 17 here.
    /// </summary>
    public void TurnOn()
    {
        if (StatManager.TedDrunk == false)
        {
            BrainLoading.SetActive(true);
            CortexIconOff.SetActive(false);
            LifeScreen.SetActive(true);
            StartLoadingTimer();
            HubMusic.Play();
            MUSIC_MANAGER.PlayLoop();
            SHIFT_NOTIFIER.CallShiftStart();
            StatManager.ShiftOver = false;
            allowClicking = false;
            AllowNextLine = false;
            ThalamusButton.interactable = false;
            LiveButton.Select();
            ActivityManager.ActivityCounter = 17;
            StartCoroutine(Wait());
            MOVIE_MANAGER.PrepareWakeUp();
            if (OptionManager.CursorVisible == false)
            {
                ButtonGuideAni.SetTrigger("FadeOut");
            }
        }
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(3f);
    }

    //CortexIconOff Animation//
    public void StartLoadingTimer()
    {
        // Restarts the clock from 0, so calling this again during a load pushes back the 3.5 and 4
        // second steps.
        isLoadingTiming = true;
        LoadingTimer = 0f;
    }

    /// <summary>
    /// Finishes boot-up: advances the time counter by one (for example 7 to 8), reveals the screen
    /// items and navigation, and unlocks exit. In this class it is called only from Update's
    /// loading clock.
    /// </summary>
    public void PowerUp()
    {
        BrainLoading.SetActive(false);
        TimeManager.timeCounter += 1;
        GameObject.Find("Computer Start Up").GetComponent<AudioSource>().Play();
        YesNoButtons.SetActive(false);
        ScreenItems.SetActive(true);
        ScreenCover.SetActive(false);
        NavigationButtons.SetActive(true);
        allowClicking = true;
        BUTTON_MANAGER.HighlightLiveView();
        StatManager.ShiftInProgress = true;
        ThalamusButton.interactable = false;
        exitButton.interactable = true;
    }

    /// <summary>
    /// Stops the typing coroutine and writes the whole current line into both boxes, then sets
    /// timer to 20. On the next frame Update sees the full text and raises timer to 21, so the
    /// following press advances or closes. StopAllCoroutines also stops a DelayedCancel still
    /// waiting.
    /// </summary>
    public void SkipToEnd()
    {
        StopAllCoroutines();
        AllowTalkingAnimation = false;
        DialogueLoc.text = textLinesLoc[currentLine];
        DialogueChar2Loc.text = textLinesLoc[currentLine];
        playerInputRequired = true;
        startTimer();
    }

    /// <summary>
    /// Copies TutorialLine into currentLine and restarts AnimateText, so callers set TutorialLine
    /// first. Stopping all coroutines ends any line still typing before the new one begins.
    /// </summary>
    public void SkipToNextText()
    {
        StopAllCoroutines();
        currentLine = TutorialLine;
        currentlyDisplayingText = 0;
        if (currentlyDisplayingText > textLinesLoc.Length)
        {
            currentlyDisplayingText = 0;
        }
        StartCoroutine(AnimateText());
    }
    /// <summary>
    /// Handler for LocalizationSystem.OnLanguageChanged: reloads the same 158 keys in the new
    /// language and shows the current line in full at once, because SkipToEnd writes it without
    /// typing.
    /// </summary>
    public void RefreshLanguage(string languageId)
   {
       for(int i = 0; i < 158; i++)
       {
           textLinesLoc[i] = MonoSingletonPrefab<LocalizationSystem>.Instance.GetText(_LineID + i);
       }
       SkipToEnd();
   }

    /// <summary>
    /// Common opener for multi-line conversations: drops the box in, starts typing TutorialLine,
    /// picks the speaker, and disables the character and exit buttons until Clear's delay reopens
    /// them. Callers set TutorialLine before calling it.
    /// </summary>
    private void InitiateNewDialogue()
    {
        DialogueOnScreen = true;
        DialogueBoxAni.SetTrigger("DropIn");
        timer = 0;
        SkipToNextText();
        UpdateSpeaker();
        WaitingForAnswer = false;
        AllowDialogueDropOff = false;
        allowClicking = true;
        InteractWithTeddy.interactable = false;
        InteractWithTed.interactable = false;
        exitButton.interactable = false;
    }

    /// <summary>
    /// Like InitiateNewDialogue but for a single closable line: AllowDialogueDropOff is set and
    /// AllowNextLine cleared, so the press after the line is shown closes the box instead of
    /// advancing. The speaker boxes are left to the caller.
    /// </summary>
    private void InitiateNewDialogueOneLine()
    {
        DialogueOnScreen = true;
        DialogueBoxAni.SetTrigger("DropIn");
        timer = 0;
        SkipToNextText();
        WaitingForAnswer = false;
        AllowDialogueDropOff = true;
        allowClicking = true;
        AllowNextLine = false;
        InteractWithTeddy.interactable = false;
        InteractWithTed.interactable = false;
        exitButton.interactable = false;
    }

    //Tutorials-----------------------------------------------------------------------//
    public void FirstTutorial()
    {
        TutorialLine = 26;
        TedDialogue.SetActive(true);
        TeddyDialogue.SetActive(false);
        ControlManager.InteractionState(false);

        DoForAllTutorials();
    }

    public void Day2Tutorial()
    {
        TimeManager.timeActive = false;
        TutorialLine = 108;
        ControlScreenManager.LockNavButtons = true;
        TedDialogue.SetActive(true);
        TeddyDialogue.SetActive(false);

        DoForAllTutorials();
    }

    public void Day2FinanceTutorial()
    {
        TimeManager.timeActive = false;
        TutorialLine = 126;
        if (TutorialManager.CortexRandDTut == true)
        {
            TutorialLine = 142;
            SummonStaffDialogueManager.StaffOnScreen = false;
            if (CharacterDialogueManager.TeddyInDaHouse == false)
            {
                CharacterDialogueManager.TeddyInDaHouse = true;
                TeddyOffScreen.SetActive(true);
                StopTeddyCollider.SetActive(true);
            }
            if(LeaveDisplayOnScreen == true)
            {
                DisappearLeaveDisplay();
            }
        }

        TedDialogue.SetActive(false);
        TeddyDialogue.SetActive(true);
        StaffDialogue.SetActive(false);

        DoForAllTutorials();
    }

    public void Scene9_Played()
    {
        TimeManager.timeActive = false;
        TutorialLine = 137;
        AllowNextLine = true;
        InitiateNewDialogueOneLine();
        TedDialogue.SetActive(true);
        TeddyDialogue.SetActive(false);
        StaffDialogue.SetActive(false);
    }

    private void DoForAllTutorials()
    {
        // Shared tail of the tutorials: starts the dialogue and disables all five screen buttons
        // and the task screen until the tutorial steps or UnlockAllScreenButtons enable them
        // again.
        AllowNextLine = true;
        InitiateNewDialogue();
        StaffDialogue.SetActive(false);
        DiagnosticsButton.interactable = false;
        ActivitiesButton.interactable = false;
        MemoryButton.interactable = false;
        StaffButton.interactable = false;
        LiveButton.interactable = false;
        TaskManager.lockTaskScreen = true;
    }

    public void StartTutorialTimer()
    {
        isTutorialTiming = true;
        tutorialTimer = 0f;
    }

    public void ContinueTutorial()
    {
        if (TutorialManager.CortexOverviewTut == false && StatManager.SceneNumber == 2
            || TutorialManager.CortexStaffTut == false && StatManager.SceneNumber == 3
            || TutorialManager.CortexFinanceTut == false && StatManager.SceneNumber == 3)
        {
            TutorialLine = TutorialLine + 1;
            timer = 0f;
            SkipToNextText();
            allowClicking = true;
            playerInputRequired = false;
            WaitingForAnswer = false;
            InteractWithTeddy.interactable = false;
            InteractWithTed.interactable = false;
            DiagnosticsButton.interactable = false;
            ActivitiesButton.interactable = false;
            MemoryButton.interactable = false;
            StaffButton.interactable = false;
            LiveButton.interactable = false;
            if (currentLine == 114 || currentLine == 131)
            {
                ControlScreenManager.LockNavButtons = true;
            }
        }
    }
    private void Task1Complete()
    {
            InitiateNewDialogue();
            TeddyDialogue.SetActive(true);
            TutorialLine = 15;
            TeddyStay = true;
            TedDialogue.SetActive(false);
            Teddy.SetActive(true);
            TutorialManager.Task1Complete = true;
            ClearTimer = false;
            isTiming = true;

    }

    private void ViewWorkCard()
    {
        InitiateNewDialogue();
        currentLine = 154;
        TutorialLine = 154;
        TedDialogue.SetActive(true);
        YesNoButtons.SetActive(false);
        StaffDialogue.SetActive(false);
        ClearTimer = false;
        isTiming = true;
    }

    //Dialogue Things-----------------------------------------------------------------//
    private void ReadyForShift()
    {
        // Later checks override earlier ones. Random.Range with int bounds excludes the upper
        // bound, so the default is 74 or 75; 77 after scene 9 but before scene 10; 98 when Ted is
        // drunk; and, above all of these, 70 or 71 (tieOption 0) while the memory bank is not
        // fixed.
        TutorialLine = Random.Range(74, 76);
        if(StatManager.Scene9Played == true && StatManager.Scene10Played == false)
        {
            TutorialLine = 77;
        }

        if(StatManager.TedDrunk == true)
        {
            SummonStaffDialogueManager.StaffOnScreen = false;
            TutorialLine = 98;
        }

        if(RennovationManager.MemoryBankFixed == false)
        {
            TutorialLine = 70;
            if(StatManager.tieOption == 0)
            {
                TutorialLine = 71;
            }
        }
       

        ThalamusButton.interactable = true;
        StartShiftQuestion = true;
        TeddyDialogue.SetActive(true);
        TedDialogue.SetActive(false);
        StaffDialogue.SetActive(false);
        // The drunk line leads into a multi-line conversation; otherwise a single closable line is
        // shown. Either way StartShiftQuestion stays set, so ClickStartShift, Restore or Yes can
        // begin the shift.
        if (StatManager.TedDrunk == false)
        {
            InitiateNewDialogueOneLine();
        }
        else
        {
            InitiateNewDialogue();
        }
        InteractWithTeddy.interactable = false;
        InteractWithTed.interactable = false;
        TeddyStay = true;
        Teddy.SetActive(true);
        ClearTimer = false;
        isTiming = true;
    }

    public void ClickStartShift()
    {
        // Acts only while the start-shift question is pending and clears it, so repeated clicks
        // start a single shift.
        if (StartShiftQuestion == true)
        {
            allowClicking = false;
            TimeManager.BootUpAnimationHasPlayed = true;
            TurnOn();
            StartShiftQuestion = false;
        }
    }

    public void ReturnSelectedButton()
    {
        // Maps ActivityChoice 2 to 7 back to the button that opened the activity dialogue; any
        // other value leaves the selection unchanged.
        if (ActivityChoice == 2)
        {
            eventSystem.SetSelectedGameObject(SleepButton);
        }
        if (ActivityChoice == 3)
        {
            eventSystem.SetSelectedGameObject(ReadButton);
        }
        if (ActivityChoice == 4)
        {
            eventSystem.SetSelectedGameObject(CrosswordButtonObj);
        }
        if (ActivityChoice == 5)
        {
            eventSystem.SetSelectedGameObject(ExerciseButton);
        }
        if (ActivityChoice == 6)
        {
            eventSystem.SetSelectedGameObject(SudokuButton);
        }
        if (ActivityChoice == 7)
        {
            eventSystem.SetSelectedGameObject(MeditateButton);
        }
    }
    private void DoThisForAllActivityDialogue()
    {
        // Activity prompt: Ted asks, yesNo is re-armed so the Yes/No buttons appear once the line
        // is fully shown, the summon-staff dialogue script is disabled, and navigation and the
        // screen stay blocked until Clear.
        TedDialogue.SetActive(true);
        YesNoButtons.SetActive(false);
        yesNo = true;
        TeddyDialogue.SetActive(false);
        StaffDialogue.SetActive(false);
        StaffDialogueManager.GetComponent<SummonStaffDialogueManager>().enabled = false;
        ControlScreenManager.LockNavButtons = true;

        InteractWithTeddy.interactable = false;
        InteractWithTed.interactable = false;

        screenBlock.SetActive(true);

        DialogueOnScreen = true;
        timer = 0f;
        SkipToNextText();
        exitButton.interactable = false;
        WaitingForAnswer = true;
        AllowNextLine = false;
        ClearTimer = false;
        isTiming = true;
    }
    private void DoThisWhenActivtyIsOnCoolDown()
    {
        // Cooldown reply: a closable line with no Yes/No, and the activity manager is told the
        // click happened and has its activity type reset. coolDown makes the next Clear return
        // focus to the activity button and unlock navigation, even with the cursor visible.
        AllowDialogueDropOff = true;
        TedDialogue.SetActive(true);
        ControlScreenManager.LockNavButtons = true;
        TeddyDialogue.SetActive(false);
        YesNoButtons.SetActive(false);
        yesNo = false;

        coolDown = true;
        DialogueOnScreen = true;
        timer = 0f;
        SkipToNextText();
        exitButton.interactable = false;
        AllowNextLine = false;
        eventSystem.SetSelectedGameObject(null);

        ACTIVITY_MANAGER.ActivityClicked();
        ACTIVITY_MANAGER.ResetActivityType();

        ClearTimer = false;
        isTiming = true;
    }
    public void Activity_Nap()
    {
        ActivityChoice = 2;
        if(ActivityDialogueOnScreen == false)
        {
            DialogueBoxAni.SetTrigger("DropIn");
        }
        if (ActivityManager.AllowActivity == true)
        {
            TutorialLine = 18;
            DoThisForAllActivityDialogue();
        }
        else
        {
            TutorialLine = 24;
            DoThisWhenActivtyIsOnCoolDown();
        }
        ActivityDialogueOnScreen = true;
    }
    public void Activity_Game()
    {
        if (ActivityDialogueOnScreen == false)
        {
            DialogueBoxAni.SetTrigger("DropIn");
        }
        ActivityDialogueOnScreen = true;
        TutorialLine = 19;
        DoThisForAllActivityDialogue();
    }

    public void Activity_Book()
    {
        ActivityChoice = 3;
        if (ActivityDialogueOnScreen == false)
        {
            DialogueBoxAni.SetTrigger("DropIn");
        }
        if (ActivityManager.AllowActivity == true)
        {
            TutorialLine = 20;
            DoThisForAllActivityDialogue();
        }
        else
        {
            TutorialLine = 24;
            DoThisWhenActivtyIsOnCoolDown();
        }
        ActivityDialogueOnScreen = true;
    }
    public void Activity_Crossword()
    {
        // While its unlock flag is false, a locked activity ignores the click entirely.
        if (StatManager.Crossword_unlocked == true)
        {
            ActivityChoice = 4;
            if (ActivityDialogueOnScreen == false)
            {
                DialogueBoxAni.SetTrigger("DropIn");
            }
            if (ActivityManager.AllowActivity == true)
            {
                TutorialLine = 21;
                DoThisForAllActivityDialogue();
            }
            else
            {
                TutorialLine = 24;
                DoThisWhenActivtyIsOnCoolDown();
            }
            ActivityDialogueOnScreen = true;
        }
    }

    public void Activity_Excercise()
    {
        if (StatManager.Weight_unlocked == true)
        {
            ActivityChoice = 5;
            if (ActivityDialogueOnScreen == false)
            {
                DialogueBoxAni.SetTrigger("DropIn");
            }
            if (ActivityManager.AllowActivity == true)
            {
                TutorialLine = 19;
                DoThisForAllActivityDialogue();
            }
            else
            {
                TutorialLine = 24;
                DoThisWhenActivtyIsOnCoolDown();
            }
            ActivityDialogueOnScreen = true;
        }
    }

    public void Activity_Sudoku()
    {
        if (StatManager.Sudoku_unlocked == true)
        {
            ActivityChoice = 6;
            if (ActivityDialogueOnScreen == false)
            {
                DialogueBoxAni.SetTrigger("DropIn");
            }
            if (ActivityManager.AllowActivity == true)
            {
                TutorialLine = 86;
                DoThisForAllActivityDialogue();
            }
            else
            {
                TutorialLine = 24;
                DoThisWhenActivtyIsOnCoolDown();
            }
            ActivityDialogueOnScreen = true;
        }
    }

    public void Activity_Meditation()
    {
        if (StatManager.MeditationAvailable == true)
        {
            ActivityChoice = 7;
            if (ActivityDialogueOnScreen == false)
            {
                DialogueBoxAni.SetTrigger("DropIn");
            }
            if (ActivityManager.AllowActivity == true)
            {
                TutorialLine = 89;
                DoThisForAllActivityDialogue();
            }
            else
            {
                TutorialLine = 24;
                DoThisWhenActivtyIsOnCoolDown();
            }
            ActivityDialogueOnScreen = true;
        }
    }


    public void Activity_Music()
    {
        if (ActivityDialogueOnScreen == false)
        {
            DialogueBoxAni.SetTrigger("DropIn");
        }
        TutorialLine = 21;
        DoThisForAllActivityDialogue();
    }
    public void Activity_EarlyNight()
    {
        if (ActivityDialogueOnScreen == true)
        {
            WaitingForAnswer = true;
            TedDialogue.SetActive(true);
            DialogueOnScreen = true;
            TutorialLine = 21;
            timer = 0;
            allowClicking = true;
            AllowNextLine = false;

            SkipToNextText();
            exitButton.interactable = false;
            ClearTimer = false;
            isTiming = true;
        }
        if (ActivityDialogueOnScreen == false)
        {
            WaitingForAnswer = true;
            TedDialogue.SetActive(true);
            DialogueOnScreen = true;
            DialogueBoxAni.SetTrigger("DropIn");
            TutorialLine = 22;
            timer = 0;
            allowClicking = true;
            AllowNextLine = false;

            SkipToNextText();
            exitButton.interactable = false;
            ClearTimer = false;
            isTiming = true;
        }
    }
    public void Activity_Locked()
    {
        if (ActivityDialogueOnScreen == false)
        {
            DialogueBoxAni.SetTrigger("DropIn");
        }
        TutorialLine = 23;
        AllowDialogueDropOff = true;

        TedDialogue.SetActive(true);
        TeddyDialogue.SetActive(false);

        DialogueOnScreen = true;
        timer = 0;
        SkipToNextText();
        exitButton.interactable = false;
        allowClicking = true;
        AllowNextLine = false;
        ClearTimer = false;
        isTiming = true;
    }

    public void TeddyMemoryBank()
    {
        TutorialLine = 64;
        InitiateNewDialogueOneLine();
        TedDialogue.SetActive(false);
        TeddyDialogue.SetActive(true);
        YesNoButtons.SetActive(false);
        ClearTimer = false;
        isTiming = true;
        TeddyStay = true;
    }
    public void Invalid()
    {
        TutorialLine = 67;
        DialogueBoxAni.SetTrigger("DropIn");
        timer = 0;
        SkipToNextText();
        Ted.SetActive(true);
        TedDialogue.SetActive(true);
        WaitingForAnswer = false;
        DialogueOnScreen = true;
        allowClicking = true;
        AllowDialogueDropOff = true;
        ClearTimer = false;
        isTiming = true;
    }
    public void RemoveFromRandD()
    {
        StaffNumber = StaffManager.StaffMemberHighlighted;
        if ((StaffManager.Staff[StaffNumber].Task == "RESEARCH & DEVELOPMENT") || (StaffManager.Staff[StaffNumber].Task == "Staff_Job_Task1"))
        {
            
            TutorialLine = 83;
            UpdateSpeaker();
            RemoveFromResearch = true;
            YesNoButtons.SetActive(true);

            TedDialogue.SetActive(true);
            StaffDialogue.SetActive(false);

            DialogueBoxAni.SetTrigger("DropIn");
            DialogueOnScreen = true;
            timer = 0;
            SkipToNextText();
            WaitingForAnswer = false;
            allowClicking = true;
            AllowDialogueDropOff = false;
            ClearTimer = false;
            isTiming = true;
        }
    }
    public void UnlockAllScreenButtons()
    {
        // Besides the five buttons, this reopens the task screen and resets the summon buttons.
        DiagnosticsButton.interactable = true;
        ActivitiesButton.interactable = true;
        MemoryButton.interactable = true;
        StaffButton.interactable = true;
        LiveButton.interactable = true;
        TaskManager.lockTaskScreen = false;
        STAFF_DISPLAY.ResetSummonButtons();
    }
    public void LockAllScreenButtons()
    {
        // Unlike UnlockAllScreenButtons, this leaves the staff button as it is, and it pops the
        // leave display off if it is shown.
        DiagnosticsButton.interactable = false;
        ActivitiesButton.interactable = false;
        MemoryButton.interactable = false;
        LiveButton.interactable = false;
        if (LeaveDisplayOnScreen == true)
        {
            LeaveDisplayAni.SetTrigger("PopOff");
            LeaveDisplayOnScreen = false;
        }
    }

    public void ClickYes()
    {
        // Yes handler that settles whichever question is pending: a start-shift question marks the
        // shift in progress, and a research removal frees the staff member and unlocks the screen
        // buttons.
        if (StartShiftQuestion == true)
        {
            StartShift = true;
            StatManager.ShiftInProgress = true;
            StartShiftQuestion = false;
        }

        if (RemoveFromResearch == true)
        {
            StaffManager.Staff[StaffNumber].Task = "Staff_Job_Available";
            RemoveFromResearch = false;
            UnlockAllScreenButtons();
        }
    }

    //Clear Activty Image//
    IEnumerator DelayedCancel()
    {
        // Half a second after Clear, the activity manager cancels the activity. A
        // StopAllCoroutines in that window, as SkipToNextText and SkipToEnd do, drops the cancel.
        yield return new WaitForSeconds(0.5f);
        ACTIVITY_MANAGER.CancelActivity();
    }

    public void Clear()
    {
        if (ClearTimer == true)
        {
            DialogueBoxAni.SetTrigger("DropOff");
            StopAllCoroutines();
            AllowDialogueDropOff = false;
            ClearTimer = false;
            WaitingForAnswer = false;
            ActivityDialogueOnScreen = false;
            allowClicking = false;
            AllowNextLine = true;
            waitTrigger = false;
            ControlManager.preventNavigation = false;
            // Started after StopAllCoroutines, so this delayed cancel is not stopped by it.
            StartCoroutine(DelayedCancel());

            // Closing a leave question gives exit back; at counters 7 and 8 the start-shift
            // question becomes pending again.
            if (LeaveRoom == true)
            {
                exitButton.interactable = true;
                if (TimeManager.timeCounter == 7 || TimeManager.timeCounter == 8)
                {
                    StartShiftQuestion = true;
                }
            }
            LeaveRoom = false;

            //Small Dialogue Delay//
            if (DialogueOnScreen == true)
            {
                // Only when a box was actually up; Update's 0.2-second delay then re-enables the
                // buttons.
                isButtonTiming = true;
            }

            if (BlackOnScreen == true)
            {
                BlackFadeAni.SetTrigger("FadeOut");
                BlackOnScreen = false;
            }
            DialogueOnScreen = false;

            //First Trigger Task 1 Start//
            if (currentLine == 1)
            {
                CharacterDialogueManager.Task1_ServerRoom_Started = true;
            }
            //End Of First Tutorial//
            if (currentLine == 63)
            {
                DiagnosticsButton.interactable = true;
                ActivitiesButton.interactable = true;
                MemoryButton.interactable = true;
                StaffButton.interactable = true;
                LiveButton.interactable = true;
                BUTTON_MANAGER.HighlightLiveViewAfterTutorial();
                WaitingForAnswer = false;
                TeddyStay = true;
                TutorialManager.CortexOverviewTut = true;
                SHIFT_NOTIFIER.CallShiftStart();
                shiftStartTrigger = true;
                HubMusic.Play();
                MUSIC_MANAGER.PlayLoop();
                AllowDialogueDropOff = true;
                ClearTimer = true;
            }

            //If Teddy is off-screen//
            if (TeddyStay == false)
            {
                // TeddyStay false hides Teddy. TeddyStay true, or Teddy marked present elsewhere,
                // leaves its interact button enabled.
                Teddy.SetActive(false);
                CharacterDialogueManager.TeddyInDaHouse = false;
                InteractWithTeddy.interactable = false;
                InteractWithTeddy.image.enabled = false;
            }

            if (TeddyStay == true || CharacterDialogueManager.TeddyInDaHouse == true)
            {
                InteractWithTeddy.interactable = true;
            }

            //Day's Over//
            if (EndOfShift == true)
            {
                // Only a close after NightTime ends the shift, and only with a shift in progress
                // and ShiftOver false: it clears EndOfShift, shows the leave display, starts the
                // music fade and pauses game time.
                if (StatManager.ShiftOver == false)
                {
                    if (StatManager.ShiftInProgress == true)
                    {
                        SHIFT_NOTIFIER.CallShiftEnd();
                        StatManager.ShiftInProgress = false;
                        LeaveDisplay.SetActive(true);
                        LeaveDisplayAni.SetTrigger("PopIn");
                        LeaveDisplayOnScreen = true;
                        isFadeTiming = true;
                        EndOfShift = false;

                        TimeManager.timeActive = false;
                        STAFF_DISPLAY.UpdateStaffScreenDetails();
                    }
                }
            }


            //Start Task//
            if (TutorialLine == 13)
            {
                // When TutorialLine is 13, the first-night line set by NightTime, closing grants
                // the memory bank requirement flag if it is not yet set.
                if (TutorialManager.EnoughGM_ForMemoryBank == false)
                {
                    TutorialManager.EnoughGM_ForMemoryBank = true;

                }
            }
            if (currentLine == 114)
            {
                if (TutorialManager.CortexStaffTut == false)
                {
                    isTutorialTiming = true;
                    tutorialTimer = 0f;
                    screenBlock.SetActive(false);
                    ScreenBlockNavFree.SetActive(false);
                    ControlManager.InteractionState(true);
                }
            }
            if (currentLine == 134)
            {
                if (TutorialManager.CortexFinanceTut == false)
                {
                    DiagnosticsButton.interactable = true;
                    ActivitiesButton.interactable = true;
                    MemoryButton.interactable = true;
                    StaffButton.interactable = true;
                    LiveButton.interactable = true;
                    TaskManager.lockTaskScreen = false;
                    BUTTON_MANAGER.HighlightMemoryAfterTutorial();
                    SHIFT_NOTIFIER.CallShiftStart();
                    HubMusic.Play();
                    MUSIC_MANAGER.PlayLoop();
                    shiftStartTrigger = true;
                    allowFinanceTutorialTimer = true;
                    isTutorialTiming = true;
                    tutorialTimer = 0f;
                    ControlScreenManager.LockNavButtons = false;
                    screenBlock.SetActive(false);
                    ScreenBlockNavFree.SetActive(false);
                }
            }

            if (currentLine == 74 || currentLine == 75 || currentLine == 76 || currentLine == 106)
            {
                exitButton.interactable = true;
                LeaveDisplay.SetActive(true);
                LeaveDisplayAni.SetTrigger("PopIn");
                LeaveDisplayOnScreen = true;
                if (currentLine == 106)
                {
                    StatManager.SentHomeFromWork = true;
                }
            }
            if (currentLine >= 70 && currentLine <= 77)
            {
                if (OptionManager.CursorVisible == false)
                {
                    ButtonGuideAni.SetTrigger("FadeIn");
                }
            }

            if (currentLine == 151)
            {
                if (TutorialManager.CortexRandDTut2 == false)
                {
                    TutorialManager.CortexRandDTut2 = true;
                    TaskManager.lockTaskScreen = false;
                    UnlockAllScreenButtons();
                    LeaveDisplay.SetActive(true);
                    LeaveDisplayAni.SetTrigger("PopIn");
                    LeaveDisplayOnScreen = true;
                    exitButton.interactable = true;
                    EVENT_MANAGER.SetLastSelected();
                }
            }
            if(currentLine == 157)
            {
                CharacterDialogueManager.WorkGetWellCardViewed = true;
                TaskManager.lockTaskScreen = false;
                UnlockAllScreenButtons();
                ControlScreenManager.LockNavButtons = false;
            }

            //Returns Message for Invalid Teddy Task//
            if (RemoveFromResearch == true)
            {
                // A research question closed without Yes: the flag is dropped and the buttons
                // unlocked.
                RemoveFromResearch = false;
                UnlockAllScreenButtons();
            }

            //Returns button to select//
			if (SCREEN_MANAGER.ActivityScreenActive == true && OptionManager.CursorVisible == false || coolDown == true)
            {
				// Parsed as (activity screen active and cursor hidden) or coolDown: focus returns
				// to the activity button, navigation unlocks, and coolDown is used up.
				ReturnSelectedButton ();
                ControlScreenManager.LockNavButtons = false;
                if (coolDown == true)
                {
                    coolDown = false;
                }
            }
        }
    }

    public void ReturnToNormalState()
    {
        // Each Select moves EventSystem focus, so the last call leaves DiagnosticsButton selected.
        DiagnosticsButton.interactable = true;
        ActivitiesButton.interactable = true;
        MemoryButton.interactable = true;
        StaffButton.interactable = true;
        LiveButton.interactable = true;
        ActivitiesButton.Select();
        MemoryButton.Select();
        StaffButton.Select();
        LiveButton.Select();
        DiagnosticsButton.Select();
    }
    public void EnableLeaveDisplay()
    {

        // Offers leaving only outside a shift and only if the display is not already shown, so
        // PopIn is not replayed.
        if (StatManager.ShiftInProgress == false && LeaveDisplayOnScreen == false)
        {
            exitButton.interactable = true;
            LeaveDisplay.SetActive(true);
            LeaveDisplayAni.SetTrigger("PopIn");
            LeaveDisplayOnScreen = true;
        }
    }

    public void EnableLeaveDisplay_SummonStaff()
    {
        // Summon-staff variant: ignores the shift state but waits until DaysPassedStat reaches 2.
        if (LeaveDisplayOnScreen == false)
        {
            if (TimeManager.DaysPassedStat >= 2)
            {
                LeaveDisplay.SetActive(true);
                LeaveDisplayAni.SetTrigger("PopIn");
                LeaveDisplayOnScreen = true;
                exitButton.interactable = true;
            }

        }
    }
    public void DisappearLeaveDisplay()
    {
        if (LeaveDisplayOnScreen == true)
        {
            LeaveDisplayAni.SetTrigger("PopOff");
           

            LeaveDisplayOnScreen = false;
        }
    }


    public void ResetAniTrigger()
    {
        // An Animator trigger stays set until a transition consumes it; clearing DropOff keeps a
        // leftover one from firing after the next DropIn.
        DialogueBoxAni.ResetTrigger("DropOff");
    }

    //EXIT//
    public void Exit()
    {
        // Chooses the leave question: when awake, 5 if Ted is drunk, else 6; when asleep, 9 on the
        // first night (which also marks staff member 0 busy) and 7 from DayCounter 2 onward.
        if (TimeManager.Sleeping == false)
        {
            if (StatManager.TedDrunk == true)
            {
                TutorialLine = 5;
            }
            else
            {
                TutorialLine = 6;
            }
        }
        if (TimeManager.Sleeping == true)
        {
            if (TimeManager.DaysPassedStat == 0)
            {
                TutorialLine = 9;
                StaffManager.Staff[0].Task = "Staff_Job_Busy";
            }
            if (TimeManager.DayCounter >= 2)
            {
                TutorialLine = 7;
            }
        }
        // The box, black overlay and Yes/No serve as a question: LeaveRoom and BlackOnScreen tell
        // Clear to give exit back and fade out, and the Clear gate reopens after 0.1 seconds.
        SCREEN_MANAGER.ExploreClicked();
        LeaveRoom = true;
        yesNo = true;
        StartShiftQuestion = false;
        DialogueBoxAni.SetTrigger("DropIn");
        BlackFadeAni.SetTrigger("FadeIn");
        BlackOnScreen = true;
        timer = 0f;
        StaffDialogueManager.GetComponent<SummonStaffDialogueManager>().enabled = false;

        TeddyDialogue.SetActive(false);
        StaffDialogue.SetActive(false);
        TedDialogue.SetActive(true);

        SkipToNextText();
        WaitingForAnswer = true;
        allowClicking = true;
        AllowNextLine = false;
        playerInputRequired = true;
        TimeManager.timeActive = false;
        exitButton.interactable = false;
        ClearTimer = false;
        isTiming = true;
    }

    //New Day//
    public void NightTime()
    {
        TimeManager.Sleeping = true;
        SaveLoad.saveload.Save();

        if (TimeManager.DaysPassedStat == 0)
        {
            CharacterDialogueManager.AddTaskTutorial = true;
            CharacterDialogueManager.Shift1Finished = true;
            TutorialLine = 13;
            
        }
        else
        {
            TutorialLine = 11;
        }

        if (TimeManager.DaysPassedStat != 0)
        {
            TutorialLine = 11;
        }

        if (DialogueOnScreen == false)
        {
            DialogueBoxAni.SetTrigger("DropIn");
        }
        BlackFadeAni.SetTrigger("FadeIn");
        timer = 0;
        SkipToNextText();
        InteractWithTeddy.interactable = false;
        InteractWithTed.interactable = false;
        TedDialogue.SetActive(true);
        StaffDialogue.SetActive(false);
        TeddyDialogue.SetActive(false);
        ConcetnrateGame.SetActive(false);
        DexterityGame.SetActive(false);
		GM_ANI.FadeTextOut ();

        WaitingForAnswer = false;
        AllowDialogueDropOff = true;
        YesNoButtons.SetActive(false);
        AllowNextLine = false;
        EndOfShift = true;
        DialogueOnScreen = true;

        TimeManager.timeActive = false;
        exitButton.interactable = true;

        SCREEN_MANAGER.UpdateScreen();

        // An activity still running at night is counted as complete.
        if(ActivityManager.ActivityInProgress == true)
        {
            ActivityManager.ActivityInProgress = false;
            ActivityManager.ActivityComplete = true;
        }

        // Sets the main task text keys: day 1 points to the memory bank and day 2 onward to
        // returning to quarters; day 0 leaves them unchanged.
        if(TimeManager.DaysPassedStat >= 2)
        {
            TaskManager.MainTaskTitle = "Task_Title_ReturnQuarters";
            TaskManager.MainTaskDescription = "Dialogue_Hints2";
        }

        if (TimeManager.DaysPassedStat == 1)
        {
            TaskManager.MainTaskTitle = "Task_Title_VisitMB";
            TaskManager.MainTaskDescription = "Task_Title_MemoryBank";
        }

        ClearTimer = false;
        isTiming = true;
    }

    public void TedHint()
    {
        TutorialLine = 79;
        DialogueBoxAni.SetTrigger("DropIn");
        timer = 0;
        SkipToNextText();
        InteractWithTeddy.interactable = false;
        InteractWithTed.interactable = false;
        TedDialogue.SetActive(true);
        TeddyDialogue.SetActive(false);
        StaffDialogue.SetActive(false);
        WaitingForAnswer = false;
        AllowDialogueDropOff = true;
        allowClicking = true;
        AllowNextLine = false;

        DialogueOnScreen = true;
        ClearTimer = false;
        isTiming = true;
    }

    public void TeddyHint()
    {
        if(TutorialManager.CortexRandDTut2 == true && CharacterDialogueManager.FullRandDTutorialFinished == false)
        {

            TutorialLine = 150;
            InitiateNewDialogueOneLine();
        }
    }

    /// <summary>
    /// Types TutorialLine one character per step. The loop runs Length + 1 times, so it shows the
    /// empty prefix first and the whole line last: "Hi" shows "", "H", "Hi". Each step plays one of
    /// three typing clips at random, since Random.Range(0, 3) gives 0, 1 or 2. TutorialLine is
    /// reread on every step, so changing it mid-run switches the line being typed.
    /// </summary>
    IEnumerator AnimateText()
    {
        for (int i = 0; i < (textLinesLoc[TutorialLine].Length + 1); i++)
        {
            DialogueLoc.text = textLinesLoc[TutorialLine].Substring(0, i);
            DialogueChar2Loc.text = textLinesLoc[TutorialLine].Substring(0, i);
            int randomNumber = Random.Range(0, 3);
            if (randomNumber == 0)
            {
                typing.PlayOneShot(typeClip1);
            }
            if (randomNumber == 1)
            {
                typing2.PlayOneShot(typeClip2);
            }
            if (randomNumber == 2)
            {
                typing3.PlayOneShot(typeClip3);
            }

            // Time per character comes from the saved options, not from the static TextSpeed
            // field.
            yield return new WaitForSeconds(SaveLoad.saveload.Options.textSpeed);
            AllowTalkingAnimation = true;

        }
    }

    public void FadeYesNoOut()
    {
        // YesNoAni is cached when a question first shows the Yes/No buttons in Update.
        YesNoAni.SetTrigger("FadeOut");
    }
    public void NullEvent()
    {
        eventSystem.SetSelectedGameObject(null);
    }

    public void startTimer()
    {
        // 20 marks a fully shown line for input: it is below the 20.1 needed to advance, so the
        // advance waits until Update pins timer at 21.
        timer = 20;
    }
}
