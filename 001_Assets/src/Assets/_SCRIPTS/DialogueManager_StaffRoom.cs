/*
 * Runs the staff room conversation. Localized lines are typed into two text boxes one character at
 * a time, and Update turns clicks, Submit and Cancel into skip, advance, clear and leave actions.
 * One float timer also marks the state: below 20 means a line is still typing, 20 means it was
 * skipped to the end, and 21 means it is complete and the next input may advance or clear.
 * dreamLine is the line to type next, and SkipToNextText copies it into currentLine before
 * starting AnimateText. Leaving goes through LeaveStaffRoom, which types the question line, and
 * then YesClicked, which fades out and lets Update's exit timer load the next scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DrabeLia.Achievements;
using DrabeLia.UI;
using InControl;
using DrabeLia.Localization;
using Resources2DDL;

public class DialogueManager_StaffRoom : MonoBehaviour
{

    //TEXT BOXES
    public LocalizedText DialogueLoc;
    public LocalizedText DialogueChar2Loc;
    public TextAsset textFile;
    /// <summary>
    /// Sized 60, but only entries 0 to 49 are loaded, so any line index passed to AnimateText or
    /// SkipToEnd must stay below 50.
    /// </summary>
    public string[] textLinesLoc;


    //OBJECTS THAT NEED TO BE DROPPED IN
    public GameObject TedDialogue;
    public GameObject TeddyDialogue;
    public GameObject DialogueBoxes;

    [Space]
    public GameObject BlackOverlay;
    public GameObject TeddyName;
    public GameObject NextArrow1;
    public Transform NextTransform;
    public GameObject SceneTransition;
    public GameObject CortexCat;
    public GameObject YesNoButtons;
    public GameObject YesButtonObject;
    private ButtonControl _DefaultYes;

    public Button exitButton;

    public GameObject LeaveDisplay;

    /// <summary>
    /// Set only by LeaveStaffRoom. YesClicked acts only while it is true, and Clear resets it.
    /// </summary>
    bool exit;

    /// <summary>
    /// False while the leave question is pending, so clicks cannot advance past it.
    /// </summary>
    bool AllowClicking;
    private string _LineID = "Dialogue_StaffRoom";
    /// <summary>
    /// Lets the scene load run once even though Update keeps counting during the fade.
    /// </summary>
    private bool _Once = true;

    //DIALOGUE TO DISPLAY
    public int currentLine;
    /// <summary>
    /// Index of the line AnimateText types; currentLine follows it only when SkipToNextText runs.
    /// </summary>
    int dreamLine;
    public int endAtLine;

    bool WaitingForAnswer;

    private int currentlyDisplayingText;
    /// <summary>
    /// Example: a click at timer 5 skips typing and startTimer sets 20. The next frame sees the
    /// full text and sets 21, so the following click advances.
    /// </summary>
    float timer;

    int random;

    //LETTER SOUNDS

    public AudioClip[] sounds;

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

    bool arrowTrigger;

    bool navButtonTrigger;

    public static bool LeaveRoom;

    public static bool AllowDialogueDropOff;

    public static bool DialogueOnScreen;

    private bool ExitIsTiming;

    private float exitTimer;

    private Animator SceneFadeAni;
    private Animator CortexBG_Ani;

    private Animator LeaveDisplayAni;

    private Animator DialogueBoxAni;

    bool PowerUpTrigger;
    bool PowerUpTrigger2;

    bool Line19Trigger;

    /// <summary>
    /// Lets Clear run once per shown dialogue. ProgressDialogue, LeaveStaffRoom and YesClicked
    /// reopen it.
    /// </summary>
    bool lockClear;

    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    public LocationManager LOCATION_MANAGER;
    public LeaveRoom LEAVE_ROOM;

    void Awake()
    {
        textLinesLoc = new string[60];
        LocalizationSystem.OnLanguageChanged += RefreshLanguage;
        _DefaultYes = YesButtonObject.GetComponent<ButtonControl>();

        AllowDialogueDropOff = false;

        typing = GetComponent<AudioSource>();

        typing.volume = 0.05f;

        typing2 = Typing2.GetComponent<AudioSource>();

        typing3 = Typing3.GetComponent<AudioSource>();

        timer = 1;

        exitTimer = 0;

        // Keys are the prefix followed by the index, from Dialogue_StaffRoom0 to
        // Dialogue_StaffRoom49.
        for (int i = 0; i < 50; i++)
        {
            textLinesLoc[i] = LocalizationSystem.Instance.GetText($"{_LineID}{i}");
        }

        StartCoroutine(AnimateText());
    }

    void OnDestroy()
    {
        // Unsubscribes so a destroyed manager is not called on later language changes.
        LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
    }

    public void Start()
    {
        // Looks up shared managers by object name; if an object is missing, the GetComponent call
        // throws.
        GameObject OBJ = GameObject.Find("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = OBJ.GetComponent<CharacterDialogueManager>();

        GameObject OBJ1 = GameObject.Find("LocationManager");
        LOCATION_MANAGER = OBJ1.GetComponent<LocationManager>();

        GameObject OBJ2 = GameObject.Find("LEAVE DISPLAY");
        LEAVE_ROOM = OBJ2.GetComponent<LeaveRoom>();

        SceneFadeAni = SceneTransition.GetComponent<Animator>();

        LeaveDisplayAni = LeaveDisplay.GetComponent<Animator>();
        DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();
        AllowClicking = true;

        OptionManager.textSpeed = 0.052f;
        AllowDialogueDropOff = false;
        currentLine = 0;
        DialogueOnScreen = true;
        WaitingForAnswer = false;

        // Range with int arguments excludes the upper bound, so random is 1, 2 or 3, and the cat
        // appears with a two-in-three chance when the conditions below hold.
        random = UnityEngine.Random.Range(1, 4);

        if (RennovationManager.CatBought && JobManager.t006_PestControl_complete)
        {
            if (random == 1 || random == 2)
                CortexCat.SetActive(true);
        }
    }

    void Update()
    {
        timer += Time.deltaTime;

        // Typing is finished when either box holds the whole current line, since both boxes are
        // filled with the same text.
        if (DialogueLoc.text == textLinesLoc[currentLine] || DialogueChar2Loc.text == textLinesLoc[currentLine])
        {
            // Spawns the next arrow once per line and sets timer to 21 so the following click
            // advances.
            if (playerInputRequired == false && arrowTrigger == false)
            {
                //WAITING FOR INPUT
                GameObject NextArrowTimingIndicator = Instantiate(NextArrow1) as GameObject;
                NextArrowTimingIndicator.transform.parent = NextTransform.transform;
                NextArrowTimingIndicator.transform.localPosition = NextTransform.position;
                arrowTrigger = true;
                AllowTalkingAnimation = false;
                timer = 21;
            }

            //DIALOGUE DROP OFF ANIMATION
            if (currentLine == 1 && AllowDialogueDropOff == false)
            {
                AllowDialogueDropOff = true;
                DialogueOnScreen = true;
                timer = 21;
            }

            if (currentLine == 22 && navButtonTrigger == false)
            {
                playerInputRequired = true;
                YesNoButtons.SetActive(true);
                navButtonTrigger = true;
       
                _DefaultYes.Select();

            }
        }

        // While the HUD menu or task screen is open, input is ignored and the exit countdown
        // pauses.
        if (!WI_HUD.Instance.MenuActive && !TaskDisplayManager.taskScreenActive)
        {
            //EXIT TIMER
            if (ExitIsTiming == true)
            {
                exitTimer += Time.deltaTime;
                // Music volume drops by 0.5 per second, so about half is gone when the scene loads
                // after one second.
                GameObject.Find("Music").GetComponent<AudioSource>().volume -= 0.5f * Time.deltaTime;
                if (exitTimer >= 1f && _Once)
                {
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InLeftHemisphereBottomFromStaffRoom = true;
                    ExitIsTiming = false;
                    LeaveRoom = false;
                    LocationManager.LastDoorLeft = 31;
                    _Once = false;
                    HS_SceneManager.Instance.LoadScene("6_LeftHemisphereBottom");
                }
            }

            //DIALOGUE POP OFF SKIP/NEXT
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed)
            {
                // Order matters: skipping sets timer to 20, which fails the 20.1 check below, so
                // one click cannot both finish and advance a line.
                if (timer < 20 && AllowDialogueDropOff == false)
                {
                    SkipToEnd();
                }
            }

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed)
            {
                if (timer >= 20.1f && playerInputRequired == false && AllowClicking == true && AllowDialogueDropOff == false)
                {
                    dreamLine = dreamLine + 1;
                    timer = 0;
                    SkipToNextText();
                    arrowTrigger = false;
                    GameObject.Find("Next").GetComponent<AudioSource>().Play();
                }
            }

            //DIALOGUE POP OFF CLEAR
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed)
            {
                if (AllowDialogueDropOff == true && DialogueOnScreen == true && timer >= 21 && WaitingForAnswer == false)
                {
                    Clear();
                    GameObject.Find("Next").GetComponent<AudioSource>().Play();
                }
            }

            // Each listed line shows Ted's box and hides Teddy's.
            if (currentLine == 1 || currentLine == 4 || currentLine == 6 || currentLine == 8 || currentLine == 13 || currentLine == 15 || currentLine == 17 || currentLine == 18 || currentLine == 20 || currentLine == 21
                || currentLine == 22 || currentLine == 25 || currentLine == 30 || currentLine == 31 || currentLine == 33 || currentLine == 34 || currentLine == 36)
            {
                TeddyDialogue.SetActive(false);
                TedDialogue.SetActive(true);
                TeddyTalking = false;
                TheoTalking = true;
            }

            // Cancel opens the leave question only when no dialogue is showing and no question or
            // task-complete screen is pending.
            if (HS_InputSystem.Cancel.WasPressed && DialogueOnScreen == false && WaitingForAnswer == false && exitButton.interactable == true && TaskManager.TaskCompleteScreenActive == false)
            {
                LeaveStaffRoom();
                if (OptionManager.CursorVisible == false)
                {
                    LEAVE_ROOM.LeaveButtonPressed();
                }
            }
        }
    }

    /// <summary>
    /// Stops the typing coroutine and writes the full line at once. startTimer then sets 20, and
    /// the completed-text check moves it to 21.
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

    public void SkipToNextText()
    {
        //UPDATE THE CURRENT LINE WITHOUT THE NEED OF THE PLAYER PRESSING ENTER
        currentLine = dreamLine;
        StopAllCoroutines();
        if (currentlyDisplayingText > textLinesLoc.Length) 
        {
            currentlyDisplayingText = 0;
        }
        StartCoroutine(AnimateText());
    }

    private IEnumerator AnimateText()
    {
        // Runs up to Length inclusive so the last step shows the whole string, which is what
        // Update's equality check waits for.
        for (int i = 0; i < (textLinesLoc[dreamLine].Length + 1); i++)
        {
            DialogueLoc.text = textLinesLoc[dreamLine].Substring(0, i);
            DialogueChar2Loc.text = textLinesLoc[dreamLine].Substring(0, i);
            // Range(0, 3) yields 0, 1 or 2, so exactly one of the three sources plays per
            // character.
            int random = UnityEngine.Random.Range(0, 3);
            if (random == 0)
            {
                typing.Play();
            }
            if (random == 1)
            {
                typing2.Play();
            }
            if (random == 2)
            {
                typing3.Play();
            }

            yield return new WaitForSeconds(SaveLoad.saveload.Options.textSpeed);
            AllowTalkingAnimation = true;
        }
    }

    /// <summary>
    /// Reloads the 50 lines in the new language and shows the current line fully, which stops any
    /// typing in the old language.
    /// </summary>
    public void RefreshLanguage(string languageId)
    {
        for (int i = 0; i < 50; i++)
        {
            textLinesLoc[i] = LocalizationSystem.Instance.GetText($"{_LineID}{i}");
        }

        SkipToEnd();
    }

    public void startTimer()
    {
        timer = 20;
    }

    public void ProgressDialogue()
    {
        DialogueBoxAni.SetTrigger("DropIn");

        AllowDialogueDropOff = false;
        DialogueOnScreen = true;
        AllowClicking = true;
        playerInputRequired = false;
        dreamLine = currentLine + 1;
        timer = 0;
        SkipToNextText();
        lockClear = false;
    }

    public void LeaveStaffRoom()
    {
        WaitingForAnswer = true;
        AllowClicking = false;
        exit = true;
        exitButton.interactable = false;
        DialogueBoxAni.SetTrigger("DropIn");
        dreamLine = 22;
        timer = 0;
        SkipToNextText();
        navButtonTrigger = false;
        lockClear = false;
    }

    /// <summary>
    /// Starts the fade and the one-second exit countdown, then reopens lockClear so Clear drops the
    /// box.
    /// </summary>
    public void YesClicked()
    {
        if (exit == true)
        {
            ExitIsTiming = true;
            SceneFadeAni.SetTrigger("FadeOut");
            exitTimer = 0;
            LeaveRoom = true;
            lockClear = false;
            Clear();
        }
    }

    /// <summary>
    /// Besides dropping the box, this re-enables the exit button and ends any pending question so
    /// Cancel works again.
    /// </summary>
    public void Clear()
    {
        if (lockClear == false)
        {
            DialogueBoxAni.SetTrigger("DropOff");
            DialogueOnScreen = false;


            lockClear = true;
            WaitingForAnswer = false;
            exitButton.interactable = true;


            exit = false;

            if (currentLine == 1)
            {
                LeaveDisplayAni.SetTrigger("PopIn");
                if (JobManager.RepairStaffRoomComplete == false)
                {
                    JobManager.RepairStaffRoomComplete = true;
                    RennovationManager.StaffRoomFixed = true;
                }
            }
        }
    }
}
