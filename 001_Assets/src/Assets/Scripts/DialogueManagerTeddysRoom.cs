/*
 * Runs the typed, two-speaker dialogue in Teddy's room. Awake loads 98 localized lines into an
 * array, Start picks a starting line from game-progress flags, and a coroutine types that line one
 * character at a time. Update reads input every frame and uses one timer for two jobs: it shows
 * whether a line is still typing (below 20) or finished (forced to 21), and it decides whether a
 * click skips, advances or dismisses the box. Certain line indices act as hooks that show the
 * yes/no choice, end the conversation or switch the speaking box. When Clear drops the box at some
 * of those indices, it sets quest, tie and task flags.
 */
using System.Collections;
using System.Collections.Generic;
using InControl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DrabeLia.Core;
using DrabeLia.Localization;
using DrabeLia.UI;
using Resources2DDL;

public class DialogueManagerTeddysRoom : MonoBehaviour
{
    //Event System
    [HideInInspector] public EventSystem eventSystem;

    //Game Manager
    public RennovationManager RENNOVATION_MANAGER;
    public TeddyAnimations TEDDY_CONTROL;
    public LocationManager LOCATION_MANAGER;
    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    public LeaveRoom LEAVE_ROOM;

    //Text Boxes
    public LocalizedText DialogueLoc;
    public LocalizedText DialogueChar2Loc;  

    //Dialogue Box
    public TextAsset textFile_TeddysRoom;
    /// <summary>
    /// Indexed by line number. Awake sizes it to 100 but fills only indices 0 to 97.
    /// </summary>
    public string[] textLinesLoc;

    //Dialogue GameObject Controls
    public GameObject TedDialogue;
    public GameObject TeddyDialogue;
    public GameObject Teddy;
    public GameObject DialogueBoxes;
    public GameObject BlackOverlay;
    public GameObject ButtonGuide;
    public Transform NextTransform;
    public Transform NextTransform2;
    public GameObject NextArrow1;
    public GameObject NextArrow2;
    public GameObject YesNoButtons;
    public GameObject YesButtonObject;

    //Ted's Tie
    public GameObject TedsTie;

    //Exit Button
    public Button exitButton;

    //SceneScripts
    public GameObject SceneTransition;
    public GameObject LeaveDisplay;

    //Logic splitters
    private bool WaitingForAnswer;
    private bool WaitingForBed;
    private bool TieDialogue;

    //Line controls
    private int currentLine;
    private int endAtLine;
    private int TeddysRoomLine;
    private int currentlyDisplayingText;

    //Timer
    private float timer;
    private float TimerForClear;
    private bool isSleepTiming;
    private float exitTimer;
    private bool isExitTiming;
    private float buttonTimer;
    private bool isButtonTiming;

    //Allow Controls
    private bool AllowInteraction;

    //Text Audio
    public AudioClip typeClip1;
    public AudioClip typeClip2;
    public AudioClip typeClip3;
    public AudioClip[] sounds;
    AudioSource typing;
    AudioSource typing2;
    AudioSource typing3;
    public GameObject Typing2;
    public GameObject Typing3;

    //Trigger Controls
    public bool playerInputRequired;
    public bool TriggerIntelAni;
    public bool TheoInactive;
    public bool AllowTalkingAnimation;
    public bool TheoTalking;
    bool TeddyTalking;
    /// <summary>
    /// Gate for Clear. Clear only acts while this is true and resets it to false, so each drop-off
    /// happens once per arming.
    /// </summary>
    bool ClearTimer;
    bool AllowDialogueDropOff;
    /// <summary>
    /// Keeps the scene load in Update from firing more than once.
    /// </summary>
    bool _Once = true;
    bool WaitForBed_Trigger;
    public static bool LeaveRoom;
    public static bool teddyInRoom;
    bool LeaveDisplayOnScreen;
    bool AllowLeaveDisplay;
    bool dropOffLock;
    bool preventDialogue;
    bool arrowTrigger;
    bool navButtonTrigger;
    string _LineID = "Dialogue_TeddyRoom";
    public static bool AllowInteractionTeddyRoom;
    bool swearTrigger;

