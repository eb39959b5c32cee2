/*
 * Runs a scene's scripted dialogue. It loads 70 localized lines, types the current one out
 * character by character into two text boxes, and steps through the lines on mouse click, right
 * arrow, space or submit. Update works from two indices, Scene4_Line (the line being typed) and
 * currentLine (the line its checks test), and from a timer whose value decides whether a press
 * skips the typing, advances, or drops the dialogue box. At fixed line numbers it opens urge
 * menus, waits for a switch that powers up a screen, raises movie flags, and at the end fades out
 * and loads the hub scene. The choice handlers close a menu through RemoveChoices and Clear, and
 * ProgressDialogue brings the box back and moves on one line.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Spine.Unity;

using DrabeLia.Core;
using DrabeLia.UI;
using DrabeLia.Localization;
using Resources2DDL;

public class DialogueManager_Scene4 : MonoBehaviour
{

    /// <summary>
    /// Both text components get the same string, and Update treats a line as fully shown when
    /// either one equals the stored line.
    /// </summary>
    public LocalizedText DialogueLoc;
    public LocalizedText DialogueChar2Loc;
    public TextAsset textFile;
    /// <summary>
    /// Localized text of every line, indexed by line number. Awake sizes it to 70 and
    /// RefreshLanguage refills it when the language changes.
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
    /// Keeps the next arrow to one instance per line. An advance clears it.
    /// </summary>
    private bool arrowTrigger;
    public GameObject SceneTransition;
    public Button ThalamusSwitch;
    private ButtonControl _OptionAButton;
    private ButtonControl _OptionBButton;
    private ButtonControl _OptionCButton;
    private ButtonControl _OptionDButton;
    public LocalizedText UrgeOptionAText;
    public LocalizedText UrgeOptionBText;
    public LocalizedText UrgeOptionCText;
    public LocalizedText UrgeOptionDText;
    /// <summary>
    /// The UrgeOption handlers set these flags, and the four-option menu reads them so an option
    /// already picked is hidden the next time that menu opens.
    /// </summary>
    public bool OptionA_selected;
    public bool OptionB_selected;
    public bool OptionC_selected;
    public bool OptionD_selected;
    private bool OptionA_chosen;
    private bool OptionB_chosen;
    private bool OptionC_chosen;
    private bool OptionD_chosen;
    /// <summary>
    /// Once an OptionA_TextAdvance or OptionB_TextAdvance call sets this, UpdateSpeaker stops
    /// switching the speaker boxes.
    /// </summary>
    private bool NewBranch;
    public bool allowBranchBack;
    /// <summary>
    /// The next advance press consumes it and sets Scene4_Line to 40 instead of incrementing.
    /// </summary>
    private bool pushToMainBranch;
    private bool UrgeResponseRequired;
    private bool AllowClicking;
    private bool Line16Trigger = true;
    private bool Line43Trigger = true;
    private bool Line22Trigger = true;
    private bool Line20Trigger = true;
    private bool Line47Trigger = true;
    private bool Line48Trigger = true;
    private bool Line54Trigger = true;
    private bool Line55Trigger = true;
    private bool Line56Trigger = true;
    private bool Line57Trigger = true;

    /// <summary>
    /// Update, UpdateSpeaker and Clear test currentLine, while AnimateText types Scene4_Line.
    /// SkipToNextText copies Scene4_Line into currentLine, so the two agree after every advance.
    /// </summary>
    public int currentLine;
    public int Scene4_Line;
    public int endAtLine;
    private int currentlyDisplayingText;
    /// <summary>
    /// Acts as the dialogue state. Below 20 a line is still typing, 20 means the typing was
    /// skipped, and 21 means the whole line is showing and may be advanced or dropped. It also
    /// grows by deltaTime every frame.
    /// </summary>
    private float timer;
    /// <summary>
    /// Counts seconds since TurnOn while isLoadTiming is set. Update fires the power-up steps at 4
    /// and 4.4 seconds.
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
    private bool OnButtonPushed;
    public bool allowControlButtonClick;
    /// <summary>
    /// Static, so it is shared by every instance and readable from other classes. It is true while
    /// the current line ends with the box dropping away instead of a plain advance.
    /// </summary>
    public static bool AllowDialogueDropOff;
    public static bool DialogueOnScreen;
    private bool ExitIsTiming;
    private float exitTimer;
    Animator SceneFadeAni;
    Animator CortexBG_Ani;
    Animator CortexOrbsAni;
    Animator DialogueBoxAni;
    Animator ButtonGuideAni;
    Animator DecisionBGAni;
    private bool PowerUpTrigger;
    private bool PowerUpTrigger2;
    private bool Line19Trigger;
    private bool Line6Trigger;
    private bool Line21Trigger;
    private bool Choice3OptionTrigger;
    /// <summary>
    /// Makes the stat updates and scene load at the end run only once.
    /// </summary>
    private bool _Once = true;
    /// <summary>
    /// Stops Clear from triggering DropOff again until ProgressDialogue releases it. Repeated
    /// presses, or a choice followed by a press, therefore drop the box only once.
    /// </summary>
    private bool lockClear;
    /// <summary>
    /// Prefix of the localization keys: line i is looked up as this prefix followed by i, so index
    /// 12 reads the key Dialogue_SceneFour12.
    /// </summary>
    private string _LineID = "Dialogue_SceneFour";

    public bool playMovie_JackEntersRoom;
    public bool playMovie_JackSoAnywayListen;
    public bool playMovie_JackNewCharacter;
    public bool playMovie_JackSuperAverageJoe;
    public bool playMovie_JackStargaze;
    public bool playMovie_JackLetTheIdeaSit;
    public bool playMovie_JackExit;

    /// <summary>
    /// Start overwrites these with components found by scene object name.
    /// </summary>
    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    public TeddyAnimations TEDDY_CONTROL;
    public ControlRoomMusicManager SCENE_MUSIC;
    public CameraControls CAMERA_CONTROL;

    public void Start()
    {
        // Caches the animators that later methods trigger by name, such as FadeOut, ChoiceMade,
        // DropIn and DropOff.
        SceneFadeAni = SceneTransition.GetComponent<Animator>();
        CortexBG_Ani = CortexBG.GetComponent<Animator>();
        CortexOrbsAni = CortexOrbs.GetComponent<Animator>();
        DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();
        ButtonGuideAni = ButtonGuide.GetComponent<Animator>();
        DecisionBGAni = URGES_BG.GetComponent<Animator>();

        AllowClicking = true;
        //CHAR_DIAG_MANAGER
        GameObject _charDiagManger = GameObject.Find("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = _charDiagManger.GetComponent<CharacterDialogueManager>();

        //TEDDY_CONTROL
        GameObject _teddy = GameObject.Find("TEDDY_Spine");
            TEDDY_CONTROL = _teddy.GetComponent<TeddyAnimations>();

        //SCENE_MUSIC
        GameObject _musicManager = GameObject.Find("Control Music");
        SCENE_MUSIC = _musicManager.GetComponent<ControlRoomMusicManager>();

        GameObject _camera = GameObject.Find("Main Camera");
            CAMERA_CONTROL = _camera.GetComponent<CameraControls>();

        // Moves the life screen 0.2 units down along its own y axis, once at start.
        LifeScreen.transform.Translate(0, -0.2f, 0);
    }

    void Awake()
    {
        // Fixed at 70 entries, filled from the keys Dialogue_SceneFour0 to Dialogue_SceneFour69.
        // Update stops doing anything once currentLine reaches this length.
        textLinesLoc = new string[70];
        // Subscribed here and removed in OnDestroy, so a destroyed instance is not called when the
        // language changes.
        LocalizationSystem.OnLanguageChanged += RefreshLanguage;
        _OptionAButton = OptionA_Button.GetComponent<ButtonControl>();
        _OptionBButton = OptionB_Button.GetComponent<ButtonControl>();
        _OptionCButton = OptionC_Button.GetComponent<ButtonControl>();
        _OptionDButton = OptionD_Button.GetComponent<ButtonControl>();
        typing = GetComponent<AudioSource>();
        // Only the first typing source gets its volume set here; the other two keep their own.
        typing.volume = 0.05f;
        typing2 = Typing2.GetComponent<AudioSource>();
        typing3 = Typing3.GetComponent<AudioSource>();
        // Starting below 20 puts the first line in the typing state, so an early press skips the
        // typing rather than advancing.
        timer = 1f;
        exitTimer = 0;
        LoadingTimer = 0;
        AllowDialogueDropOff = false;

        // Runs in Awake, before Start has found the managers, so this first pass and the first
        // coroutine step use only fields set up here or through public fields.
        for (int i = 0; i < 70; i++)
            textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
        // Starts typing line Scene4_Line, which is 0 unless the field was set beforehand.
        StartCoroutine(AnimateText());
    }

    void OnDestroy()
    {
        LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
    }

    // Update is called once per frame
    void Update()
    {

        timer += Time.deltaTime;
        if (isLoadTiming == true)
        {
            LoadingTimer += Time.deltaTime;
        }
        // Past the last line, none of the rest runs, including input handling, the exit countdown
        // and the power-up steps.
        if (currentLine >= textLinesLoc.Length)
        {
            return;
        }

        // Becomes true once typing has finished or SkipToEnd has written the whole line.
        if (DialogueLoc.text == textLinesLoc[currentLine] || DialogueChar2Loc.text == textLinesLoc[currentLine])
        {

            // With no choice pending, this shows the next arrow for whoever is speaking and sets
            // timer to 21. That value passes both the 20.1 advance check and the 21 drop-off check
            // further down.
            if (playerInputRequired == false)
            {
                if (TheoTalking == true && arrowTrigger == false)
                {
                    GameObject _arrow = Instantiate(NextArrow1);
                    _arrow.transform.parent = NextTransform.transform;
                    _arrow.transform.localPosition = NextTransform.position;
                    arrowTrigger = true;
                }
                if (TeddyTalking == true && arrowTrigger == false)
                {
                    GameObject _arrow = Instantiate(NextArrow2);
                    _arrow.transform.parent = NextTransform2.transform;
                    _arrow.transform.localPosition = NextTransform2.position;
                    arrowTrigger = true;
                }
                ArrowSpinAnimation.ArrowOnScreen = true;
                AllowTalkingAnimation = false;
                timer = 21;
            }

            if (currentLine == 10)
            {
                if (Line6Trigger == false)
                {
                    playerInputRequired = true;
                    Line6Trigger = true;
                    allowControlButtonClick = true;
                    AllowClicking = false;
                    ThalamusSwitch.interactable = true;
                    TEDDY_CONTROL.FlipBird();
                    if(OptionManager.CursorVisible == false)
                    {
                        ButtonGuideAni.SetTrigger("FadeIn");
                    }

                }
            }

            // These lines end with the box dropping away. The next press goes to Clear instead of
            // advancing, and ProgressDialogue has to be called to continue.
            if (currentLine == 43 || currentLine == 44 || currentLine == 47 || currentLine == 54 || currentLine == 56 || currentLine == 61 || currentLine == 66)
            {
                if (AllowDialogueDropOff == false)
                {
                    AllowDialogueDropOff = true;
                    DialogueOnScreen = true;
                    timer = 21;
                }
            }

        }

        // FadeOutAll is called on every frame of the countdown. After one second, the stage
        // counter goes up by one, the scene stats are set and the hub scene loads.
        if (ExitIsTiming == true)
        {
            exitTimer += Time.deltaTime;
            SCENE_MUSIC.FadeOutAll();
            if (exitTimer >= 1 && _Once == true)
            {
                ExitIsTiming = false;
                CharacterDialogueManager.GameStage = CharacterDialogueManager.GameStage + 1;
                StatManager.Scene4Played = true;
                StatManager.SceneNumber = 5;
                TimeManager.timeCounter = 10;
                _Once = false;
                MonoSingleton<HS_SceneManager>.Instance.LoadScene("5_ControlRoomHub");
            }
        }


        // All input below is ignored while the HUD menu is open.
        if (WI_HUD.Instance.MenuActive == false)
        {

            // The three press checks run in order on the same press. During typing (timer below
            // 20), SkipToEnd sets timer to 20, which is below 20.1, so that same press cannot also
            // advance the line.
            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
            {
                if (timer < 20 && AllowDialogueDropOff == false)
                {
                    SkipToEnd();
                }
            }

            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
            {
                if (timer >= 20.1f && playerInputRequired == false && AllowClicking == true && AllowDialogueDropOff == false)
                {
                    if (pushToMainBranch == true)
                    {
                        // Only Scene4_Line is set here; SkipToNextText then copies 40 into
                        // currentLine.
                        Scene4_Line = 40;
                        pushToMainBranch = false;
                    }
                    else
                    {
                        Scene4_Line++;
                        currentLine++;
                        Debug.LogFormat("Current Line: {0}", currentLine);
                    }
                    // Resetting timer to 0 puts the new line back into the typing state.
                    timer = 0;
                    SkipToNextText();
                    // Looks up the object named Next on every advance to play the click sound.
                    GameObject.Find("Next").GetComponent<AudioSource>().Play();
                    arrowTrigger = false;
                    UpdateSpeaker();    // Check who's talking
                }
            }

            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
            {
                // Needs the full line shown, with timer at 21 from the check above, before a press
                // hides the box through Clear.
                if (AllowDialogueDropOff == true && DialogueOnScreen == true && timer >= 21f)
                {
                    Clear();
                    GameObject.Find("Next").GetComponent<AudioSource>().Play();
                }
            }

            // While a choice is pending, the stick selects an option past a 0.5 threshold: left
            // selects A, right B, up C and down D.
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
            if (HS_InputSystem.Restore.WasPressed && currentLine == 10 && allowControlButtonClick == true)
            {
                TurnOn();
                Clear();
            }
        }
        if (currentLine == 11 && Line16Trigger == true)
        {
            URGES.SetActive(true);
            URGES_BG.SetActive(true);
            DecisionOverlay.SetActive(true);
            playerInputRequired = true;
            UrgeOptionAText.LocalizationId = "Scene4_Dialogue_Option1";
            UrgeOptionBText.LocalizationId = "Scene4_Dialogue_Option2";
            OptionC_Button.SetActive(false);
            OptionD_Button.SetActive(false);
            Line16Trigger = false;
        }

        if (currentLine == 13 || currentLine == 22 || currentLine == 29 || currentLine == 37 || currentLine == 69)
        {
            if (Line22Trigger == true)
            {
                if (allowBranchBack == false)
                {
                    if (Choice3OptionTrigger == false)
                    {
                        OptionA_selected = false;
                        OptionA_Button.SetActive(true);
                        OptionB_selected = false;
                        OptionB_Button.SetActive(true);
                        OptionC_selected = false;
                        OptionC_Button.SetActive(true);
                        OptionD_selected = false;
                        OptionD_Button.SetActive(true);
                        Choice3OptionTrigger = true;
                    }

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
                    if (OptionD_selected == true)
                    {
                        OptionD_Button.SetActive(false);
                    }
                    UrgeOptionAText.LocalizationId = "Scene4_Dialogue_Option3";
                    UrgeOptionBText.LocalizationId = "Scene4_Dialogue_Option4";
                    UrgeOptionCText.LocalizationId = "Scene4_Dialogue_Option5";
                    UrgeOptionDText.LocalizationId = "Scene4_Dialogue_Option6";
                    Line22Trigger = false;
                }
                else
                {
                    pushToMainBranch = true;
                }
            }
        }

        if (currentLine == 43 && Line43Trigger == true)
        {
            URGES.SetActive(true);
            URGES_BG.SetActive(true);
            DecisionOverlay.SetActive(true);
            playerInputRequired = true;
            OptionA_Button.SetActive(false);
            OptionB_Button.SetActive(false);
            OptionC_Button.SetActive(true);
            UrgeOptionAText.text = "";
            UrgeOptionBText.text = "";
            UrgeOptionCText.LocalizationId = "Scene4_Dialogue_Option7";
            OptionD_Button.SetActive(false);
            Line43Trigger = false;
        }

        if (currentLine == 46 && Line20Trigger == true)
        {
            URGES.SetActive(true);
            URGES_BG.SetActive(true);
            DecisionOverlay.SetActive(true);
            playerInputRequired = true;
            OptionA_Button.SetActive(true);
            OptionB_Button.SetActive(true);
            UrgeOptionAText.LocalizationId = "Scene4_Dialogue_Option8";
            UrgeOptionBText.LocalizationId = "Scene4_Dialogue_Option9";
            UrgeOptionCText.text = "";
            OptionC_Button.SetActive(false);
            OptionD_Button.SetActive(false);
            Line20Trigger = false;
        }
        if (currentLine == 47 && Line47Trigger == true)
        {
            URGES.SetActive(true);
            URGES_BG.SetActive(true);
            DecisionOverlay.SetActive(true);
            playerInputRequired = true;
            OptionA_Button.SetActive(false);
            OptionB_Button.SetActive(false);
            OptionC_Button.SetActive(true);
            UrgeOptionAText.text = "";
            UrgeOptionBText.text = "";
            UrgeOptionCText.LocalizationId = "Scene4_Dialogue_Option10";
            OptionD_Button.SetActive(false);
            Line47Trigger = false;
            playMovie_JackSuperAverageJoe = true;
        }
        if (currentLine == 48 && Line48Trigger == true)
        {
            URGES.SetActive(true);
            URGES_BG.SetActive(true);
            playerInputRequired = true;
            OptionA_Button.SetActive(true);
            OptionB_Button.SetActive(true);
            UrgeOptionAText.LocalizationId = "Scene4_Dialogue_Option11";
            UrgeOptionBText.LocalizationId = "Scene4_Dialogue_Option12";
            UrgeOptionCText.text = "";
            OptionC_Button.SetActive(false);
            OptionD_Button.SetActive(false);
            Line48Trigger = false;
        }
        if (currentLine == 54 && Line54Trigger == true)
        {
            URGES.SetActive(true);
            URGES_BG.SetActive(true);
            playerInputRequired = true;
            OptionA_Button.SetActive(false);
            OptionB_Button.SetActive(false);
            OptionC_Button.SetActive(true);
            UrgeOptionAText.text = "";
            UrgeOptionBText.text = "";
            UrgeOptionCText.LocalizationId = "Scene4_Dialogue_Option13";
            OptionD_Button.SetActive(false);
            Line54Trigger = false;
            playMovie_JackStargaze = true;
        }
        if (currentLine == 55 && Line55Trigger == true)
        {
            URGES.SetActive(true);
            URGES_BG.SetActive(true);
            playerInputRequired = true;
            OptionA_Button.SetActive(true);
            OptionB_Button.SetActive(true);
            UrgeOptionAText.LocalizationId = "Scene4_Dialogue_Option14";
            UrgeOptionBText.LocalizationId = "Scene4_Dialogue_Option15";
            UrgeOptionCText.text = "";
            OptionC_Button.SetActive(false);
            OptionD_Button.SetActive(false);
            Line55Trigger = false;
        }
        if (currentLine == 56 && Line56Trigger == true)
        {
            URGES.SetActive(true);
            URGES_BG.SetActive(true);
            playerInputRequired = true;
            OptionA_Button.SetActive(false);
            OptionB_Button.SetActive(false);
            OptionC_Button.SetActive(true);
            UrgeOptionAText.text = "";
            UrgeOptionBText.text = "";
            UrgeOptionCText.LocalizationId = "Scene4_Dialogue_Option16";
            OptionD_Button.SetActive(false);
            Line56Trigger = false;
            playMovie_JackLetTheIdeaSit = true;
        }
        if (currentLine == 57 && Line57Trigger == true)
        {
            URGES.SetActive(true);
            URGES_BG.SetActive(true);
            playerInputRequired = true;
            OptionA_Button.SetActive(false);
            OptionB_Button.SetActive(false);
            UrgeOptionAText.text = "";
            UrgeOptionBText.text = "";
            UrgeOptionCText.LocalizationId = "Scene4_Dialogue_Option17";
            OptionC_Button.SetActive(true);
            OptionD_Button.SetActive(false);
            Line57Trigger = false;
        }

        // Power-up after TurnOn. At 4 seconds the life screen appears. At 4.4 seconds the cover,
        // the off icon and the loading indicator are hidden, the start-up sound plays and input is
        // released; the loading timer also stops and resets.
        if (LoadingTimer >= 4)
        {
            if (PowerUpTrigger == false)
            {
                PowerUp();
                PowerUpTrigger = true;
            }

        }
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
    /// Picks the speaker box for the new line. Listed lines are checked against currentLine, and
    /// 16, 26 and 56 against Scene4_Line as well; they show Ted's box and set TheoTalking. Any
    /// other line, such as 3, shows Teddy's box and name. After NewBranch is set, nothing changes
    /// here.
    /// </summary>
    void UpdateSpeaker()
    {
        if (currentLine == 2 || currentLine == 6 || currentLine == 7 || currentLine == 9 || currentLine == 11 || currentLine == 13 || currentLine == 16 || Scene4_Line == 16 || currentLine == 18 || currentLine == 20 || currentLine == 22 || currentLine == 26 || Scene4_Line == 26 || currentLine == 28 || currentLine == 30 || currentLine == 31 || currentLine == 35 || currentLine == 37 || currentLine == 40 || currentLine == 43 || currentLine == 44 || currentLine == 45 || currentLine == 47 || currentLine == 50 || currentLine == 52 || currentLine == 56 || Scene4_Line == 56 || currentLine == 57 || currentLine == 58 || currentLine == 60 || currentLine == 63 || currentLine == 64 || currentLine == 66)
        {
            if (NewBranch == false)
            {
                TeddyDialogue.SetActive(false);
                TedDialogue.SetActive(true);
                TeddyTalking = false;
                TheoTalking = true;
                return;
            }
        }
        if (NewBranch == false)
        {
            TeddyTalking = true;
            TeddyName.SetActive(true);
            TheoTalking = false;
            TeddyDialogue.SetActive(true);
            TedDialogue.SetActive(false);
        }
    }

    /// <summary>
    /// Starts the 4.4-second power-up that Update counts, and makes the switch non-interactable so
    /// it cannot be used twice. It fades the button guide out under the same cursor condition that
    /// faded it in.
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
        if(OptionManager.CursorVisible == false)
        {
            ButtonGuideAni.SetTrigger("FadeOut");
        }
    }

    /// <summary>
    /// Only zeroes the counter; the isLoadTiming flag set by TurnOn is what makes it run.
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
    /// Stops the typing coroutine and every other coroutine on this component, then writes all of
    /// currentLine into both boxes. startTimer puts timer at 20, and Update raises it to 21 on the
    /// next frame.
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
    /// Syncs currentLine to Scene4_Line and restarts typing from the first character, so callers
    /// change Scene4_Line before calling.
    /// </summary>
    public void SkipToNextText()
    {
        currentlyDisplayingText = 0;
        currentLine = Scene4_Line;
        StopAllCoroutines();
        if (currentlyDisplayingText > textLinesLoc.Length)
        {
            currentlyDisplayingText = 0;
        }
        StartCoroutine(AnimateText());
    }

    /// <summary>
    /// Reloads every line in the new language, then shows the current line in full, because
    /// SkipToEnd stops the typing coroutine.
    /// </summary>
    public void RefreshLanguage(string languageId)
    {
        for(int i = 0; i < textLinesLoc.Length; i++)
            textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
        SkipToEnd();
    }

    /// <summary>
    /// Shared close for every urge choice. It plays the choice sound, hides the menu and overlay,
    /// and drops the box through Clear unless lockClear is already held.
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

    // ------------------------------- COGNITIVE URGES -------------------------------------

    public void UrgeOptionA()
    {
        RemoveChoices();
        // Recorded after the menu closes; the four-option menu reads it to hide A the next time it
        // opens.
        OptionA_selected = true;
    }
    public void OptionA_TextAdvance()
    {
        playerInputRequired = false;
        currentLine = 0;
        // From here on, UpdateSpeaker leaves the speaker boxes as they are.
        NewBranch = true;
        timer = 0;
        SkipToNextText();
    }
    public void ChoiceA_Hover()
    {
        // Highlights A and resets B to white; C and D colors are left unchanged.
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
    }
    public void ChoiceD_Hover()
    {
        UrgeOptionDText.color = Color.cyan;
        UrgeOptionDText.color = Color.white;
    }
    public void UrgeOptionD()
    {
        RemoveChoices();
        OptionD_selected = true;
    }


    // -------------------------------- END OF COGNITIVE URGES ---------------------------------------

    // This is the text type animation
    private IEnumerator AnimateText()
    {
        // Loops Length + 1 times so the last step shows the whole line. Each step writes a prefix
        // to both boxes, plays one of three typing clips and waits textSpeed seconds. For a
        // 3-character line, the prefixes have lengths 0, 1, 2 and 3.
        for (int i = 0; i < textLinesLoc[Scene4_Line].Length + 1; i++)
        {
            DialogueLoc.text = textLinesLoc[Scene4_Line].Substring(0, i);
            DialogueChar2Loc.text = textLinesLoc[Scene4_Line].Substring(0, i);
            // Random.Range with int bounds excludes the upper bound, so H is 0, 1 or 2 and exactly
            // one clip plays per step.
            int H = Random.Range(0, 3);
            if (H == 0)
            {
                typing.PlayOneShot(typeClip1);
            }
            if (H == 1)
            {
                typing2.PlayOneShot(typeClip2);
            }
            if (H == 2)
            {
                typing3.PlayOneShot(typeClip3);
            }
            yield return new WaitForSeconds(SaveLoad.saveload.Options.textSpeed);
            // Set after each wait, so it turns true after the first character delay. Update and
            // SkipToEnd set it false again once the line is done.
            AllowTalkingAnimation = true;
        }
    }

    // This is the fix for having too many conversations in one frame resulting in an error
    public void startTimer()
    {
        // 20 is the boundary value. It is no longer below 20, so another press does not skip
        // again, and it is below 20.1, so the line cannot advance until Update raises timer to 21.
        timer = 20;
    }

    /// <summary>
    /// Resumes after a drop-off or a choice. It drops the box back in, clears the pending flags,
    /// moves Scene4_Line on by one and types that line, and it releases lockClear so the next
    /// drop-off line can call Clear again.
    /// </summary>
    public void ProgressDialogue()
    {
        DialogueBoxAni.SetTrigger("DropIn");
        AllowDialogueDropOff = false;
        DialogueOnScreen = true;
        AllowClicking = true;
        playerInputRequired = false;
        Scene4_Line++;
        timer = 0;
        SkipToNextText();
        UpdateSpeaker();
        lockClear = false;
        // Runs after SkipToNextText has synced currentLine, so these are numbers of the new line.
        // They re-arm the shared menu before it next comes up, for example at 16 before 22, and at
        // 69 for 69 itself.
        if (currentLine == 16 || currentLine == 26 || currentLine == 32 || currentLine == 69)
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
            if (currentLine == 43)
            {
                playMovie_JackSoAnywayListen = true;
                AllowClicking = false;
            }
            if (currentLine == 44)
            {
                playMovie_JackNewCharacter = true;
                AllowClicking = false;
            }
            if (currentLine == 61)
            {
                playMovie_JackExit = true;
                AllowClicking = false;
            }
            if (currentLine == 66)
            {
                SceneFadeAni.SetTrigger("FadeOut");
                ExitIsTiming = true;
                exitTimer = 0;
                AllowClicking = false;
                StatManager.Scene4Played = true;
            }
        }

    }
}
