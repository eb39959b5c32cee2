/*
 * Runs the bar scene's conversation with the barkeep. Lines are loaded from the localization
 * system into textLinesLoc, typed out letter by letter, and advanced by clicks or submit input.
 * Entry points such as BarkeepIntro, OrderBeer, BarkeepGossip, ClickBarkeep and LeaveBar set
 * StoreTextLine to a starting index and then call SkipToNextText, most of them through
 * DoForAllDialogue. Update then compares the shown text with the stored line and reads the shared
 * timers and currentLine to switch speakers, show arrows, yes/no buttons or the bar options, and
 * fire one-time story triggers. Clear closes a conversation only after the 0.15 second gate
 * started by isTiming has run out. YesClicked settles both beer purchases and leaving; leaving
 * fades out and loads the atrium scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.EventSystems;
using DrabeLia.UI;
using DrabeLia.Core;
using DrabeLia.Subtitles;
using DrabeLia.Input;
using DrabeLia.Achievements;
using DrabeLia.Localization;
using Resources2DDL;

public class DialogueManager_Bar : MonoBehaviour
{
    public EventSystem eventSystem;

    public LocationManager LOCATION_MANAGER;

    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    public StaffManager STAFF_MANAGER;
    public JobManager JOB_MANAGER;
    public TedManager TED_MANAGER;
    public SPDisplay SP_DISPLAY;
    public LeaveRoom LEAVE_ROOM;

    public LocalizedText DialogueLoc;
    public LocalizedText DialogueChar2Loc;

    public TextAsset textFile_ReverieBar;
    public string[] textLinesLoc;
    
    public string[] BranchingResponses = new string[3];

    public GameObject DialogueCanvas;
    public GameObject DialogueBoxes;
    public GameObject BlackOverlay;
    public GameObject TheoInactiveOverlay;
    public GameObject TeddyInactiveOverlay;
    public GameObject TedDialogue;
    public GameObject BarkeepDialogue;
    public Transform NextTransform;
    public Transform NextTransform2;
    public GameObject NextArrow1;
    public GameObject NextArrow2;
    public GameObject YesNoButtons;

    public GameObject TessBarOptions;

    public GameObject SceneTransition;
    public GameObject LeaveDisplay;
    
    public GameObject DennisAndRoger;
    public GameObject Cat;
    public Button NoticeButton;
    public GameObject DrinkButtonObj;
    public GameObject YesButton;
    public GameObject PoolTable;

    /// <summary>
    /// SkipToNextText copies StoreTextLine, the index to show next, into currentLine. Update uses
    /// currentLine for its speaker, option and trigger checks.
    /// </summary>
    public int currentLine;
    private int StoreTextLine;
    public int endAtLine;
    private int randomGossipNumber;
    private bool gossip;

    private int beersDrunk;
    private bool beerOrdered;
    private bool drinkTrigger;

    private bool yesNo;

    /// <summary>
    /// timer drives the click phases. Below 20 a line is still typing, so a press completes it.
    /// startTimer sets it to 20, and Update pins it at 21 once the full line is shown. At 20.1 or
    /// more a press advances to the next line.
    /// </summary>
    private float timer;
    private float LoadingTimer;
    
    /// <summary>
    /// Line8Trigger and Line21Trigger let each story trigger in Update run once. _Once stops the
    /// scene load from repeating while the exit fade keeps running.
    /// </summary>
    private bool Line21Trigger = true;
    private bool Line8Trigger = true;
    private bool _Once = true;

    //audio
    public AudioClip[] sounds;
    private AudioSource typing;
    private AudioSource typing2;
    private AudioSource typing3;
    public GameObject Typing2;
    public GameObject Typing3;

    public Button exitButton;
    public Button InteractBarkeep;
    public Button DrinkButton;
    public Button GossipButton;
    public Button LeaveButton;

    public bool playerInputRequired;
    public bool TriggerIntelAni;
    public bool TheoInactive;
    public bool RobotTalking;
    public bool AllowTalkingAnimation;
    public bool TheoTalking;
    public static bool LeaveRoom;

    private bool BarOptionsOnScreen;
    private bool allowClicking = true;
    private bool WaitingForAnswer;
    private bool AllowDialogueDropOff;
    private bool ConvoInProgress;
    private bool arrowTrigger;
    private bool preventOptions;
    private bool Line19Trigger;
    private bool buttonTimingTrigger;
    private string _LineID = "Dialogue_Bar"; //unique dialogue system id for lines in this scene
    private Animator BarkeepDialogueAni;
    private Animator SceneFadeAni;
    private Animator LeaveDisplayAni;
    private Animator DialogueBoxAni;
    private Animator BarOptionsAni;

    private float TimerForClear;

    /// <summary>
    /// isTiming counts TimerForClear up to 0.15 seconds. It then sets ClearTimer, which Clear
    /// requires, and turns clicking back on.
    /// </summary>
    private bool isTiming;
    private bool ClearTimer;

    private bool isExitTiming;
    private float exitTimer;
    private bool Exit;

    /// <summary>
    /// isButtonTiming runs buttonTimer, which Update uses to hide, show and focus the bar option
    /// buttons at fixed points in time.
    /// </summary>
    private bool isButtonTiming;
    private float buttonTimer;

    /// <summary>
    /// isWaitTiming waits 0.4 seconds after an option line finishes, then shows the bar options.
    /// </summary>
    private bool isWaitTiming;
    private float waitTimer;
    private int random;

    private int currentlyDisplayingText;
    private int currentlyDisplayingBranchText;
    private DrabeLia.UI.ButtonControl _DrinkButton;
    private DrabeLia.UI.ButtonControl _DefaultYes;
    
    // Use this for initialization
    public void Start ()
    {
        

        //LocationManager Script
        GameObject LMObject = GameObject.Find("LocationManager");
        // Each manager is found by the name of its GameObject in the scene. If that object is
        // missing, Find returns null and the GetComponent call throws.
        LOCATION_MANAGER = LMObject.GetComponent<LocationManager>();

        

        //CharacterDialogueManager Script
        GameObject CharDiagMObject = GameObject.Find("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = CharDiagMObject.GetComponent<CharacterDialogueManager>();

        //StaffManager Script
        GameObject StaffMObject = GameObject.Find("StaffManager");
        STAFF_MANAGER = StaffMObject.GetComponent<StaffManager>();

        //Jobmanager Script
        GameObject JobMObject = GameObject.Find("JobList");
        JOB_MANAGER = JobMObject.GetComponent<JobManager>();

        //SPDisplay Script
        GameObject SPDisplayObject = GameObject.Find("SCORE DISPLAY");
        SP_DISPLAY = SPDisplayObject.GetComponent<SPDisplay>();

        //TedManager Script
        GameObject TedObj = GameObject.Find("TED_Spine ");
        TED_MANAGER = TedObj.GetComponent<TedManager>();

        GameObject LeaveObj = GameObject.Find("LEAVE DISPLAY");
        LEAVE_ROOM = LeaveObj.GetComponent<LeaveRoom>();

        DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();

        //beer stuff
        BarOptionsOnScreen = false;
        beersDrunk = 0;
        buttonTimer = 0.0f;
        WaitingForAnswer = false;

        //Start dialogue sequence
        if (CharacterDialogueManager.BarkeepIntro == false)
        {
            BarkeepIntro();
            InteractBarkeep.interactable = false;
        }
        else if (JobManager.t011_BlowOffSteamUpdated2_trigger && JobManager.t011_BlowOffSteamUpdated2 == false)
        {
            BlowingOffSteam();
        }
        else
        {
            BarkeepGenericHello();
        }

        if (RennovationManager.PoolTableBought == true)
        {
            PoolTable.SetActive(true);
        }

        // The integer Random.Range excludes its upper bound, so this gives 1, 2 or 3. The cat
        // appears on 1 or 2, two chances in three.
        random = Random.Range(1, 4);

        if (RennovationManager.CatBought == true)
        {
            if (random == 1 || random == 2)
            {
                Cat.SetActive(true);
            }
        }

        // A fresh roll decides on Dennis and Roger. They appear only on a 2 (one chance in three),
        // only after the bar repair, with both hired and timeCounter at 20 or more.
        random = Random.Range(1, 4);

        if (JobManager.RepairReverieBarComplete == true)
        {
            if (StaffManager.Roger_Hired == true && StaffManager.Dennis_Hired == true)
            {
                if (random == 2 && TimeManager.timeCounter >= 20)
                {
                    DennisAndRoger.SetActive(true);
                }
            }
        }
    }

    private void Awake()
    {
        // The array has 100 slots, but only indices 0 to 91 are filled, so the higher slots stay
        // null. Awake runs before Start, so the lines are loaded before Start begins a
        // conversation.
        textLinesLoc = new string[100];

        // OnDestroy removes this handler, so a language change never calls into a destroyed
        // manager.
        LocalizationSystem.OnLanguageChanged += RefreshLanguage;

        _DefaultYes = YesButton.GetComponent<DrabeLia.UI.ButtonControl>();
        _DrinkButton = DrinkButtonObj.GetComponent<DrabeLia.UI.ButtonControl>();

        typing = GetComponent<AudioSource>();
        typing.volume = 0.05f;

        typing2 = Typing2.GetComponent<AudioSource>();
        typing3 = Typing3.GetComponent<AudioSource>();

        timer = 0.0f;
        LoadingTimer = 0.0f;
        StoreTextLine = 0;
        AllowDialogueDropOff = false;

        BarkeepDialogueAni = BarkeepDialogue.GetComponent<Animator>();
        SceneFadeAni = SceneTransition.GetComponent<Animator>();
        LeaveDisplayAni = LeaveDisplay.GetComponent<Animator>();
        BarOptionsAni = TessBarOptions.GetComponent<Animator>();

        // The keys are _LineID plus the index, from Dialogue_Bar0 to Dialogue_Bar91.
        for (var i = 0; i < 92; i++)
        {
            textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
        }
    }

    private void OnDestroy()
    {
        LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
    }

    private void Update()
    {
        timer += Time.deltaTime;
        LoadingTimer += Time.deltaTime;

        if (isButtonTiming == true)
        {
            buttonTimer += Time.deltaTime;

            // After Clear restarts buttonTimer at 0, the options still flagged as on screen are
            // marked off at 0.3 seconds, as long as no question is pending and exit is usable. The
            // 4 second branch can then hide them.
            if (buttonTimer >= 0.3f && WaitingForAnswer == false && exitButton.interactable == true && BarOptionsOnScreen == true)
            {
                BarOptionsOnScreen = false;
                buttonTimer = 0.0f;
                isButtonTiming = false;
            }

            // At 4 seconds, the first branch hides the options and sets buttonTimingTrigger, which
            // skips the second branch. The second branch shows the options. Example: after a beer,
            // beerOrdered is true, so the first branch fails and the options reappear, with
            // beerOrdered reset.
            if (buttonTimer >= 4.00f)
            {
                

                if (BarOptionsOnScreen == false && buttonTimingTrigger == false && beerOrdered == false)
                {
                    TessBarOptions.SetActive(false);
                    buttonTimingTrigger = true;
                    buttonTimer = 0.0f;
                    isButtonTiming = false;
                }

                if (buttonTimingTrigger == false)
                {
                    TessBarOptions.SetActive(true);
                    BarOptionsOnScreen = true;
                    beerOrdered = false;
                }


            }

            // A tenth of a second later, the drink button gets focus for keyboard or controller
            // input, and the timer stops.
            if (buttonTimer >= 4.1f)
            {
                if (BarOptionsOnScreen == true)
                {
                    _DrinkButton.Select();
                }

                buttonTimer = 0.0f;
                isButtonTiming = false;
            }


        }

        if (isWaitTiming == true)
        {
            waitTimer += Time.deltaTime;

            // Setting preventOptions here stops the finished-line check below from scheduling the
            // options again for the same line.
            if (waitTimer >= 0.4f)
            {
                TessBarOptions.SetActive(true);
                _DrinkButton.Select();
                BarOptionsOnScreen = true;
                preventOptions = true;
                waitTimer = 0.0f;
                isWaitTiming = false;
            }


        }

        // AnimateText writes the same substring to both boxes, so this holds on its final step or
        // right after SkipToEnd.
        if (DialogueLoc.text == textLinesLoc[currentLine] || DialogueChar2Loc.text == textLinesLoc[currentLine])
        {
            // With no question pending and no conversation running, clicking is turned off so a
            // stray press advances nothing.
            if(WaitingForAnswer == false && ConvoInProgress == false)
            {
               AllowTalkingAnimation = false;
               allowClicking = false;
                timer = 21.00f;
            }

            if (WaitingForAnswer == false)
            {
                // arrowTrigger spawns one arrow per line. It is reset when a press moves to the
                // next line.
                if(TheoTalking == true && arrowTrigger == false)
                {
                    GameObject arrow = Instantiate(NextArrow1) as GameObject;
                    arrow.transform.parent = NextTransform.transform;
                    arrow.transform.localPosition = NextTransform.position;
                    arrowTrigger = true;
                }

                if (RobotTalking == true && arrowTrigger == false)
                {
                    GameObject arrow = Instantiate(NextArrow2) as GameObject;
                    arrow.transform.parent = NextTransform2.transform;
                    arrow.transform.localPosition = NextTransform2.position;
                    arrowTrigger = true;
                }

                ArrowSpinAnimation.ArrowOnScreen = true;
                AllowTalkingAnimation = false;
                timer = 21.00f;
            }

            if (WaitingForAnswer == true )
            {
                AllowTalkingAnimation = false;
                timer = 21.00f;
            }

            // CanAffordBeer and LeaveBar set yesNo. The buttons appear only once the question has
            // finished typing, and resetting the flag makes Select run once.
            if (yesNo == true)
            {
               YesNoButtons.SetActive(true);
                allowClicking = false;

                _DefaultYes.Select();

                yesNo = false;
            }
            // YesClicked resets drinkTrigger on each purchase, so Ted's drink animation plays once
            // per purchase line.
            if (currentLine == 27 && drinkTrigger == false)
            {
                TED_MANAGER.Drink_Beer();

                drinkTrigger = true;
            }


            // These are the lines that close a branch: 27 and 28 end a beer order, and the others
            // end a gossip thread. For example, gossip starting at 30 closes at 36. SkipToNextText
            // clears preventOptions, so this runs once per line.
            if ((currentLine == 27 || currentLine == 28 || currentLine == 36 || currentLine == 44 || currentLine == 52 || currentLine == 60 || currentLine == 68 || currentLine == 76 || currentLine == 86 || currentLine == 91) & preventOptions == false)
            {
                timer = 21.00f;
                WaitingForAnswer = false;
                allowClicking = false;

                if (BarOptionsOnScreen == false && beerOrdered == false)
                {
                    isWaitTiming = true;
                    buttonTimingTrigger = false;
                }
                
                preventOptions = true;
            }

            if (currentLine == 1 && BarOptionsOnScreen == false && preventOptions == false)
            {
                timer = 21.00f;
                WaitingForAnswer = true;
                allowClicking = false;

                isWaitTiming = true;
            }
        }

        if (isExitTiming == true)
        {
            exitTimer += Time.deltaTime;

            // The music volume drops 0.3 per second, so about 0.3 in total over the one-second
            // wait before the scene load.
            GameObject.Find("Music").GetComponent<AudioSource>().volume -= 0.3f * Time.deltaTime;

            if (exitTimer >= 1.0f && _Once == true)
            {
                // The location flags mark an arrival in the lower atrium from the right before the
                // atrium scene loads.
                LOCATION_MANAGER.InHR = false;
                LOCATION_MANAGER.InBar = false;
                LOCATION_MANAGER.InLowerAtriumFromRight = true;
                LeaveRoom = false;
                _Once = false;
                MonoSingleton<HS_SceneManager>.Instance.LoadScene("6_Atrium");
                isExitTiming = false;
            }
        }

        if (isTiming == true)
        {
            TimerForClear += Time.deltaTime;

            if (TimerForClear >= 0.15f)
            {
                TimerForClear = 0.0f;
                isTiming = false;
                ClearTimer = true;
                allowClicking = true;
            }


        }
        // All input below is ignored while the HUD menu or the task screen is open.
        if (!WI_HUD.Instance.MenuActive && !TaskDisplayManager.taskScreenActive)
        {

            // The same press is tested three times, in order, within one frame. SkipToEnd sets
            // timer to 20, which is below the 20.1 needed to advance, so one press finishes a
            // typing line without also skipping it.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed)
            {
                if (timer < 20.00f && allowClicking == true)
                {
                    SkipToEnd();
                }
            }

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed)
            {
                // A press on a finished line closes the dialogue only after a story trigger has
                // enabled AllowDialogueDropOff.
                if (AllowDialogueDropOff == true && timer >= 21.00f && WaitingForAnswer == false)
                {
                    Clear();
                }
            }

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed)
            {
                // A press on a finished line moves StoreTextLine forward by one and restarts
                // typing from timer 0.
                if (timer >= 20.1f && playerInputRequired == false && allowClicking == true)
                {
                    StoreTextLine = StoreTextLine + 1;

                    timer = 0.00f;

                    currentlyDisplayingText = currentlyDisplayingText + 1;

                    SkipToNextText();


                    arrowTrigger = false;
                }
            }

            // Restore opens the barkeep conversation only when no question is pending and the exit
            // button is usable, which is the idle state that Clear leaves behind.
            if (HS_InputSystem.Restore.WasPressed)
            {
                if (WaitingForAnswer == false && exitButton.interactable == true)
                {
                    LeaveDisplayAni.SetTrigger("PopOff");
                    ClickBarkeep();
                }
            }

            if (HS_InputSystem.Cancel.WasPressed)
            {
                // Cancel closes the options while the hello is waiting for a choice.
                if (WaitingForAnswer == true && BarOptionsOnScreen == true)
                {
                    Clear();
                }
            }

            if (HS_InputSystem.Cancel.WasPressed)
            {
                // Cancel asks whether to leave when the scene is idle and no task-complete screen
                // is showing. When the cursor is hidden, the leave display is also told directly.
                if (exitButton.interactable == true && Exit == false)
                {
                    if(TaskManager.TaskCompleteScreenActive == false)
                    {
                        LeaveBar();

                        if(OptionManager.CursorVisible == false)
                        {
                            LEAVE_ROOM.LeaveButtonPressed();
                        }
                    }
                }
            }
        }

        // These line indices are spoken by Ted. Every other line shown during a conversation goes
        // to the barkeep's box.
        if (currentLine == 5 || currentLine == 7 || currentLine == 9 || currentLine == 11 || currentLine == 13 || 
            currentLine == 31 || currentLine == 35 || currentLine == 39 || currentLine == 41 || currentLine == 43 || 
            currentLine == 46 || currentLine == 48 || currentLine == 50 || currentLine == 55 || currentLine == 57 || 
            currentLine == 59 || currentLine == 63 || currentLine == 65 || currentLine == 67 || currentLine == 71 || 
            currentLine == 75 || currentLine == 79 || currentLine == 81 || currentLine == 83 || currentLine == 85 || 
            currentLine == 90)
        {
            BarkeepDialogue.SetActive(false);
            TedDialogue.SetActive(true);

            RobotTalking = false;
            TheoTalking = true;

        }
        else if(ConvoInProgress == true)
        {
            RobotTalking = true;
            TheoTalking = false;

            TheoInactive = true;

            BarkeepDialogue.SetActive(true);
            TedDialogue.SetActive(false);
        }

        //Triggers

        if (StoreTextLine == 8 && Line8Trigger == true)
        {
            isTiming = true;
            ConvoInProgress = false;
            AllowDialogueDropOff = true;
            allowClicking = false;


            WaitingForAnswer = false;
            Line8Trigger = false;

            StaffManager.StaffData NewStaffData = new StaffManager.StaffData();
            NewStaffData.Name = "Staff_Name14";
            NewStaffData.Number = 5;
            NewStaffData.Task = "Staff_Job_Busy";
            NewStaffData.CP = 0.2f;
            StaffManager.Staff.Add(NewStaffData);
            StaffManager.MaxNumberOfStaff++;
        }

        if (StoreTextLine == 21 && Line21Trigger == true)
        {
            isTiming = true;
            ConvoInProgress = false;
            allowClicking = false;

            AllowDialogueDropOff = true;
            WaitingForAnswer = false;

            Line21Trigger = false;
        }
    }

    public void SkipToEnd()
    {
        // Stopping the typing coroutine before writing the whole line keeps it from overwriting
        // the box with a partial string. The timer of 20 lets Update pin 21, after which the next
        // press advances.
        StopAllCoroutines();

        AllowTalkingAnimation = false;

        DialogueLoc.text = textLinesLoc[currentLine];
        DialogueChar2Loc.text = textLinesLoc[currentLine];

        startTimer();
    }

    public void SkipToNextText()
    {
        // Stopping the previous coroutine keeps two typing loops from writing to the boxes at
        // once.
        StopAllCoroutines();

        currentLine = StoreTextLine;

        currentlyDisplayingText = 0;

        if (currentlyDisplayingText > textLinesLoc.Length)
        {
            currentlyDisplayingText = 0;
        }


        StartCoroutine(AnimateText());

        // Clearing preventOptions lets the option check in Update run again for the new line.
        preventOptions = false;
    }

    private IEnumerator AnimateText()
    {
        // The bound is Length + 1 so the last step shows the whole line. A line of two letters
        // shows an empty string, then one letter, then both, 0.05 seconds apart.
        for (int i = 0; i < (textLinesLoc[StoreTextLine].Length + 1); i++)
        {
            DialogueLoc.text = textLinesLoc[StoreTextLine].Substring(0, i);
            DialogueChar2Loc.text = textLinesLoc[StoreTextLine].Substring(0,i);
            
            // The range 0 to 3 gives 0, 1 or 2, which picks one of the three typing sounds for
            // each letter.
            int randomTyping = UnityEngine.Random.Range(0, 3);
            if (randomTyping == 0)
            {
                typing.Play();
            }
            if (randomTyping == 1)
            {
                typing2.Play();
            }
            if (randomTyping == 2)
            {
                typing3.Play();
            }
            
            yield return new WaitForSeconds(0.05f);

            AllowTalkingAnimation = true;
        }
    }

    public void RefreshLanguage(string languageId)
    {
        // After a reload, SkipToEnd shows the current line whole in the new language instead of
        // leaving a half-typed line in the old one.
        textLinesLoc = new string[100];
        for (var i = 0; i < 92; i++)
        {
            textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
        }

        SkipToEnd();
    }

    public void startTimer()
    {
        timer = 20.0f;
    }

    //Start Dialogue Sequences
    public void BarkeepIntro()
    {
        StoreTextLine = 5;
        DoForAllDialogue();
    }

    public void BarkeepGenericHello()
    {
        StoreTextLine = 1;
        DoForAllDialogue();
    }

    public void BlowingOffSteam()
    {
        StoreTextLine = 79;
        DoForAllDialogue();
    }

    /// <summary>
    /// Example: at timeCounter 7 with GM 150 and no beer yet, the line is 24. A later order uses 23
    /// instead. With GM below 100, any order shows 22 and asks no question.
    /// </summary>
    public void OrderBeer()
    {
        if (TimeManager.timeCounter == 7 || TimeManager.timeCounter == 8)
        {
            if (StatManager.GM >= 100)
            {
                StoreTextLine = 24;

                if (beersDrunk >= 1)
                {
                    StoreTextLine = 23;
                }

                CanAffordBeer();
            }
            else
            {
                StoreTextLine = 22;

                CantAffordBeer();
            }
        }
        else
        {
            if (StatManager.GM >= 100)
            {
                StoreTextLine = 25;

                if (beersDrunk >= 1)
                {
                    StoreTextLine = 23;
                }

                CanAffordBeer();
            }
            else
            {
                StoreTextLine = 22;

                CantAffordBeer();
            }
        }
    }

    private void CanAffordBeer()
    {
        DoForAllDialogue();

        // yesNo makes Update show the Yes/No buttons once the offer line has finished typing.
        // beerOrdered sends Yes to the purchase branch of YesClicked.
        yesNo = true;
        allowClicking = false;

        TessBarOptions.SetActive(false);
        BarOptionsOnScreen = false;

        beerOrdered = true;
    }

    private void CantAffordBeer()
    {
        DoForAllDialogue();

        allowClicking = false;
        // Without a purchase, beerOrdered stays false, so YesClicked does nothing for a beer.
        beerOrdered = false;
    }

    public void BarkeepGossip()
    {
        // Options already on screen fade out. buttonTimer starts at 3.2 so the 4 second branch in
        // Update runs 0.8 seconds later.
        if (BarOptionsOnScreen == true)
        {
            BarOptionsAni.SetTrigger("FadeOut");
            BarOptionsOnScreen = false;
            buttonTimer = 3.2f;
            isButtonTiming = true;
        }
        AllowDialogueDropOff = false;

        randomGossipNumber = Random.Range(1, 7);

        allowClicking = false;
        gossip = true;
        StoreTextLine = 30;

        if (randomGossipNumber == 1)
        {
            StoreTextLine = 30;
        }

        if (randomGossipNumber == 2)
        {
            StoreTextLine = 38;
        }

        if (randomGossipNumber == 3)
        {
            StoreTextLine = 46;
        }

        if (randomGossipNumber == 4 && JobManager.t014_APresentForTeddyPhase2_started == false)
        {
            StoreTextLine = 54;
        }

        if (randomGossipNumber == 5 && JobManager.t006_PestControl_started == false)
        {
            StoreTextLine = 62;
        }

        if (randomGossipNumber == 6 && RennovationManager.PoolTableBought == false)
        {
            StoreTextLine = 70;
        }

        if (StatManager.TedDrunk == true)
        {
            StoreTextLine = 89;
        }

        DoForAllDialogue();
    }

    void DoForAllDialogue()
    {
        WaitingForAnswer = false;


        // During gossip the barkeep box is already up, so the Appear animation is skipped.
        if (gossip == false)
        {
            BarkeepDialogueAni.SetTrigger("Appear");
        }

        allowClicking = false;

        ConvoInProgress = true;

        TedDialogue.SetActive(true);
        timer = 0.00f;
        SkipToNextText();

        // Exit and barkeep buttons stay off until Clear turns them back on. The isTiming gate then
        // holds Clear for 0.15 seconds.
        exitButton.interactable = false;
        InteractBarkeep.interactable = false;

        ClearTimer = false;
        isTiming = true;
    }

    public void ClickBarkeep()
    {
        // Unlike DoForAllDialogue, this drops the box in and allows clicking at once.
        StoreTextLine = 1;
        AllowDialogueDropOff = false;

        DialogueBoxAni.SetTrigger("DropIn");

        timer = 0.00f;
        SkipToNextText();

        InteractBarkeep.interactable = false;
        YesNoButtons.SetActive(false);
        TedDialogue.SetActive(false);



        WaitingForAnswer = false;
        ConvoInProgress = true;
        allowClicking = true;
        ClearTimer = false;
        isTiming = true;

    }

    public void YesClicked()
    {
        // Confirming the leave prompt starts the fade and the exit timer in Update, which loads
        // the atrium scene after one second.
        if (Exit == true)
        {
            isExitTiming = true;
            WaitingForAnswer = false;
            SceneFadeAni.SetTrigger("FadeOut");

            exitTimer = 0.0f;

            LeaveRoom = true;
            Clear();
        }

        if (beerOrdered == true)
        {
            if(beersDrunk >= 3)
            {
                StoreTextLine = 28;
                YesNoButtons.SetActive(false);
                buttonTimer = 3.0f;
                isButtonTiming = true;
            }
            else
            {
                StoreTextLine = 27;
                StatManager.stress -= 10;
                StatManager.GM -= 100;
                beersDrunk += 1;
                drinkTrigger = false;
                YesNoButtons.SetActive(false);

                buttonTimer = 0.0f;
                isButtonTiming = true;
                buttonTimingTrigger = false;

                if(beersDrunk >= 3)
                {
                    StatManager.TedDrunk = true;
                }
            }


            SP_DISPLAY.UpdateScoreDisplay();
            DoForAllDialogue();
        }


    }

    public void Clear()
    {
        if (ClearTimer == true) //have to wait for the timer so it does not affect dialogue choice
        {
            // Clear resets the conversation state, turns the exit and barkeep buttons back on, and
            // restarts buttonTimer at 0 so Update's option timing runs again.
            DialogueBoxAni.SetTrigger("DropOff");

            StopAllCoroutines();

            AllowDialogueDropOff = false;
            ClearTimer = false;

            WaitingForAnswer = false;

            exitButton.interactable = true;
            TessBarOptions.SetActive(false);
            InteractBarkeep.interactable = true;
            LeaveDisplay.SetActive(true);

            LeaveDisplayAni.SetTrigger("PopIn");

            YesNoButtons.SetActive(false);

            Exit = false;
            beerOrdered = false;
            gossip = false;
            buttonTimer = 0.0f;
            isButtonTiming = true;
            preventOptions = true;

            // currentLine still holds the last line shown, so these checks see which conversation
            // has just closed.
            if (currentLine == 8) //flip boolean that convo has happened
            {
                ConvoInProgress = false;

                CharacterDialogueManager.BarkeepIntro = true;
                JobManager.RepairReverieBarComplete = true;
                RennovationManager.BarReady = true;
                InteractBarkeep.interactable = true;

            }

            if (currentLine == 21)
            {
                JobManager.t011_BlowingOffSteam_started = true;
                InteractBarkeep.interactable = true;
            }
        }
    }

    public void LeaveBar()
    {
        WaitingForAnswer = true;
        yesNo = true;
        Exit = true;
            
        exitButton.interactable = false;
        TessBarOptions.SetActive(false);

        DialogueBoxAni.SetTrigger("DropIn");
        StoreTextLine = 3;
        timer = 0.00f;
        SkipToNextText();

        ClearTimer = false;
        isTiming = true;
    }
}