    //Animator
    private Animator DialogueBoxAni;
    private Animator SceneFadeAni;
    private Animator LeaveDisplayAni;
    private Animator ButtonGuideAni;

    //Button Select
        private ButtonControl _DefaultYes;

    public void Start()
    {
        //Locate GameObjects
        GameObject _LM = GameObject.Find("LocationManager");
        LOCATION_MANAGER = _LM.GetComponent<LocationManager>();
        GameObject _RM = GameObject.Find("Renovation Manager");
        RENNOVATION_MANAGER = _RM.GetComponent<RennovationManager>();
        GameObject LD = GameObject.Find("LEAVE DISPLAY");
        LEAVE_ROOM = LD.GetComponent<LeaveRoom>();


        // TEDDY_CONTROL is only fetched when a Teddy object is assigned. The scene functions below
        // fetch it again after activating Teddy.
        if (Teddy)
        {
            TEDDY_CONTROL = Teddy.GetComponent<TeddyAnimations>();
        }
        DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();
        SceneFadeAni = SceneTransition.GetComponent<Animator>();
        LeaveDisplayAni = LeaveDisplay.GetComponent<Animator>();


        AllowLeaveDisplay = false;
        LeaveDisplayOnScreen = false;
        teddyInRoom = false;
        ClearTimer = true;

        // ClearTimer was set just above, so this call runs, drops the box and stops the typing
        // coroutine Awake started.
        Clear();

        // Teddy Room Scene
        if (CharacterDialogueManager.FindTeddyAfterScene6 && !CharacterDialogueManager.FindTeddyAfterScene6Trigger2 ||
            StatManager.Scene4Played && CharacterDialogueManager.TeddyConvoProgress < 3)
        {
            preventDialogue = true;
        }
        else
        {
            preventDialogue = false;
        }

        if (TimeManager.DaysPassedStat >= 1)
        {
            // All scene branches only fire when timeCounter is 21, 22, 23 or 24. At any other
            // value the code falls through to TedMainDialogue.
            if (TimeManager.timeCounter == 21 || TimeManager.timeCounter == 22 || TimeManager.timeCounter == 23 ||
                TimeManager.timeCounter == 24)
            {
                if (!CharacterDialogueManager.TeddyRoomScene1)
                {
                    if (!preventDialogue)
                    {
                        // The first matching branch wins. Each one starts its scene, marks Teddy
                        // as present and returns, so no later branch or the fallback runs.
                        TeddyRoomScene1();
                        teddyInRoom = true;
                        return;
                    }
                }
            }
        }

        // Comic 1 Delivery
        if (JobManager.t014_APresentForTeddy_started && RennovationManager.ComicBought && !JobManager.t014_APresentForTeddyPhase2_started)
        {
            if (!preventDialogue)
            {
                if (TimeManager.timeCounter == 21 || TimeManager.timeCounter == 22 || TimeManager.timeCounter == 23 ||
                    TimeManager.timeCounter == 24)
                {
                    TeddyRoom_APResentForTeddyComplete1();
                    teddyInRoom = true;
                    return;
                }
            }
        }

        // Comic 2 Delivery
        if (JobManager.t014_APresentForTeddyPhase2_started && RennovationManager.Comic2Bought &&
            !JobManager.t014_APresentForTeddy_complete)
        {
            if (!preventDialogue)
            {
                if (TimeManager.timeCounter == 21 || TimeManager.timeCounter == 22 || TimeManager.timeCounter == 23 ||
                    TimeManager.timeCounter == 24)
                {
                    TeddyRoom_APResentForTeddyComplete2();
                    teddyInRoom = true;
                    return;
                }
            }
        }

        // After Scene 6 Trigger
        if (CharacterDialogueManager.FindTeddyAfterScene6 && StatManager.Memory13 &&
            !CharacterDialogueManager.FindTeddyAfterScene6Trigger2)
        {
            if (TimeManager.timeCounter == 21 || TimeManager.timeCounter == 22 || TimeManager.timeCounter == 23 ||
                TimeManager.timeCounter == 24)
            {
                TeddyRoom_AfterScene6();
                teddyInRoom = true;
                return;
            }
        }

        // Fallback when no Teddy scene applies: the empty-room dialogue chosen from GameStage and
        // scene flags.
        TedMainDialogue();
    }

