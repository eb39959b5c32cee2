using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Resources2DDL;
using UnityEngine.SceneManagement;
using DrabeLia.Localization;
using InControl;
using DrabeLia.UI;
using UnityEngine.UI;
using Spine.Unity;
using DrabeLia.Subtitles;
using UnityEngine.Video;

public class DialogueManager_Scene10 : MonoBehaviour {

    public LocalizedText DialogueLoc;
    public LocalizedText DialogueChar2Loc;
    public TextAsset textFile;
    /// <summary>
    /// Holds the localized dialogue lines indexed by line number; Awake and RefreshLanguage fill
    /// indices 0 to 38.
    /// </summary>
    public string[] textLinesLoc;

    public GameObject TedDialogue, TeddyDialogue, LifeScreen, DialogueBoxes, ScreenCover, CortexIcon_Off;
    public GameObject CortexOrbs, BrainLoading, URGES, ButtonGuide, OptionA_Button, OptionB_Button, OptionC_Button, OptionD_Button, URGES_BG, CortexBG;
    public GameObject BlackOverlay, DecisionOverlay, TeddyName;
    public Transform NextTransform, NextTransform2;
    public GameObject NextArrow1, NextArrow2;
    /// <summary>
    /// Ensures only one next-arrow is created per finished line; it is reset when the player
    /// advances.
    /// </summary>
    bool arrowTrigger = false;
    public GameObject SceneTransition;

    public UnityEngine.UI.Button ThalamusSwitch;

    private ButtonControl _OptionAButton;
    private ButtonControl _OptionBButton;
    private ButtonControl _OptionCButton;

    public LocalizedText UrgeOptionAText, UrgeOptionBText, UrgeOptionCText;
    public bool OptionA_selected, OptionB_selected, OptionC_selected;
    bool OptionA_chosen, OptionB_chosen, OptionC_chosen, NewBranch, UrgeResponseRequired, AllowClicking;

    /// <summary>
    /// scene6Line is the index the typing coroutine reads, and SkipToNextText copies it into
    /// currentLine, which drives the speaker, trigger and choice checks in Update.
    /// </summary>
    public int currentLine, scene6Line, endAtLine;
    int currentlyDisplayingText;
    /// <summary>
    /// timer also encodes the line state: below 20 the line is still typing, 20 after a skip, and
    /// 21 once the full line is shown and waiting.
    /// </summary>
    private float timer, LoadingTimer;

    bool isLoadTiming;

    public AudioClip typeClip1, typeClip2, typeClip3;
    AudioSource typing;

    public GameObject MusicSerene;

    AudioSource typing2, typing3;
    public GameObject Typing2, Typing3;

    private float exitTimer = 9;

    bool Line22Trigger = true;

    public bool playerInputRequired, TriggerIntelAni, TeddyTalking, AllowTalkingAnimation, TheoTalking, TeddyBird;
    bool OnButtonPushed;
    public bool allowControlButtonClick;

    /// <summary>
    /// Guards the credits load so it runs a single time even though Update keeps running during the
    /// countdown.
    /// </summary>
    private bool _Once = true;

    private string _LineID = "Dialogue_SceneTen";

    /// <summary>
    /// Static, so other scripts can read or set whether the box may be dropped and whether it is
    /// showing.
    /// </summary>
    public static bool AllowDialogueDropOff;
    public static bool DialogueOnScreen;
    bool ExitIsTiming;

    Animator SceneFadeAni, CortexBG_Ani, CortexOrbsAni, DialogueBoxAni, DecisionBGAni, ButtonGuideAni;

