using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DrabeLia.UI;
using DrabeLia.Localization;
using Resources2DDL;

public class DialogueManager_Scene2 : MonoBehaviour
{
    /// <summary>
    /// Taken from WI_HUD in Awake, so any value set in the Inspector is replaced; it is used to
    /// clear the selection before each choice menu opens.
    /// </summary>
    [HideInInspector]
    public EventSystem eventSystem;

    public LocalizedText DialogueLoc;
    public LocalizedText DialogueChar2Loc;
    public TextAsset textFile;

    /// <summary>
    /// Sized to 65 in Awake, but only indices 0 to 63 are filled, so index 64 stays null.
    /// </summary>
    public string[] textLinesLoc;

    public GameObject TedDialogue;
    public GameObject TeddyDialogue;
    public GameObject LifeScreen;
    public GameObject DialogueBoxes;
    public GameObject EyeView;
    public GameObject ScreenCover;
    public GameObject CortexIcon_Off;
    public GameObject CortexOrbs;
    public GameObject BrainLoading;
    public GameObject ButtonGuide;
    public GameObject URGES;
    public GameObject OptionA_Button;
    public GameObject OptionB_Button;
    public GameObject OptionC_Button;
    public GameObject OptionD_Button;

    public GameObject URGES_BG;
    public GameObject CortexBG;
    public GameObject BlackOverlay;

    public GameObject DecisionOverlay;
    public GameObject TeddyName;

    public Transform NextTransform;
    public Transform NextTransform2;
    public GameObject NextArrow1;
    public GameObject NextArrow2;
    /// <summary>
    /// Ensures one next arrow is spawned per line; it is reset each time the player advances.
    /// </summary>
    private bool arrowTrigger;

    public GameObject SceneTransition;

    public Button ThalamusSwitch;

    private ButtonControl _OptionAButton;
    private ButtonControl _OptionBButton;
    private ButtonControl _OptionCButton;

    public LocalizedText UrgeOptionAText;
    public LocalizedText UrgeOptionBText;
    public LocalizedText UrgeOptionCText;
    public LocalizedText UrgeOptionDText;
    /// <summary>
    /// Public so outside code can read which choices were taken; in the three-option menu a true
    /// value hides that option, so each option there can be picked once.
    /// </summary>
    public bool OptionA_selected;
    public bool OptionB_selected;
    public bool OptionC_selected;
    public bool OptionD_selected;
    private bool OptionA_chosen;
    private bool OptionB_chosen;
    private bool OptionC_chosen;

    private bool Line16Trigger = true;
    private bool Line22Trigger = true;
    private bool Line20Trigger = true;
    private bool Line25Trigger = true;

    /// <summary>
    /// Set while allowBranchBack is true at a menu line; the next advance then jumps Scene2_Line to
    /// 23 instead of incrementing.
    /// </summary>
    private bool pushToMainBranch = false;
    public bool allowBranchBack;

    /// <summary>
    /// Guards the scene load in the exit sequence so LoadScene runs only once.
    /// </summary>
    private bool _Once = true;

    private bool NewBranch;

    private bool knockTrigger;

    private bool UrgeResponseRequired;
    /// <summary>
    /// Cleared by Clear and restored by ProgressDialogue, so advance clicks are ignored while the
    /// box is dropped off.
    /// </summary>
    private bool AllowClicking;

    private string _LineID = "Dialogue_SceneTwo";

    /// <summary>
    /// Index of the line the typing coroutine shows; SkipToNextText copies it into currentLine, so
    /// both must be changed together or synced through that method.
    /// </summary>
    public int Scene2_Line;
    public int currentLine;
    public int endAtLine;
    private int currentlyDisplayingText;
    /// <summary>
    /// Phase clock of the current line: 0 when a line starts, below 20 while typing (a click
    /// completes the line), 20 right after a skip, 21 once the full text is shown with no choice
    /// pending. A click at 20.1 or more advances, and a click at 21 or more drops the box when
    /// drop-off is allowed.
    /// </summary>
    private float timer;
    /// <summary>
    /// Counts only while isLoadTiming is set by TurnOn; the thresholds of 4 and 4.4 seconds in
    /// Update run the power-up steps.
    /// </summary>
    private float LoadingTimer;
    private bool isLoadTiming;

