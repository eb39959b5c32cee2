/*
 * Drives a scripted dialogue scene. It loads 46 localized lines and types the current one into two
 * speech boxes character by character, then advances on a click, the right arrow or submit. Each
 * frame, Update checks whether the shown text matches the current line; if so it shows a next
 * arrow, pauses at fixed lines for choice buttons or the line-16 power-up switch, and starts the
 * exit fade at the end. Choice handlers and Restore call Clear, which drops the box and raises a
 * movie flag for that line; ProgressDialogue then reopens the box and moves on. The float timer
 * works as a state marker (0 typing, 20 revealed, 21 finished) rather than counting time, and the
 * click handlers depend on those exact values.
 */
using InControl;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DrabeLia.UI;
using DrabeLia.Localization;
using DrabeLia.Core;
using Resources2DDL;

/// <summary>
/// Line-number checks throughout hard-code which lines are choices, pauses or speaker changes, so
/// editing the text table means editing these numbers too.
/// </summary>
public class DialogueManager_Scene1 : MonoBehaviour
{
    [HideInInspector] public EventSystem eventSystem;
    public LocalizedText DialogueLoc;                // Text for NPC 1
    public LocalizedText DialogueChar2Loc;           // Text for Teddy
    public TextAsset textFile;
    /// <summary>
    /// Sized for 60 entries, but Awake and RefreshLanguage fill only indices 0 to 45; the rest stay
    /// null.
    /// </summary>
    public string[] textLinesLoc;
    public GameObject TedDialogue;                   // NPC 1 Speech Box
    public GameObject TeddyDialogue;                 // Teddy Speech Box
    public GameObject LifeScreen;                    // Life Screen is the computer icon on screen
    public GameObject DialogueBoxes;
    public GameObject EyeView;
    public GameObject ScreenCover;
    public GameObject CortexIcon_Off;
    public GameObject CortexOrbs;
    public GameObject BrainLoading;
    public GameObject URGES;
    public GameObject URGES_BG;
    public GameObject OptionA_Button;                // The two on screen buttons for choices
    public GameObject OptionB_Button;
    public GameObject OptionC_Button;                // The two on screen buttons for choices
    public GameObject OptionD_Button;
    public GameObject CortexBG;
    public GameObject BlackOverlay;                  // Sort order switching object
    public GameObject DecisionOverlay;               // Black background for the URGES options
    public GameObject TeddyName;
    public Transform NextTransform;                  // Transform point for next arrow 1
    public Transform NextTransform2;                 // Transform point for next arrow 2
    public GameObject NextArrow1;
    public GameObject NextArrow2;
    public GameObject SceneTransition;
    public GameObject ButtonGuide;
    public Button ThalamusSwitch;                   // On-screen Thalamus button
    private ButtonControl _OptionAButton;            // Button controls for the choices
    private ButtonControl _OptionBButton;
    private ButtonControl _OptionCButton;
    public LocalizedText UrgeOptionAText;            // The text boxes inside the on screen choice buttons
    public LocalizedText UrgeOptionBText;
    public LocalizedText UrgeOptionCText;
    public LocalizedText UrgeOptionDText;
    public bool OptionA_selected;                    // Boolean for choice responses
    public bool OptionB_selected;
    public bool OptionC_selected;
    private bool NewBranch;
    /// <summary>
    /// Set once the next arrow is spawned for the finished line, so Update does not create another
    /// each frame; cleared when the click handler advances.
    /// </summary>
    private bool arrowTrigger;
    private bool UrgeResponseRequired;               // Boolean for choice responses
    /// <summary>
    /// Cleared by Clear on the movie lines and at the end, so clicks cannot advance until
    /// ProgressDialogue sets it again.
    /// </summary>
    private bool AllowClicking;                      // Stops player clicking through as quickly.
    /// <summary>
    /// Index of the line being read; Update compares the on-screen text against this entry, and
    /// every scripted event keys off it.
    /// </summary>
    public int currentLine = 0;                      // A reference to the line set in the Inspector (Greater flexibility)
    public int endAtLine;                            // Where to stop reading from the User Input Text File
    /// <summary>
    /// Index that AnimateText types from; SkipToNextText bumps it together with currentLine so both
    /// point at the same entry.
    /// </summary>
    private int currentlyDisplayingText;             // Reads the text file
    /// <summary>
    /// Used as a state marker, not a clock: nothing adds time to it. 0 means typing, 20 means a
    /// skip revealed the line, 21 means Update has seen the line complete. Clicks advance only at
    /// 20.1 or above.
    /// </summary>
    private float timer;                             // Sets a time limit for user input.
    /// <summary>
    /// Counts seconds after TurnOn; Update powers the screen at 4 and finishes the boot at 4.4.
    /// </summary>
    private float LoadingTimer;                      // Times the connection to the fictional world sequence   
    private bool isLoadTiming;                       // Boolean to start the timer
    public AudioClip typeClip1;                      // Sfx clips for the typing sound
    public AudioClip typeClip2;
    public AudioClip typeClip3;
    private AudioSource typing3;                     // Second instance of AudioSource since clips can only be played once per source
    private AudioSource nextAudio;
    private AudioSource typing;
    private AudioSource typing2;
    public GameObject Typing2;
    public GameObject Typing3;
    public bool playerInputRequired = false;         // Boolean for Status of Player Input.
    public bool TriggerIntelAni;
    public bool TeddyTalking = false;                // Boolean for Teddy Talking
    public bool AllowTalkingAnimation = false;        // Boolean for triggering character talking animation
    public bool TheoTalking = false;                   // Boolean for Theo Talking
    public bool TeddyBird;
    private bool OnButtonPushed;
    public bool allowControlButtonClick;
    private bool firstLineTrigger = true;
    private bool firstLineTrigger2 = true;
    /// <summary>
    /// Static, so it is shared by every instance. While true, a click clears the box instead of
    /// advancing, and the normal advance is blocked.
    /// </summary>
    public static bool AllowDialogueDropOff;           // Bool to protect UI from being cleared under "Clear" method
    public static bool DialogueOnScreen;
    private bool Line30Trigger = true;
    private bool Line28Trigger = true;