    private void Awake()
    {
        // Allocated here rather than in Start because RefreshLanguage and the typing coroutine
        // both read it.
        textLinesLoc = new string[100];

        // Paired with the removal in OnDestroy so a destroyed instance is not called on a language
        // switch.
        LocalizationSystem.OnLanguageChanged += RefreshLanguage;

        _DefaultYes = YesButtonObject.GetComponent<ButtonControl>();

        eventSystem = WI_HUD.Instance.EventSystem;

        AllowDialogueDropOff = false;

        GameObject _RM = GameObject.Find("Renovation Manager");
        RENNOVATION_MANAGER = _RM.GetComponent<RennovationManager>();
        GameObject _LM = GameObject.Find("LocationManager");
        LOCATION_MANAGER = _LM.GetComponent<LocationManager>();

        //Animator
        DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();
        SceneFadeAni = SceneTransition.GetComponent<Animator>();
        ButtonGuideAni = ButtonGuide.GetComponent<Animator>();

        

        //Localized text load
        for (int i = 0; i < 98; i++)
        {
            // Keys are the prefix plus the index, e.g. index 12 loads "Dialogue_TeddyRoom12".
            textLinesLoc[i] = MonoSingletonPrefab<LocalizationSystem>.Instance.GetText(_LineID + i);
        }

        typing = GetComponent<AudioSource>();
        typing2 = Typing2.GetComponent<AudioSource>();
        typing3 = Typing3.GetComponent<AudioSource>();
        typing.volume = 0.08f;

        timer = 0.0f;
        ClearTimer = true;
        AllowInteraction = false;

        Clear();

        StartCoroutine(AnimateText());
    }

    private void OnDestroy()
    {
        LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
    }

