/*
 * Runs a scripted two-character dialogue scene in which localized lines are typed out one
 * character at a time, and a click or submit press either finishes the line or moves to the next
 * one. Update polls currentLine and a set of one-shot flags every frame to switch speaker boxes,
 * show choice buttons and gate input. A single float, timer, holds the line state: below 20 the
 * line is typing, 20 means it was just skipped, and 21 or more means it is finished. Button
 * handlers such as TurnOn, UrgeOption A to D and the TextAdvance and Hover methods feed back into
 * the same flags. Using the reboot switch starts a loading clock that powers the screen up and
 * resumes the dialogue. Choosing the last option starts a countdown that plays an alarm, fades the
 * scene out and loads the chapter screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using DrabeLia.Core;
using DrabeLia.UI;
using DrabeLia.Localization;
using Resources2DDL;

/// <summary>
/// Needs an AudioSource on the same object, because Awake uses it as the first typing voice.
/// </summary>
public class DialogueManager_Scene8 : MonoBehaviour
{
    
    public EventSystem eventSystem;
    public LocalizedText DialogueLoc;
    public LocalizedText DialogueChar2Loc;
    public TextAsset textFile;
    /// <summary>
    /// Has 20 slots, but Awake and RefreshLanguage fill only indexes 0 to 16.
    /// </summary>
    public string[] textLinesLoc;

    public GameObject TedDialogue;
    public GameObject TeddyDialogue;
    public GameObject LifeScreen;
    public GameObject DialogueBoxes;
    public GameObject ScreenCover;
    public GameObject CortexIcon_Off;
    public GameObject CortexOrbs;
    public GameObject BrainLoading;
    public GameObject URGES;
    public GameObject ButtonGuide;
    public GameObject OptionA_Button;
    public GameObject OptionB_Button;
    public GameObject OptionC_Button;
    public GameObject OptionD_Button;
    public GameObject URGES_BG;
    public GameObject CortexBG;
    public GameObject BlackOverlay;
    public GameObject DecisionOverlay;
    public GameObject TeddyName;
    /// <summary>
    /// Parents for the next-arrow that is spawned when Ted's or Teddy's line finishes.
    /// </summary>
    public Transform NextTransform;
    public Transform NextTransform2;
    public GameObject NextArrow1;
    public GameObject NextArrow2;
    /// <summary>
    /// Set once an arrow has been spawned for the finished line, so Update does not spawn one every
    /// frame. It is cleared when the player advances.
    /// </summary>
    private bool arrowTrigger;
    public GameObject SceneTransition;
    public Button ThalamusSwitch;
    ButtonControl _OptionAButton;
    ButtonControl _OptionBButton;
    ButtonControl _OptionCButton;
    ButtonControl _OptionDButton;
    /// <summary>
    /// The triggers read in Update start true and are set false after their line's setup has run
    /// once. This stops the buttons from being rebuilt every frame while currentLine stays put.
    /// </summary>
    bool Line19Trigger = true;
    bool Line10Trigger = true;
    bool Line11Trigger = true;
    bool Line12Trigger = true;
    bool Line23Trigger = true;
    bool Line22Trigger = true;
    bool Line21Trigger = true;
    bool Line20Trigger = true;
    /// <summary>
    /// Guards the scene load in the exit countdown so it runs only once.
    /// </summary>
    bool _Once = true;
    /// <summary>
    /// Prefix of the localization keys. The line index is appended to it, so index 3 gives
    /// Dialogue_SceneEight3.
    /// </summary>
    string _LineID = "Dialogue_SceneEight";

    public LocalizedText UrgeOptionAText;
    public LocalizedText UrgeOptionBText;
    public LocalizedText UrgeOptionCText;
    public LocalizedText UrgeOptionDText;

    /// <summary>
    /// Set by the UrgeOption handlers after the choice panel is removed. The fields are public, so
    /// code outside this class can read them.
    /// </summary>
    public bool OptionA_selected;
    public bool OptionB_selected;
    public bool OptionC_selected;
    public bool OptionD_selected;
    private bool OptionA_chosen;
    private bool OptionB_chosen;
    private bool OptionC_chosen;
    /// <summary>
    /// Once true, Update stops reassigning the speaker boxes by line index.
    /// </summary>
    private bool NewBranch;
    private bool UrgeResponseRequired;
    /// <summary>
    /// Gate for click-to-advance. It is turned off while the reboot switch or a single-option
    /// choice is pending, and at the end of the scene.
    /// </summary>
    private bool AllowClicking;
    /// <summary>
    /// Index of the line that is compared and shown in full. SkipToNextText copies scene8Line into
    /// it, so the two match after each advance.
    /// </summary>
    public int currentLine;
    public int scene8Line;
    public int endAtLine;
    private int currentlyDisplayingText;
    /// <summary>
    /// Grows every frame. A click below 20 finishes typing, startTimer sets it to exactly 20, and
    /// Update pins it at 21 once the whole line is shown. Because of this, advancing (20.1 or more)
    /// and dropping the box (21 or more) each need a separate click.
    /// </summary>
    private float timer;
    /// <summary>
    /// Seconds since TurnOn, counted only while isLoadTiming is set. The thresholds 4, 4.4, 14.4
    /// and 18.4 drive the boot sequence.
    /// </summary>
    private float LoadingTimer;
    private bool isLoadTiming;

    public AudioClip typeClip1;
    public AudioClip typeClip2;
    public AudioClip typeClip3;
    /// <summary>
    /// typing is this object's own source; the other two come from the Typing2 and Typing3 objects.
    /// </summary>
    AudioSource typing;
    AudioSource typing2;
    AudioSource typing3;
    public GameObject Typing2;
    public GameObject Typing3;

    public bool playerInputRequired;
    public bool TriggerIntelAni;
    public bool TeddyTalking;
    public bool AllowTalkingAnimation;
    public bool TheoTalking;
    public bool TeddyBird;
    bool OnButtonPushed;
    public bool allowControlButtonClick;
    /// <summary>
    /// Static, so it is shared by every instance and readable from other classes. When true, the
    /// next finished-line click drops the box instead of advancing.
    /// </summary>
    public static bool AllowDialogueDropOff;
    public static bool DialogueOnScreen;
    private bool ExitIsTiming;
    /// <summary>
    /// Counts down from 41 once the last choice is made. The exit events fire when 29, 23, 2 and 1
    /// seconds remain.
    /// </summary>
    private float exitTimer;
    private bool FadeOutTrigger;


    private Animator SceneFadeAni;
    private Animator CortexBG_Ani;
    private Animator CortexOrbsAni;
    private Animator DialogueBoxAni;
    private Animator DecisionBGAni;
    private Animator ButtonGuideAni;


    private bool PowerUpTrigger;
    private bool PowerUpTrigger2;
    private bool Line6Trigger;
    private bool lockClear;
    private bool alarmTrigger1;
    private bool jackTrigger;

    /// <summary>
    /// Raised at set points for other scripts to start a cutscene. This class sets them but never
    /// clears them.
    /// </summary>
    public bool playMovie_MansfieldTellsStory;
    public bool playMovie_ChrissyExit;



    /// <summary>
    /// Filled in Start by finding scene objects by name, which replaces any value set in the
    /// Inspector.
    /// </summary>
    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    public TedManager TED_CONTROL;
    public TeddyAnimations TEDDY_CONTROL;
    public ControlRoomMusicManager SCENE_MUSIC;
    public CameraControls CAMERA_CONTROL;

    // Use this for initialization
    public void Start()
    {
        //setting up all necessary components

        SceneFadeAni = SceneTransition.GetComponent<Animator>();
        CortexBG_Ani = CortexBG.GetComponent<Animator>();
        CortexOrbsAni = CortexOrbs.GetComponent<Animator>();
        DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();
        ButtonGuideAni = ButtonGuide.GetComponent<Animator>();
        DecisionBGAni = URGES_BG.GetComponent<Animator>();

        AllowClicking = true;

        // GameObject.Find returns null when no object has that exact name, so renaming any of
        // these scene objects makes the GetComponent call that follows throw.
        GameObject CDM = GameObject.Find("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = CDM.GetComponent<CharacterDialogueManager>();

        GameObject NEW_SCENE_MUSIC = GameObject.Find("Control Music");
        SCENE_MUSIC = NEW_SCENE_MUSIC.GetComponent<ControlRoomMusicManager>();

        GameObject TED = GameObject.Find("TED_Spine "); //spaces needed
        TED_CONTROL = TED.GetComponent<TedManager>();

        GameObject TEDDY = GameObject.Find("TEDDY_Spine");
        TEDDY_CONTROL = TEDDY.GetComponent<TeddyAnimations>();

        GameObject CAM = GameObject.Find("Main Camera");
        CAMERA_CONTROL = CAM.GetComponent<CameraControls>();

        // Start runs after Awake, so the typing started in Awake is already under way when
        // currentLine is reset here.
        currentLine = 0;
    }

    void Awake()
    {
        eventSystem = WI_HUD.Instance.EventSystem;
        textLinesLoc = new string[20];
        DrabeLia.Localization.LocalizationSystem.OnLanguageChanged += RefreshLanguage;
        _OptionAButton = OptionA_Button.GetComponent<ButtonControl>();
        _OptionBButton = OptionB_Button.GetComponent<ButtonControl>();
        _OptionCButton = OptionC_Button.GetComponent<ButtonControl>();
        _OptionDButton = OptionD_Button.GetComponent<ButtonControl>();
        typing = GetComponent<AudioSource>();
        typing.volume = 0.05f;
        typing2 = Typing2.GetComponent<AudioSource>();
        typing3 = Typing3.GetComponent<AudioSource>();
        // Starting at 1, below the skip limit of 20, means the first click finishes the opening
        // line instead of advancing past it.
        timer = 1;
        exitTimer = 41;
        LoadingTimer = 0;

        AllowDialogueDropOff = false;

        for (int i = 0; i < 17; i++)
        {
            // Key example: i = 3 looks up Dialogue_SceneEight3.
            textLinesLoc[i] = textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
        }

        // Begins typing the line at scene8Line.
        StartCoroutine(AnimateText());

    }

    void OnDestroy()
    {
        // Unsubscribes from the static event so it no longer calls into this destroyed manager.
        DrabeLia.Localization.LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if (isLoadTiming == true)
        {
            LoadingTimer = LoadingTimer + Time.deltaTime;
        }

        //controling the typing plug in 
        if (DialogueLoc.text == textLinesLoc[currentLine] || DialogueChar2Loc.text == textLinesLoc[currentLine])
        {
            // Reached only once typing has finished and either box shows the whole current line.
            // If no choice is pending, the arrow for the current speaker is spawned once and timer
            // is pinned at 21 every frame, so the next click advances or drops the box.
            if (playerInputRequired == false)
            {
                if (TheoTalking == true && arrowTrigger == false)
                {
                    GameObject arrow = Instantiate(NextArrow1) as GameObject;
                    arrow.transform.parent = NextTransform.transform;
                    arrow.transform.localPosition = NextTransform.position;
                    arrowTrigger = true;
                }

                if (TeddyTalking == true && arrowTrigger == false)
                {
                    GameObject arrow = Instantiate(NextArrow2) as GameObject;
                    arrow.transform.parent = NextTransform2.transform;
                    arrow.transform.localPosition = NextTransform2.position;
                    arrowTrigger = true;
                }

                ArrowSpinAnimation.ArrowOnScreen = true;

                AllowTalkingAnimation = false;

                timer = 21f;
            }

            if (currentLine == 6 && Line6Trigger == false)
            {
                playerInputRequired = true;
                Line6Trigger = true;
                allowControlButtonClick = true;
                ThalamusSwitch.interactable = true;
                AllowClicking = false;
                if (OptionManager.CursorVisible == false)
                {
                    ButtonGuideAni.SetTrigger("FadeIn");
                }
            }


            if (currentLine == 10 && Line12Trigger == true)
            {
                eventSystem.SetSelectedGameObject(null);
                URGES.SetActive(true);
                URGES_BG.SetActive(true);
                playerInputRequired = true;
                UrgeOptionCText.LocalizationId = "Scene8_Dialogue_Option1";

                playMovie_MansfieldTellsStory = true;

                OptionA_Button.SetActive(false);
                OptionB_Button.SetActive(false);
                OptionC_Button.SetActive(true);
                OptionD_Button.SetActive(false);
                Line12Trigger = false;
                AllowClicking = false;
            }

            if (currentLine == 7 || currentLine == 16 || currentLine == 70 || currentLine == 33)
            {
                if (AllowDialogueDropOff == false)
                {
                    AllowDialogueDropOff = true;
                    DialogueOnScreen = true;
                    timer = 21f;
                }
            }

        }


        if (ExitIsTiming == true)
        {
            // Trace from 41: the alarm fires after 12 seconds (29 left), Teddy starts walking off
            // after 18 (23 left), the fade begins with 2 left, and the next scene loads with 1
            // left.
            exitTimer -= Time.deltaTime;
            if (exitTimer <= 29 && alarmTrigger1 == false)
            {
                CortexBG_Ani.SetTrigger("Emergency");
                GameObject.Find("Alarm").GetComponent<AudioSource>().Play();
                TED_CONTROL.Pain();
                alarmTrigger1 = true;
            }

            if (exitTimer <= 23)
            {
                // This runs every frame from that point on, not just once.
                TEDDY_CONTROL.WalkOffScreenRight();
            }

            if (exitTimer <= 2)
            {
                SCENE_MUSIC.FadeOutAll();
                // The alarm volume drops by 0.5 per second over the final stretch before loading.
                GameObject.Find("Alarm").GetComponent<AudioSource>().volume = GameObject.Find("Alarm").GetComponent<AudioSource>().volume - (0.5f) * Time.deltaTime;
                SceneFadeAni.SetTrigger("FadeOut");
            }

            if (exitTimer <= 1)
            {
                // Stops the countdown, advances the game stage and sets the stat counters before
                // loading the chapter screen. _Once keeps this from repeating while the load is in
                // progress.
                if (_Once == true)
                {
                    ExitIsTiming = false;
                    CharacterDialogueManager.GameStage = CharacterDialogueManager.GameStage + 1;
                    StatManager.Scene8Played = true;
                    TimeManager.NewDay = true;
                    StatManager.ChapterNumber = 4;

                    
                    
                    StatManager.SceneNumber = 9;
                    _Once = false;
                    MonoSingleton<HS_SceneManager>.Instance.LoadScene("4_ChapterScreen");
                }
            }
        }



        //this is setting up Button Presses
        if (WI_HUD.Instance.MenuActive == false)
        {
            //Skip dialogue if skip button is pressed and within the timer
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
            {
                // A click during typing shows the whole line. SkipToEnd sets timer to 20, which is
                // below the 20.1 the next block needs, so the same click cannot also advance.
                if (timer < 20f && AllowDialogueDropOff == false)
                {
                    SkipToEnd();
                }
            }

            //Loading Next line of dialogue if skip button is pressed and within the timer
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
            {
                // Advancing needs a finished-line timer, no pending choice or switch, clicking
                // allowed and no drop-off pending. Resetting timer to 0 also stops the drop-off
                // block below from firing on the same click.
                if (timer >= 20.1f && playerInputRequired == false && AllowClicking == true && AllowDialogueDropOff == false)
                {
                    scene8Line = scene8Line + 1;
                    timer = 0;
                    SkipToNextText();
                    GameObject.Find("Next").GetComponent<AudioSource>().Play();
                    arrowTrigger = false;
                }
            }

            //dropping the dialogue box
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
            {
                // On drop-off lines the click clears the box instead of advancing. Clear's lock
                // makes further clicks do nothing until ProgressDialogue unlocks it.
                if (AllowDialogueDropOff == true && DialogueOnScreen == true && timer >= 21)
                {
                    Clear();
                    GameObject.Find("Next").GetComponent<AudioSource>().Play();
                }
            }

            // While a choice is pending, stick or arrow input selects a button by direction: left
            // A, right B, up C, down D.
            if (HS_InputSystem.MoveX.Value < -0.5 && playerInputRequired == true)
            {
                _OptionAButton.Select();
            }
            if (HS_InputSystem.MoveX.Value > 0.5 && playerInputRequired == true)
            {
                _OptionBButton.Select();
            }
            if (HS_InputSystem.MoveY.Value > 0.5 && playerInputRequired == true)
            {
                _OptionCButton.Select();
            }
            if (HS_InputSystem.MoveY.Value < -0.5 && playerInputRequired == true)
            {
                _OptionDButton.Select();
            }

            //begins boot startup sequence, starts rebooting teddy
            if (HS_InputSystem.Restore.WasPressed && currentLine == 6 && allowControlButtonClick == true)
            {
                TurnOn();
                Clear();
            }
        }

        //Assigning the dialogue to the correct character box
        if (currentLine == 0 || currentLine == 1 || currentLine == 3 || currentLine == 4
            || currentLine == 6 || currentLine == 7 || currentLine == 9 || currentLine == 10
            || currentLine == 11 || currentLine == 12 || currentLine == 13 || currentLine == 14
            || currentLine == 15 || currentLine == 16 || currentLine == 20 || currentLine == 21
            || currentLine == 22 || currentLine == 25 || currentLine == 30 || currentLine == 31
            || currentLine == 33 || currentLine == 34 || currentLine == 36)
        {
            // Listed indexes belong to Ted's box and every other index to Teddy's. Once NewBranch
            // is set, neither branch changes the boxes.
            if (NewBranch == false)
            {
                TeddyDialogue.SetActive(false);
                TedDialogue.SetActive(true);
                TeddyTalking = false;
                TheoTalking = true;

            }
        }

        else
        {
            if (NewBranch == false)
            {
                TeddyTalking = true;
                TeddyName.SetActive(true);
                TheoTalking = false;
                TeddyDialogue.SetActive(true);
                TedDialogue.SetActive(false);
            }
        }

        //sets up the URGE choices
        if (currentLine == 8 && Line10Trigger == true)
        {
            UrgeOptionAText.LocalizationId = "Scene8_Dialogue_Option2";
            UrgeOptionBText.LocalizationId = "Scene8_Dialogue_Option3";
            DecisionUpdate();
            Line10Trigger = false;
        }

        //sets up the URGE choices
        if (currentLine == 9 && Line11Trigger == true)
        {
            UrgeOptionAText.LocalizationId = "Scene8_Dialogue_Option4";
            UrgeOptionBText.LocalizationId = "Scene8_Dialogue_Option5";
            DecisionUpdate();
            Line11Trigger = false;
            TEDDY_CONTROL.AnnoyedEyesOpen();

        }

        //sets up the URGE choices
        if (currentLine == 12 && Line19Trigger == true)
        {
            UrgeOptionAText.LocalizationId = "Scene8_Dialogue_Option6";
            UrgeOptionBText.LocalizationId = "Scene8_Dialogue_Option7";
            DecisionUpdate();
            Line19Trigger = false;
        }

        //sets up the URGE choices
        if (currentLine == 13 && Line20Trigger == true)
        {
            UrgeOptionAText.LocalizationId = "Scene8_Dialogue_Option8";
            UrgeOptionBText.LocalizationId = "Scene8_Dialogue_Option9";
            DecisionUpdate();
            Line20Trigger = false;
        }

        //sets up the URGE choices
        if (currentLine == 14 && Line21Trigger == true)
        {
            eventSystem.SetSelectedGameObject(null);
            URGES.SetActive(true);
            URGES_BG.SetActive(true);
            DecisionOverlay.SetActive(true);
            playerInputRequired = true;
            UrgeOptionCText.LocalizationId = "Scene8_Dialogue_Option10";

            OptionA_Button.SetActive(false);
            OptionB_Button.SetActive(false);
            OptionC_Button.SetActive(true);
            OptionD_Button.SetActive(false);
            Line21Trigger = false;
        }

        //sets up the URGE choices
        if (currentLine == 15 && Line23Trigger == true)
        {
            eventSystem.SetSelectedGameObject(null);
            URGES.SetActive(true);
            URGES_BG.SetActive(true);
            DecisionOverlay.SetActive(true);
            playerInputRequired = true;
            UrgeOptionCText.LocalizationId = "Scene8_Dialogue_Option11";

            OptionA_Button.SetActive(false);
            OptionB_Button.SetActive(false);
            OptionC_Button.SetActive(true);
            OptionD_Button.SetActive(false);
            Line23Trigger = false;
        }

        if (currentLine == 81 && FadeOutTrigger == false)
        {
            // Setting exitTimer to 0 makes every threshold in the countdown pass on the next
            // frame, so the alarm, the fade and the scene load all run together.
            SceneFadeAni.SetTrigger("FadeOut");
            ExitIsTiming = true;
            exitTimer = 0;
            FadeOutTrigger = true;
            AllowClicking = false;
        }

        //Loading Timers
        if (LoadingTimer >= 4 && PowerUpTrigger == false)
        {
            // The screen powers up four seconds after TurnOn.
            PowerUp();
            PowerUpTrigger = true;
        }

        if (PowerUpTrigger2 == false)
        {
            // These three objects are hidden on every frame from 4.4 seconds until the sequence
            // ends.
            if (LoadingTimer >= 4.4)
            {
                ScreenCover.SetActive(false);
                CortexIcon_Off.SetActive(false);
                BrainLoading.SetActive(false);
            }

            if (LoadingTimer >= 14.4 && jackTrigger == false)
            {
                // At 14.4 seconds the dialogue resumes with the line after 6.
                ProgressDialogue();
                jackTrigger = true;

            }
            //Acts as blockade to stop the cut scene playing forwards.
            if (LoadingTimer >= 18.4 && DialogueOnScreen == true)
            {
                // The boot sequence ends only once the resumed line is on screen. The box is
                // dropped, the loading clock stops and resets, and PowerUpTrigger2 keeps this
                // whole block from running again.
                if (DialogueOnScreen == true)
                {
                    Clear();
                }
                PowerUpTrigger2 = true;
                isLoadTiming = false;
                LoadingTimer = 0;
            }
        }
    }

    /// <summary>
    /// Shows the two-option layout, with A and B visible and C and D hidden, and blocks
    /// click-to-advance until a choice is made. Callers set the option texts before calling it.
    /// </summary>
    private void DecisionUpdate()
    {
        eventSystem.SetSelectedGameObject(null);
        OptionA_Button.SetActive(true);
        OptionB_Button.SetActive(true);
        OptionC_Button.SetActive(false);
        OptionD_Button.SetActive(false);
        URGES.SetActive(true);
        URGES_BG.SetActive(true);
        playerInputRequired = true;
    }

    /// <summary>
    /// Handler for the reboot switch and the Restore input. It starts the loading clock that Update
    /// uses to power up and resume the dialogue, and it disables the switch so it fires once.
    /// </summary>
    public void TurnOn()
    {
        isLoadTiming = true;
        BrainLoading.SetActive(true);
        StartLoadingTimer();
        CortexOrbsAni.SetTrigger("TurnOn");
        GameObject.Find("TypingS2").GetComponent<AudioSource>().Play();
        ThalamusSwitch.interactable = false;
        allowControlButtonClick = false;
        if (OptionManager.CursorVisible == false)
        {
            ButtonGuideAni.SetTrigger("FadeOut");
        }
        
    }

    /// <summary>
    /// Only zeroes the clock; counting is turned on by isLoadTiming.
    /// </summary>
    public void StartLoadingTimer()
    {
        LoadingTimer = 0;
    }

    public void PowerUp()
    {
        LifeScreen.SetActive(true);
        GameObject.Find("Computer Start Up").GetComponent<AudioSource>().Play();
        SCENE_MUSIC.TurnOnDistortedGuitar();
    }

    /// <summary>
    /// Stops typing by stopping every coroutine on this component, then writes the full currentLine
    /// text into both boxes. Setting timer to 20 keeps the skipping click from also advancing, and
    /// Update raises it to 21 on a later frame when no choice is pending.
    /// </summary>
    public void SkipToEnd()
    {
        //stops the type on text animation
        StopAllCoroutines();
        AllowTalkingAnimation = false;
        DialogueLoc.text = textLinesLoc[currentLine];
        DialogueChar2Loc.text = textLinesLoc[currentLine];
        DialogueOnScreen = true;

        //starts the timer to control the delay before the player gets control
        //of the screen again to view the cutaways
        startTimer();
    }

    /// <summary>
    /// Copies scene8Line into currentLine and restarts typing from an empty string. Callers
    /// increment scene8Line first, for example from 6 to 7 in ProgressDialogue.
    /// </summary>
    public void SkipToNextText()
    {
        currentlyDisplayingText += 1;


        StopAllCoroutines();

        currentLine = scene8Line;

        if (currentlyDisplayingText > textLinesLoc.Length)
        {
            currentlyDisplayingText = 0;
        }
        StartCoroutine(AnimateText());
    }

    public void RefreshLanguage(string languageId)
    {
        for (int i = 0; i < 17; i++)
        {
            textLinesLoc[i] = textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
        }

        //Make sure all visible text is refreshed
        SkipToEnd();
    }

    /// <summary>
    /// Plays the choice sound, hides the choice panel and overlay, and drops the dialogue box. All
    /// four option handlers call it before setting their selected flag.
    /// </summary>
    public void RemoveChoices()
    {
        GameObject.Find("Choice Made").GetComponent<AudioSource>().Play();
        CortexBG_Ani.SetTrigger("ChoiceMade");
        URGES.SetActive(false);
        DecisionBGAni.SetTrigger("FadeOut");
        DecisionOverlay.SetActive(false);

        Clear();
    }

    public void UrgeOptionA()
    {
        RemoveChoices();
        OptionA_selected = true;
    }

    /// <summary>
    /// Resumes the dialogue after choice A. It clears the pending-choice block and sets NewBranch,
    /// which freezes the speaker boxes. SkipToNextText copies scene8Line into currentLine, so the
    /// line shown is scene8Line, not 0.
    /// </summary>
    public void OptionA_TextAdvance()
    {
        playerInputRequired = false;
        currentLine = 0;
        NewBranch = true;
        timer = 0;
        SkipToNextText();
    }

    /// <summary>
    /// Highlights A and resets B. The colors of C and D are left as they are.
    /// </summary>
    public void ChoiceA_Hover()
    {
        UrgeOptionAText.color = Color.cyan;
        UrgeOptionBText.color = Color.white;
    }

    public void UrgeOptionB()
    {
        RemoveChoices();
        OptionB_selected = true;
    }

    /// <summary>
    /// Takes the same steps as OptionA_TextAdvance, for choice B.
    /// </summary>
    public void OptionB_TextAdvance()
    {
        playerInputRequired = false;
        currentLine = 0;
        NewBranch = true;
        timer = 0;
        SkipToNextText();
    }

    public void ChoiceB_Hover()
    {
        UrgeOptionBText.color = Color.cyan;
        UrgeOptionAText.color = Color.white;
    }

    public void UrgeOptionC()
    {
        RemoveChoices();
        OptionC_selected = true;

        if (currentLine == 15)
        {
            exitTimer = 41;
            ExitIsTiming = true;
        }
    }

    public void UrgeOptionD()
    {
        RemoveChoices();
        OptionD_selected = true;
    }


    /// <summary>
    /// Types the line at scene8Line one character per step. The loop runs Length + 1 times, so it
    /// starts with an empty string and ends with the full line: "Hi" shows "", "H", "Hi". Each step
    /// plays one of three clips picked by Random.Range(0, 3), whose integer upper bound is
    /// exclusive, then waits the saved text speed.
    /// </summary>
    IEnumerator AnimateText()
    {
        //For every string in textLines 
        //animate the text being revealed one char at a time 
        for (int i = 0; i < textLinesLoc[scene8Line].Length + 1; i++)
        {
            DialogueLoc.text = textLinesLoc[scene8Line].Substring(0, i);
            DialogueChar2Loc.text = textLinesLoc[scene8Line].Substring(0, i);
            int typeiter = Random.Range(0, 3);
            if (typeiter == 0)
            {
                typing.PlayOneShot(typeClip1);
            }
            if (typeiter == 1)
            {
                typing2.PlayOneShot(typeClip2);
            }
            if (typeiter == 2)
            {
                typing3.PlayOneShot(typeClip3);
            }

            yield return new WaitForSeconds(SaveLoad.saveload.Options.textSpeed);

            //Allow talk animation to function.
            AllowTalkingAnimation = true;
        }
    }

    /// <summary>
    /// Sets timer to 20: past the skip limit of 20, but below 20.1 for advancing and 21 for
    /// dropping the box.
    /// </summary>
    public void startTimer()
    {
        timer = 20f;
    }

    /// <summary>
    /// Brings the dialogue box back after a drop-off or the boot sequence and shows the next line.
    /// It clears the drop-off flag, re-enables clicking, increments scene8Line and unlocks Clear
    /// for the next drop.
    /// </summary>
    public void ProgressDialogue()
    {
        DialogueBoxAni.SetTrigger("DropIn");
        //stops the dialogue box being dropped after the first text
        AllowDialogueDropOff = false;
        DialogueOnScreen = true;
        AllowClicking = true;
        playerInputRequired = false;
        scene8Line = scene8Line + 1;
        timer = 0;
        SkipToNextText();
        lockClear = false;

        if (currentLine == 27 || currentLine == 33 || currentLine == 42 || currentLine == 57)
        {
            Line22Trigger = true;
        }

    }

    public void Clear()
    {
        if (lockClear == false)
        {
            DialogueBoxAni.SetTrigger("DropOff");
            DialogueOnScreen = false;
            lockClear = true;

            if (currentLine == 10)
            {
                SCENE_MUSIC.TurnOnMotionLayer();
                SCENE_MUSIC.FadeInDrums();
            }



            if(currentLine == 70)
            {
                playMovie_ChrissyExit = true;
                AllowClicking = false;
            }
        }
    }
}
