/*
 * Runs the memory bank room's scripted conversations, drawing each line from localization keys
 * "Dialogue_MemoryBank0" to "Dialogue_MemoryBank98". Start reads static progress flags to choose a
 * starting line index. AnimateText then types that line out, and Update reads input to finish the
 * line, move to the next one, close the box, or open and close the memory monitor. A float timer
 * is shared as a state marker: below 20 the line is still typing, 20 means it was skipped to the
 * end, and 21 means the full line is showing. When a conversation's last line closes, Clear sets
 * the matching static story flags, opens the monitor or the leave display, and can register a
 * staff entry.
 */
using DrabeLia.Core;
using InControl;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DrabeLia.Achievements;
using DrabeLia.Localization;
using DrabeLia.UI;
using DrabeLia.Save;
using Resources2DDL;

public class Dialogue_MemoryBank : MonoBehaviour
{
    

    //Text options
    public MemoryBankManager MemBankManager;
    public EventSystem eventSystem;
    /// <summary>
    /// Both text components get the same string, so the completion check in Update matches
    /// whichever speaker box is active.
    /// </summary>
    public LocalizedText DialogueLoc;
    public LocalizedText DialogueChar2Loc;
    public TextAsset textFile_MemoryBank;
    /// <summary>
    /// Sized to 100 in Awake and filled by index, so a line number used anywhere in this class is
    /// also a localization key suffix.
    /// </summary>
    public string[] textLinesLoc;

    //Stores
    public string[] BranchingResponses = new string[3];
   

    /// <summary>
    /// Counts up while isTiming is set; after 0.2 s it sets ClearTimer, so a conversation that has
    /// just opened cannot be closed by the same input that started it.
    /// </summary>
    private float TimerForClear;
    private bool isTiming;
    /// <summary>
    /// Gate for Clear: its body runs only while this is true, and it resets the flag, so each
    /// conversation closes once until it is set again.
    /// </summary>
    private bool ClearTimer;
    private bool isWaitTiming;
    /// <summary>
    /// True while a scripted conversation still has end-of-scene work to do; cleared by the
    /// end-line branches in Clear, after which Update stops forcing non-Theo lines onto the
    /// AxiomDialogue box.
    /// </summary>
    private bool SceneEndTrigger = true;
    private bool WaitingForAnswer;
    private bool AllowDialogueDropOff;
    private bool StoreScreenActive;

    /// <summary>
    /// Index of the line whose full text is checked for completion and used by SkipToEnd and Clear;
    /// SkipToNextText copies it from MemoryBankLine.
    /// </summary>
    public int currentLine;
    public int endAtLine;
    /// <summary>
    /// Index of the line AnimateText types; the entry methods set it to a conversation's first line
    /// and each advance increments it.
    /// </summary>
    private int MemoryBankLine;
    /// <summary>
    /// Adds Time.deltaTime each frame; code sets it to 0 when typing starts, 20 on skip and 21 once
    /// a full line is on screen. The input checks compare against 20, 20.1 and 21.
    /// </summary>
    private float timer;
    private float LoadingTimer;
    private float waitTimer;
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
    public bool TheoInactive;
    public bool RobotTalking;
    public bool AllowTalkingAnimation;
    public bool TheoTalking;

    //Objects to use
    public GameObject DialogueCanvas, DialogueBoxes, YesNoButtons, YesButtonObject, ButtonGuide, URGES_BG, BlackOverlay, TedDialogue, AxiomDialogue, Memory1Button;

    //transforms
    public Transform NextTransform, NextTransform2;

    //Arrows
    public GameObject NextArrow1, NextArrow2, MemoryMonitor, LeaveDisplay, ScreenLock;

    //Animators
    private Animator DialogueBoxAni, MemoryAni, LeaveDisplayAni, StoreBlackOverlayAni, ButtonGuideAni;

    public UnityEngine.UI.Button exitButton, CloseScreenButton, interactAxiomButton;

    private bool OnButtonPushed;

    //Audio
    private AudioSource NextAudio;

    private bool isFadeTiming;
    private float fadeTimer;

    public static bool LeaveRoom, allowSlideOut;

    private bool exitRoom;

    //Branching
    private int UrgeOptionNumber;

    /// <summary>
    /// Must be true for a press to skip or advance a line; Clear and the exit prompt turn it off,
    /// which also stops a close and an advance from both happening on one press.
    /// </summary>
    private bool allowClicking;