    public AudioClip typeClip1;
    public AudioClip typeClip2;
    public AudioClip typeClip3;
    private AudioSource typing;
    private AudioSource typing2;
    private AudioSource typing3;
    public GameObject Typing2;
    public GameObject Typing3;

    public bool playerInputRequired;
    public bool TriggerIntelAni;
    public bool TeddyTalking;
    public bool AllowTalkingAnimation;
    public bool TheoTalking;
    public bool TeddyBird;

    private bool OnButtonPushed = false;
    public bool allowControlButtonClick = false;

    /// <summary>
    /// Static, so the values are shared by all instances and outlive a scene load; Awake resets
    /// AllowDialogueDropOff but not DialogueOnScreen.
    /// </summary>
    public static bool AllowDialogueDropOff;
    public static bool DialogueOnScreen;
    private bool ExitIsTiming;
    private float exitTimer;
    private bool FadeOutTrigger;
    private Animator SceneFadeAni;
    private Animator CortexBG_Ani;
    private Animator CortexOrbsAni;
    private Animator DialogueBoxAni;
    private Animator DecisionBGAni;
    private Animator ButtonGuideAni;

    private bool PowerUpTrigger = false;
    private bool PowerUpTrigger2 = false;
    private bool Line2Trigger = false;
    private bool Line19Trigger = false;
    private bool Line6Trigger = false;
    private bool Line19aTrigger = false;
    private bool Line21Trigger = false;
    private bool Line59Trigger = false;
    private bool idleTrigger = false;
    private bool Choice3OptionTrigger = false;

    /// <summary>
    /// Stops Clear from running twice for one drop-off; ProgressDialogue unlocks it.
    /// </summary>
    private bool lockClear;

    public bool playMovie_JackEntersRoom;
    public bool playMovie_JackBeenHereEveryOtherDay;
    public bool playMovie_JackWhatKeptYouGoing;
    public bool playMovie_JackExit;

    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    public TeddyAnimations TEDDY_CONTROL;
    private TedManager TED_CONTROL;
    public ControlRoomMusicManager SCENE_MUSIC;
    public CameraControls CAMERA_CONTROL;