    /// <summary>
    /// Set by Clear at the last line; Update then counts exitTimer up to 1.8 seconds before loading
    /// the hub scene.
    /// </summary>
    private bool ExitIsTiming = false;
    private float exitTimer;
    private bool FadeOutTrigger = false;
    private Animator SceneFadeAni;
    private Animator CortexBG_Ani;
    private Animator CortexOrbsAni;
    private Animator DialogueBoxAni;
    private Animator ButtonGuideAni;
    private Animator DecisionBGAni;


    /// <summary>
    /// One-shot guards for timed or line-bound events; each flips the first time its event fires,
    /// so the per-frame checks do not repeat it.
    /// </summary>
    private bool PowerUpTrigger = false;
    private bool PowerUpTrigger2 = false;
    private bool Line5Trigger = false;
    private bool Line8Trigger = false;
    private bool Line19Trigger = false;
    private bool Line16Trigger = false;
    private bool Line21Trigger = false;
    private bool Line22Trigger = false;

    /// <summary>
    /// Makes Clear act at most once per pause; only ProgressDialogue resets it.
    /// </summary>
    private bool lockClear = false;

    public bool playMovie_ChrissyEntersRoom = false;
    public bool playMovie_ChrissySmallMiracle = false;
    public bool playMovie_ChrissyBruntOfImpact = false;
    public bool playMovie_ChrissyHeadachesConfusion = false;
    public bool playMovie_December19 = false;

    public CharacterDialogueManager CHAR_DIAG_MANAGER;

    public TeddyAnimations TEDDY_CONTROL;

    public TedManager TED_CONTROL;

    public CameraControls CAMERA_CONTROL;

    public ControlRoomMusicManager SCENE_MUSIC;

    /// <summary>
    /// Localization key prefixes; Awake and RefreshLanguage append the line index to build each
    /// key.
    /// </summary>
    private string _LineID = "Dialogue_SceneOne_Tie";
    private string _LineIDNoTie = "Dialogue_SceneOne_NoTie";
    /// <summary>
    /// Ensures the hub scene load in Update happens once, even if the exit timer keeps running.
    /// </summary>
    private bool _Once = true;

