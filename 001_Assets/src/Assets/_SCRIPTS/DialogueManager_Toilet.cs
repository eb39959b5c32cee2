using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DrabeLia.UI;
using DrabeLia.Achievements;
using DrabeLia.Localization;
using Resources2DDL;

public class DialogueManager_Toilet : MonoBehaviour
{

    public LocationManager LOCATION_MANAGER;
    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    public RennovationManager RENNOVATION_MANAGER;
    public LeaveRoom LEAVE_ROOM;
    public string[] BranchingResponses = new string[2];

    //MAIN TEXT OBJECTS

    public LocalizedText DialogueLoc;
    public TextAsset Toilet_Text;
    /// <summary>
    /// Sized 25 with entries 0 to 22 loaded, so every line index used here must stay below 23.
    /// </summary>
    public string[] textLinesLoc;

    //overlays, arrow, pose
    public GameObject DialogueBoxes;
    public GameObject BlackOverlay;
    public GameObject TheoInactiveOverlay;
    public GameObject NextArrow1;
    public Transform NextTransform;
    public GameObject YesNoButtons;
    public GameObject YesButtonObject;
    private ButtonControl _DefaultYes;

    public GameObject LeaveDisplay;
    public Button exitButton;
    public Button InteractWithTedButton;

    public GameObject SceneTransition;
    public GameObject ToiletBG_dirty;
    public GameObject ToiletBG_fixed;
    public GameObject GraffitiButton;

    public GameObject ButtonGuide;

    private bool WaitingForAnswer;

    //LOGIC

    public int currentLine;
    public int endAtLine;

    /// <summary>
    /// Line that AnimateText types; entry methods set it before calling DoForAllDialogue.
    /// </summary>
    int ToiletRoomLine;

    float timer;
    /// <summary>
    /// Used with isTiming as a 0.2 second lockout after a dialogue starts, during which Clear will
    /// not drop the box.
    /// </summary>
    float TimerForClear;
    float exitTimer;

    bool ExitIsTiming;

    /// <summary>
    /// Delays allowExit by 0.5 seconds after the leave display appears or after a cancelled
    /// question.
    /// </summary>
    bool isWaitTiming;
    float waitTimer;

    bool arrowTrigger;

    bool navButtonTrigger;

    //LETTER SFX

    public AudioClip[] sounds;
    private AudioSource typing;

    private AudioSource typing2;
    private AudioSource typing3;

    public GameObject Typing2;
    public GameObject Typing3;

    public AudioClip typeClip1;
    public AudioClip typeClip2;
    public AudioClip typeClip3;

    //TEDDY/THEO BOOK END

    public bool playerInputRequired;

    public bool TriggerIntelAni;

    public bool TheoInactive;

    public bool AllowTalkingAnimation;

    /// <summary>
    /// Turned off when a branch-ending line finishes, so clicks can only clear the box.
    /// </summary>
    bool allowClicking;

    public bool TheoTalking;

    bool isTiming;
    /// <summary>
    /// Gate for Clear's drop-off branch. It is false for 0.2 s after each DoForAllDialogue and
    /// again after each Clear.
    /// </summary>
    bool ClearTimer;
    bool AllowDialogueDropOff;

    public bool TedHeadScratch;

    /// <summary>
    /// Keeps PopIn and PopOff triggers paired so the animator never gets two of the same in a row.
    /// </summary>
    bool LeaveDisplayOnScreen;

    bool buttonGuideOnScreen;

    bool allowExit;

    bool isButtonTiming;
    float buttonTimer;

    private Animator DialogueBoxAni;
    private Animator SceneFadeAni;
    private Animator LeaveDisplayAni;
    private Animator ButtonGuideAni;

    private int currentlyDisplayingText;

    private int currentlyDisplayingBranchText;
    private string _LineID = "Dialogue_Restroom";
    private bool _Once = true;

    void Awake()
    {
        textLinesLoc = new string[25];
        LocalizationSystem.OnLanguageChanged += RefreshLanguage;
        _DefaultYes = YesButtonObject.GetComponent<ButtonControl>();

        AllowDialogueDropOff = false;

        typing = GetComponent<AudioSource>();

        typing.volume = 0.08f;

        typing2 = Typing2.GetComponent<AudioSource>();

        typing3 = Typing3.GetComponent<AudioSource>();

        timer = 0;


        for (int i = 0; i < 23; i++)
        {
            textLinesLoc[i] = LocalizationSystem.Instance.GetText($"{_LineID}{i}");
        }

        exitButton.interactable = false;

        StartCoroutine(AnimateText());
    }

    void OnDestroy()
    {
        LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
    }