    void Update()
    {
        //Wall Leave
        if (isExitTiming)
        {
            exitTimer += Time.deltaTime;
            // Music volume drops by 0.3 per second, about 0.6 in total over the two-second wait
            // below.
            GameObject.Find("Music").GetComponent<AudioSource>().volume -= 0.3f * Time.deltaTime;
            // After two seconds, the location flags are set to arriving in the right hemisphere
            // from Teddy's room, and that scene loads.
            if (exitTimer >= 2.0f && _Once)
            {
                isExitTiming = false;
                LOCATION_MANAGER.InTeddysRoom = false;
                LOCATION_MANAGER.InLeftHemisphereBottom = false;
                LOCATION_MANAGER.InRightHemisphereBottomFromTeddysRoom = true;
                LOCATION_MANAGER.InLeftHemBottomFromLowerAtrium = false;
                LOCATION_MANAGER.InLowerAtriumFromRight = false;
                LeaveRoom = false;
                _Once = false;
                MonoSingleton<HS_SceneManager>.Instance.LoadScene("6_RightHemisphereBottom");
            }
        }

        //Button Timer
        if (isButtonTiming)
        {
            buttonTimer += Time.deltaTime;
            // Clear starts this timer, so AllowInteraction turns back on 0.4 seconds after the box
            // drops.
            if (buttonTimer >= 0.4f && AllowInteraction == false)
            {
                AllowInteraction = true;
                isButtonTiming = false;
                buttonTimer = 0.0f;
            }
        }

        timer += Time.deltaTime;

        //No text line
        if (currentLine >= textLinesLoc.Length)
        {
            // Stops hook and input handling when currentLine is past the end of the array.
            return;
        }

        //Dialogues that trigger changes in control or bool
        //*for use where text should not drop off after line - these are handles within code if drop off is wanted*
        if (DialogueLoc.text == textLinesLoc[currentLine] || DialogueChar2Loc.text == textLinesLoc[currentLine])
        {
            //Dont trigger on player input required lines or dialogue drop off lines
            if (!WaitingForAnswer && !AllowDialogueDropOff)
            {
                // Runs when either text box already holds the whole current line. It spawns one
                // next-arrow under the speaker's anchor; arrowTrigger stops repeats until the line
                // advances.
                if (TheoTalking && !arrowTrigger)
                {
                    GameObject NextArrow1_L = Instantiate(NextArrow1);
                    NextArrow1_L.transform.parent = NextTransform.transform;
                    NextArrow1_L.transform.localPosition = NextTransform.position;
                    arrowTrigger = true;
                } 
                if (TeddyTalking && !arrowTrigger)
                {
                    GameObject NextArrow2_L = Instantiate(NextArrow2);
                    NextArrow2_L.transform.parent = NextTransform2.transform;
                    NextArrow2_L.transform.localPosition = NextTransform2.position;
                    arrowTrigger = true;
                }
                
                ArrowSpinAnimation.ArrowOnScreen = true;
                AllowTalkingAnimation = false;
                playerInputRequired = false;
                // Finishing a line forces the timer to 21, so the next click passes the 20.1
                // advance test instead of the skip test.
                timer = 21.0f;
                AllowLeaveDisplay = true;

            }

            //"I'll give you his gift anyway"
            if (currentLine == 33
                || currentLine == 56
                || currentLine == 71
                || currentLine == 97)
            {
                // The end-of-conversation lines keep the box up but arm a drop-off, so the next
                // click calls Clear. Clear then applies that line's quest flags.
                if (dropOffLock == false)
                {
                    playerInputRequired = true;
                    AllowDialogueDropOff = true;
                    WaitingForAnswer = false;
                    timer = 21.0f;
                    ClearTimer = true;
                    dropOffLock = true;
                }
            }

            //Explore Drop Off
            if (currentLine == 1
                || currentLine == 4
                || currentLine == 5)
            {
                if (AllowDialogueDropOff == false)
                {
                    playerInputRequired = true;
                    AllowDialogueDropOff = true;
                    WaitingForAnswer = false;
                    timer = 21.0f;
                    ClearTimer = true;
                }
            }

            //Choice offer
            if (currentLine == 3 && !navButtonTrigger)
            {
                YesNoButtons.SetActive(true);
                navButtonTrigger = true;

                _DefaultYes.Select();
            }
        }

        //Click to skip
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) ||
                Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed)
        {
            // A click during typing only completes the line. This block sees timer below 20, and
            // the advance block below needs at least 20.1, so both never fire on one click.
            if (timer < 20.0f)
            {
                SkipToEnd();
            }
        }

        //Next Line
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) ||
            Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed)
        {
            // Advancing bumps both line counters and restarts typing at timer 0. The drop-off and
            // input-required flags hold the box on hook lines.
            if (timer >= 20.1f && !playerInputRequired && AllowDialogueDropOff == false)
            {
                TeddysRoomLine++;
                currentLine++;
                timer = 0.0f;
                SkipToNextText();
                arrowTrigger = false;
            }
        }
        
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) ||
            Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed)
        {
            // On an armed drop-off line, a click once the line is complete dismisses the box.
            if (AllowDialogueDropOff && timer >= 21.0f && WaitingForAnswer == false)
            {
                Clear();
            }
        }
        
        // Cancel during the leave prompt closes the box and hides the buttons.
        if (HS_InputSystem.Cancel.WasPressed && WaitingForAnswer)
        {
            AllowInteraction = false;
            Clear(); 
            YesNoButtons.SetActive(false);
        }

        else if (HS_InputSystem.Cancel.WasPressed && playerInputRequired == false &&
            AllowInteractionTeddyRoom && WaitingForAnswer == false && exitButton.interactable)
        {
            // Cancel while idle opens the leave prompt. With the cursor hidden, it also presses
            // the leave display's button.
            ExploreClicked();
            if (OptionManager.CursorVisible == false)
            {
                LEAVE_ROOM.LeaveButtonPressed();
            }
        }

        //text switch
        if (currentLine == 0
            || currentLine == 1
            || currentLine == 3
            || currentLine == 4
            || currentLine == 5
            || currentLine == 9
            || currentLine == 11
            || currentLine == 12
            || currentLine == 13
            || currentLine == 15
            || currentLine == 24
            || currentLine == 26
            || currentLine == 28
            || currentLine == 30
            || currentLine == 32
            || currentLine == 37
            || currentLine == 39
            || currentLine == 41
            || currentLine == 43
            || currentLine == 48
            || currentLine == 50
            || currentLine == 52
            || currentLine == 55
            || currentLine == 61
            || currentLine == 63
            || currentLine == 64
            || currentLine == 66
            || currentLine == 69
            || currentLine == 70
            || currentLine == 72
            || currentLine == 75
            || currentLine == 78
            || currentLine == 81
            || currentLine == 83
            || currentLine == 85
            || currentLine == 86
            || currentLine == 87
            || currentLine == 89
            || currentLine == 90
            || currentLine == 93
            || currentLine == 95
            || currentLine == 97)
        {
            // Listed indices use the TedDialogue box and set TheoTalking, and every other index
            // uses TeddyDialogue. A new line shown from the first box needs its index added to the
            // list above.
            TeddyDialogue.SetActive(false);
            TedDialogue.SetActive(true);
            TheoTalking = true;
            TeddyTalking = false;
        }
        else
        {
            TeddyDialogue.SetActive(true);
            TedDialogue.SetActive(false);
            TheoTalking = false;
            TeddyTalking = true;
        }

        //Teddy asks why she's been swearing
        if (currentLine == 31 && swearTrigger == false)
        {
            TEDDY_CONTROL.FlipBird();
            swearTrigger = true;
        }
    }

    /// <summary>
    /// Stops typing and writes the full line into both boxes. On the next frame, Update sees the
    /// match and forces the timer to 21.
    /// </summary>
    public void SkipToEnd()
    {
        StopAllCoroutines();

        AllowTalkingAnimation = false;
        DialogueLoc.text = textLinesLoc[currentLine];
        DialogueChar2Loc.text = textLinesLoc[currentLine];
    }

    /// <summary>
    /// The bounds check below can never trigger, because the counter was just set to 0.
    /// </summary>
    public void SkipToNextText()
    {
        currentlyDisplayingText = 0;
        currentLine = TeddysRoomLine;

        StopAllCoroutines();

        if (currentlyDisplayingText > textLinesLoc.Length) { currentlyDisplayingText = 0; }

        StartCoroutine(AnimateText());
    }

    //Typing Animator
    IEnumerator AnimateText()
    {
        // Runs for Length+1 steps so the last step shows the whole string, e.g. "Hi" shows "",
        // "H", then "Hi".
        for (int i = 0; i < (textLinesLoc[TeddysRoomLine].Length + 1); i++)
        {
            // Integer Random.Range excludes the upper bound, giving 0, 1 or 2, one for each typing
            // sound source.
            int RandomAudio = Random.Range(0, 3);

            DialogueLoc.text = textLinesLoc[TeddysRoomLine].Substring(0, i);
            DialogueChar2Loc.text = textLinesLoc[TeddysRoomLine].Substring(0, i);

            if (RandomAudio == 0)
            {
                typing.PlayOneShot(typeClip1);
            }
            if (RandomAudio == 1)
            {
                typing2.PlayOneShot(typeClip2);
            }
            if (RandomAudio == 2)
            {
                typing3.PlayOneShot(typeClip3);
            }
            // The per-character delay comes from the saved text-speed option.
            yield return new WaitForSeconds(SaveLoad.saveload.Options.textSpeed);
            AllowTalkingAnimation = true;
        }
    }

    //Language Selection Listener
    public void RefreshLanguage(string languageId)
    {
        // Reloads all 98 lines in the new language.
        for (int i = 0; i < 98; i++)
        {
            textLinesLoc[i] = MonoSingletonPrefab<LocalizationSystem>.Instance.GetText(_LineID + i);
        }

        // The current line is shown in full at once rather than retyped.
        SkipToEnd();
    }

    /// <summary>
    /// Checks run in order and later matches override earlier ones. For example, at GameStage 1
    /// with Scene8Played and scene 9 not yet found, the line goes 4 then 2, and becomes 72 if
    /// Scene9Played is also true.
    /// </summary>
    public void TedMainDialogue() 
    {
        //Most Basic
        if (CharacterDialogueManager.GameStage == 0)
        {
            TeddysRoomLine = 0;
        }
        //Once Teddy is interacted with
        if (CharacterDialogueManager.GameStage >= 1)
        {
            TeddysRoomLine = 4;
        }
        //If teddy room has been interacted with after scene 8 but before scene 9
        if (StatManager.Scene8Played && !CharacterDialogueManager.TeddyFoundAfterScene9)
        {
            TeddysRoomLine = 2;
        }
        //Dialogue after scene 9 played
        if (!CharacterDialogueManager.TeddyFoundAfterScene9)
        {
            if (StatManager.Scene9Played)
            {
                TeddysRoomLine = 72;
            }
        }

        // Teddy is hidden for this fallback, so only the first speaker's lines and the room
        // prompts play.
        Teddy.SetActive(false);
        DialogueBoxes.SetActive(true);
        DialogueBoxAni.SetTrigger("DropIn");

        timer = 0.0f;
        SkipToNextText();
        WaitingForAnswer = false;
        AllowDialogueDropOff = false;
        AllowInteractionTeddyRoom = false;
        ClearTimer = false;
    }

    /// <summary>
    /// This scene and the three below differ only in the starting line (8, 37, 60 or 75). Each
    /// activates Teddy before DoForAll starts typing.
    /// </summary>
    public void TeddyRoomScene1()
    {
        TeddysRoomLine = 8; //Teddy comic 1

        Teddy.SetActive(true);
        TEDDY_CONTROL = Teddy.GetComponent<TeddyAnimations>();

        DoForAll();
    }

    public void TeddyRoom_APResentForTeddyComplete1()
    {
        TeddysRoomLine = 37; //Teddy comic 2

        Teddy.SetActive(true);
        TEDDY_CONTROL = Teddy.GetComponent<TeddyAnimations>();

        DoForAll();
    }

    public void TeddyRoom_APResentForTeddyComplete2()
    {
        TeddysRoomLine = 60;//"Fix your lip" dialogue after comics 1&2

        Teddy.SetActive(true);
        TEDDY_CONTROL = Teddy.GetComponent<TeddyAnimations>();

        DoForAll();
    }

    public void TeddyRoom_AfterScene6()
    {
        TeddysRoomLine = 75;
        Teddy.SetActive(true);
        TEDDY_CONTROL = Teddy.GetComponent<TeddyAnimations>();
        DoForAll();
    }

    //Universal commands across above functions
    public void DoForAll()
    {
        // Shared opener. It drops the box in and types from TeddysRoomLine. ClearTimer is left
        // alone, so the later drop-off hook must arm it.
        DialogueBoxes.SetActive(true);
        DialogueBoxAni.SetTrigger("DropIn");

        timer = 0.0f;
        SkipToNextText();

        AllowDialogueDropOff = false;
        AllowInteractionTeddyRoom = false;
    }

    // Button Responses

    //Exploring
    public void ExploreClicked()
    {
        TimeManager.NewDay = false;
        WaitingForAnswer = true;
        playerInputRequired = true;
        GameObject.Find("Confirm").GetComponent<AudioSource>().Play();
        TeddysRoomLine = 3;
        ClearTimer = true;
        DialogueBoxAni.SetTrigger("DropIn");
        timer = 0.0f;
        SkipToNextText();

        // The exit button stays disabled until Clear re-enables it, which blocks the
        // Cancel-to-explore path while the prompt is open.
        exitButton.interactable = false;

        AllowInteractionTeddyRoom = false;
        navButtonTrigger = false;
    }

    //Tie
    public void TedsTieDialogue()
    {
        if (TieManager.tie3_collected == false)
        {
            TeddysRoomLine = 5;
            TieDialogue = true;

            DoForAll();

            // Setting dropOffLock here keeps the 33/56/71/97 hook from arming later in this room.
            dropOffLock = true;
            if (OptionManager.CursorVisible == false)
            {
                // The button-guide fade only applies when the cursor is hidden.
                ButtonGuideAni.SetTrigger("FadeOut");
            }

        }
    }

    public void Clear()
    {
        // Everything below runs once per arming of ClearTimer. It drops the box, resets the
        // waiting flags and starts the 0.4-second interaction delay.
        if (ClearTimer)
        {
            DialogueBoxAni.SetTrigger("DropOff");
            StopAllCoroutines();

            exitButton.interactable = true;

            ClearTimer = false;
            WaitingForAnswer = false;
            WaitingForBed = false;
            playerInputRequired = false;

            AllowInteractionTeddyRoom = true;

            buttonTimer = 0.0f;
            isButtonTiming = true;

            // Collection is applied when the box closes, so the tie stays visible during its
            // dialogue.
            if (TieDialogue)
            {
                TedsTie.SetActive(false);
                TieManager.tie3_collected = true;
            }

            if (currentLine == 1 || currentLine == 4)
            {
                if (TieManager.tie3_collected == false && OptionManager.CursorVisible == false)
                {
                    ButtonGuideAni.SetTrigger("FadeIn");
                }
            }
            

            // AllowLeaveDisplay is set once a line completes outside a drop-off, so the leave
            // display pops in after such a conversation closes.
            if (LeaveDisplayOnScreen == false && AllowLeaveDisplay == true)
            {
                LeaveDisplayAni.SetTrigger("PopIn");
                exitButton.interactable = true;
            }

            //Timed until after dialogue transition
            if (currentLine == 33 && JobManager.t014_APresentForTeddy_started == false)
            {
                // Quest flags change only after the closing transition, keyed by the line the
                // conversation ended on. Each is guarded by its own flag so it applies once.
                JobManager.t014_APresentForTeddy_started = true;
                CharacterDialogueManager.TeddyRoomScene1 = true;
            }
            if (currentLine == 56 && JobManager.t014_APresentForTeddyPhase2_started == false)
            {
                JobManager.t014_APresentForTeddyPhase2_started = true;
                CharacterDialogueManager.TeddyRoomScene1 = true;
            }
            if (currentLine == 71 && JobManager.t014_APresentForTeddy_complete == false)
            {
                JobManager.t014_APresentForTeddy_complete = true;
                TieManager.bowtie3_collected = true;
                // Guarded by the completion flag, so the tie count rises by one only once.
                StatManager.NumberOfTiesCollected = StatManager.NumberOfTiesCollected + 1;
            }

            if (currentLine == 97 && CharacterDialogueManager.FindTeddyAfterScene6Trigger2 == false)
            {
                CharacterDialogueManager.FindTeddyAfterScene6Trigger2 = true;
                CharacterDialogueManager.ReturnToQuarters = true;
                TaskManager.MainTaskTitle = "Task_Title_ReturnQuarters";
                TaskManager.MainTaskDescription = "Dialogue_Hints2";
                StatManager.HintNumber = 11;  
            }
        }
    }

    //Yes Button
    public void YesClicked()
    {
        // Yes on the leave prompt fades the scene and starts the two-second exit in Update. It
        // calls Clear so the box drops before the scene changes.
        if (WaitingForAnswer)
        {
            SceneFadeAni.SetTrigger("FadeOut");

            WaitingForAnswer = false;
            isExitTiming = true;

            LeaveRoom = true;

            //dropoff before scene change
            Clear();
        }

        // The bed branch fades out and starts the same exit timer, but only hides the buttons and
        // does not clear.
        if (WaitingForBed)
        {
            SceneFadeAni.SetTrigger("FadeOut");

            WaitingForAnswer = false;

            isExitTiming = true;
            YesNoButtons.SetActive(false);
        }
    }

    //No Button
    public void NoClicked()
    {
        // No closes the box and hides the buttons for whichever prompt is waiting.
        if (WaitingForAnswer)
        {
            Clear();
            WaitingForAnswer = false;
            YesNoButtons.SetActive(false);
        }

        if (WaitingForBed)
        {
            Clear();
            WaitingForBed = false;
            YesNoButtons.SetActive(false);
        }

    }

    public void startTimer()
    {
        // At 20, the skip branch (below 20) and the advance branch (20.1 and up) both stay idle
        // until another tenth of a second has passed.
        timer = 20f;
    }
}