    // Use this for initialization
    public void Start()
    {
        // Awake has already filled the text table, so AnimateText at the end of Start has a line
        // to type.
        SceneFadeAni = SceneTransition.GetComponent<Animator>();
        CortexBG_Ani = CortexBG.GetComponent<Animator>();
        CortexOrbsAni = CortexOrbs.GetComponent<Animator>();
        DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();
        ButtonGuideAni = ButtonGuide.GetComponent<Animator>();
        DecisionBGAni = URGES_BG.GetComponent<Animator>();
        AllowClicking = true;

        // Scene objects are found by their exact hierarchy names, so renaming any of them breaks
        // these lookups.
        GameObject go = GameObject.Find("Character Dialogue Manager");

        CHAR_DIAG_MANAGER = go.GetComponent<CharacterDialogueManager>();

        GameObject go2 = GameObject.Find("TEDDY_Spine");

        TEDDY_CONTROL = go2.GetComponent<TeddyAnimations>();

        GameObject go3 = GameObject.Find("TED_Spine ");

        TED_CONTROL = go3.GetComponent<TedManager>();

        GameObject go4 = GameObject.Find("Main Camera");

        CAMERA_CONTROL = go4.GetComponent<CameraControls>();

        GameObject go5 = GameObject.Find("Control Music");

        SCENE_MUSIC = go5.GetComponent<ControlRoomMusicManager>();


        TeddyTalking = true;
        StartCoroutine(AnimateText());
    }