    public void Start()
    {
        isTiming = false;
        TheoTalking = true;

        //GET COMPONENTS AND REFERENCES
        GameObject OBJ = GameObject.Find("LocationManager");
        LOCATION_MANAGER = OBJ.GetComponent<LocationManager>();

        GameObject OBJ1 = GameObject.Find("Renovation Manager");
        RENNOVATION_MANAGER = OBJ1.GetComponent<RennovationManager>();

        GameObject OBJ2 = GameObject.Find("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = OBJ2.GetComponent<CharacterDialogueManager>();

        GameObject OBJ3 = GameObject.Find("LEAVE DISPLAY");
        LEAVE_ROOM = OBJ3.GetComponent<LeaveRoom>();

        DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();
        SceneFadeAni = SceneTransition.GetComponent<Animator>();

        LeaveDisplayAni = LeaveDisplay.GetComponent<Animator>();
        ButtonGuideAni = ButtonGuide.GetComponent<Animator>();
        // Clear is made to run its reset branch once before any dialogue drops in.
        ClearTimer = true;
        Clear();

        //SET DIALOGUE BEING DISPLAYED
        StartChapter0();
        LOCATION_MANAGER.InToiletRight = true;

        InteractWithTedButton.interactable = false;
        if (RennovationManager.RestroomsReady)
        {
            ToiletBG_dirty.SetActive(false);
            GraffitiButton.SetActive(false);
            ToiletBG_fixed.SetActive(true);
            if (RennovationManager.RestroomsFixed == false)
            {
                RepairedDialogue();
            }
        }

        if (RennovationManager.RestroomsFixed)
            GenericIntro();

        // The task screen stays locked until the player clears a dialogue by clicking.
        TaskManager.lockTaskScreen = true;

        LeaveDisplayOnScreen = false;
        ClearLeaveDisplay();
    }

    void Update()
    {
        if (isTiming == true)
        {
            TimerForClear += Time.deltaTime;

            // After 0.2 s, Clear is allowed to drop the box again.
            if (TimerForClear >= 0.2f)
            {
                TimerForClear = 0;
                isTiming = false;
                ClearTimer = true;
            }
        }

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

        if (isButtonTiming)
        {
            buttonTimer += Time.deltaTime;
            // The guide fades in only when the cursor is hidden, but the countdown ends either
            // way, so the guide is offered once.
            if (buttonTimer >= 2.2f && buttonGuideOnScreen == false)
            {
                if (OptionManager.CursorVisible == false)
                {
                    ButtonGuideAni.SetTrigger("FadeIn");
                    buttonGuideOnScreen = true;
                }

                isButtonTiming = false;
                buttonTimer = 0;
            }
        }

        //EXIT TIMER
        if (ExitIsTiming == true)
        {
            // Unlike the input handling below, this countdown runs even while a menu is open.
            // Music fades at 0.3 per second, and _Once limits the scene load to a single call.
            exitTimer += Time.deltaTime;
            GameObject.Find("Music").GetComponent<AudioSource>().volume -= 0.3f * Time.deltaTime;
            if (exitTimer >= 1f && _Once)
            {
                LOCATION_MANAGER.InToiletRight = false;
                LOCATION_MANAGER.InRightHemisphereTopFromToilet = true;
                _Once = false;
                HS_SceneManager.Instance.LoadScene("6_LeftHemisphereTop");
            }
        }

        timer += Time.deltaTime;

        // True once AnimateText has written the whole current line.
        if (DialogueLoc.text == textLinesLoc[currentLine])
        {
            if (currentLine == 13 || currentLine == 16 || currentLine == 19)
            {
                if (allowClicking == true)
                {
                    AllowDialogueDropOff = true;
                    timer = 0;
                    allowClicking = false;
                }
            }

            // Runs after the block above in the same frame, so its timer of 21 replaces the 0 just
            // set and lets the clear check pass on the next input.
            if (WaitingForAnswer == false && arrowTrigger == false)
            {
                GameObject NextArrowTimingIndicator = Instantiate(NextArrow1) as GameObject;
                NextArrowTimingIndicator.transform.parent = NextTransform.transform;
                NextArrowTimingIndicator.transform.localPosition = NextTransform.position;
                arrowTrigger = true;
                AllowTalkingAnimation = false;
                timer = 21;
            }

            //BRANCHING DIALOGUE RESPONSES
            if (WaitingForAnswer == true)
            {
                // While the question is open, the timer is pinned at 21 and advancing stays
                // blocked.
                playerInputRequired = true;
                AllowTalkingAnimation = false;
                timer = 21;
            }

            // Shows the yes/no buttons once per question; ExploreClicked resets navButtonTrigger.
            if (currentLine == 16 && navButtonTrigger == false)
            {
                WaitingForAnswer = true;
                playerInputRequired = true;
                YesNoButtons.SetActive(true);
                navButtonTrigger = true;
  
                _DefaultYes.Select();
            }

            // Cancel while the question is open acts like No and restarts the 0.5 s wait before
            // another leave request.
            if (HS_InputSystem.Cancel.WasPressed && WaitingForAnswer == true)
            {
                allowExit = false;
                isWaitTiming = true;
                allowClicking = false;
                Clear();
                YesNoButtons.SetActive(false);
            }
        }

        if (!WI_HUD.Instance.MenuActive && !TaskDisplayManager.taskScreenActive)
        {
            //DIALOGUE POP OFF SKIP/NEXT
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed)
            {
                // Skipping leaves timer below 20, which fails the 20.1 check below, so one click
                // cannot both finish and advance a line.
                if (timer < 20f && allowClicking == true)
                {
                    SkipToEnd();
                }
            }

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed)
            {
                if (timer >= 20.1f && playerInputRequired == false && AllowDialogueDropOff == false && allowClicking == true)
                {
                    ToiletRoomLine = ToiletRoomLine + 1;
                    timer = 0;
                    currentlyDisplayingText = currentlyDisplayingText + 1;
                    SkipToNextText();
                    GameObject.Find("Next").GetComponent<AudioSource>().Play();
                    arrowTrigger = false;
                }
            }

            //DIALOGUE POP OFF CLEAR
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed)
            {
                // AllowTalkingAnimation is false only after the completed-text check, so a
                // half-typed branch ending cannot be cleared.
                if (AllowDialogueDropOff == true && timer >= 21 && WaitingForAnswer == false && AllowTalkingAnimation == false)
                {
                    Clear();
                    // Set true so no new arrow spawns while the cleared line still matches the box
                    // text.
                    arrowTrigger = true;
                    TaskManager.lockTaskScreen = false;
                }
            }