    //Managers
    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    public LeaveRoom LEAVE_ROOM;
    /// <summary>
    /// ConvoInProgress enables the next-arrow logic, MonitorOnScreen records whether the memory
    /// monitor is slid in, prevent is set by the scene 4 and scene 6 branches in Start, and
    /// arrowTrigger limits arrow creation to one per line.
    /// </summary>
    private bool ConvoInProgress, MonitorOnScreen, prevent, arrowTrigger;

    /// <summary>
    /// Allows Cancel to open the exit prompt. It is false while a conversation or the monitor is
    /// active, and isWaitTiming turns it back on after 0.5 s.
    /// </summary>
    private bool allowExit;
    private bool navButtonTrigger;
    private bool dontAllowClear;

    private bool PowerUpTrigger, Line19Trigger;

    /// <summary>
    /// Prefix for localization keys: line i is looked up as this string followed by the number i.
    /// </summary>
    private const string _LineID = "Dialogue_MemoryBank";

    private int currentlyDisplayingText = 0;
    private int currentlyDisplayingBranchText = 0;

    private ButtonControl _DefaultYes;

    void Awake()
    {
        // Fills indices 0 to 98, because the loop stops one short of the length; index 99 is not
        // loaded.
        textLinesLoc = new string[100];
        // Unsubscribed in OnDestroy, so a destroyed instance is not called on a language change.
        LocalizationSystem.OnLanguageChanged += RefreshLanguage;
        _DefaultYes = YesButtonObject.GetComponent<ButtonControl>();
        AllowDialogueDropOff = false;
        typing = GetComponent<AudioSource>();
        typing.volume = 0.05f;
        typing2 = Typing2.GetComponent<AudioSource>();
        typing3 = Typing3.GetComponent<AudioSource>();
        timer = 0;
        LoadingTimer = 0;
        AllowDialogueDropOff = false;

        // The loop bound is Length - 1, so with a length of 100 it fetches keys 0 through 98.
        for (int i = 0; i < textLinesLoc.Length - 1; i++)
        {
            textLinesLoc[i] = MonoSingletonPrefab<LocalizationSystem>.Instance.GetText(_LineID + i);
        }
    }
    // Use this for initialization
    public void Start()
    {
        //Manager
        GameObject CHARACTERDIALOUEMANAGER = GameObject.Find("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = CHARACTERDIALOUEMANAGER.GetComponent<CharacterDialogueManager>();

        //Leave Room
        GameObject LEAVEROOM = GameObject.Find("LEAVE DISPLAY");
        LEAVE_ROOM = LEAVEROOM.GetComponent<LeaveRoom>();

        //Audio
        NextAudio = GameObject.Find("Next").GetComponent<AudioSource>();

        //anim
        DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();
        LeaveDisplayAni = LeaveDisplay.GetComponent<Animator>();
        MemoryAni = MemoryMonitor.GetComponent<Animator>();
        ButtonGuideAni = ButtonGuide.GetComponent<Animator>();
        StoreBlackOverlayAni = BlackOverlay.GetComponent<Animator>();

        //Windows
        ClearTimer = true;
        // The exit button stays disabled until an end line or Clear turns it on.
        exitButton.interactable = false;
        // ClearTimer was set just above, so this Clear runs fully while currentLine is 0, which
        // matches none of its end-line branches. It resets the box and flags before a conversation
        // is chosen.
        Clear();
        StartCoroutine(AnimateText());
        allowClicking = true;
        MonitorOnScreen = false;
        prevent = false;
        dontAllowClear = false;

        if (!CharacterDialogueManager.AxiomIntroDiag)
        {
            AxiomIntro();
            allowExit = false;
            interactAxiomButton.interactable = false;
        }
        else if (CharacterDialogueManager.AxiomRoutineBreaker && !CharacterDialogueManager.AxiomAfterScene4Dialolgue)
        {
            AxiomScene4();
            allowExit = false;
             prevent = true;
        }
        else if (CharacterDialogueManager.AxiomRoutineBreaker2 && !CharacterDialogueManager.VisitMemoryBankAfterScene6)
        {
            AxiomScene6();
            allowExit = false;
            prevent = true;
        }
        else if (!JobManager.t015_MemoryLane_started && !prevent)
        {
            ArnoldMemoryLaneTask();
            allowExit = false;
        }
        else
        {
            GenericHello();
            allowExit = false;
        }
    }

    
    void OnDestroy()
    {
        LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
    }

    // Update is called once per frame
    void Update()
    {
        // Both timers increase every frame; timer is then set to specific values to signal typing
        // state.
        timer += Time.deltaTime;
        LoadingTimer += Time.deltaTime;

        // Starts 0.2 s after a conversation opens and then allows Clear again.
        if (isTiming)
        {
            TimerForClear += Time.deltaTime;

            if (TimerForClear >= 0.2f)
            {
                TimerForClear = 0;
                isTiming = false;
                ClearTimer = true;
            }
        }

        // Turns the overlay off 1.2 s after SlideOutMemoryMonitor starts its FadeOut trigger, so
        // the fade can play before the object disappears.
        if (isFadeTiming)
        {
            fadeTimer += Time.deltaTime;
            if (fadeTimer >= 1.2f)
            {
                isFadeTiming = false;
                fadeTimer = 0;
                BlackOverlay.SetActive(false);
            }
        }

        // Enables exit 0.5 s after a conversation ends or the exit prompt is cancelled.
        if (isWaitTiming)
        {
            waitTimer += Time.deltaTime;

            if (waitTimer >= 0.5f)
            {
                allowExit = true;
                waitTimer = 0;
                isWaitTiming = false;
            }
        }


        //for adding the right arrow to the end of sentences so you can click next
        if (DialogueLoc.text == textLinesLoc[currentLine] || DialogueChar2Loc.text == textLinesLoc[currentLine])
        {
                // While the full line is showing, this sets timer to 21 each frame. That marks the
                // line as finished, so the next press can advance it instead of skipping.
                if (!WaitingForAnswer && ConvoInProgress)
                {
                    // One arrow is spawned for each line, under the active speaker's anchor;
                    // arrowTrigger is reset when the line advances.
                    if (TheoTalking && !arrowTrigger)
                    {
                        GameObject inst = Instantiate(NextArrow1);
                        inst.transform.parent = NextTransform.transform;
                        inst.transform.localPosition = NextTransform.position;
                        arrowTrigger = true;
                    }
                    if (RobotTalking && !arrowTrigger)
                    {
                        GameObject inst = Instantiate(NextArrow2);
                        inst.transform.parent = NextTransform2.transform;
                        inst.transform.localPosition = NextTransform2.position;
                        arrowTrigger = true;
                    }

                    ArrowSpinAnimation.ArrowOnScreen = true;
                    AllowTalkingAnimation = false;
                    timer = 21;
                    AllowTalkingAnimation = false;
                    timer = 21;
                }

                // While the leave question is shown, presses cannot advance the line; only the
                // yes/no buttons or Cancel respond.
                if (WaitingForAnswer)
                {
                    AllowTalkingAnimation = false;
                    allowClicking = false;
                    timer = 21;
                }

                // These are the final lines of conversations. Reaching one lets the next submit
                // press call Clear instead of advancing, and turns the exit button on.
                if (currentLine == 28 || currentLine == 30 || currentLine == 40 || currentLine == 62 || currentLine == 70 || currentLine == 76 || currentLine == 83 || currentLine == 98)
                {
                    AllowDialogueDropOff = true;
                    timer = 21;
                    exitButton.interactable = true;
                }

                if (currentLine == 29 && !navButtonTrigger)
                {
                    YesNoButtons.SetActive(true);
                    navButtonTrigger = true;
                    eventSystem.SetSelectedGameObject(YesButtonObject);
                    _DefaultYes.Select();
                }

            if (HS_InputSystem.Cancel.WasPressed)
            {
                // Setting allowExit to false before Clear matters: Clear resets WaitingForAnswer,
                // and without this the exit check further down would reopen the prompt on the same
                // Cancel press.
                if (WaitingForAnswer)
            {
                    allowExit = false;
                    isWaitTiming = true;
                    allowClicking = false;
                    Clear();
                }
            }
        }


        //to skip to the end of the current dialogue
        if (!WI_HUD.Instance.MenuActive && !TaskDisplayManager.taskScreenActive)
        {
            // The three submit checks run in order on one press. At timer below 20, SkipToEnd sets
            // 20, which is below the 20.1 that advancing needs, so one press never skips and
            // advances together.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
            {
                if (timer < 20)
                {
                    if (allowClicking)
                    {
                        SkipToEnd();
                    }
                }
            }

            //to clear the dialogue after reaching the end
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
            {
                // Only at timer 21 on an end line. Clear sets allowClicking to false, so the
                // advance check below does not fire on the same press.
                if (AllowDialogueDropOff)
                {
                    if (timer >= 21)
                    {
                        if (!WaitingForAnswer)
                        {
                            Clear();
                        }
                    }
                }
            }

            //to move to the next dialogue
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
            {
                if (timer >= 20.1f)
                {
                    if (!playerInputRequired)
                    {
                        if (allowClicking)
                        {
                            NextAudio.Play();

                            MemoryBankLine++;
                            timer = 0;
                            currentlyDisplayingText++;
                            SkipToNextText();
                            arrowTrigger = false;
                        }
                    }
                }
            }

            // Recorded before the Cancel handling, so a press that slides the monitor out does not
            // also open the exit prompt below, even though SlideOutMemoryMonitor sets allowExit.
            bool monitorWasOnScreen = MonitorOnScreen;
            if (HS_InputSystem.Cancel.WasPressed)
            {
                if (MonitorOnScreen)
                {
                    if (!MemoryBankManager.detailView)
                    {
                        // allowSlideOut is static and is not assigned in this class.
                        if (allowSlideOut)
                        {
                            if (JobManager.MemoryBankVisited)
                            {
                                if (!dontAllowClear)
                                {
                                    SlideOutMemoryMonitor();
                                }
                            }
                        }
                    }
                }
            }

            //for Store
            if (HS_InputSystem.Restore.WasPressed)
            {
                // The Restore input only opens the monitor; closing it goes through Cancel.
                if (!MonitorOnScreen)
                {
                    SlideInMemoryMonitor();
                    if (!OptionManager.CursorVisible)
                    {
                        ButtonGuideAni.SetTrigger("FadeOut");
                    }
                }
            }

            if (HS_InputSystem.Cancel.WasPressed)
            {
                if (!WaitingForAnswer)
                {
                    // Exit also needs the task-complete screen to be closed. The leave display
                    // reacts directly only when no cursor is shown.
                    if (allowExit && MonitorOnScreen == monitorWasOnScreen)
                    {
                        if (!TaskManager.TaskCompleteScreenActive)
                        {
                            Exit();
                            if (!OptionManager.CursorVisible)
                            {
                                LEAVE_ROOM.LeaveButtonPressed(); 
                            }
                        }
                    }
                }
            }
        }



        //handheld state and btnguide helper
        if (currentLine == 0 || currentLine == 2 ||
            currentLine == 4 || currentLine == 6 ||
            currentLine == 8 || currentLine == 12 ||
            currentLine == 16 || currentLine == 19 ||
            currentLine == 21 || currentLine == 24 ||
            currentLine == 28 || currentLine == 34 ||
            currentLine == 35 || currentLine == 37 ||
            currentLine == 38 || currentLine == 40 ||
            currentLine == 47 || currentLine == 49 ||
            currentLine == 51 || currentLine == 53 ||
            currentLine == 55 || currentLine == 57 ||
            currentLine == 60 || currentLine == 66 ||

            currentLine == 68 || currentLine == 70 ||
            currentLine == 73 || currentLine == 75 ||
            currentLine == 76 || currentLine == 81 ||
            currentLine == 83 || currentLine == 87 ||
            currentLine == 90 || currentLine == 94 ||

            currentLine == 96 || currentLine == 97
            )
        {
            // The listed indices are Theo's lines and use the TedDialogue box; any other line uses
            // the Axiom box while SceneEndTrigger is true.
            RobotTalking = false;
            TheoTalking = true;
            AxiomDialogue.SetActive(false);
            TedDialogue.SetActive(true);


        }
        else if (SceneEndTrigger)
        {
            // TheoInactive is set here and never set back to false in this class.
            RobotTalking = true;
            TheoTalking = false;
            TheoInactive = true;
            AxiomDialogue.SetActive(true);
            TedDialogue.SetActive(false);
        }

    }

    /// <summary>
    /// Stops typing and shows the whole current line. Setting timer to 20 lets the next frame's
    /// completion check mark it as finished.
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
    /// Syncs currentLine to MemoryBankLine before restarting the coroutine, so completion checks
    /// and SkipToEnd refer to the line being typed.
    /// </summary>
    public void SkipToNextText()
    {
        currentLine = MemoryBankLine;
        StopAllCoroutines();
        // currentlyDisplayingText is only incremented and reset here; no other code in this class
        // reads it.
        if (currentlyDisplayingText > textLinesLoc.Length)
        {
            currentlyDisplayingText = 0;
        }
        StartCoroutine(AnimateText());
    }


    /// <summary>
    /// Reveals the line one character at a time. A line of length 4 shows prefixes of length 0 to
    /// 4, so there are five steps in total.
    /// </summary>
    private IEnumerator AnimateText()
    {
        for (int i = 0; i < (textLinesLoc[MemoryBankLine].Length + 1); i++)
        {

            DialogueLoc.text = textLinesLoc[MemoryBankLine].Substring(0, i);
            DialogueChar2Loc.text = textLinesLoc[MemoryBankLine].Substring(0, i);
            // Integer Random.Range excludes the maximum, so num is 0, 1 or 2, picking one of the
            // three typing sources.
            int num = UnityEngine.Random.Range(0, 3);

            if (num == 0)
            {
                typing.PlayOneShot(typeClip1);
            }

            if (num == 1)
            {
                typing2.PlayOneShot(typeClip2);
            }

            if (num == 2)
            {
                typing3.PlayOneShot(typeClip3);
            }
            // The delay per character comes from the saved text-speed option; talking animation
            // turns on after the first wait.
            yield return new WaitForSeconds(SaveLoad.saveload.Options.textSpeed);
            AllowTalkingAnimation = true;

        }
    }


    /// <summary>
    /// Reloads the same 99 keys in the new language, then shows the current line in full rather
    /// than retyping it.
    /// </summary>
    public void RefreshLanguage(string languageId)
    {

        for (int i = 0; i < textLinesLoc.Length - 1; i++)
        {
            textLinesLoc[i] = MonoSingletonPrefab<LocalizationSystem>.Instance.GetText(_LineID + i);
        }
        SkipToEnd();
    }

    /// <summary>
    /// The value 20 means the line was skipped but has not yet been marked complete; Update's
    /// completion check raises it to 21.
    /// </summary>
    public void startTimer()
    {
        timer = 20;
    }

    /// <summary>
    /// Closes the dialogue box and resets the conversation flags. If the line just closed ends a
    /// conversation, it also applies that conversation's results, mostly guarded by SceneEndTrigger
    /// or a story flag so they happen once.
    /// </summary>
    public void Clear()
    {

        // Calls while ClearTimer is false do nothing, such as a press within 0.2 s of a
        // conversation starting.
        if (ClearTimer == true)
        {
            DialogueBoxAni.SetTrigger("DropOff");
            StopAllCoroutines();
            AllowDialogueDropOff = false;
            ClearTimer = false;
            WaitingForAnswer = false;
            ConvoInProgress = false;
            allowClicking = false;
            exitButton.interactable = true;
            CloseScreenButton.interactable = true;
            ScreenLock.SetActive(false);
            YesNoButtons.SetActive(false);
            StartCoroutine(MemBankManager.SetInteractable(true));

            //Initial Store Activation Triggers

            if (currentLine == 28)
            {
                if (SceneEndTrigger == true)
                {
                    SlideInMemoryMonitor();
                    StatManager.Task1Complete = true;
                    SceneEndTrigger = false;
                }
            }

            if (currentLine == 30)
            {
                if (SceneEndTrigger == true)
                {
                    SlideInMemoryMonitor();
                    LeaveDisplay.SetActive(true);
                    LeaveDisplayAni.SetTrigger("PopIn");
                    SceneEndTrigger = false;
                }
            }

            if (currentLine == 40)
            {
                if (SceneEndTrigger == true)
                {
                    JobManager.MemoryBankVisited = true;
                    isWaitTiming = true;
                    CloseScreenButton.interactable = true;
                    CharacterDialogueManager.AxiomIntroDiag = true;
                    LeaveDisplay.SetActive(true);
                    LeaveDisplayAni.SetTrigger("PopIn");
                    SceneEndTrigger = false;
                    JobManager.RepairServerRoomComplete = true;
                    CharacterDialogueManager.ReturnToControlRoom = true;

                    // Builds a staff entry with fixed default values. It is added, and both staff
                    // counters raised, only when Staff.Contains reports no equal entry.
                    StaffManager.StaffData ARNOLD = new StaffManager.StaffData();

                    //default values for arnold's stats
                    ARNOLD.Name = "Staff_Name1";
                    ARNOLD.Number = 14;
                    ARNOLD.Task = "Staff_Job_Task3";
                    ARNOLD.CP = 0.2f;
                    ARNOLD.BuildSpeed = 12;

                    if (!StaffManager.Staff.Contains(ARNOLD))
                    {
                        StaffManager.Staff.Add(ARNOLD);
                        StaffManager.MaxNumberOfStaff++;
                        StaffManager.NumberOfStaff++;

                    }
                    else
                    {
                        Debug.Log("Staff List already contains Arnold");
                    }

                    interactAxiomButton.interactable = true;
                    TaskManager.MainTaskTitle = "Task_Title_ReturnQuarters";
                    TaskManager.MainTaskDescription = "Dialogue_Hints2";
                }
            }


            if (currentLine == 62)
            {
                if (SceneEndTrigger == true)
                {
                    CharacterDialogueManager.AxiomAfterScene4Dialolgue = true;
                    SlideInMemoryMonitor();
                    SceneEndTrigger = false;
                    TaskManager.MainTaskTitle = "Task_Title_ReturnQuarters";
                    TaskManager.MainTaskDescription = "Dialogue_Hints2";
                }
            }

            if (currentLine == 70)
            {
                if (SceneEndTrigger == true)
                {
                    CharacterDialogueManager.VisitMemoryBankAfterScene6 = true;
                    SlideInMemoryMonitor();
                    SceneEndTrigger = false;
                }
            }


            // Guarded by FindTeddyAfterScene6 rather than SceneEndTrigger. It clears
            // dontAllowClear, so Cancel can close the monitor again.
            if (currentLine == 76)
            {
                if (!CharacterDialogueManager.FindTeddyAfterScene6)
                {
                    CharacterDialogueManager.AxiomMemory12Outro = true;
                    CharacterDialogueManager.FindTeddyAfterScene6 = true;
                    SceneEndTrigger = false;
                    StatManager.HintNumber = 8; 
                    LeaveDisplay.SetActive(true);
                    LeaveDisplayAni.SetTrigger("PopIn");
                    dontAllowClear = false;
                }
            }

            if (currentLine == 83)
            {
                if (!JobManager.t015_MemoryLane_started)
                {
                    JobManager.t015_MemoryLane_started = true;
                    LeaveDisplay.SetActive(true);
                    LeaveDisplayAni.SetTrigger("PopIn");
                    isWaitTiming = true;
                }
            }

            if (currentLine == 98)
            {
                if (!JobManager.t015_MemoryLane_complete)
                {
                    JobManager.t015_MemoryLane_complete = true;
                    LeaveDisplay.SetActive(true);
                    LeaveDisplayAni.SetTrigger("PopIn");
                    isWaitTiming = true;
                }
            }

            if (currentLine == 98)
            {
               
                    LeaveDisplay.SetActive(true);
                    LeaveDisplayAni.SetTrigger("PopIn");
                    isWaitTiming = true;
               
            }

            // The button guide fades back in only for gamepad-style play, when no cursor is
            // visible.
            if (currentLine == 30 || currentLine == 83)
            {
                if(!OptionManager.CursorVisible)
                {
                    ButtonGuideAni.SetTrigger("FadeIn");
                }
            }

        }
    }

    public void Exit()
    {
        MemoryBankLine = 29;
        allowClicking = true;
        DialogueBoxAni.SetTrigger("DropIn");
        ExitScene.WaitingForAnswer = true;
        WaitingForAnswer = true;
        timer = 0;
        ClearTimer = true;
        TedDialogue.SetActive(true);
        AxiomDialogue.SetActive(false);
        SkipToNextText();
        exitButton.interactable = false;
        exitRoom = true;
        navButtonTrigger = false;
    }

    /// <summary>
    /// Drops the box only if Exit opened it, and uses up the flag so a second call does nothing.
    /// </summary>
    public void ClearDialogueBox_Exit()
    {
        if (exitRoom == true)
        {
            DialogueBoxAni.SetTrigger("DropOff");
            exitRoom = false;
        }
    }



    /// <summary>
    /// The entry methods differ only in their first line; doForAllArnoldDiag does the shared setup
    /// and starts typing.
    /// </summary>
    public void AxiomIntro()
    {
        MemoryBankLine = 0;
        doForAllArnoldDiag();
    }

    public void ArnoldMemoryLaneTask()
    {
        MemoryBankLine = 79;
        doForAllArnoldDiag();
    }

    /// <summary>
    /// The scene 4 and scene 6 entries also turn ScreenLock on; Clear turns it off.
    /// </summary>
    public void AxiomScene4()
    {
        MemoryBankLine = 46;
        doForAllArnoldDiag();
        ScreenLock.SetActive(true);
    }

    public void AxiomScene6()
    {
        MemoryBankLine = 65;
        doForAllArnoldDiag();
        ScreenLock.SetActive(true);
    }

    public void AxiomOutro()
    {
        playerInputRequired = false;
        allowClicking = true;
        SceneEndTrigger = true;
        ScreenLock.SetActive(true);
        CloseScreenButton.interactable = false;
        ConvoInProgress = true;
        TedDialogue.SetActive(false);
        AxiomDialogue.SetActive(true);
        eventSystem.SetSelectedGameObject(null);
        StartCoroutine(MemBankManager.SetInteractable(false));

        MemBankManager.CloseStore();


        //process which dialogue is said first
        if (StatManager.Memory13 && !CharacterDialogueManager.AxiomMemory12Outro)
        {
            MemoryBankLine = 73;
            dontAllowClear = true;
        }
        else if (StatManager.NumberOfMemoriesRegained == 15 && !JobManager.t015_MemoryLane_complete)
        {
            MemoryBankLine = 86;
        }
        else
        {
            MemoryBankLine = 33;
        }

        DialogueBoxAni.SetTrigger("DropIn");
        timer = 0;
        SkipToNextText();
        WaitingForAnswer = false;
        AllowDialogueDropOff = false;
        ClearTimer = false;

        // ClearTimer is false for now; after 0.2 s the timer block in Update lets Clear run.
        isTiming = true;

    }

    public void GenericHello()
    {
        TedDialogue.SetActive(true);
        MemoryBankLine = 30;
        DialogueBoxAni.SetTrigger("DropIn");
        timer = 0;
        SkipToNextText();
        WaitingForAnswer = false;
        AllowDialogueDropOff = false;
        ClearTimer = false;

        isTiming = true;
    }


    /// <summary>
    /// Sets ConvoInProgress so arrows and completion marking work, and keeps exit blocked until the
    /// conversation ends.
    /// </summary>
    private void doForAllArnoldDiag()
    {
        TedDialogue.SetActive(true);
        DialogueBoxAni.SetTrigger("DropIn");
        ConvoInProgress = true;
        timer = 0;
        allowExit = false;
        SkipToNextText();
        WaitingForAnswer = false;
        AllowDialogueDropOff = false;
        ClearTimer = false;

        isTiming = true;
    }
    //Store
    public void SlideInMemoryMonitor()
    {
        // Guarded by MonitorOnScreen, so calling it repeatedly does nothing. It also locks the
        // task screen and blocks exit while the monitor is shown.
        if (!MonitorOnScreen)
        {
            MemoryAni.SetTrigger("SlideIn");
            BlackOverlay.SetActive(true);
            MonitorOnScreen = true;
            StartCoroutine(MemBankManager.SetInteractable(true));
            GameObject.Find("ScreenWhoosh").GetComponent<AudioSource>().Play();
            allowExit = false;
            TaskManager.lockTaskScreen = true;
        }
    }

    /// <summary>
    /// Reverses SlideIn. The overlay is only deactivated after isFadeTiming's 1.2 s, and closing
    /// can start an Axiom conversation.
    /// </summary>
    public void SlideOutMemoryMonitor()
    {
        if (MonitorOnScreen)
        {
            MemoryAni.SetTrigger("SlideOut");
            StoreBlackOverlayAni.SetTrigger("FadeOut");
            StartCoroutine(MemBankManager.SetInteractable(false));
            isFadeTiming = true;
            interactAxiomButton.interactable = true;
            LeaveDisplay.SetActive(true);
            LeaveDisplayAni.SetTrigger("PopIn");
            MonitorOnScreen = false;
            GameObject.Find("ScreenWhoosh").GetComponent<AudioSource>().Play();
            allowExit = true;
            TaskManager.lockTaskScreen = false;

            if ((!ConvoInProgress && StatManager.NumberOfMemoriesRegained == 3 && !CharacterDialogueManager.ReturnToControlRoom && !JobManager.RepairServerRoomComplete)
                || (StatManager.Memory13 && !CharacterDialogueManager.AxiomMemory12Outro))
            {
                AxiomOutro();
            }
        }
    }
}