    /// <summary>
    /// Runs after Awake, so the typing coroutine started there is already running before these
    /// animators and scene references are looked up.
    /// </summary>
    public void Start()
    {
        SceneFadeAni = SceneTransition.GetComponent<Animator>();
        CortexBG_Ani = CortexBG.GetComponent<Animator>();
        CortexOrbsAni = CortexOrbs.GetComponent<Animator>();
        DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();
        ButtonGuideAni = ButtonGuide.GetComponent<Animator>();
        DecisionBGAni = URGES_BG.GetComponent<Animator>();

        AllowClicking = true;


        // The scene objects are found by exact name, and a missing one leaves GetComponent called
        // on null.
        GameObject CHAR_DIAG = GameObject.Find("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = CHAR_DIAG.GetComponent<CharacterDialogueManager>();

        GameObject TeddyOBJ = GameObject.Find("TEDDY_Spine");
        TEDDY_CONTROL = TeddyOBJ.GetComponent<TeddyAnimations>();

        // The lookup string includes the trailing space, so the object's name must match it
        // exactly.
        GameObject TedOBJ = GameObject.Find("TED_Spine ");
        TED_CONTROL = TedOBJ.GetComponent<TedManager>();

        GameObject ControlMusic = GameObject.Find("Control Music");
        SCENE_MUSIC = ControlMusic.GetComponent<ControlRoomMusicManager>();

        GameObject CameraControl = GameObject.Find("Main Camera");
        CAMERA_CONTROL = CameraControl.GetComponent<CameraControls>();

        TeddyTalking = true;
    }

    void Awake()
    {
        textLinesLoc = new string[65];
        // Unsubscribed in OnDestroy so the static event does not keep calling a destroyed
        // component.
        LocalizationSystem.OnLanguageChanged += RefreshLanguage;

        eventSystem = WI_HUD.Instance.EventSystem;

        _OptionAButton = OptionA_Button.GetComponent<ButtonControl>();
        _OptionBButton = OptionB_Button.GetComponent<ButtonControl>();
        _OptionCButton = OptionC_Button.GetComponent<ButtonControl>();

        typing = GetComponent<AudioSource>();
        typing2 = Typing2.GetComponent<AudioSource>();
        typing3 = Typing3.GetComponent<AudioSource>();

        typing.volume = 0.08f;
        timer = 1;
        exitTimer = 0;
        LoadingTimer = 0;
        AllowDialogueDropOff = false;
        // Fills indices 0 through 63, which means 64 keys, for example the prefix plus "0" up to
        // the prefix plus "63".
        for (int i = 0; i <= 63; i++)
        {
            textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
        }

        StartCoroutine(AnimateText());
    }

    void OnDestroy()
    {
        LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
    }

    /// <summary>
    /// Order matters: the timers advance first, then completed-line handling, input, the
    /// line-specific triggers and finally the power-up steps, so flags set earlier in a frame are
    /// seen later in the same frame.
    /// </summary>
    void Update()
    {
        timer = timer + Time.deltaTime;
        if (isLoadTiming)
        {
            LoadingTimer = LoadingTimer + Time.deltaTime;
        }

        // Stops all further handling once the index passes the array, so no out-of-range read
        // happens below.
        if (currentLine >= textLinesLoc.Length)
        {
            return;
        }

        // True once typing has finished or been skipped, because both labels then hold the full
        // line.
        if (DialogueLoc.text == textLinesLoc[currentLine] || DialogueChar2Loc.text == textLinesLoc[currentLine])
        {
            if (playerInputRequired == false)
            {
                // TheoTalking is set by UpdateSpeaker whenever the TedDialogue box is activated,
                // so the arrow goes under the matching speaker's anchor.
                if (TheoTalking && arrowTrigger == false)
                {
                    GameObject TEDNextArrow = Instantiate(NextArrow1);
                    TEDNextArrow.transform.parent = NextTransform.transform;
                    TEDNextArrow.transform.localPosition = NextTransform.position;
                    arrowTrigger = true;
                }

                if (TeddyTalking && arrowTrigger == false)
                {
                    GameObject TeddyNextArrow = Instantiate(NextArrow2);
                    TeddyNextArrow.transform.parent = NextTransform2.transform;
                    TeddyNextArrow.transform.localPosition = NextTransform2.position;
                    arrowTrigger = true;
                }

                ArrowSpinAnimation.ArrowOnScreen = true;
                AllowTalkingAnimation = false;
                // Marks the line complete with no choice pending, which lets the next click
                // advance it (20.1 or more) or drop the box (21 or more).
                timer = 21;
            }

            if (currentLine == 13 && knockTrigger == false)
            {

                GameObject.Find("Door Knock").GetComponent<AudioSource>().Play();
                knockTrigger = true;
            }

            if (currentLine == 14 && knockTrigger == true)
            {
                knockTrigger = false;
                AllowDialogueDropOff = true;
            }

            if (currentLine == 18)
            {
                if (AllowDialogueDropOff == false)
                {
                    AllowDialogueDropOff = true;
                    DialogueOnScreen = true;
                    timer = 21;
                }

            }

            if (currentLine == 19)
            {
                if (AllowDialogueDropOff == false)
                {
                    AllowDialogueDropOff = true;
                    DialogueOnScreen = true;
                    timer = 21;
                }

            }

            if (currentLine == 25)
            {
                if (AllowDialogueDropOff == false)
                {
                    AllowDialogueDropOff = true;
                    DialogueOnScreen = true;
                    timer = 21;
                }

            }

            if (currentLine == 34)
            {
                if (AllowDialogueDropOff == false)
                {
                    AllowDialogueDropOff = true;
                    DialogueOnScreen = true;
                    timer = 21;
                }

            }

        }

        if (ExitIsTiming)
        {
            exitTimer = exitTimer + Time.deltaTime;
            SCENE_MUSIC.FadeOutAll();

            if (exitTimer >= 1)
            {
                if (_Once == true)
                {
                    ExitIsTiming = false;
                    CharacterDialogueManager.GameStage++;
                    StatManager.SceneNumber = 3;
                    TimeManager.timeCounter = 10;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("5_ControlRoomHub");
                }
            }
        }

        // Sets both indices to 32 without restarting the typing coroutine or updating the speaker.
        if (Input.GetKeyDown("p"))
        {
            Scene2_Line = 32;
            currentLine = 32;
        }

        if (WI_HUD.Instance.MenuActive == false)
        {
            // The split between 20 and 20.1 keeps one click from doing two things: SkipToEnd sets
            // timer to 20, which is below the 20.1 needed by the advance block just below in the
            // same frame.
            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || HS_InputSystem.Submit.WasPressed || Input.GetKeyDown(KeyCode.Space))
            {
                if (timer < 20)
                {
                    if (AllowDialogueDropOff == false)
                    {
                        SkipToEnd();
                    }
                }
            }

            // Advances only when no choice is pending, clicking is allowed and this line is not a
            // drop-off line.
            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || HS_InputSystem.Submit.WasPressed || Input.GetKeyDown(KeyCode.Space))
            {
                if (timer >= 20.1f)
                {
                    if (playerInputRequired == false)
                    {
                        if (AllowClicking == true)
                        {
                            if (AllowDialogueDropOff == false)
                            {
                                // Only the Scene2_Line is set here; SkipToNextText then copies it
                                // into currentLine.
                                if (pushToMainBranch)
                                {
                                    Scene2_Line = 23;
                                    pushToMainBranch = false;
                                }
                                else
                                {
                                    Scene2_Line++;
                                    currentLine++;
                                }

                                timer = 0;
                                SkipToNextText();

                                GameObject.Find("Next").GetComponent<AudioSource>().Play();

                                arrowTrigger = false;
                                UpdateSpeaker();
                            }
                        }
                    }
                }
            }

            // Drop-off click: this block omits the space key, and the box is cleared only after
            // the line has reached the complete phase of 21.
            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || HS_InputSystem.Submit.WasPressed)
            {
                if (AllowDialogueDropOff == true)
                {
                    if (DialogueOnScreen == true)
                    {
                        if (timer >= 21)
                        {
                            Clear();
                            GameObject.Find("Next").GetComponent<AudioSource>().Play();
                        }
                    }
                }
            }