            if (HS_InputSystem.Cancel.WasPressed && WaitingForAnswer == false && allowExit == true)
            {
                ExploreClicked();
                if (OptionManager.CursorVisible == false)
                {
                    LEAVE_ROOM.LeaveButtonPressed();
                }
            }

            if (HS_InputSystem.Restore.WasPressed && buttonGuideOnScreen == true)
            {
                ButtonGuideAni.SetTrigger("FadeOut");
                buttonGuideOnScreen = false;
                ClickGraffiti();
            }
        }


        if (currentLine == 1 && JobManager.RepairRestrooms == false)
        {
            JobManager.RepairRestrooms = true;
        }
        if (currentLine == 1 && AllowTalkingAnimation == false)
        {
            TedHeadScratch = true;
        }
        else
        {
            TedHeadScratch = false;
        }
    }

    /// <summary>
    /// Unlike the staff room version, this does not set timer. Update's completed-text check raises
    /// it to 21 on the next frame if no arrow has spawned yet for the line.
    /// </summary>
    public void SkipToEnd()
    {
        StopAllCoroutines();
        AllowTalkingAnimation = false;
        DialogueLoc.text = textLinesLoc[currentLine];
    }

    public void SkipToNextText()
    {
        StopAllCoroutines();

        //UPDATE THE CURRENT LINE WITHOUT THE NEED OF THE PLAYER PRESSING ENTER
        currentLine = ToiletRoomLine;

        if (currentlyDisplayingText > textLinesLoc.Length)
        {
            currentlyDisplayingText = 0;
        }

        if (currentlyDisplayingBranchText > BranchingResponses.Length)
        {
            currentlyDisplayingBranchText = 0;
        }

        StartCoroutine(AnimateText());
    }

    private IEnumerator AnimateText()
    {
        // Runs up to Length inclusive so the final step shows the full string that Update compares
        // against.
        for (int i = 0; i < (textLinesLoc[ToiletRoomLine].Length + 1); i++)
        {
            DialogueLoc.text = textLinesLoc[ToiletRoomLine].Substring(0, i);
            int random = UnityEngine.Random.Range(0, 3);
            if (random == 0)
            {
                typing.PlayOneShot(typeClip1);
            }
            if (random == 1)
            {
                typing2.PlayOneShot(typeClip2);
            }
            if (random == 2)
            {
                typing3.PlayOneShot(typeClip3);
            }

            // Set true for every character, including the last; Update's arrow block sets it false
            // once typing ends.
            AllowTalkingAnimation = true;
            // The delay is a fixed 0.05 s per character, so a 40-character line takes about 2 s.
            yield return new WaitForSeconds(0.05f);
        }
    }

    /// <summary>
    /// Reloads the 23 lines and shows the current line fully in the new language.
    /// </summary>
    public void RefreshLanguage(string languageId)
    {
        for (int i = 0; i < 23; i++)
        {
            textLinesLoc[i] = LocalizationSystem.Instance.GetText($"{_LineID}{i}");
        }

        SkipToEnd();
    }

    /// <summary>
    /// Shared start step for the entry methods: callers set ToiletRoomLine first, then ClearTimer
    /// goes false and the 0.2 s lockout starts.
    /// </summary>
    private void DoForAllDialogue()
    {
        DialogueBoxAni.SetTrigger("DropIn");
        timer = 0;
        SkipToNextText();
        allowClicking = true;
        ClearTimer = false;
        isTiming = true;
    }

    public void StartChapter0()
    {
        DialogueBoxes.SetActive(true);
        ToiletRoomLine = 0;
        WaitingForAnswer = false;
        AllowDialogueDropOff = false;
        allowExit = false;

        DoForAllDialogue();
    }

    public void RepairedDialogue()
    {
        DialogueBoxes.SetActive(true);
        ToiletRoomLine = 18;
        WaitingForAnswer = false;
        AllowDialogueDropOff = false;
        allowExit = false;

        DoForAllDialogue();
    }

    public void GenericIntro()
    {
        DialogueBoxes.SetActive(true);
        ToiletRoomLine = 9;
        WaitingForAnswer = false;
        AllowDialogueDropOff = false;
        allowExit = false;

        DoForAllDialogue();
    }

    /// <summary>
    /// Opens the leave question without the 0.2 s lockout. Setting ClearTimer true lets Cancel or
    /// No drop the box at once.
    /// </summary>
    public void ExploreClicked()
    {
        DialogueBoxAni.SetTrigger("DropIn");
        ToiletRoomLine = 16;
        WaitingForAnswer = true;
        playerInputRequired = true;
        allowClicking = true;
        ClearTimer = true;
        timer = 0;
        SkipToNextText();
        exitButton.interactable = false;
        navButtonTrigger = false;
    }

    /// <summary>
    /// Hides the leave display; Clear shows it again when this conversation ends, because
    /// currentLine will then be 1 or more.
    /// </summary>
    public void ClickGraffiti()
    {
        DialogueBoxes.SetActive(true);
        ToiletRoomLine = 1;
        YesNoButtons.SetActive(false);
        WaitingForAnswer = false;
        AllowDialogueDropOff = false;
        playerInputRequired = false;
        arrowTrigger = false;
        ClearLeaveDisplay();

        DoForAllDialogue();
    }

    public void Clear()
    {
        // The drop-off branch runs only when ClearTimer allows, but the effect branches below run
        // on every call.
        if (ClearTimer == true)
        {
            DialogueBoxAni.SetTrigger("DropOff");
            StopAllCoroutines();
            AllowDialogueDropOff = false;
            ClearTimer = false;
            WaitingForAnswer = false;
            playerInputRequired = false;
            exitButton.interactable = true;
            arrowTrigger = false;
        }

        // The first Clear on any line from 1 onward shows the leave display and starts the 0.5 s
        // wait for allowExit.
        if (currentLine >= 1 && LeaveDisplayOnScreen == false)
        {
            LeaveDisplayAni.SetTrigger("PopIn");
            exitButton.interactable = true;
            InteractWithTedButton.interactable = true;
            LeaveDisplayOnScreen = true;
            isWaitTiming = true;
        }

        if (currentLine == 19  && RennovationManager.RestroomsFixed == false)
        {
            RennovationManager.RestroomsFixed = true;
            JobManager.RepairRestroomsComplete = true;
        }

        if (currentLine == 13 && JobManager.t011_BlowingOffSteam_started == false)
        {
            JobManager.t011_BlowingOffSteam_started = true;
            isButtonTiming = true;
        }
    }

    public void ClearLeaveDisplay()
    {
        if (LeaveDisplayOnScreen == true)
        {
            LeaveDisplayAni.SetTrigger("PopOff");
            LeaveDisplayOnScreen = false;
        }
    }

    public void AddLeaveDisplay()
    {
        if (LeaveDisplayOnScreen == false)
        {
            LeaveDisplayAni.SetTrigger("PopIn");
            LeaveDisplayOnScreen = true;
        }
    }

    /// <summary>
    /// Acts only while the question is open: starts the fade and the one-second exit countdown,
    /// then clears the box.
    /// </summary>
    public void YesClicked()
    {
        if (WaitingForAnswer == true)
        {
            SceneFadeAni.SetTrigger("FadeOut");


            ExitIsTiming = true;
            exitTimer = 0;
            WaitingForAnswer = false;
            Clear();
        }
    }

    /// <summary>
    /// Resets WaitingForAnswer and playerInputRequired itself, so input is released even when
    /// Clear's gated branch does not run.
    /// </summary>
    public void NoClicked()
    {
        if (WaitingForAnswer == true)
        {
            Clear();
            WaitingForAnswer = false;
            playerInputRequired = false;
        }
    }

    public void startTimer()
    {
        // 20 sits between the skip check (below 20) and the advance check (20.1 or more), so the
        // next click does neither until Update raises the timer to 21.
        timer = 20;
    }
}