    public void Start()
    {
        SceneFadeAni = SceneTransition.GetComponent<Animator>();
        CortexBG_Ani = CortexBG.GetComponent<Animator>();
        CortexOrbsAni = CortexOrbs.GetComponent<Animator>();
        DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();
        ButtonGuideAni = ButtonGuide.GetComponent<Animator>();
        DecisionBGAni = URGES_BG.GetComponent<Animator>();
        AllowClicking = true;

        GameObject TED_HOBJECT = GameObject.Find("TED_Spine ");
        TED_CONTROL = TED_HOBJECT.GetComponent<TedManager>();

        GameObject CHAR_DIAG_HOBJECT = GameObject.Find("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = CHAR_DIAG_HOBJECT.GetComponent<CharacterDialogueManager>();


        GameObject CONTROL_HOBJECT = GameObject.Find("Control Music");
        SCENE_MUSIC = CONTROL_HOBJECT.GetComponent<ControlRoomMusicManager>();

        GameObject CAMERA_HOBJECT = GameObject.Find("Main Camera");
        CAMERA_CONTROL = CAMERA_HOBJECT.GetComponent<CameraControls>();

        currentLine = 0;
        exitTimer = 11;
    }


    private void Awake()
    {
        // Allocates 40 slots before the loop below fills indices 0 to 38 from the localization
        // system.
        textLinesLoc = new string[40];
        LocalizationSystem.OnLanguageChanged += RefreshLanguage;

        _OptionAButton = OptionA_Button.GetComponent<ButtonControl>();
        _OptionBButton = OptionB_Button.GetComponent<ButtonControl>();
        _OptionCButton = OptionC_Button.GetComponent<ButtonControl>();

        AllowDialogueDropOff = false;
        typing = GetComponent<AudioSource>();
        typing.volume = 0.05f;

        typing2 = Typing2.GetComponent<AudioSource>();
        typing3 = Typing3.GetComponent<AudioSource>();
        timer = 1f;
        exitTimer = 0f;
        LoadingTimer = 0f;


        for (int i = 0; i < 39; i++) {
            textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
        }

        StartCoroutine(AnimateText());

    }

    void OnDestroy()
    {
        LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
    }

    public bool playMovie_TheoLeaves;
    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    public ControlRoomMusicManager SCENE_MUSIC;
    public CameraControls CAMERA_CONTROL;
    TedManager TED_CONTROL;

    bool PowerUpTrigger, Line19Trigger, Line6Trigger, lockClear;
    bool meditateTrigger;

    void Update()
    {
        timer += Time.deltaTime;

        if(isLoadTiming == true)
        {
            LoadingTimer += Time.deltaTime;
            if (LoadingTimer >= 4f && PowerUpTrigger == false)
            {
                PowerUp();
                PowerUpTrigger = true;
            }
            if (LoadingTimer >= 4.4f)
            {
                ScreenCover.SetActive(false);
                CortexIcon_Off.SetActive(false);
                BrainLoading.SetActive(false);
                isLoadTiming = false;
            }
        }

        // Both text boxes receive the same string, so a match means the typing coroutine or
        // SkipToEnd has finished the current line.
        if (DialogueLoc.text == textLinesLoc[currentLine] || DialogueChar2Loc.text == textLinesLoc[currentLine])
        {
            // While no choice or switch is pending, a finished line shows a next-arrow under the
            // active speaker and pins timer at 21, which lets a later click advance.
            if (!playerInputRequired)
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


            if(currentLine == 10 && Line6Trigger == false)
            {
                playerInputRequired = true;
                Line6Trigger = true;
                allowControlButtonClick = true;
                ThalamusSwitch.interactable = true;
                AllowClicking = false;
                if(OptionManager.CursorVisible == false)
                {
                    ButtonGuideAni.SetTrigger("FadeIn");
                }
            }

            if(currentLine == 18 && meditateTrigger == false)
            {
                TED_CONTROL.Ted_Meditate();
                meditateTrigger = true;
            }

            if (currentLine == 29 && meditateTrigger == true)
            {
                TED_CONTROL.Ted_Idle();
                meditateTrigger = false;
            }
        }

        if(ExitIsTiming == true)
        {
            exitTimer -= Time.deltaTime;

            if (exitTimer <= 2.5f)
            {
                SceneFadeAni.SetTrigger("FadeOut");
                GameObject.Find("7 - CR - Major Track").GetComponent<AudioSource>().volume -= 0.75f * Time.deltaTime;
                StatManager.Scene10Played = true;
            }
            if (exitTimer <= 0f && _Once)
            {
                ExitIsTiming = false;
                StatManager.ShowPlayerResults = true;
                _Once = false;
                HS_SceneManager.Instance.LoadScene("8_Credits");
            }
        }
        // All dialogue input is ignored while the HUD menu is open.
        if (WI_HUD.Instance.MenuActive == false)
        {

            // A click during typing (timer below 20) completes the line; SkipToEnd sets timer to
            // 20, which fails the 20.1 check below, so the same click cannot also advance.
            if ((Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed))
            {
                if (timer < 20 && AllowDialogueDropOff == false)
                {
                    SkipToEnd();
                }
            }

            if ((Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed))
            {
                // Advances only after the line has been shown in full (timer at 21), with no
                // pending choice, clicking allowed, and the box not in drop-off mode.
                if (timer >= 20.1 && playerInputRequired == false && AllowClicking == true && AllowDialogueDropOff == false)
                {
                    scene6Line++;
                    timer = 0.0f;
                    SkipToNextText();
                    GameObject.Find("Next").GetComponent<AudioSource>().Play();
                    arrowTrigger = false;
                }
            }

            if ((Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed))
            {
                // In drop-off mode a click on a fully shown line lowers the box instead of
                // advancing.
                if (AllowDialogueDropOff == true && DialogueOnScreen == true && timer >= 21)
                {
                    Clear();
                    GameObject.Find("Next").GetComponent<AudioSource>().Play();
                }
            }

            // While a choice is pending, stick left, right and up select options A, B and C.
            if(HS_InputSystem.MoveX.Value < -0.5 && playerInputRequired == true)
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

            if(HS_InputSystem.Restore.WasPressed && currentLine == 10)
            {
                if(allowControlButtonClick == true)
                {
                    TurnOn();

                    Clear();
                }
            }
        }

        // The listed lines belong to Ted's box with TheoTalking set; every other line shows
        // Teddy's box, as long as NewBranch is false.
        if (currentLine == 1 || currentLine == 3 || currentLine == 5 || currentLine == 7 || currentLine == 8 || currentLine == 10 || currentLine == 12 || currentLine == 14 || currentLine == 15 || currentLine == 17 || currentLine == 18 || currentLine == 20 || currentLine == 21 || currentLine == 22 || currentLine == 23 || currentLine == 25 || currentLine == 26 || currentLine == 27 || currentLine == 29 || currentLine == 31 || currentLine == 33 || currentLine == 35 || currentLine == 37)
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

        if (currentLine == 38)
        {
            if (Line22Trigger == true)
            {
                URGES.SetActive(true);
                URGES_BG.SetActive(true);
                DecisionOverlay.SetActive(true);
                playerInputRequired = true;
                UrgeOptionAText.text = "";
                UrgeOptionBText.text = "";
                UrgeOptionCText.LocalizationId = ("Scene10_Dialogue_Option1");
                OptionA_Button.SetActive(false);
                OptionB_Button.SetActive(false);
                OptionC_Button.SetActive(true);
                OptionD_Button.SetActive(false);
                Line22Trigger = false;
            }
        }
    }

    /// <summary>
    /// Starts the loading sequence that Update times from zero: PowerUp at 4 seconds, covers hidden
    /// at 4.4 seconds; it also disables the switch so it cannot be used again.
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

    public void StartLoadingTimer()
    {
        LoadingTimer = 0f;
    }

    public void PowerUp()
    {
        LifeScreen.SetActive(true);
        GameObject.Find("Computer Start Up").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Stopping the typing coroutine and writing the whole line makes Update see a finished line on
    /// the next frame.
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
    /// Copies scene6Line into currentLine before restarting the typing coroutine for that line.
    /// </summary>
    public void SkipToNextText()
    {
        currentlyDisplayingText++;
        StopAllCoroutines();

        currentLine = scene6Line;
        // currentlyDisplayingText counts advances and wraps to zero past the array length; the
        // coroutine itself reads scene6Line.
        if (currentlyDisplayingText > textLinesLoc.Length)
        {
            currentlyDisplayingText = 0;
        }

        StartCoroutine(AnimateText());

    }

    /// <summary>
    /// Reloads every line in the new language and shows the current line at once, so a half-typed
    /// line is not left in the old language.
    /// </summary>
    public void RefreshLanguage(string languageId)
    {
        for (int i = 0; i < 39; i++)
        {
            textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
        }
        SkipToEnd();
    }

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

    public void UrgeOptionC()
    {
        RemoveChoices();
        OptionC_selected = true;
    }

    public void ChoiceB_Hover()
    {
        UrgeOptionBText.color = Color.cyan;
        UrgeOptionAText.color = Color.white;

    }

    /// <summary>
    /// Shows the line growing by one character per step, from empty to the full length inclusive,
    /// with a random pick among three typing sounds each step and a wait set by the saved text
    /// speed option.
    /// </summary>
    IEnumerator AnimateText()
    {
        for (int i = 0; i < (textLinesLoc[scene6Line].Length + 1); i++)
        {
            DialogueLoc.text = textLinesLoc[scene6Line].Substring(0, i);
            DialogueChar2Loc.text = textLinesLoc[scene6Line].Substring(0, i);
            // Random.Range with integers excludes the upper bound, so A is 0, 1 or 2 and exactly
            // one clip plays.
            int A = Random.Range(0,3);

            if(A == 0)
            {
                typing.PlayOneShot(typeClip1);
            }

            if(A == 1)
            {
                typing2.PlayOneShot(typeClip2);
            }

            if(A == 2)
            {
                typing3.PlayOneShot(typeClip3);
            }
            yield return new WaitForSeconds(SaveLoad.saveload.Options.textSpeed);
            AllowTalkingAnimation = true;
        }
    }

    public void startTimer()
    {
        timer = 20f;
    }

    public void ProgressDialogue()
    {
        DialogueBoxAni.SetTrigger("DropIn");
        AllowDialogueDropOff = false;
        DialogueOnScreen = true;
        AllowClicking = true;
        playerInputRequired = false;
        scene6Line++;
        timer = 0.0f;
        SkipToNextText();
        lockClear = false;
    }

    /// <summary>
    /// lockClear stops repeated drop-off triggers until ProgressDialogue clears it.
    /// </summary>
    public void Clear()
    {
        if(lockClear == false)
        {
            DialogueBoxAni.SetTrigger("DropOff");
            DialogueOnScreen = false;
            lockClear = true;

            if (currentLine == 38)
            {
                AllowClicking = false;
                ExitIsTiming = true;
                exitTimer = 11;
                AllowClicking = false;
            }
        }
    }
}