            // Gamepad or keyboard navigation of the choice menu: left selects A, right selects B
            // and up selects C.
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

            if (HS_InputSystem.Restore.WasPressed && currentLine == 14 && allowControlButtonClick == true)
            {
                TurnOn();
                Clear();
            }
        }

        if (currentLine == 16 && Line16Trigger == true)
        {
            eventSystem.SetSelectedGameObject(null);

            URGES.SetActive(true);
            URGES_BG.SetActive(true);
            DecisionOverlay.SetActive(true);
            playerInputRequired = true;
            UrgeOptionAText.LocalizationId = "Scene2_Dialogue_Option1";
            UrgeOptionBText.LocalizationId = "Scene2_Dialogue_Option2";
            OptionC_Button.SetActive(false);
            OptionD_Button.SetActive(false);
            Line16Trigger = false;

        }

        if (currentLine == 20 && Line20Trigger == true)
        {
            eventSystem.SetSelectedGameObject(null);

            URGES.SetActive(true);
            URGES_BG.SetActive(true);
            DecisionOverlay.SetActive(true);
            playerInputRequired = true;
            UrgeOptionAText.LocalizationId = "Scene2_Dialogue_Option3";
            UrgeOptionBText.LocalizationId = "Scene2_Dialogue_Option4";
            OptionC_Button.SetActive(false);
            OptionD_Button.SetActive(false);
            Line20Trigger = false;

        }

        if (currentLine == 25 && Line25Trigger == true)
        {
            eventSystem.SetSelectedGameObject(null);

            URGES.SetActive(true);
            URGES_BG.SetActive(true);
            DecisionOverlay.SetActive(true);
            playerInputRequired = true;
            OptionC_Button.SetActive(true);
            UrgeOptionCText.LocalizationId = "Scene2_Dialogue_Option5";
            OptionA_Button.SetActive(false);
            OptionB_Button.SetActive(false);
            Line25Trigger = false;
        }

        if (currentLine == 11 && idleTrigger == false)
        {
            TEDDY_CONTROL.Idle();
            idleTrigger = true;
        }

        if (currentLine == 14 && Line6Trigger == false)
        {
            playerInputRequired = true;
            Line6Trigger = true;
            allowControlButtonClick = true;
            ThalamusSwitch.interactable = true;
            
            if (OptionManager.CursorVisible == false)
            {
                ButtonGuideAni.SetTrigger("FadeIn");
            }
            

        }

        if (currentLine == 22 || currentLine == 45 || currentLine == 51 || currentLine == 63)
        {
            if (Line22Trigger == true)
            {
                if (allowBranchBack == false)
                {
                    // The selections are reset only the first time, so options chosen at earlier
                    // menu lines stay hidden at later ones.
                    if (Choice3OptionTrigger == false)
                    {
                        OptionA_selected = false;
                        OptionA_Button.SetActive(true);
                        OptionB_selected = false;
                        OptionB_Button.SetActive(true);
                        OptionC_selected = false;
                        OptionC_Button.SetActive(true);
                        Choice3OptionTrigger = true;
                    }

                    eventSystem.SetSelectedGameObject(null);

                    URGES.SetActive(true);
                    URGES_BG.SetActive(true);
                    playerInputRequired = true;


                    if (OptionA_selected == true)
                    {
                        OptionA_Button.SetActive(false);
                    }

                    if (OptionB_selected == true)
                    {
                        OptionB_Button.SetActive(false);
                    }

                    if (OptionC_selected == true)
                    {
                        OptionC_Button.SetActive(false);
                    }

                    UrgeOptionAText.LocalizationId = "Scene2_Dialogue_Option6";
                    UrgeOptionBText.LocalizationId = "Scene2_Dialogue_Option7";
                    UrgeOptionCText.LocalizationId = "Scene2_Dialogue_Option8";
                    OptionD_Button.SetActive(false);
                    Line22Trigger = false;

                }

                else
                {
                    pushToMainBranch = true;
                }
            }
        }

        // Example: after TurnOn, PowerUp runs once when LoadingTimer reaches 4 seconds, and 0.4
        // seconds later the cover and loading visuals are hidden.
        if (LoadingTimer >= 4f)
        {
            if (PowerUpTrigger == false)
            {
                PowerUp();
                PowerUpTrigger = true;
            }
        }

        // Sets timer to 0 and releases playerInputRequired; on the next frame the complete-line
        // check sees the full text and moves timer to 21.
        if (LoadingTimer >= 4.4f)
        {
            if (PowerUpTrigger2 == false)
            {
                ScreenCover.SetActive(false);
                CortexIcon_Off.SetActive(false);
                BrainLoading.SetActive(false);
                GameObject.Find("Computer Start Up").GetComponent<AudioSource>().Play();
                playerInputRequired = false;
                timer = 0;
                PowerUpTrigger2 = true;
                isLoadTiming = false;
                LoadingTimer = 0;
            }
        }
    }

    /// <summary>
    /// Must run after currentLine is synced by SkipToNextText, since it reads currentLine to pick
    /// the speaker box and to fire one-time character animations.
    /// </summary>
    void UpdateSpeaker()
    {
        if (currentLine == 1 || currentLine == 2 || currentLine == 3 || currentLine == 6|| currentLine == 8|| currentLine == 10 || currentLine == 12 || currentLine == 15 || currentLine == 17 || currentLine == 18 || currentLine == 19 || currentLine == 20 || currentLine == 21 || currentLine == 22 || currentLine == 23 || currentLine == 25 || currentLine == 26 || currentLine == 27 || currentLine == 29  || currentLine == 31 || currentLine == 33 || currentLine == 36 || currentLine == 43 || currentLine == 49 || currentLine == 51 || currentLine == 58 || currentLine == 61 || currentLine == 63)
        {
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

        if (NewBranch == true)
        {
            if (currentLine == 0 || currentLine == 1)
            {
                TeddyTalking = true;
                TeddyName.SetActive(true);
                TheoTalking = false;
                TeddyDialogue.SetActive(true);
                TedDialogue.SetActive(false);
            }

            else if (currentLine == 2)
           {
                TeddyDialogue.SetActive(false);
                TedDialogue.SetActive(true);
                TeddyTalking = false;
                TheoTalking = true;
            }
        }

        if (currentLine == 8)
        {
            if (Line2Trigger == false)
            {
                TEDDY_CONTROL.Annoyed();
                Line2Trigger = true;
            }

        }

        if (currentLine == 19)
        {
            if (Line19aTrigger == false)
            {
                TED_CONTROL.Annoyed();
                Line19aTrigger = true;
            }
        }

        if (currentLine == 59)
        {
            if (Line59Trigger == false)
            {
                TEDDY_CONTROL.FlipBird();
                Line59Trigger = true;
            }
        }
    }


    /// <summary>
    /// Starts the 4.4 second loading sequence that Update completes, and disables the switch and
    /// control flag so it cannot be triggered again.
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
    /// Restarts the loading count; it is called after isLoadTiming is set, so counting starts from
    /// 0.
    /// </summary>
    public void StartLoadingTimer()
    {
        LoadingTimer = 0;
    }

    public void PowerUp()
    {
        LifeScreen.SetActive(true);
    }
   

    /// <summary>
    /// Stops the typing coroutine, shows the current line in full and sets timer to 20, so the same
    /// frame's advance check, which needs 20.1, does not fire.
    /// </summary>
    public void SkipToEnd()
    {
        StopAllCoroutines();
        AllowTalkingAnimation = false;
        DialogueLoc.text = textLinesLoc[currentLine];
        DialogueChar2Loc.text = textLinesLoc[currentLine];
        DialogueOnScreen = true;
        startTimer();
    }

    /// <summary>
    /// Syncs currentLine to Scene2_Line and restarts typing; StopAllCoroutines first prevents two
    /// typing loops from writing the labels at once.
    /// </summary>
    public void SkipToNextText()
    {
     
        currentlyDisplayingText = 0;
        currentLine = Scene2_Line;
        StopAllCoroutines();

        if (currentlyDisplayingText > textLinesLoc.Length)
        {
            currentlyDisplayingText = 0;

        }

        StartCoroutine(AnimateText());
    }

    /// <summary>
    /// Reloads the same 64 keys in the new language and shows the current line in full, so a
    /// half-typed line from the old language is not left on screen.
    /// </summary>
    public void RefreshLanguage(string languageId)
    {
        for (int i = 0; i <= 63; i++)
        {
            textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
        }

        SkipToEnd();
    }

    /// <summary>
    /// Runs when an option is picked: it plays the choice sound, hides the menu and drops the box
    /// through Clear, which also raises the movie flag for the current line.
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

    /// <summary>
    /// The option is marked after the menu closes, so the next three-option menu hides it.
    /// </summary>
    public void UrgeOptionA()
    {
        RemoveChoices();
        OptionA_selected = true;
    }
    /// <summary>
    /// Starts the branch: Scene2_Line goes to 0 and NewBranch switches speaker mapping, then typing
    /// restarts at that line.
    /// </summary>
    public void OptionA_TextAdvance()
    {
        playerInputRequired = false;

        Scene2_Line = 0;
        NewBranch = true;
        timer = 0;
        SkipToNextText();


    }

    /// <summary>
    /// Highlights the hovered option in cyan and resets the other two-choice option to white.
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

    public void OptionB_TextAdvance()
    {
        playerInputRequired = false;

        Scene2_Line = 0;
        NewBranch = true;
        timer = 0;
        SkipToNextText();
    }

    public void ChoiceB_Hover()
    {
        UrgeOptionBText.color = Color.cyan;
        UrgeOptionAText.color = Color.white;
    }

    /// <summary>
    /// Option C has no TextAdvance method here; it only closes the menu and marks C as taken.
    /// </summary>
    public void UrgeOptionC()
    {
        RemoveChoices();
        OptionC_selected = true;
    }

    /// <summary>
    /// Typing loop: each step shows one more character of the line Scene2_Line points to, reading
    /// that index again on every step.
    /// </summary>
    IEnumerator AnimateText()
    {

        // Runs Length + 1 steps so the text goes from empty to full; for "Hi" it shows "", "H" and
        // "Hi".
        for (int i = 0; i < (textLinesLoc[Scene2_Line].Length + 1); i++)
        {
            DialogueLoc.text = textLinesLoc[Scene2_Line].Substring(0, i);
            DialogueChar2Loc.text = textLinesLoc[Scene2_Line].Substring(0, i);

            // Random.Range with int bounds excludes the upper bound, so each step plays exactly
            // one of the three clips.
            int voiceRandom = Random.Range(0, 3);

            if(voiceRandom == 0)
            {
                typing.PlayOneShot(typeClip1);
            }

            if (voiceRandom == 1)
            {
                typing2.PlayOneShot(typeClip2);
            }

            if (voiceRandom == 2)
            {
                typing3.PlayOneShot(typeClip3);
            }

            // The delay per character comes from the saved text speed option; talking animation is
            // allowed only after the first wait.
            yield return new WaitForSeconds(SaveLoad.saveload.Options.textSpeed);
            AllowTalkingAnimation = true;
        }
    }

    /// <summary>
    /// 20 is the value just below the 20.1 needed to advance; see the timer field for the phases.
    /// </summary>
    public void startTimer()
    {
        timer = 20;

    }

   

    /// <summary>
    /// Resumes after a drop-off: it brings the box back, unlocks clicking and Clear, and moves to
    /// the next line with typing restarted.
    /// </summary>
    public void ProgressDialogue()
    {
        DialogueBoxAni.SetTrigger("DropIn");
        AllowDialogueDropOff = false;
        DialogueOnScreen = true;
        AllowClicking = true;
        playerInputRequired = false;
        Scene2_Line++;
        timer = 0;
        // SkipToNextText must come before UpdateSpeaker because it copies Scene2_Line into
        // currentLine, which UpdateSpeaker and the check below read.
        SkipToNextText();
        UpdateSpeaker();
        lockClear = false;

     

        // Re-arms the three-option menu when dialogue resumes at these lines, so the menu opens
        // again when a later menu line is reached.
        if ((currentLine == 23) || (currentLine == 43) || (currentLine == 48) || (currentLine == 56))
        {
            Line22Trigger = true;
        }



    }

    /// <summary>
    /// Drops the dialogue box and blocks advancing until ProgressDialogue; lockClear makes repeated
    /// calls do nothing.
    /// </summary>
    public void Clear()
    {
        
            if (lockClear == false)
            {
                DialogueBoxAni.SetTrigger("DropOff");
                DialogueOnScreen = false;
                lockClear = true;
                AllowClicking = false;

                if (currentLine == 14)
                {
                    playMovie_JackEntersRoom = true;
                }

                if (currentLine == 18)
                {
                    playMovie_JackBeenHereEveryOtherDay = true;
                }

                if (currentLine == 19)
                {
                    playMovie_JackWhatKeptYouGoing = true;
                }

                if (currentLine == 25)
                {
                    playMovie_JackExit = true;
                }

                if (currentLine == 34)
                {
                    if (FadeOutTrigger == false)
                    {
                        SceneFadeAni.SetTrigger("FadeOut");
                        ExitIsTiming = true;
                        exitTimer = 0;
                        FadeOutTrigger = true;
                        StatManager.Scene2Played = true;
                    }
                }
            }
        
    }
}