    private void Awake()
    {
        // The table is loaded in Awake so it is ready before Start begins typing; OnDestroy
        // removes the language subscription.
        textLinesLoc = new string[60];
        LocalizationSystem.OnLanguageChanged += RefreshLanguage;
        AllowDialogueDropOff = false;
        eventSystem = WI_HUD.Instance.EventSystem;            // Event System from within the Unity UI Overlay APP
        _OptionAButton = OptionA_Button.GetComponent<ButtonControl>();      // Button control variables
        _OptionBButton = OptionB_Button.GetComponent<ButtonControl>();      // Button control variables
        _OptionCButton = OptionC_Button.GetComponent<ButtonControl>();      // Button control variables
        // Three sources let typing clicks overlap, since AnimateText picks one at random for each
        // character.
        typing = GetComponent<AudioSource>();
        typing.volume = 0.07f;
        typing2 = Typing2.GetComponent<AudioSource>();   // Typing sounds are duplicated for dual character speech
        typing3 = Typing3.GetComponent<AudioSource>();
        nextAudio = GameObject.Find("Next").GetComponent<AudioSource>();
        // Starts below 20, so a click during the first line reveals it instead of advancing.
        timer = 1f;
        exitTimer = 0f;
        LoadingTimer = 0f;
        for (int i = 0; i < 46; i++)
            {
            if (i == 5 && StatManager.tieOption == 0)
            {
                textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineIDNoTie + i);
            }
            else
            {
                textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
            }
        }
    }

    void OnDestroy()
        {
        LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
        }

    // Update is called once per frame
    void Update()
    {
        // LoadingTimer runs only between TurnOn and the 4.4 second boot step below.
        if (isLoadTiming)
        {
            LoadingTimer += Time.deltaTime;            //Timer to start the fade up from static
        }

        // Both boxes get the same text, so either one matching the full line means typing is done.
        // The test stays true every frame until the line changes, which is why each branch below
        // has a guard.
        if (DialogueLoc.text == textLinesLoc[currentLine] || DialogueChar2Loc.text == textLinesLoc[currentLine])           // If the text has finished...
        {
            // Setting timer to 21 here is what lets the next click advance, since the advance
            // check needs 20.1 or more.
            if (!playerInputRequired)
            {
                // Spawns one arrow for whichever speaker is active, parented under its anchor;
                // arrowTrigger blocks repeats until the next advance.
                if (TheoTalking && !arrowTrigger)
                {
                    GameObject NextArrow = (GameObject)Instantiate(NextArrow1);
                    NextArrow.transform.parent = NextTransform.transform;
                    NextArrow.transform.localPosition = NextTransform.position;
                    arrowTrigger = true;
                }
                
                if (TeddyTalking && !arrowTrigger)
                {
                    GameObject NextArrow = (GameObject)Instantiate(NextArrow2);                    // NPC 2
                    NextArrow.transform.parent = NextTransform2.transform;
                    NextArrow.transform.localPosition = NextTransform2.position;
                    arrowTrigger = true;
                }

                ArrowSpinAnimation.ArrowOnScreen = true;
                AllowTalkingAnimation = false;
                timer = 21f;        

            }

            // These lines end in a pause: the next click calls Clear instead of advancing, and the
            // dialogue resumes only through ProgressDialogue.
            if (currentLine == 21 || currentLine == 22 || currentLine == 25 || currentLine == 26 || currentLine == 27 || currentLine == 45)   // Player Response for these lines
            {
                if (!AllowDialogueDropOff)
                {
                    AllowDialogueDropOff = true;
                    DialogueOnScreen = true;
                    timer = 21f;
                }
            }

            if (currentLine == 21 && firstLineTrigger)                                                     // First instance of a player choice
            {
                DoForAllChoice();
                UrgeOptionCText.LocalizationId = "Scene1_Dialogue_Option1";
                OptionC_Button.SetActive(true);
                OptionD_Button.SetActive(false);
                OptionA_Button.SetActive(false);
                OptionB_Button.SetActive(false);
                UrgeOptionDText.text = "";
                UrgeOptionAText.text = "";
                UrgeOptionBText.text = "";
                firstLineTrigger = false;
            }
            if (currentLine == 25 && firstLineTrigger2)                                                    // Second instance of a player choice
            {
                DoForAllChoice();
                UrgeOptionCText.LocalizationId = "Scene1_Dialogue_Option2";
                OptionC_Button.SetActive(true);
                OptionD_Button.SetActive(false);
                OptionA_Button.SetActive(false);
                OptionB_Button.SetActive(false);
                UrgeOptionDText.text = "";
                UrgeOptionAText.text = "";
                UrgeOptionBText.text = "";
                firstLineTrigger2 = false;
            }
            if (currentLine == 16 && !Line16Trigger)
            {
                playerInputRequired = true;
                Line16Trigger = true;
                allowControlButtonClick = true;
                ThalamusSwitch.interactable = true;
                if (!OptionManager.CursorVisible)
                {
                    ButtonGuideAni.SetTrigger("FadeIn");
                }

            }
        }

        // The music fade is requested every frame while the exit timer runs.
        if (ExitIsTiming)
        {
            exitTimer += Time.deltaTime;

            SCENE_MUSIC.FadeOutAll();

            // For example, at 60 frames per second about 108 frames pass before the hub scene
            // loads. The StatManager values are set before the load call.
            if (exitTimer >= 1.8f && _Once)
            {
                ExitIsTiming = false;
                StatManager.Scene1Played = true;
                StatManager.SceneNumber = 2;
                TimeManager.timeCounter = 15;
                _Once = false;
                HS_SceneManager.Instance.LoadScene("5_ControlRoomHub");
            }
        }

        // All input below is ignored while the HUD menu is open.
        if (!WI_HUD.Instance.MenuActive)
        {
            // The three click checks run in this order within one frame. A skip sets timer to 20,
            // which is below the 20.1 advance threshold, so a single click cannot both reveal and
            // advance a line.
            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || HS_InputSystem.Submit.WasPressed)       // Mouse click and right arrow for next line
            {
                if (timer < 20 && !AllowDialogueDropOff)                                      //If user clicks before the box has finished text drop
                {
                    SkipToEnd();                        // Reveal Text immediately
                }

            }

            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || HS_InputSystem.Submit.WasPressed)       // Mouse click and right arrow for next line
            {

                // Advances only when the line was seen complete (timer 21), no choice is pending,
                // clicking is allowed and the line is not a pause line.
                if (timer >= 20.1f && !playerInputRequired && AllowClicking && !AllowDialogueDropOff)
                {
                    // UpdateSpeaker runs after the increment so the speech boxes match the new
                    // line before typing starts.
                    currentLine += 1;                                   // begin dialogue on next line
                    UpdateSpeaker();
                    timer = 0;                                          // Reset timer
                    DialogueBoxAni.SetTrigger("NextClicked");           // Dialogue drop off animation Trigger
                    SkipToNextText();                                   // begin typing the next line
                    nextAudio.Play();                                   // Plays the next audio clip
                    arrowTrigger = false;                               // ready for next iteration of next arrow so it can spawn again
                }
            }

            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || HS_InputSystem.Submit.WasPressed)
            {
                // On pause lines the box drops once the line is complete; Clear itself guards
                // against repeats.
                if(AllowDialogueDropOff && DialogueOnScreen && timer >= 21f)
                {

                    Clear();
                }
            }

            // Stick directions move focus between choice buttons: left selects A, right selects B,
            // up selects C.
            if (HS_InputSystem.MoveX.Value < -0.5 && playerInputRequired)
            {
                _OptionAButton.Select();
            }

            if (HS_InputSystem.MoveX.Value > 0.5 && playerInputRequired)
            {
                _OptionBButton.Select();
            }
            if (HS_InputSystem.MoveY.Value > 0.5 && playerInputRequired)
            {
                 _OptionCButton.Select();
            }

            // Restore is the input path for the line-16 switch; TurnOn clears
            // allowControlButtonClick, so this fires once.
            if (HS_InputSystem.Restore.WasPressed && currentLine == 16 && allowControlButtonClick)
            {
                TurnOn();
                Clear();
            }


        }

        if(currentLine == 23 && Line30Trigger)
        {
            DoForAllChoice();
            OptionA_Button.SetActive(true);
            OptionB_Button.SetActive(true);
            UrgeOptionAText.LocalizationId = "Scene1_Dialogue_Option3";
            UrgeOptionBText.LocalizationId = "Scene1_Dialogue_Option4";
            OptionC_Button.SetActive(false);
            OptionD_Button.SetActive(false);
            UrgeOptionDText.text = "";
            Line30Trigger = false;
        }

        if (currentLine == 28 && Line28Trigger)
        {
            DoForAllChoice();
            OptionA_Button.SetActive(true);
            OptionB_Button.SetActive(true);
            UrgeOptionAText.LocalizationId = "Scene1_Dialogue_Option5";
            UrgeOptionBText.LocalizationId = "Scene1_Dialogue_Option6";
            OptionC_Button.SetActive(false);
            OptionD_Button.SetActive(false);
            Line28Trigger = false;
        }

        // Boot sequence after TurnOn: at 4 seconds the screen powers up; at 4.4 the cover and
        // loading visuals hide, the music layers start and the timer stops. Each step has its own
        // guard.
        if (LoadingTimer >= 4 && !PowerUpTrigger)
        {
            PowerUp();
            PowerUpTrigger = true;
        }
        if (!PowerUpTrigger2 && LoadingTimer >= 4.4f)
        {
            ScreenCover.SetActive(false);
            CortexIcon_Off.SetActive(false);
            BrainLoading.SetActive(false);

            SCENE_MUSIC.TurnOnSubtleBassLayer();
            SCENE_MUSIC.TurnOnBaseLayer();

            PowerUpTrigger2 = true;
            isLoadTiming = false;
            LoadingTimer = 0f;

        }


    }

    /// <summary>
    /// Shared setup for every choice: it clears UI focus so no button starts selected, shows the
    /// choice panel and blocks advancing through playerInputRequired, which ProgressDialogue
    /// clears.
    /// </summary>
    private void DoForAllChoice()
    {
        eventSystem.SetSelectedGameObject(null);           // De-selects the buttons                
        URGES.SetActive(true);                      // Enables the on screen URGE choices
        URGES_BG.SetActive(true);                  // Enables the on screen URGE choices background
        DecisionOverlay.SetActive(true);                 // Set the sorting of the UI elements            
        playerInputRequired = true;
    }

    /// <summary>
    /// Picks the speech box for the new currentLine. Lines in this list belong to NPC 1 (Ted box,
    /// TheoTalking), and every other line goes to Teddy. For example, advancing from 3 to 4 shows
    /// the NPC 1 box, and from 4 to 5 switches back to Teddy.
    /// </summary>
    private void UpdateSpeaker()
        {
        if ((currentLine == 1 || currentLine == 4 || currentLine == 6 || currentLine == 8 || currentLine == 13 || currentLine == 15 || currentLine == 17 || currentLine == 18 || currentLine == 20 || currentLine == 22 || currentLine == 23 || currentLine == 24 || currentLine == 27 || currentLine == 30 || currentLine == 32 || currentLine == 33 || currentLine == 36 ||currentLine == 41 || currentLine == 42 || currentLine == 43 || currentLine == 45) && !NewBranch)    // When the NPC 1 is talking
            {
                TeddyDialogue.SetActive(false);                    // Disable Teddy speech box
                TedDialogue.SetActive(true);                      // Enable NPC 1 speech box
            TeddyTalking = false;
            TheoTalking = true;
            }
            else if(!NewBranch)                                            // When Teddy is talking
            {
            TeddyTalking = true;               // Turns on teddy talking
            TeddyName.SetActive(true);
            TheoTalking = false;
            TeddyDialogue.SetActive(true);                     // Enable Teddy speech box
                TedDialogue.SetActive(false);                      // Disable NPC 1 speech box 
            }
        if(NewBranch)
            { 
            if (currentLine == 0 || currentLine == 1)
            {
                TeddyTalking = true;               // Turns on teddy talking
                TeddyName.SetActive(true);
                TheoTalking = false;
                TeddyDialogue.SetActive(true);                     // Enable Teddy speech box
                TedDialogue.SetActive(false);                      // Disable NPC 1 speech box
            }  else if (currentLine == 2)
            {
                TeddyDialogue.SetActive(false);                    // Disable Teddy speech box
                TedDialogue.SetActive(true);                      // Enable NPC 1 speech box
                TeddyTalking = false;
                TheoTalking = true;
            }
        }


        if (currentLine == 5 && !Line5Trigger)
        {
            TEDDY_CONTROL.FlipBird();
            Line5Trigger = true;
        }

        if(currentLine == 8 && !Line8Trigger)
        {
            TED_CONTROL.Annoyed();
            Line8Trigger = true;
        }
    }

    public void TurnOn()
    {
        if (currentLine == 16)
        {
            isLoadTiming = true;
            BrainLoading.SetActive(true);
            StartLoadingTimer();
            CortexOrbsAni.SetTrigger("TurnOn");
            GameObject.Find("TypingS2").GetComponent<AudioSource>().Play();
            ThalamusSwitch.interactable = false;
            allowControlButtonClick = false;
            if (!OptionManager.CursorVisible)
            {
                ButtonGuideAni.SetTrigger("FadeOut");
            }

        }
    }

    /// <summary>
    /// Resets only the elapsed time; isLoadTiming must be set separately for Update to count.
    /// </summary>
    public void StartLoadingTimer()
            {
            LoadingTimer = 0f;
            }

    /// <summary>
    /// Called once from Update when the loading timer reaches 4 seconds.
    /// </summary>
    public void PowerUp()
    {
        LifeScreen.SetActive(true);
        GameObject.Find("Computer Start Up").GetComponent<AudioSource>().Play();
    }

 

    /// <summary>
    /// Stops the typing coroutine and writes the whole line to both boxes. Timer becomes 20, so
    /// unless input is pending, the next Update sees the text complete and raises it to 21 before a
    /// click can advance.
    /// </summary>
    public void SkipToEnd()
    {
        StopAllCoroutines();

        AllowTalkingAnimation = false;

        DialogueLoc.text = textLinesLoc[currentLine];                    // Show all text at once
        DialogueChar2Loc.text = textLinesLoc[currentLine];
        DialogueOnScreen = true;

        startTimer();
    }

    /// <summary>
    /// Moves the typing index to the next entry and restarts AnimateText; the index wraps to 0 when
    /// it exceeds the array length.
    /// </summary>
    public void SkipToNextText()
    {
        currentlyDisplayingText += 1;                                 // Supply a line for the next text element
        StopAllCoroutines();                                      // Stop the current text animation
        if(currentlyDisplayingText > textLinesLoc.Length)          // Ensures only relevant text is displayed
        {
            currentlyDisplayingText = 0;
        }
        StartCoroutine(AnimateText());
    }

    /// <summary>
    /// Reloads all 46 lines with the same line-5 rule as Awake, then reveals the current line at
    /// once so the visible text switches language immediately.
    /// </summary>
    public void RefreshLanguage(string languageId)
    {
        for (int i = 0; i < 46; i++)
        {
            if (i == 5 && StatManager.tieOption == 0)
            {
                textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineIDNoTie + i);
            }
            else
            {
                textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
            }
        }
        SkipToEnd();
    }

    /// <summary>
    /// Each choice handler plays the choice sound, hides the panel, records the pick in the
    /// OptionX_selected flags and calls Clear, which raises the movie flag for the current line.
    /// </summary>
    public void UrgeOptionA()
    {
        GameObject.Find("Choice Made").GetComponent<AudioSource>().Play();
        CortexBG_Ani.SetTrigger("ChoiceMade");
        URGES.SetActive(false);
        DecisionBGAni.SetTrigger("FadeOut");
        DecisionOverlay.SetActive(false);
        OptionA_selected = true;
        OptionB_selected = false;
        Clear();
    }

    public void UrgeOptionB()
    {
        GameObject.Find("Choice Made").GetComponent<AudioSource>().Play();
        URGES.SetActive(false);
        DecisionBGAni.SetTrigger("FadeOut");
        CortexBG_Ani.SetTrigger("ChoiceMade");
        DecisionOverlay.SetActive(false);
        OptionA_selected = false;
        OptionB_selected = true;
        Clear();
    }

    public void UrgeOptionC()
    {
        SCENE_MUSIC.FadeInDrums();

        GameObject.Find("Choice Made").GetComponent<AudioSource>().Play();
        URGES.SetActive(false);
        DecisionBGAni.SetTrigger("FadeOut");
        CortexBG_Ani.SetTrigger("ChoiceMade");
        DecisionOverlay.SetActive(false);
        OptionA_selected = false;
        OptionB_selected = false;
        OptionC_selected = true;
        Clear();
    }

    /// <summary>
    /// Types the entry at currentlyDisplayingText into both boxes, one character per textSpeed
    /// seconds. The loop runs Length + 1 times so it starts from an empty string and ends on the
    /// full line; a 12-character line gives 13 steps and 13 typing sounds. Update watches for the
    /// full text.
    /// </summary>
    IEnumerator AnimateText()
    {
        
        for (int i = 0; i < (textLinesLoc[currentlyDisplayingText].Length + 1); i++)       // Animate through each character
        {     
            DialogueLoc.text = textLinesLoc[currentlyDisplayingText].Substring(0, i);         // NPC 1 text object           
            DialogueChar2Loc.text = textLinesLoc[currentlyDisplayingText].Substring(0, i);   // Teddy text object
            // Random.Range with int arguments excludes the upper bound, so this picks 0, 1 or 2,
            // one per source; all three play typeClip1.
            int RandomSound = Random.Range(0, 3);                 // Random source for the typing noise
                if (RandomSound == 0)
                {
                    typing.PlayOneShot(typeClip1);
                }
                if(RandomSound == 1)
                {
                    typing2.PlayOneShot(typeClip1);              // Audio Clips assigned via Inspector
                }
                if(RandomSound == 2)
                {
                    typing3.PlayOneShot(typeClip1);
                }
            yield return new WaitForSeconds(SaveLoad.saveload.Options.textSpeed);

            AllowTalkingAnimation = true;                          // Trigger character talking animation
            }
    }

    /// <summary>
    /// 20 marks the line as revealed but stays under the 20.1 advance threshold.
    /// </summary>
    public void startTimer()                     // Hit Max Text Speed
    {
        
            timer = 20;
    }

    /// <summary>
    /// Resumes after a pause: drops the box back in, clears the pause and choice flags, advances
    /// one line and starts typing it. lockClear is reset last so the next pause line can call Clear
    /// again.
    /// </summary>
    public void ProgressDialogue()
    {
        DialogueBoxAni.SetTrigger("DropIn");
        AllowDialogueDropOff = false;
        DialogueOnScreen = true;
        AllowClicking = true;
        playerInputRequired = false;
        currentLine += 1;
        timer = 0;
        UpdateSpeaker();
        SkipToNextText();
        lockClear = false;

        if(currentLine == 29)
        {
            SCENE_MUSIC.FadeOutDrums();
        }
    }

    public void Clear()
    {
        if(!lockClear)
        {
            DialogueBoxAni.SetTrigger("DropOff");
            DialogueOnScreen = false;
            lockClear = true;

            if(currentLine == 21)
            {
                playMovie_ChrissyEntersRoom = true;
                AllowClicking = false;
            }

            if(currentLine == 22)
            {
                playMovie_ChrissySmallMiracle = true;
                AllowClicking = false;
            }

            if(currentLine == 25)
            {
                playMovie_ChrissyBruntOfImpact = true;
                AllowClicking = false;
            }
            if (currentLine == 26)
            {
                CortexBG_Ani.SetTrigger("Shine");
                playMovie_ChrissyHeadachesConfusion = true;
                AllowClicking = false;
            }
            if (currentLine == 27)
            {
                playMovie_December19 = true;
                AllowClicking = false;
            }

            if (currentLine >= 45 && !FadeOutTrigger)
            {
                ExitIsTiming = true;
                exitTimer = 0f;
                FadeOutTrigger = true;
                AllowClicking = false;
                SceneFadeAni.SetTrigger("FadeOut");
            }
        }
    }
}
