/*
 * Runs one overworld conversation between Ted and either Teddy or one staff member. Another script
 * picks the speaker by setting one of the static talkTo flags before this object starts. Start
 * loads the localized lines into textLinesLoc and calls the matching TalkWith method, which picks
 * a starting index in OverworldTextLine and starts the letter-by-letter typing coroutine. Update
 * then drives the conversation from the shared timer: a press while typing shows the whole line, a
 * press on a finished line advances, and reaching an end index lets the next press call Clear.
 * Clear plays the exit animations, writes story and job progress into other classes' static
 * fields, and finally resets every talkTo flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DrabeLia.Core;
using DrabeLia.Localization;
using DrabeLia.UI;
using UnityEngine.SceneManagement;
using InControl;

public class DialogueManagerOverworld : MonoBehaviour {

	#region Variables
	//Text objects for display
	public LocalizedText RightCharacterDialogueText;
    /// <summary>
    /// Both dialogue texts always receive the same string. Update compares either one with the
    /// current line to tell when typing has finished.
    /// </summary>
    public LocalizedText LeftCharacterDialogueText;
    /// <summary>
    /// Clear destroys this object 0.6 s after it starts the exit animations.
    /// </summary>
    public GameObject ConvoPrefab;

    public List<string> LocalisedLines = new List<string>();

    /// <summary>
    /// Clear sets the "Disappear" trigger on the animators of both character objects.
    /// </summary>
    public GameObject RightCharacter;
	private Animator rightCharacterAni;
    public GameObject LeftCharacter;
    /// <summary>
    /// TalkWithTeddy shows TeddySpine and hides MaleStaffSpine; staff conversations do the reverse
    /// in DoForAll_ConvoStart.
    /// </summary>
    public GameObject TeddySpine;
    public GameObject MaleStaffSpine;
    private Animator leftCharacterAni;

	private int characterNumber = 0;

    //Bool to set when talking to Theo
    public static bool talkToTeddy = false;
    //Controls Theo's convo path;
    public static int TeddyConvoProgress = 0;

    //Bools to set when talking to other staff types
    public static bool talkToRoger = false;
    public static bool talkToFrank = false;
    public static bool talkToDennis = false;
    public static bool talkToRosie = false;
    public static bool talkToCharlie = false;

    /// <summary>
    /// The first five staff flags share the long per-character script (84 or 85 lines); these five
    /// share the 16-line script. Update's speaker and end-index checks are split along the same two
    /// groups.
    /// </summary>
    public static bool talkToHugo = false;
    public static bool talkToHarriet = false;
    public static bool talkToDougie = false;
    public static bool talkToJess = false;
    public static bool talkToFelix = false;

    //Text file for Editor
    public TextAsset[] OverworldCharactertextFile;

	//Text file after localisation
	public string[] textLinesLoc;

    private string LeftCharacterName;

    private string RightCharacterName;

    //Dialogue canvas UI objects
	public GameObject DialogueCanvas;
	public GameObject BlackOverlay;
	public GameObject RightCharacterDialogueBox;
	/// <summary>
	/// Holds either the other character's name or "TED", depending on which way Ted faced when the
	/// conversation started.
	/// </summary>
	public Text LeftCharacterNameText;
	public Text RightCharacterNameText;
	public GameObject LeftCharacterDialogueBox;
	public Transform NextTransform;
    public Transform NextTransform2;
    /// <summary>
    /// Update spawns this arrow under NextTransform2 once for each fully shown line.
    /// </summary>
    public GameObject NextArrow1;
    public GameObject NextArrow2;
    /// <summary>
    /// Set once the arrow for the current line exists, and cleared when the player advances, so
    /// each line spawns exactly one arrow.
    /// </summary>
    private bool arrowTrigger = false;

    //Line tracking
    public int currentLine;
	/// <summary>
	/// Index of the line being typed. The TalkWith methods set the starting index, and each
	/// advancing press adds one. SkipToNextText copies it into currentLine, so the two hold the
	/// same value whenever Update and Clear read them.
	/// </summary>
	private int OverworldTextLine = 0;
	public int endAtLine;
    /// <summary>
    /// Set by Clear so that later presses cannot run the clear path again. Start resets it for a
    /// new conversation.
    /// </summary>
    private bool preventClear = false;

	/// <summary>
	/// Counts up from 0 while a line types. Values of 20 and above mean the line is complete:
	/// SkipToEnd sets exactly 20, and Update pins it to 21 while the full line is showing.
	/// </summary>
	private float timer;

    //Loading Timer
    private bool SceneEndTrigger = true;
    /// <summary>
    /// Must be true for a press to advance. Update clears it once the conversation reaches its end,
    /// and Clear clears it too, so the closing presses only clear.
    /// </summary>
    private bool allowClicking = true;
    private float LoadingTimer;

	//Type AudioClips
	public AudioClip typeClip1;
	public AudioClip typeClip2;
	public AudioClip typeClip3;
	/// <summary>
	/// The three typing sources let consecutive character sounds overlap. The first comes from this
	/// object and the others are found by name in Awake.
	/// </summary>
	private AudioSource typing;
	private AudioSource typing2;
	private AudioSource typing3;
	private AudioSource nextAud;


    public Button exitButton;

	private bool Line19Trigger;
    private bool Line21Trigger = true;

    //Convo
    public bool playerInputRequired = false;

    public bool TriggerIntelAni;

    public bool TheoInactive;
    /// <summary>
    /// Set true after each typed character and false once the whole line is showing or has been
    /// skipped.
    /// </summary>
    public bool AllowTalkingAnimation;
    public bool TheoTalking;
    /// <summary>
    /// True on lines spoken by the other character. It picks which of two screen positions the next
    /// arrow is spawned at.
    /// </summary>
    private bool StaffTalking = false;

    private bool WaitingForAnswer = false;
    /// <summary>
    /// Set once the conversation is no longer in progress and its last line is fully shown. A press
    /// calls Clear only while this is true.
    /// </summary>
    private bool AllowDialogueDropOff = false;
    /// <summary>
    /// True from Start until an end index is reached. While it is true, Update keeps assigning the
    /// dialogue box to whoever speaks the current line.
    /// </summary>
    private bool ConvoInProgress = false;
	private Animator OtherCharacterDialogueAni;
	private Animator RightCharacterDialogueBoxAni;
	private Animator LeaveDisplayAni;

    /// <summary>
    /// Together with isTiming and ClearTimer, this forms a 0.2 s countdown. Clear does nothing
    /// until the countdown has set ClearTimer.
    /// </summary>
    private float TimerForClear = 0f;
    /// <summary>
    /// A 0.4 s countdown started by Clear. When it ends, OverworldDialogue.talkTrigger is reset.
    /// </summary>
    private bool isTalkWaitTiming = false;
    private float talkWaitTimer = 0;

    private bool isTiming = false;
    private bool ClearTimer = false;

    private bool isExitTiming = false;
    private float exitTimer = 0f;
    private bool Exit = false;

    //Managers
    public LocationManager LOCATION_MANAGER;
    /// <summary>
    /// Start looks these up by scene object name. The dialogue logic below reads story state
    /// through static fields instead.
    /// </summary>
    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    public StaffManager STAFF_MANAGER;
    public JobManager JOB_MANAGER;

    private int currentlyDisplayingText;
    private int currentlyDisplayingBranchText;

    //Localisation IDs
    private string _LineID = "Dialogue_";
    private string _LineIDTeddy = "Dialogue_TeddyOverworld";
    /// <summary>
    /// Combined with _LineID and an index, for example "Dialogue_" + "Roger" + 12 gives
    /// "Dialogue_Roger12". RefreshLanguage reuses it to reload the same character.
    /// </summary>
    private string _CurrentStaff = "";
    /// <summary>
    /// The shared staff lines are keyed "Dialogue_Staff0" upward and stored from index 86 of
    /// textLinesLoc.
    /// </summary>
    private string _ExtraDialogue = "Dialogue_Staff";

	// Use this for initialization
	public void Start () {

        // 145 slots: indexes 0–85 hold per-character lines, and 86–144 hold the 59 shared staff
        // lines (86 + 59 = 145).
        textLinesLoc = new string[145];

        // These objects must exist in the scene by name when Start runs, because the Find results
        // are used without a check.
        GameObject _LOCATION_MANAGER = GameObject.Find("LocationManager");
        LOCATION_MANAGER = _LOCATION_MANAGER.GetComponent<LocationManager>();

        GameObject _CHAR_DIAG_MANAGER = GameObject.Find("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = _CHAR_DIAG_MANAGER.GetComponent<CharacterDialogueManager>();

        GameObject _STAFF_MANAGER = GameObject.Find("StaffManager");
        STAFF_MANAGER = _STAFF_MANAGER.GetComponent<StaffManager>();

        GameObject _JOB_MANAGER = GameObject.Find("JobList");
        JOB_MANAGER = _JOB_MANAGER.GetComponent<JobManager>();

        preventClear = false;

        // When Ted is not facing right, the other character gets the left box and
        // DoForAllFaceRight labels the right box TED; when he is facing right, the sides swap. The
        // flag blocks run independently, so if more than one flag is set, later blocks overwrite
        // the names, lines and start index set by earlier ones.
        if (talkToTeddy == true)
        {
            if (!TedWalking.FacingRight)
            {
                LeftCharacterNameText.text = "TEDDY";
                
                DoForAllFaceRight();

            }
            if (TedWalking.FacingRight)
            {
                DoForAllFaceLeft();
                RightCharacterNameText.text = "TEDDY";

            }
            _CurrentStaff = "Teddy";
            
            // Only Teddy's 43 lines (0–42) are loaded here. RefreshLanguage later fills all 145
            // slots with Teddy keys.
            for (int i = 0; i < 43; i++)
            {
                textLinesLoc[i] = MonoSingletonPrefab<LocalizationSystem>.Instance.GetText(_LineIDTeddy + i);
            }

            ConvoInProgress = true;
            TalkWithTeddy();
        }

        // Roger loads 85 per-character lines (0–84), while the other four staff in this group load
        // 84 (0–83). All of them also load the shared lines at 86–144.
        if (talkToRoger == true)
        {
            if (!TedWalking.FacingRight)
            {
                LeftCharacterNameText.text = "ROGER";

                DoForAllFaceRight();

            }
            if (TedWalking.FacingRight)

            {
                RightCharacterNameText.text = "ROGER";

                DoForAllFaceLeft();

            }
            
            _CurrentStaff = "Roger";
            SetupDialogue(85, _CurrentStaff, extra: true);
            ConvoInProgress = true;
            TalkWithRoger();
        }

        if (talkToFrank == true)
        {
            if (!TedWalking.FacingRight)
            {
                LeftCharacterNameText.text = "FRANK";

                DoForAllFaceRight();

            }
            if (TedWalking.FacingRight)

            {
                RightCharacterNameText.text = "FRANK";

                DoForAllFaceLeft();

            }
            _CurrentStaff = "Frank";
            SetupDialogue(84, _CurrentStaff,extra:true);
            ConvoInProgress = true;
            TalkWithFrank();
        }
        if (talkToDennis == true)
        {

            if (!TedWalking.FacingRight)
            {
                LeftCharacterNameText.text = "DENNIS";

                DoForAllFaceRight();

            }
            if (TedWalking.FacingRight)

            {
                DoForAllFaceLeft();
                RightCharacterNameText.text = "DENNIS";


            }
            _CurrentStaff = "Dennis";
            SetupDialogue(84, _CurrentStaff,extra:true);
            ConvoInProgress = true;
            TalkWithDennis();
        }
        if (talkToRosie == true)
        {
            if (!TedWalking.FacingRight)
            {
                LeftCharacterNameText.text = "ROSIE";

                DoForAllFaceRight();

            }
            if (TedWalking.FacingRight)

            {
                RightCharacterNameText.text = "ROSIE";

                DoForAllFaceLeft();

            }
            _CurrentStaff = "Rosie";
            SetupDialogue(84, _CurrentStaff,extra:true);
            ConvoInProgress = true;
            TalkWithRosie();
        }
        if (talkToCharlie == true)
        {
            if (!TedWalking.FacingRight)
            {
                LeftCharacterNameText.text = "CHARLIE";

                DoForAllFaceRight();


            }
            if (TedWalking.FacingRight)

            {
                RightCharacterNameText.text = "CHARLIE";

                DoForAllFaceLeft();

            }
            _CurrentStaff = "Charlie";
            SetupDialogue(84, _CurrentStaff,extra:true);
            ConvoInProgress = true;
            TalkWithCharlie();
        }

        if (talkToHugo == true)
        {
            if (!TedWalking.FacingRight)
            {
                LeftCharacterNameText.text = "HUGO";

                DoForAllFaceRight();

            }
            if (TedWalking.FacingRight)

            {
                RightCharacterNameText.text = "HUGO";

                DoForAllFaceLeft();

            }
            _CurrentStaff = "Hugo";
            SetupDialogue(16, _CurrentStaff,extra:true);
            ConvoInProgress = true;
            TalkWithHugo();
        }
        if (talkToHarriet == true)
        {
            if (!TedWalking.FacingRight)
            {
                LeftCharacterNameText.text = "HARRIET";

                DoForAllFaceRight();

            }
            if (TedWalking.FacingRight)
            {
                RightCharacterNameText.text = "HARRIET";

                DoForAllFaceLeft();

            }
            _CurrentStaff = "Harriet";
            SetupDialogue(16, _CurrentStaff,extra:true);
            ConvoInProgress = true;
            TalkWithHarriet();
        }

        if (talkToDougie == true)
        {
            if (!TedWalking.FacingRight)
            {
                LeftCharacterNameText.text = "DOUGIE";

                DoForAllFaceRight();

            }
            if (TedWalking.FacingRight)

            {
                RightCharacterNameText.text = "DOUGIE";

                DoForAllFaceLeft();

            }
            _CurrentStaff = "Dougie";
            SetupDialogue(16, _CurrentStaff,extra:true);
            ConvoInProgress = true;
            TalkWithDougie();
        }
        if (talkToJess == true)
        {
            if (!TedWalking.FacingRight)
            {
                LeftCharacterNameText.text = "JESS";

                DoForAllFaceRight();

            }
            if (TedWalking.FacingRight)

            {
                RightCharacterNameText.text = "JESS";

                DoForAllFaceLeft();

            }
            _CurrentStaff = "Jess";
            SetupDialogue(16, _CurrentStaff,extra:true);
            ConvoInProgress = true;
            TalkWithJess();
        }
        if (talkToFelix == true)
        {
            if (!TedWalking.FacingRight)
            {
                LeftCharacterNameText.text = "FELIX";

                DoForAllFaceRight();

            }
            if (TedWalking.FacingRight)

            {
                RightCharacterNameText.text = "FELIX";

                DoForAllFaceLeft();

            }
            _CurrentStaff = "Felix";
            SetupDialogue(16, _CurrentStaff,extra:true);
            ConvoInProgress = true;
            TalkWithFelix();
        }
    }

	/// <summary>
	/// Awake runs before Start, so the audio sources and animators fetched here are ready before
	/// Start's TalkWith call starts typing.
	/// </summary>
	private void Awake ()
	{
        // A language switch during a conversation calls RefreshLanguage, which reloads every line
        // and shows the current one in full.
        LocalizationSystem.OnLanguageChanged += RefreshLanguage;
		typing = GetComponent<AudioSource> ();
        typing.volume = .05f;
		// Typing2, Typing3 and Next must exist in the scene under these names.
		typing2 = GameObject.Find ("Typing2").GetComponent<AudioSource> ();
		typing3 = GameObject.Find ("Typing3").GetComponent<AudioSource> ();
		nextAud = GameObject.Find ("Next").GetComponent<AudioSource> ();
		
		timer = 0.0f;
		LoadingTimer = 0.0f;
		OverworldTextLine = 0;
		AllowDialogueDropOff = false;
		OtherCharacterDialogueAni = LeftCharacterDialogueBox.GetComponent<Animator> ();
		RightCharacterDialogueBoxAni = RightCharacterDialogueBox.GetComponent<Animator> ();
		rightCharacterAni = RightCharacter.GetComponent<Animator> ();
        leftCharacterAni = LeftCharacter.GetComponent<Animator>();

        // Every time this object wakes while SceneNumber is 9, the achievement unlock is
        // requested.
        if(StatManager.SceneNumber == 9)
        {
            HS_AchievementManager.Instance.UnlockAchievement(Achievement.ALL_CHARACTER_CONVERSATIONS);
        }
	}

    /// <summary>
    /// Fills textLinesLoc[0..length-1] from keys "Dialogue_" + id + index. With extra set, it also
    /// fills 86–144 from the shared keys. For example, SetupDialogue(16, "Hugo", true) loads
    /// "Dialogue_Hugo0" to "Dialogue_Hugo15" into 0–15 and "Dialogue_Staff0" to "Dialogue_Staff58"
    /// into 86–144. A length above 86 would be overwritten by the shared block, and one above 145
    /// would run past the array.
    /// </summary>
    public void SetupDialogue(int length,string id, bool extra = false)
    {
        for (int i = 0; i < length; i++)
        {
            textLinesLoc[i] = MonoSingletonPrefab<LocalizationSystem>.Instance.GetText(_LineID+id + i);
        }
        if(extra)
        {
            // 59 lines starting at 86 end exactly at index 144, the last slot of the 145-entry
            // array.
            int StartOnLine = 86;
            for(int p = 0; p < 59; p++)
            {
                textLinesLoc[StartOnLine + p] = MonoSingletonPrefab<LocalizationSystem>.Instance.GetText(_ExtraDialogue + p);
            }
        }
    }

    /// <summary>
    /// Ted is on the right. The right box is labelled TED and gets Ted's name and box colors, and
    /// the left side gets the other speaker's colors. DoForAllFaceLeft is the mirror of this.
    /// </summary>
    void DoForAllFaceRight()
    {
        RightCharacterNameText.text = "TED";
        RightCharacterNameText.color = new Color(0.71666664f, 226f / 255f, 244f / 255f, 1);
        RightCharacterDialogueBox.GetComponent<RawImage>().color = new Color32(56, 162, 198, 255);

        LeftCharacterNameText.color = new Color(1.0625f, 154f / 255f, 243f / 255f, 1);
        LeftCharacterDialogueBox.GetComponent<RawImage>().color = new Color32(221, 197, 205, 255);

    }

    void DoForAllFaceLeft()
    {
        LeftCharacterNameText.text = "TED";
        LeftCharacterNameText.color = new Color(0.71666664f, 226f / 255f, 244f / 255f, 1);
        LeftCharacterDialogueBox.GetComponent<RawImage>().color = new Color32(56, 162, 198, 255);

        RightCharacterNameText.color = new Color(1.0625f, 154f / 255f, 243f / 255f, 1);
        RightCharacterDialogueBox.GetComponent<RawImage>().color = new Color32(221, 197, 205, 255);
    }

    #endregion Variables

    // Update is called once per frame
    #region Update

	void Update ()
	{
		// Trace of one line: typing starts at timer 0. A press while the timer is under 20 calls
		// SkipToEnd, which sets it to 20. On the next frame the text matches and the timer is
		// pinned to 21. The next press passes the 20.1 test and advances, resetting the timer to
		// 0.
		timer = timer + Time.deltaTime;
		LoadingTimer = LoadingTimer + Time.deltaTime;

        // Runs every frame for as long as the complete current line is showing, not just once.
        if (RightCharacterDialogueText.text == textLinesLoc[currentLine] || LeftCharacterDialogueText.text == textLinesLoc[currentLine])
		{
            

            // The arrow position depends on who is speaking. arrowTrigger limits it to one spawn
            // per line.
            if (StaffTalking == false && arrowTrigger == false)
            {
                GameObject next = Instantiate(NextArrow2, new Vector3(1600, 130), Quaternion.identity) as GameObject;
                next.transform.parent = NextTransform2.transform;
                arrowTrigger = true;
            }
            if (StaffTalking == true && arrowTrigger == false)
            {
                GameObject next = Instantiate(NextArrow2, new Vector3(1625, 135), Quaternion.identity) as GameObject;
                next.transform.parent = NextTransform2.transform;
                arrowTrigger = true;
            }
            ArrowSpinAnimation.ArrowOnScreen = true;
            AllowTalkingAnimation = false;

            // Pinning the timer at 21 keeps a finished line in the range where a press advances or
            // clears instead of skipping.
            timer = 21;




            // The conversation has reached its end: the next press may only clear, so advancing is
            // switched off.
            if (WaitingForAnswer == false && ConvoInProgress == false)
            {
                AllowTalkingAnimation = false;
                AllowDialogueDropOff = true;
                allowClicking = false;
                timer = 21;
            }
            if (WaitingForAnswer == false && ConvoInProgress == true)
            {
                AllowTalkingAnimation = false;
                timer = 21;
            }
            
        }

		// 0.2 s after isTiming is set, ClearTimer becomes true. Clear does nothing without it.
		if (isTiming == true) {
			TimerForClear = TimerForClear + Time.deltaTime;
			if (TimerForClear >= 0.2f) {
                TimerForClear = 0f;
                isTiming = false;
                ClearTimer = true;
            }
		}
        //Before talking, want to wait a bit
        //Otherwise player might interact with staff and talk to them, without speeches being cleared first
        if (isTalkWaitTiming == true)
        {
            talkWaitTimer = talkWaitTimer + Time.deltaTime;
            // Measured from the moment Clear sets isTalkWaitTiming.
            if (talkWaitTimer >= 0.4f)
            {
                OverworldDialogue.talkTrigger = false;
                talkWaitTimer = 0;
                isTalkWaitTiming = false;
            }
        }

        // Conversation input is ignored while the HUD menu or the task screen is open.
        if (WI_HUD.Instance.MenuActive == false && TaskDisplayManager.taskScreenActive == false)
        {

            // A press during typing completes the line.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
            {
                if (timer < 20)
                {
                    SkipToEnd();
                }
            }
            // The three press checks run in this order within one frame. Suppose the timer is 5:
            // SkipToEnd sets it to 20, which fails both the 21 test here and the 20.1 test below.
            // A single press therefore never completes a line and also clears or advances it.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
            {
                // Even when this passes, Clear acts only if the 0.2 s ClearTimer countdown has
                // finished.
                if (AllowDialogueDropOff == true && timer >= 21 && WaitingForAnswer == false && preventClear == false)
                {
                    Clear();
                }
            }

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
            {
                    // When Clear has just run, it has set allowClicking to false, so the same
                    // press cannot move past the last line.
                    if (timer >= 20.1f && playerInputRequired == false && allowClicking == true)
                    {
                        // Moves to the next index and restarts typing. SkipToNextText copies
                        // OverworldTextLine into currentLine.
                        OverworldTextLine = OverworldTextLine + 1;
                        timer = 0;
                        currentlyDisplayingText = currentlyDisplayingText + 1;
                        nextAud.Play();
                        SkipToNextText();
                        arrowTrigger = false;
                    }
            }
        }
        

        // The listed indexes are lines the staff member speaks; every other line shown during the
        // conversation belongs to Ted. The staff box is the left one when Ted is not facing right,
        // matching the names set in Start.
        if (talkToRoger || talkToDennis || talkToRosie || talkToFrank || talkToCharlie)
        {
            if (currentLine == 0 || currentLine == 2 || currentLine == 4 || currentLine == 6 || currentLine == 8 ||
                currentLine == 26 || currentLine == 29 || currentLine == 32 || currentLine == 34 || currentLine == 37 ||
                currentLine == 39 || currentLine == 40 || currentLine == 42 || currentLine == 44 || currentLine == 47 ||
                currentLine == 49 || currentLine == 51 || currentLine == 54 || currentLine == 57 || currentLine == 59 ||
                currentLine == 61 || currentLine == 66 || currentLine == 69 || currentLine == 70 ||
                currentLine == 73 || currentLine == 80 || currentLine == 82 || currentLine == 86 ||
                currentLine == 88 || currentLine == 90 || currentLine == 93 || currentLine == 95 ||
                currentLine == 99 || currentLine == 100 || currentLine == 104 || currentLine == 106 ||
                currentLine == 110 || currentLine == 114 || currentLine == 116 || currentLine == 126 ||
                currentLine == 133 || currentLine == 140 || currentLine == 141 || currentLine == 142 || currentLine == 143 || currentLine == 144)
            {
                if (!TedWalking.FacingRight)
                {
                    LeftCharacterDialogueBox.SetActive(true);
                    RightCharacterDialogueBox.SetActive(false);
                }
                if (TedWalking.FacingRight)
                {
                    LeftCharacterDialogueBox.SetActive(false);
                    RightCharacterDialogueBox.SetActive(true);
                }
                TheoTalking = false;
                StaffTalking = true;



            } else if (ConvoInProgress == true)
            {
                if (!TedWalking.FacingRight)
                {
                    TheoInactive = true;
                    LeftCharacterDialogueBox.SetActive(false);
                    RightCharacterDialogueBox.SetActive(true);
                }
                if (TedWalking.FacingRight)
                {
                    TheoInactive = true;
                    LeftCharacterDialogueBox.SetActive(true);
                    RightCharacterDialogueBox.SetActive(false);
                }
                TheoTalking = true;
                StaffTalking = false;



            }
        }
        //HARRIET - JESS - DOUGIE - FELIX - HUGO
        if (talkToHarriet || talkToHugo || talkToJess || talkToDougie || talkToFelix)
        {
            if (currentLine == 0 ||
                currentLine == 1 || currentLine == 3 || currentLine == 4 ||
                currentLine == 7 || currentLine == 10 || currentLine == 13 ||
                currentLine == 15 || currentLine == 140 || currentLine == 141 ||
                currentLine == 142 || currentLine == 143)
            {
                if (!TedWalking.FacingRight)
                {
                    LeftCharacterDialogueBox.SetActive(true);
                    RightCharacterDialogueBox.SetActive(false);
                }
                if (TedWalking.FacingRight)
                {
                    LeftCharacterDialogueBox.SetActive(false);
                    RightCharacterDialogueBox.SetActive(true);
                }
                TheoTalking = false;
                StaffTalking = true;



            }
            else if (ConvoInProgress == true)
            {
                if (!TedWalking.FacingRight)
                {
                    TheoInactive = true;
                    LeftCharacterDialogueBox.SetActive(false);
                    RightCharacterDialogueBox.SetActive(true);
                }
                if (TedWalking.FacingRight)
                {
                    TheoInactive = true;
                    LeftCharacterDialogueBox.SetActive(true);
                    RightCharacterDialogueBox.SetActive(false);
                }
                TheoTalking = true;
                StaffTalking = false;



            }
        }
        // Unlike the staff groups, on Ted's lines StaffTalking and TheoTalking here also depend on
        // facing, and those flags move the next-arrow position.
        if (talkToTeddy) 
        {
            if (currentLine == 0 || currentLine == 2 || currentLine == 3 || currentLine == 5 || currentLine == 7 || currentLine == 10 ||
               currentLine == 12 || currentLine == 14 || currentLine == 16 || currentLine == 18 || currentLine == 19 || currentLine == 20 ||
               currentLine == 22 || currentLine == 23 || currentLine == 26 || currentLine == 28 || currentLine == 32 || currentLine == 34 ||
               currentLine == 35 || currentLine == 37 || currentLine == 39 || currentLine == 40 || currentLine == 42)
            {
                if (!TedWalking.FacingRight)
                {
                    LeftCharacterDialogueBox.SetActive(true);
                    RightCharacterDialogueBox.SetActive(false);
                }
                if (TedWalking.FacingRight)
                {
                    LeftCharacterDialogueBox.SetActive(false);
                    RightCharacterDialogueBox.SetActive(true);
                }
                TheoTalking = false;
                StaffTalking = true;



            }
            else if (ConvoInProgress == true)
            {
                
                if (!TedWalking.FacingRight)
                {
                    TheoTalking = false;
                    StaffTalking = true;
                    TheoInactive = true;
                    LeftCharacterDialogueBox.SetActive(false);
                    RightCharacterDialogueBox.SetActive(true);
                }
                if (TedWalking.FacingRight)
                {
                    TheoTalking = true;
                    StaffTalking = false;
                    TheoInactive = true;
                    LeftCharacterDialogueBox.SetActive(true);
                    RightCharacterDialogueBox.SetActive(false);
                }
            }

            // Teddy's end indexes. The assignments below match FinishConversation and run every
            // frame while one of these lines is current, so a conversation that starts at 0, 10 or
            // 32 stops at 7, 29 or 42.
            if (OverworldTextLine == 7 || OverworldTextLine == 29 || OverworldTextLine == 42)
            {
                isTiming = true;
                ConvoInProgress = false;
                AllowDialogueDropOff = true;
                WaitingForAnswer = false;
            }

        }
        if (talkToRoger || talkToFrank || talkToDennis || talkToRosie || talkToCharlie)
        {
            if (OverworldTextLine == 7 || OverworldTextLine == 19 || OverworldTextLine == 34 || OverworldTextLine == 44 || OverworldTextLine == 54 || OverworldTextLine == 62 || OverworldTextLine == 66
                || OverworldTextLine == 83 || OverworldTextLine == 96 || OverworldTextLine == 100 || OverworldTextLine == 107 || OverworldTextLine == 110 || OverworldTextLine == 117
                || OverworldTextLine == 126 || OverworldTextLine == 131 || OverworldTextLine == 133 || OverworldTextLine == 135 || OverworldTextLine == 137 || OverworldTextLine == 140
                || OverworldTextLine == 141 || OverworldTextLine == 142 || OverworldTextLine == 143 || OverworldTextLine == 144)
            {
                FinishConversation();
            }
        }
        // End indexes for the short-script staff. Because 0 and 1 are included, a conversation
        // sitting on either of those indexes ends on that line.
        if (talkToHugo || talkToHarriet || talkToJess || talkToFelix || talkToDougie)
        {
            if (OverworldTextLine == 0  || OverworldTextLine == 1 || OverworldTextLine == 15 || OverworldTextLine == 107  || OverworldTextLine == 110 || OverworldTextLine == 117 || OverworldTextLine == 126 || OverworldTextLine == 131 || OverworldTextLine == 133
                || OverworldTextLine == 135 || OverworldTextLine == 137 || OverworldTextLine == 132 || OverworldTextLine == 140
                || OverworldTextLine == 141 || OverworldTextLine == 142 || OverworldTextLine == 143 || OverworldTextLine == 144)
            {
                FinishConversation();
            }
        }
    }
    #endregion Update

    #region Conversation Starts

    /// <summary>
    /// Ends the conversation. It restarts the 0.2 s countdown, stops Update assigning speakers, and
    /// lets the next press reach Clear. Update calls it every frame on an end index; this keeps
    /// restarting isTiming, but once ClearTimer is set only Clear or a new TalkWith turns it off.
    /// </summary>
    public void FinishConversation()
    {
        isTiming = true;
        ConvoInProgress = false;
        AllowDialogueDropOff = true;
        WaitingForAnswer = false;
    }

    /// <summary>
    /// Picks Teddy's starting index: progress 1 gives 0, and progress 2 gives 10. A ready but
    /// unfixed Dream Theatre then overrides either with 32. With any other progress value,
    /// OverworldTextLine keeps its current value, which Awake set to 0.
    /// </summary>
    public void TalkWithTeddy()
    {
        if(CharacterDialogueManager.TeddyConvoProgress == 1)
        {
            OverworldTextLine = 0;
        }
        if (CharacterDialogueManager.TeddyConvoProgress == 2)
        {
            OverworldTextLine = 10;
        }
        if(RennovationManager.DreamTheatreReady == true && RennovationManager.DreamTheatreFixed == false)
        {
            OverworldTextLine = 32;
        }

        LeftCharacter.SetActive(true);
        TeddySpine.SetActive(true);
        MaleStaffSpine.SetActive(false);

        // The opening box only. From the next frame, Update assigns the box by speaker.
        RightCharacterDialogueBox.SetActive(true);
        LeftCharacterDialogueBox.SetActive(false);
        timer = 0;
        SkipToNextText();

        allowClicking = true;

        // Clearing ClearTimer means an earlier conversation's state cannot let the first press
        // clear. It becomes true again after 0.2 s, but Clear still needs AllowDialogueDropOff,
        // which is only set once the conversation is no longer in progress.
        ClearTimer = false;
        isTiming = true;


        //People want to wait tiny bit after entering, dont clear here
    }

    /// <summary>
    /// Same start sequence as the end of TalkWithTeddy, but it shows the staff body instead of
    /// Teddy's.
    /// </summary>
    public void DoForAll_ConvoStart()
    {
        TeddySpine.SetActive(false);
        MaleStaffSpine.SetActive(true);

        RightCharacterDialogueBox.SetActive(true);
        LeftCharacterDialogueBox.SetActive(false);
        timer = 0;
        SkipToNextText();

        allowClicking = true;

        ClearTimer = false;
        isTiming = true;
        //People want to wait tiny bit after entering, dont clear here
    }

    /// <summary>
    /// Picks a staff starting index from story state. Each check can overwrite the one before, so
    /// the last matching check wins. For example, with Scene3Played and SceneNumber 4 the index
    /// becomes 37; if Ted is also drunk, a random drunk line replaces it; and on the Atrium with
    /// the corpse task cleared but not complete, 144 replaces both.
    /// </summary>
    private void DoForAllStaffDiag()
    {
        if (RennovationManager.MemoryBankFixed == true && JobManager.MemoryBankVisited == false)
        {
            OverworldTextLine = 140;
            
        }
        if (StatManager.Scene3Played == true && StatManager.SceneNumber < 5)
        {
            OverworldTextLine = 37;
        }

        if (StatManager.Scene4Played == true && StatManager.SceneNumber < 6)
        {
            OverworldTextLine = 47;
        }

        if (CharacterDialogueManager.VisitMemoryBankAfterScene6 == true && StatManager.SceneNumber < 8)
        {
            OverworldTextLine = 57;
        }

        if (StatManager.Scene8Played == true && CharacterDialogueManager.TeddyFoundAfterScene9 == false)
        {
            OverworldTextLine = 65;
        }

        if (StatManager.SceneNumber == 10 && CharacterDialogueManager.AllowFinalDialogue == true)
        {
            OverworldTextLine = 69;
        }

        //SEE WHOLE STORY DIALOGUE PATH DOC
        if (JobManager.t008_Concentrate_started == false && (TimeManager.DaysPassedStat >= 2 && StatManager.TedDrunk == false))
        {
            // The concentrate task lines (86 to start, 99 once the score is reached) are used only
            // in the scene named "5_RandD", from day 2 on and only while Ted is sober.
            if (SceneManager.GetActiveScene().name == "5_RandD")
            {
                OverworldTextLine = 86;
            }
        }

        if (JobManager.t008_ScoreAchieved == true && JobManager.t008_Concentrate_complete == false && (TimeManager.DaysPassedStat >= 2 && StatManager.TedDrunk == false))
        {
            
            if (SceneManager.GetActiveScene().name == "5_RandD")
            {

                OverworldTextLine = 99;
            }
        }

        // Short-script staff start at 3 whatever the story checks above chose, unless a drunk or
        // repair check below overrides it.
        if (talkToDougie == true || talkToFelix == true || talkToHugo == true || talkToHarriet == true || talkToJess == true)
        {
            OverworldTextLine = 3;
        }

        if (StatManager.TedDrunk == true)
        {
            // Random.Range with ints excludes the upper bound, so x is 1 to 4 and picks 130, 132,
            // 134 or 136.
            int x = UnityEngine.Random.Range(1, 5);

            if (x == 1)
            {
                OverworldTextLine = 130;
            }
            if (x == 2)
            {
                OverworldTextLine = 132;
            }

            if (x == 3)
            {
                OverworldTextLine = 134;
            }

            if (x == 4)
            {
                OverworldTextLine = 136;
            }

            // The blow-off-steam count chooses 103, 113 or 120, and this overrides the random
            // drunk line. Clear raises the count at the end lines, so successive talks can go
            // 103→107 (count 1), 113→117 (count 2), then 120→126 (count 3, GoToBed set). After
            // that, none of these three starts is chosen again.
            if (JobManager.t011_NumberOfStaffSpokenTo == 0 && JobManager.t011_BlowOffSteamUpdated == true && JobManager.t011_BlowingOffSteam_GoToBed == false)
            {
                OverworldTextLine = 103;
            }

            if (JobManager.t011_NumberOfStaffSpokenTo == 1 && JobManager.t011_BlowOffSteamUpdated == true && JobManager.t011_BlowingOffSteam_GoToBed == false)
            {
                OverworldTextLine = 113;
            }

            if (JobManager.t011_NumberOfStaffSpokenTo == 2 && JobManager.t011_BlowOffSteamUpdated == true && JobManager.t011_BlowingOffSteam_GoToBed == false)
            {
                OverworldTextLine = 120;
            }
        }
        // Repair errands are tied to specific scenes and checked last, so in that scene indexes
        // 141–144 override everything above.
        if (RennovationManager.StaffRoomReady == true && JobManager.RepairStaffRoom == false) //Not finished if not true
        {
            if (SceneManager.GetActiveScene().name == "6_LeftHemisphereBottom")
            {
                OverworldTextLine = 141;
            }
        }
        if (RennovationManager.RandDFixed == true && JobManager.RepairRandDComplete == false) //Not finished if not true
        {
            if (SceneManager.GetActiveScene().name == "6_RightHemisphereTop")
            {
                OverworldTextLine = 142;
            }
        }

        if (RennovationManager.BarReady == true && JobManager.RepairReverieBar == false) //Not finished if not true
        {
            if (SceneManager.GetActiveScene().name == "6_Atrium")
            {
                OverworldTextLine = 143;
            }
        }


        if (JobManager.t003_CorpseCorrection_complete == false && JobManager.t003_ClearedButNotComplete == true) //Not finished if not true
        {
            if (SceneManager.GetActiveScene().name == "6_Atrium")
            {
                OverworldTextLine = 144;
            }
        }

        // Starts typing from whichever index was chosen.
        DoForAll_ConvoStart();
    }


    /// <summary>
    /// Progress 1 starts at 0, and progress 2 (or MetNewStaff being set) starts at 25.
    /// DoForAllStaffDiag may then replace either.
    /// </summary>
    public void TalkWithRoger()
    {
        if (CharacterDialogueManager.RogerConvoProgress == 1)
        {
            OverworldTextLine = 0;
        }
        if (CharacterDialogueManager.RogerConvoProgress == 2 || OverworldStaffSpawner.MetNewStaff)
        {
            OverworldTextLine = 25;
        }

        DoForAllStaffDiag();


    }

    public void TalkWithFrank()
    {
        if (CharacterDialogueManager.FrankConvoProgress == 1)
        {
            OverworldTextLine = 0;
        }
        if (CharacterDialogueManager.FrankConvoProgress == 2 || OverworldStaffSpawner.MetNewStaff)
        {
            OverworldTextLine = 25;
        }

        DoForAllStaffDiag();


    }

    public void TalkWithDennis()

    {
        if (CharacterDialogueManager.DennisConvoProgress == 1)
        {
            OverworldTextLine = 0;
        }
        if (CharacterDialogueManager.DennisConvoProgress == 2 || OverworldStaffSpawner.MetNewStaff)
        {
            OverworldTextLine = 25;
        }

        // From day 1, once pest control has started, Dennis's progress is overwritten with 9 in
        // CharacterDialogueManager, which makes his conversation start at 38.
        if (TimeManager.DaysPassedStat >= 1)
        {
            if (JobManager.t006_PestControl_started == true)
            {
                CharacterDialogueManager.DennisConvoProgress = 9;
            }
        }

        if (CharacterDialogueManager.DennisConvoProgress == 9)
        {
            OverworldTextLine = 38;
        }

        DoForAllStaffDiag();
    }

    public void TalkWithRosie()
    {
        if (CharacterDialogueManager.RosieConvoProgress == 1)
        {
            OverworldTextLine = 0;
        }
        if (CharacterDialogueManager.RosieConvoProgress == 2 || OverworldStaffSpawner.MetNewStaff)
        {
            OverworldTextLine = 25;
        }

        DoForAllStaffDiag();

    }

    public void TalkWithCharlie()
    {
        if (CharacterDialogueManager.CHARLIEConvoProgress == 1)
        {
            OverworldTextLine = 0;
        }
        if (CharacterDialogueManager.CHARLIEConvoProgress == 2 || OverworldStaffSpawner.MetNewStaff)
        {
            OverworldTextLine = 25;
        }

        DoForAllStaffDiag();

    }

    /// <summary>
    /// The short-script staff have no progress-based start of their own; the index comes entirely
    /// from DoForAllStaffDiag.
    /// </summary>
    public void TalkWithHugo()
    {
        DoForAllStaffDiag();
        
    }

    public void TalkWithHarriet()
    {
        DoForAllStaffDiag();
    }

    public void TalkWithDougie()
    {
        DoForAllStaffDiag();
    }

    public void TalkWithJess()
    {
        DoForAllStaffDiag();
    }

    public void TalkWithFelix()
    {
        DoForAllStaffDiag();

    }


    #endregion Conversation Starts

    #region Text
    /// <summary>
    /// Stops the typing coroutine and puts the full current line in both boxes. The timer is set to
    /// 20, so Update treats the line as finished on the next frame. RefreshLanguage also uses this
    /// to redisplay after a language switch.
    /// </summary>
    public void SkipToEnd()
	{
		StopAllCoroutines ();
        AllowTalkingAnimation = false;
		RightCharacterDialogueText.text = textLinesLoc [currentLine];
		LeftCharacterDialogueText.text = textLinesLoc [currentLine];
		startTimer();
    }

    /// <summary>
    /// For example ("Roger", 12) returns "Dialogue_Roger12".
    /// </summary>
    string GetLocalID(string id, int line)
    {
        return _LineID+id + line;
    }

	/// <summary>
	/// Coroutines are stopped before the new one starts, so two typing loops never write into the
	/// same boxes.
	/// </summary>
	public void SkipToNextText()
	{
		StopAllCoroutines ();
		currentLine = OverworldTextLine;
		currentlyDisplayingText = 0;

		if (currentlyDisplayingText > textLinesLoc.Length) {

			currentlyDisplayingText = 0;
		}

		StartCoroutine (AnimateText ());
	}



    #endregion Text

    #region Coroutine

    /// <summary>
    /// Shows prefixes of length 0 through Length, one per step. For "Hi" it shows "", "H", "Hi":
    /// three steps of 0.05 s each. Once the last prefix is shown, Update sees the match and marks
    /// the line finished.
    /// </summary>
    IEnumerator AnimateText()
	{
		for (int i = 0; i < (textLinesLoc[OverworldTextLine].Length + 1); i++)
		{
			//If loop control, render 1 character at a time
			RightCharacterDialogueText.text = textLinesLoc[OverworldTextLine].Substring (0, i);
			LeftCharacterDialogueText.text = textLinesLoc[OverworldTextLine].Substring (0, i);


			// With int arguments, Random.Range returns 0, 1 or 2, so each step plays one of the
			// three typing clips on its own source.
			int whichClip = Random.Range (0, 3);
			if (whichClip == 0)
			{
				typing.PlayOneShot (typeClip1);
			}
			if (whichClip == 1)
			{
				typing2.PlayOneShot (typeClip2);
			}
			if (whichClip == 2)
			{
				typing3.PlayOneShot (typeClip3);
			}
			// At 0.05 s per step, a 40-character line takes about 2 s to type.
			yield return new WaitForSeconds (0.05f);
            // Set after each step. Update switches it off once the whole line is showing.
            AllowTalkingAnimation = true;
		}
	}

    #endregion Coroutine

    #region Language

    /// <summary>
    /// Handles a language change by reloading all 145 slots. For Teddy every index uses Teddy keys.
    /// Otherwise indexes below 86 use the current character's keys and the rest use the shared keys
    /// offset by 86: index 86 reads "Dialogue_Staff0" and index 144 reads "Dialogue_Staff58".
    /// SkipToEnd then shows the current line in full rather than retyping it.
    /// </summary>
    public void RefreshLanguage(string languageId)
    {
        for (int i = 0; i < 145; i++)
        {
            if (talkToTeddy==true)
            {
                textLinesLoc[i] = MonoSingletonPrefab<LocalizationSystem>.Instance.GetText(GetLocalID("TeddyOverworld", i));
            }
            else
            {
                textLinesLoc[i] = MonoSingletonPrefab<LocalizationSystem>.Instance.GetText(i < 86 ? GetLocalID(_CurrentStaff, i) : _ExtraDialogue + (i - 86));
            }
        }

        SkipToEnd();
    }

    #endregion Language

    #region Clearing Text
    
	/// <summary>
	/// 20 counts as finished for Update, but stays below the 20.1 advance threshold and the 21
	/// clear threshold for the current press.
	/// </summary>
	public void startTimer()
	{
		timer = 20;
	}

    public void YesClicked()
	{
	}

    /// <summary>
    /// Does nothing until the 0.2 s ClearTimer countdown has finished. When it runs, it closes the
    /// conversation, then writes progress based on the talkTo flags and the final line.
    /// AllStaffBoolsOff comes last because every progress check reads those flags.
    /// </summary>
    public void Clear()
	{
        
		if (ClearTimer==true) {
			
			OtherCharacterDialogueAni.SetTrigger ("DropOff");
			RightCharacterDialogueBoxAni.SetTrigger ("DropOff");
            
			leftCharacterAni.SetTrigger ("Disappear");
            rightCharacterAni.SetTrigger ("Disappear");

            // These keep further presses from advancing or clearing again while the boxes drop
            // off.
            allowClicking = false;
            preventClear = true;
            nextAud.Play ();
			StopAllCoroutines();
			AllowDialogueDropOff = false;
			ClearTimer = false;
            WaitingForAnswer = false;

            // Starts the 0.4 s countdown in Update that resets OverworldDialogue.talkTrigger.
            isTalkWaitTiming = true;

            // Ted_Spine and BlurOverlayObj must exist in the scene under these names.
            GameObject.Find("Ted_Spine").GetComponent<TedWalking>().TedInConvo = false;

            GameObject.Find("BlurOverlayObj").GetComponent<FadeInBlur>().FadeOutBlur();

            OverworldDialogue.PreventRoomEntry = false;
            // ConvoPrefab is destroyed 0.6 s later, after the DropOff and Disappear triggers have
            // been set.
            Destroy(ConvoPrefab, 0.6f);


            // Teddy's end lines. He walks off only in these two scenes, and ending on 29 there
            // also moves his progress to 4.
            if (currentLine == 7 || currentLine == 29 || currentLine == 42)
			{
                if (talkToTeddy == true)
                {
                    if (SceneManager.GetActiveScene().name == "6_LeftHemisphereBottom" || SceneManager.GetActiveScene().name == "6_Atrium") {

						GameObject.Find("TEDDY_Spine(Clone)").GetComponent<TeddyOverworldManager>().WalkOffScreenRight();

						if (currentLine == 29) {
							CharacterDialogueManager.TeddyConvoProgress = 4;
						}
                    }
                }
            }

            // currentLine and OverworldTextLine are equal here because the last advance copied one
            // into the other. The list gathers the staff end indexes that update walk-offs and
            // progress.
            if (currentLine == 7 || currentLine == 15 || currentLine == 25 || currentLine == 34 || currentLine == 44 || currentLine == 54 || currentLine == 62
                || OverworldTextLine == 66 || OverworldTextLine == 83 || OverworldTextLine == 110 || OverworldTextLine == 131 || OverworldTextLine == 133 || OverworldTextLine == 135 || OverworldTextLine == 137
                || OverworldTextLine == 140 || OverworldTextLine == 141 || OverworldTextLine == 142 || OverworldTextLine == 143 || OverworldTextLine == 144)
            {
                if (talkToDennis == true)
                {

                    if (currentLine == 7)
                    {
                        OverworldDialogue.AllowStaffTalk = false;
                    }
                    if (currentLine == 140 || currentLine == 141 || currentLine == 142 || currentLine == 143 || currentLine == 144)
                    {
                        GameObject.Find("Staff_dennis_prefab(Clone)").GetComponent<InteractStaff>().WalkOffScreenLeft();
                        OverworldDialogue.AllowStaffTalk = false;

                    }
                    else if(OverworldStaffSpawner.StaffPairTalking == false)
                    {
                        GameObject.Find("Staff_dennis_prefab(Clone)").GetComponent<InteractStaff>().WalkOffScreenRight();
                    }

                    // For example, progress 1 becomes 2, so the next TalkWithDennis starts at 25.
                    // Setting MetNewStaff also makes the other long-script staff start at 25.
                    CharacterDialogueManager.DennisConvoProgress++;
                    OverworldStaffSpawner.MetNewStaff = true;

                }
                if (talkToRoger == true)
                {
                    if (currentLine == 7)
                    {
                        OverworldDialogue.AllowStaffTalk = false;
                    }
                    if (currentLine == 140 || currentLine == 141 || currentLine == 142 || currentLine == 143 || currentLine == 144)
                    {
                        GameObject.Find("Staff_roger_prefab(Clone)").GetComponent<InteractStaff>().WalkOffScreenLeft();
                        OverworldDialogue.AllowStaffTalk = false;

                    }
                    else if (OverworldStaffSpawner.StaffPairTalking == false)
                    {
                        GameObject.Find("Staff_roger_prefab(Clone)").GetComponent<InteractStaff>().WalkOffScreenRight();
                    }

                    CharacterDialogueManager.RogerConvoProgress++;
                    OverworldStaffSpawner.MetNewStaff = true;

                }

                if (talkToFrank == true)
                {
                    if (currentLine == 7)
                    {
                        OverworldDialogue.AllowStaffTalk = false;
                    }
                    if (currentLine == 140 || currentLine == 141 || currentLine == 142 || currentLine == 143 || currentLine == 144)
                    {
                        GameObject.Find("Staff_frank_prefab(Clone)").GetComponent<InteractStaff>().WalkOffScreenLeft();
                        OverworldDialogue.AllowStaffTalk = false;

                    }
                    else if (OverworldStaffSpawner.StaffPairTalking == false)
                    {
                        GameObject.Find("Staff_frank_prefab(Clone)").GetComponent<InteractStaff>().WalkOffScreenRight();
                    }
                    CharacterDialogueManager.FrankConvoProgress++;
                    OverworldStaffSpawner.MetNewStaff = true;

                }

                if (talkToRosie == true)
                {
                    if (currentLine == 7)
                    {
                        OverworldDialogue.AllowStaffTalk = false;
                    }
                    if (currentLine == 140 || currentLine == 141 || currentLine == 142 || currentLine == 143 || currentLine == 144)
                    {
                        GameObject.Find("Staff_rosie_prefab(Clone)").GetComponent<InteractStaff>().WalkOffScreenLeft();
                        OverworldDialogue.AllowStaffTalk = false;

                    }
                    else if (OverworldStaffSpawner.StaffPairTalking == false)
                    {
                        GameObject.Find("Staff_rosie_prefab(Clone)").GetComponent<InteractStaff>().WalkOffScreenRight();
                    }

                    CharacterDialogueManager.RosieConvoProgress++;
                    OverworldStaffSpawner.MetNewStaff = true;

                }

                if (talkToCharlie == true)
                {
                    if (currentLine == 7)
                    {
                        OverworldDialogue.AllowStaffTalk = false;
                    }
                    if (currentLine == 140 || currentLine == 141 || currentLine == 142 || currentLine == 143 || currentLine == 144)
                    {
                        GameObject.Find("Staff_charlie_prefab(Clone)").GetComponent<InteractStaff>().WalkOffScreenLeft();
                        OverworldDialogue.AllowStaffTalk = false;

                    }
                    else if (OverworldStaffSpawner.StaffPairTalking == false)
                    {
                        GameObject.Find("Staff_charlie_prefab(Clone)").GetComponent<InteractStaff>().WalkOffScreenRight();
                    }
                    CharacterDialogueManager.CHARLIEConvoProgress++;
                    OverworldStaffSpawner.MetNewStaff = true;

                }



                // The short-script staff only raise their own progress counter and leave
                // MetNewStaff alone. For Felix, both branches walk right, and the errand branch
                // also disables staff talk.
                if (talkToFelix == true)
                {
                    if (currentLine == 140 || currentLine == 141 || currentLine == 142 || currentLine == 143 || currentLine == 144)
                    {
                        GameObject.Find("Staff_felix_prefab(Clone)").GetComponent<InteractStaff>().WalkOffScreenRight();
                        OverworldDialogue.AllowStaffTalk = false;

                    }
                    else if (OverworldStaffSpawner.StaffPairTalking == false)
                    {
                        GameObject.Find("Staff_felix_prefab(Clone)").GetComponent<InteractStaff>().WalkOffScreenRight();
                    }
                    CharacterDialogueManager.FelixConvoProgress++;

                }

                if (talkToJess == true)
                {
                    if (currentLine == 140 || currentLine == 141 || currentLine == 142 || currentLine == 143 || currentLine == 144)
                    {
                        GameObject.Find("Staff_jess_prefab(Clone)").GetComponent<InteractStaff>().WalkOffScreenLeft();
                        OverworldDialogue.AllowStaffTalk = false;

                    }
                    else if (OverworldStaffSpawner.StaffPairTalking == false)
                    {
                        GameObject.Find("Staff_jess_prefab(Clone)").GetComponent<InteractStaff>().WalkOffScreenRight();
                    }
                    CharacterDialogueManager.JessConvoProgress++;
                }

                if (talkToHarriet == true)
                {
                    if (currentLine == 140 || currentLine == 141 || currentLine == 142 || currentLine == 143 || currentLine == 144)
                    {
                        GameObject.Find("Staff_harriet_prefab(Clone)").GetComponent<InteractStaff>().WalkOffScreenLeft();
                        OverworldDialogue.AllowStaffTalk = false;

                    }
                    else if (OverworldStaffSpawner.StaffPairTalking == false)
                    {
                        GameObject.Find("Staff_harriet_prefab(Clone)").GetComponent<InteractStaff>().WalkOffScreenRight();
                    }
                    CharacterDialogueManager.HarrietConvoProgress++;
                }

                if (talkToHugo == true)
                {
                    if (currentLine == 140 || currentLine == 141 || currentLine == 142 || currentLine == 143 || currentLine == 144)
                    {
                        GameObject.Find("Staff_hugo_prefab(Clone)").GetComponent<InteractStaff>().WalkOffScreenLeft();
                        OverworldDialogue.AllowStaffTalk = false;

                    }
                    else if (OverworldStaffSpawner.StaffPairTalking == false)
                    {
                        GameObject.Find("Staff_hugo_prefab(Clone)").GetComponent<InteractStaff>().WalkOffScreenRight();
                    }
                    CharacterDialogueManager.HugoConvoProgress++;
                }

                if (talkToDougie == true)
                {
                    if (currentLine == 140 || currentLine == 141 || currentLine == 142 || currentLine == 143 || currentLine == 144)
                    {
                        GameObject.Find("Staff_dougie_prefab(Clone)").GetComponent<InteractStaff>().WalkOffScreenLeft();
                        OverworldDialogue.AllowStaffTalk = false;

                    }
                    else if (OverworldStaffSpawner.StaffPairTalking == false)
                    {
                        GameObject.Find("Staff_dougie_prefab(Clone)").GetComponent<InteractStaff>().WalkOffScreenRight();
                    }
                    CharacterDialogueManager.DougieConvoProgress++;
                }

                

            }
            if (currentLine == 96 && JobManager.t008_Concentrate_started == false)
            {
                JobManager.t008_Concentrate_started = true;
            }

            if (currentLine == 100 && JobManager.t008_Concentrate_complete == false)
            {
                JobManager.t008_Concentrate_complete = true;
            }

            // Ending on 107 counts one staff member spoken to, but only while the blow-off-steam
            // task is updated.
            if (currentLine == 107 && JobManager.t011_BlowOffSteamUpdated == true)
            {
                JobManager.t011_NumberOfStaffSpokenTo = JobManager.t011_NumberOfStaffSpokenTo + 1;
            }

            // Ending on 110, 117 or 126 also counts a staff member. Ending on 126 sets GoToBed,
            // which stops DoForAllStaffDiag from choosing 103, 113 or 120 again.
            if (currentLine == 110 || currentLine == 117 || currentLine == 126)
            {
                if (currentLine == 126)
                {
                    JobManager.t011_BlowingOffSteam_GoToBed = true;

                }

                JobManager.t011_NumberOfStaffSpokenTo = JobManager.t011_NumberOfStaffSpokenTo + 1;
            }

            if (currentLine == 144 && JobManager.t003_StaffSpokenTo == false)
            {
                JobManager.t003_StaffSpokenTo = true;
            }

            if (talkToFrank == true)
            {
                InteractStaff.isWalktiming = true;
                if (currentLine == 46)
                {
                    //got task here

                    JobManager.t007_PickMeUp_started = true;
                    CharacterDialogueManager.FrankConvoProgress = 4;
                }

                if (currentLine == 71)
                {
                    JobManager.t007_PickMeUp_complete = true;

                    CharacterDialogueManager.FrankConvoProgress = 6;
                }
            }

            if (talkToDennis == true && currentLine == 60)
            {
                JobManager.t006_PestControl_started = true;
                talkToDennis = false;
                CharacterDialogueManager.DennisConvoProgress = 4;

                InteractStaff.isWalktiming = true;
            }

            // Must stay last, because every check above reads these flags.
            AllStaffBoolsOff();

        }
	}

    /// <summary>
    /// Clears all eleven talkTo flags, Teddy's included. A later conversation object then sees no
    /// speaker until another script sets a flag again.
    /// </summary>
    public void AllStaffBoolsOff()
    {
        talkToRoger = false;
        talkToFrank = false;
        talkToDennis = false;
        talkToRosie = false;
        talkToCharlie = false;

        talkToHugo = false;
        talkToDougie = false;
        talkToJess = false;
        talkToHarriet = false;
        talkToFelix = false;

        talkToTeddy = false;
    }

    #endregion Clearing Text
}
