using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DrabeLia.UI;
using UnityEngine.UI;
using InControl;
using DrabeLia.Core;
using DrabeLia.Localization;
using UnityEngine.EventSystems;
using Resources2DDL;

public class DialogueManager_Scene3 : MonoBehaviour {

	//Set event system for HUD menus
	public EventSystem eventSystem;

	/// <summary>
	/// Both boxes always receive the same text. Update treats a line as fully shown once either
	/// box's text equals the current line's entry.
	/// </summary>
	public LocalizedText DialogueLoc;
	public LocalizedText DialogueChar2Loc;

	public TextAsset textFile;
	public string[] textLinesLoc;

	public GameObject TedDialogue;
	public GameObject TeddyDialogue;

    public GameObject LifeScreen;

    public GameObject DialogueBoxes;

    public GameObject ScreenCover;
    public GameObject CortexIcon_Off;


    public GameObject CortexOrbs;
    public GameObject BrainLoading;

    public GameObject URGES;

    public GameObject OptionA_Button;
    public GameObject OptionB_Button;
    public GameObject OptionC_Button;
    public GameObject OptionD_Button;

    public GameObject URGES_BG;

    public GameObject CortexBG;

    public GameObject BlackOverlay;
    public GameObject DecisionOverlay;
    public GameObject ButtonGuide;

    public GameObject TeddyName;

    public Transform NextTransform;
    public Transform NextTransform2;

    public GameObject NextArrow1;
    public GameObject NextArrow2;

    /// <summary>
    /// Each of these one-shot guards starts true and is set to false once its choice panel has
    /// opened, so the panel is not rebuilt every frame.
    /// </summary>
    private bool Line11Trigger = true;
    private bool Line22Trigger = true;
    private bool Line20Trigger = true;
    /// <summary>
    /// Limits the next-arrow prefab to one copy per line. It is cleared again when a click advances
    /// the line.
    /// </summary>
    private bool arrowTrigger;

    public GameObject SceneTransition;

    public UnityEngine.UI.Button ThalamusSwitch;
    private ButtonControl _OptionAButton;
    private ButtonControl _OptionBButton;
    private ButtonControl _OptionCButton;
    private ButtonControl _OptionDButton;


    public LocalizedText UrgeOptionAText;
	public LocalizedText UrgeOptionBText;
	public LocalizedText UrgeOptionCText;
	public LocalizedText UrgeOptionDText;

	/// <summary>
	/// A selected option stays hidden each later time the four-option panel opens.
	/// </summary>
	public bool OptionA_selected;
	public bool OptionB_selected;
	public bool OptionC_selected;
	public bool OptionD_selected;

	private bool OptionA_chosen;
	private bool OptionB_chosen;
	private bool OptionC_chosen;

	/// <summary>
	/// When true, the next click-advance jumps `Scene3_Line` to 75 instead of adding one.
	/// </summary>
	private bool pushToMainBranch;
	public bool allowBranchBack;

	private bool NewBranch;
    private bool _Once = true;
    private string _LineID = "Dialogue_SceneThree";
	private bool UrgeResponseRequired;
    private bool AllowClicking;

    /// <summary>
    /// `currentLine` is what display, speaker and event checks read. `Scene3_Line` is what
    /// advancing changes, and SkipToNextText copies it into `currentLine`.
    /// </summary>
    public int currentLine;
    public int Scene3_Line;
    public int endAtLine;
    private int currentlyDisplayingText;

    // Timer
    private float timer;
    /// <summary>
    /// Counts seconds after TurnOn. PowerUp fires at 4.0 and the loading visuals are hidden at 4.4.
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

    private bool Line6Trigger;
    private bool Line13Trigger;
    private bool Line16Trigger;
    private bool Line19Trigger;

    /// <summary>
    /// Static, so these values are shared by every instance and survive scene loads. Awake resets
    /// only `AllowDialogueDropOff`.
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
    private Animator ButtonGuideAni;
    private Animator DecisionBGAni;

    /// <summary>
    /// Makes PowerUp run once per loading sequence, even though Update checks the timer every frame
    /// after 4.0 seconds.
    /// </summary>
    private bool PowerUpTrigger = false;

    private bool Line61Trigger;
    private bool Line65Trigger;

    /// <summary>
    /// Allows only the first opening of the four-option panel to reactivate all buttons and clear
    /// the selected flags.
    /// </summary>
    private bool Choice3OptionTrigger = false;

    /// <summary>
    /// Lets Clear act only once per line. ProgressDialogue unlocks it again.
    /// </summary>
    private bool lockClear = false;

    public bool playMovie_ChrissyEntersRoom;
    public bool playMovie_ChrissyGrabsLeg;
    public bool playMovie_ChrissyGivesWeights;
    public bool playMovie_ChrissyLeavesRoom;

    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    public ControlRoomMusicManager SCENE_MUSIC;
    public CameraControls CAMERA_CONTROL;

    public TedManager TED_CONTROL;
    public TeddyAnimations TEDDY_CONTROL;

    /// <summary>
    /// Caches animators and locates helper objects by name. The names must match scene objects
    /// exactly, trailing space included, or GetComponent is called on null.
    /// </summary>
    public void Start () {

        SceneFadeAni = SceneTransition.GetComponent<Animator> ();
        CortexBG_Ani = CortexBG.GetComponent<Animator> ();
        CortexOrbsAni = CortexOrbs.GetComponent<Animator> ();
        DialogueBoxAni = DialogueBoxes.GetComponent<Animator> ();
        ButtonGuideAni = ButtonGuide.GetComponent<Animator> ();
        DecisionBGAni = URGES_BG.GetComponent<Animator> ();

        AllowClicking = true;

        GameObject CHARACTER_CONTROL = GameObject.Find ("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = CHARACTER_CONTROL.GetComponent<CharacterDialogueManager> ();

        GameObject SCENE_MUSIC_CONTROL = GameObject.Find ("Control Music");
        SCENE_MUSIC = SCENE_MUSIC_CONTROL.GetComponent<ControlRoomMusicManager> ();

        GameObject CAMERA = GameObject.Find ("Main Camera");
        CAMERA_CONTROL = CAMERA.GetComponent<CameraControls> ();

        GameObject TED = GameObject.Find ("TED_Spine ");
        TED_CONTROL = TED.GetComponent<TedManager> ();

        GameObject TEDDY = GameObject.Find ("TEDDY_Spine");
        TEDDY_CONTROL = TEDDY.GetComponent<TeddyAnimations> ();

        currentLine = 0;

    }

  /// <summary>
  /// Runs before Start. It needs WI_HUD.Instance and LocalizationSystem.Instance to be reachable at
  /// this point.
  /// </summary>
  void Awake () {

        textLinesLoc = new string[80];

		// Paired with the unsubscribe in OnDestroy. Without it, a destroyed manager would still
		// receive language-change callbacks.
		LocalizationSystem.OnLanguageChanged += RefreshLanguage;

		eventSystem = WI_HUD.Instance.EventSystem;

		_OptionAButton = OptionA_Button.GetComponent<ButtonControl> ();
        _OptionBButton = OptionB_Button.GetComponent<ButtonControl> ();
        _OptionCButton = OptionC_Button.GetComponent<ButtonControl> ();
        _OptionDButton = OptionD_Button.GetComponent<ButtonControl> ();

        typing = GetComponent<AudioSource>();
        typing.volume = 0.08f;
        typing2 = Typing2.GetComponent<AudioSource> ();
        typing3 = Typing3.GetComponent<AudioSource> ();

        timer = 1.0f;
		exitTimer = 0;
        LoadingTimer = 0;

        AllowDialogueDropOff = false;

        for (int i=0; i < 80; i++)
        {
            textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i.ToString());
        }

        
        StartCoroutine(AnimateText());
    }

    void OnDestroy()
    {
        LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
    }

    void Update()
    {
        // The timer also acts as a line state. Below 20 means the line is still typing. SkipToEnd
        // sets it to 20, a fully shown line sets it to 21, and an advance resets it to 0.
        timer += Time.deltaTime; //timer starts for dialogue timing (when drops off)

        if (isLoadTiming == true)
        {
            LoadingTimer += Time.deltaTime;

            // Example: if TurnOn runs at t=0, PowerUp fires on the first frame at or after 4.0 s
            // and the cover is removed about 0.4 s later.
            if (LoadingTimer >= 4.0f && PowerUpTrigger == false)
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

        // Stops all later logic this frame, including exit timing and input, whenever the index is
        // past the 80 loaded lines.
        if (currentLine >= textLinesLoc.Length)
        {
            return;
        }

        // True only once typing has finished or been skipped, because both boxes hold partial text
        // while typing.
        if ((DialogueLoc.text == textLinesLoc[currentLine]) || (DialogueChar2Loc.text == textLinesLoc[currentLine]))
        {
            if (playerInputRequired == false)
            {
                
                // Spawns the arrow under whichever speaker's anchor is active. `arrowTrigger`
                // keeps it to one copy even though this block runs every frame.
                if ((TheoTalking == true) && (arrowTrigger == false))
                {
                    GameObject NextArrow_Copy = Instantiate(NextArrow1) as GameObject;
                    NextArrow_Copy.transform.parent = NextTransform.transform;
                    NextArrow_Copy.transform.localPosition = NextTransform.position;
                    arrowTrigger = true;
                }

                if ((TeddyTalking == true) && (arrowTrigger == false))
                {
                    GameObject NextArrow_Copy = Instantiate(NextArrow2) as GameObject;
                    NextArrow_Copy.transform.parent = NextTransform2.transform;
                    NextArrow_Copy.transform.localPosition = NextTransform2.position;
                    arrowTrigger = true;
                }
                //FadeIn Arrow
                ArrowSpinAnimation.ArrowOnScreen = true;

                AllowTalkingAnimation = false;

                // Forcing the timer to 21 makes the advance check (at least 20.1) and the drop-off
                // check (at least 21) pass on the next click.
                timer = 21.0f;
            }

            if ((currentLine == 18) && (Line6Trigger == false))
            {
                playerInputRequired = true;
                Line6Trigger = true;
				allowControlButtonClick = true;

				ThalamusSwitch.interactable = true;
                AllowClicking = false;

                if (OptionManager.CursorVisible == false)
                {
                    ButtonGuideAni.SetTrigger("FadeIn");
                }
            }

            // On these lines a click clears the box through Clear instead of moving to the next
            // line.
            if (currentLine == 21 || currentLine == 33 || currentLine == 39 || currentLine == 45)
            {
                if (AllowDialogueDropOff == false)
                {
                    AllowDialogueDropOff = true;
                    DialogueOnScreen = true;
                    timer = 21.0f;
                }
            }
        }


		// Fades the music each frame for one second, then records scene progress and loads the
		// hub. `_Once` keeps the load from repeating.
		if (ExitIsTiming)
		{
			exitTimer += Time.deltaTime;
			SCENE_MUSIC.FadeOutAll();


			if ((exitTimer >= 1.0f) && (_Once))
			{

				ExitIsTiming = false;
				StatManager.Scene3Played = true;
                StatManager.SceneNumber = 4;
                CharacterDialogueManager.GameStage += 1;
                TimeManager.timeCounter = 10;
                _Once = false;

                MonoSingleton<HS_SceneManager>.Instance.LoadScene("5_ControlRoomHub");
				
			}


		}

        if (WI_HUD.Instance.MenuActive == false)
        {

            //pressing left click or Enter triggers the text to skip and display all of the text without scrolling
            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
            {
                // A click while typing only completes the line. SkipToEnd sets the timer to 20,
                // which is below the 20.1 the next block needs, so the same click cannot also
                // advance.
                if ((timer < 20) && (AllowDialogueDropOff == false))
                {
                    SkipToEnd();
                }
            }

            //pressing left click or Enter triggers dialogue to go to next line if the player is currently reading dialogue that has finished animating
            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
            {
                // Example: with the line fully shown and the timer at 21, a click moves
                // `Scene3_Line` from 5 to 6, resets the timer to 0 and starts typing the new line.
                if ((timer >= 20.1f) && (playerInputRequired == false) && (AllowClicking == true) && (AllowDialogueDropOff == false))
                {
                    if (pushToMainBranch == true)
                    {
                        Scene3_Line = 75;
                        pushToMainBranch = false;
                    }
                    else
                    {
                        Scene3_Line += 1;
                    }

                    timer = 0.0f;
                    SkipToNextText();
                    GameObject.Find("Next").GetComponent<AudioSource>().Play();
                    arrowTrigger = false;
                }
            }

            //Clicking will advance the dialogue after page finished animating

            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
            {
                // Drop-off lines end with a click that hides the box. They do not advance, and
                // resuming is left to ProgressDialogue.
                if ((AllowDialogueDropOff == true) && (DialogueOnScreen == true) && (timer >= 21.0f))
                {
                    Clear();
                    GameObject.Find("Next").GetComponent<AudioSource>().Play();
                }
            }

            //Key controls

			// Choice Controls - 4 Options //

			if (HS_InputSystem.MoveX.Value < -0.5f && playerInputRequired == true) // Left - Choice 1
            {
                // The stick checks run every frame the stick is held, re-selecting the same button
                // while a choice is pending.
                _OptionAButton.Select();
            }

			if (HS_InputSystem.MoveX.Value > 0.5f && playerInputRequired == true) // Right - Choice 2
            {
                _OptionBButton.Select();
            }

            if (HS_InputSystem.MoveY.Value > 0.5f && playerInputRequired == true) // Up - Choice 3
            {
                _OptionCButton.Select();
            }

            if (HS_InputSystem.MoveY.Value < -0.5f && playerInputRequired == true) // Down - Choice 4
            {
                _OptionDButton.Select();
            }


			// Restore Control //
			if (HS_InputSystem.Restore.WasPressed && currentLine == 18 && allowControlButtonClick == true)
            {
                // TurnOn starts the loading sequence, then Clear hides the box and sets
                // `Scene3_Line` to 21.
                TurnOn(); 
                Clear();      
            }
        }

        //Who is talking?
        if (currentLine == 1 || 
            currentLine == 3 || 
            currentLine == 4 || 
            currentLine == 6 || 
            currentLine == 7 || 
            currentLine == 9 || 
            currentLine == 12 || 
            currentLine == 14 || 
            currentLine == 16 || 
            currentLine == 17 || 
            currentLine == 19 || 
            currentLine == 21 || 
            currentLine == 22 || 
            currentLine == 25 || 
            currentLine == 28 || 
            currentLine == 30 || 
            currentLine == 33 || 
            currentLine == 35 || 
            currentLine == 37 || 
            currentLine == 39 || 
            currentLine == 40 || 
            currentLine == 42 || 
            currentLine == 44 || 
            currentLine == 45 || 
            currentLine == 47 || 
            currentLine == 49 || 
            currentLine == 52 ||
            currentLine == 55 || 
            currentLine == 57 || 
            currentLine == 59 || 
            currentLine == 61 || 
            currentLine == 65 || 
            currentLine == 67 || 
            currentLine == 68 || 
            currentLine == 70 || 
            currentLine == 72 || 
            currentLine == 75 || 
            currentLine == 77 ||
            currentLine == 78 
            )
        {
            // The listed indices are Ted lines, and every other index is a Teddy line. This table
            // only applies before a TextAdvance branch has started.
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

        }

        if ((NewBranch == true && currentLine == 2))
        {
            TeddyDialogue.SetActive(false);
            TedDialogue.SetActive(true);

            TeddyTalking = false;
            TheoTalking = true;
        }

        // Each line-bound animation has its own guard so the reaction plays once rather than every
        // frame while the line is current.
        if (currentLine == 13 && Line13Trigger == false)
        {
            TEDDY_CONTROL.FlipBird();
            Line13Trigger = true;
        }

        if (currentLine == 16 && Line16Trigger == false)
        {
            TED_CONTROL.Annoyed();
            Line16Trigger = true;
        }

        if (currentLine == 61 && Line61Trigger == false)
        {
            TED_CONTROL.Annoyed();
            Line61Trigger = true;
        }
        if (currentLine == 65 && Line65Trigger == false)
        {
            TED_CONTROL.Annoyed();
            Line65Trigger = true;
        }

        //Branch/Choice Scenario - single option
        if (Scene3_Line == 23 && Line11Trigger == true)
        {
            // Keyed on `Scene3_Line` rather than `currentLine`. It shows only option C, with
            // deselection first so no button starts highlighted.
            eventSystem.SetSelectedGameObject(null);
            URGES.SetActive(true);
            URGES_BG.SetActive(true);
            playerInputRequired = true;
            OptionA_Button.SetActive(false);
            OptionB_Button.SetActive(false);
            OptionC_Button.SetActive(true);
            OptionD_Button.SetActive(false);

			UrgeOptionCText.LocalizationId = "Scene3_Dialogue_Option1";

			Line11Trigger = false;
        }

        //Error Scenario - Four Options
        if (currentLine == 24 || currentLine == 52 || currentLine == 61 || currentLine == 65 || currentLine == 72) {

            // `Line22Trigger` is re-armed by ProgressDialogue when it lands on 47, 54, 64 or 67,
            // so the panel can open again on a later listed line.
            if (Line22Trigger == true)
            {
                if (allowBranchBack == false)
                {
                    // The first opening shows all four options with cleared selections. Later
                    // openings keep the earlier selected flags.
                    if (Choice3OptionTrigger == false)
                    {
                        OptionA_Button.SetActive(true);
                        OptionA_selected = false;
                        OptionB_Button.SetActive(true);
                        OptionB_selected = false;
                        OptionC_Button.SetActive(true);
                        OptionC_selected = false;
                        OptionD_Button.SetActive(true);
                        OptionD_selected = false;
                        Choice3OptionTrigger = true;
                    }

                    eventSystem.SetSelectedGameObject(null);
                    URGES.SetActive(true);
                    URGES_BG.SetActive(true);
                    playerInputRequired = true;

                    //Fixer for when a choice has already been made
                    if (OptionA_selected == true)
                    {
                        // Example: if option B was picked earlier, only A, C and D are active when
                        // the panel reopens.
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

                    // Assigning the ids each time the panel opens restores the four-option texts
                    // after the single-option panels reused C's text.
                    UrgeOptionAText.LocalizationId = "Scene3_Dialogue_Option2";
					UrgeOptionBText.LocalizationId = "Scene3_Dialogue_Option3";
					UrgeOptionCText.LocalizationId = "Scene3_Dialogue_Option4";
					UrgeOptionDText.LocalizationId = "Scene3_Dialogue_Option5";

					Line22Trigger = false;
                }

                else
                {
                    // This stays set until a click consumes it. `Line22Trigger` remains true, so
                    // this line runs every frame of these lines.
                    pushToMainBranch = true;
                }

            }
        }

        //Mistreatment Scenario - one option/refusal
        if (currentLine == 79 && Line20Trigger == true)
        {
            eventSystem.SetSelectedGameObject(null);
            URGES.SetActive(true);
            URGES_BG.SetActive(true);
            playerInputRequired = true;

            UrgeOptionCText.LocalizationId = "Scene3_Dialogue_Option6";

            OptionA_Button.SetActive(false);
            OptionB_Button.SetActive(false);
            OptionC_Button.SetActive(true);
            OptionD_Button.SetActive(false);

            Line20Trigger = false;
        }


    }

    /// <summary>
    /// Starts the startup sequence that Update finishes. It also disables the switch and
    /// `allowControlButtonClick` so the restore action cannot start it twice.
    /// </summary>
    public void TurnOn() {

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
    /// Resetting to zero lets the 4.0 s and 4.4 s thresholds in Update count from this call.
    /// </summary>
    public void StartLoadingTimer() {

        LoadingTimer = 0f;
        
    }

    /// <summary>
    /// Called once by Update when the loading timer passes 4.0 s.
    /// </summary>
    public void PowerUp()
    {
        LifeScreen.SetActive(true);
        SCENE_MUSIC.PlayMajorTrack();
        GameObject.Find("Computer Start Up").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Stops typing and shows the whole of `currentLine` at once. The timer value of 20 marks the
    /// line as skipped but not yet advanceable.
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
    /// Must run after any change to `Scene3_Line`, because AnimateText types `Scene3_Line` while
    /// other checks read `currentLine`. Stopping coroutines first keeps two lines from typing into
    /// the boxes at once.
    /// </summary>
    public void SkipToNextText()
    {
        currentLine = Scene3_Line;
        currentlyDisplayingText = 0;

        StopAllCoroutines();


        if (currentlyDisplayingText > textLinesLoc.Length)
        {
            currentlyDisplayingText = 0;
        }
        StartCoroutine(AnimateText());


    }

	/// <summary>
	/// Reloads all 80 entries in the new language, then shows the current line in full. Text typed
	/// from the old strings would never equal the new entry, so the line could not complete.
	/// </summary>
	public void RefreshLanguage(string languageId)
	{
		textLinesLoc = new string[80];
    	for (int i = 0; i < 80; i++)
    	{
    	    textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i.ToString());
    	}

    	SkipToEnd();
	}


    /// <summary>
    /// Shared by all four option handlers. It closes the panel with animation and sound, then hides
    /// the dialogue box through Clear.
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
	/// Marks A after closing the panel, so a later opening of the four-option panel leaves A
	/// hidden.
	/// </summary>
	public void UrgeOptionA() {

		RemoveChoices();

        OptionA_selected = true;
	}

	public void OptionA_TextAdvance() {

        playerInputRequired = false;
        Scene3_Line = 0;
        NewBranch = true;
        timer = 0.0f;
        SkipToNextText();
    }

	/// <summary>
	/// Only the A and B label colors are swapped. C and D are left unchanged.
	/// </summary>
	public void ChoiceA_Hover() {

		UrgeOptionAText.color = Color.cyan;
		UrgeOptionBText.color = Color.white;

	}

	public void UrgeOptionB() {

		RemoveChoices();

        OptionB_selected = true;

    }

	public void OptionB_TextAdvance() {

        playerInputRequired = false;
        Scene3_Line = 0;
        NewBranch = true;
        timer = 0.0f;
        SkipToNextText();
    }

	public void ChoiceB_Hover() {

		UrgeOptionBText.color = Color.cyan;
		UrgeOptionAText.color = Color.white;

	}

	public void UrgeOptionC()
    {
        RemoveChoices();

        OptionC_selected = true;

    }

	public void UrgeOptionD() {

        RemoveChoices();

        OptionD_selected = true;

	}


    /// <summary>
    /// Types `Scene3_Line` one character per step and plays one of three typing sounds chosen at
    /// random.
    /// </summary>
    IEnumerator AnimateText()

    {
        // Runs to Length inclusive, so the final step shows the whole string. An empty line yields
        // one empty step.
        for (int i = 0; i < (textLinesLoc[Scene3_Line].Length + 1); i++)
        {
            DialogueLoc.text = textLinesLoc[Scene3_Line].Substring(0, i);
            DialogueChar2Loc.text = textLinesLoc[Scene3_Line].Substring(0, i);

            // The integer overload excludes its upper bound, so the result is 0, 1 or 2, matching
            // the three clips.
            int _TypingVariation = Random.Range(0, 3);

            if (_TypingVariation == 0)
            {
                typing.PlayOneShot(typeClip1);
            }

            if (_TypingVariation == 1)
            {
                typing2.PlayOneShot(typeClip2);
            }

            if (_TypingVariation == 2)
            {
                typing3.PlayOneShot(typeClip3);
            }


            // The delay per character comes from the saved options. A speed of 0.05 types a
            // 40-character line in about 2 seconds.
            yield return new WaitForSeconds(SaveLoad.saveload.Options.textSpeed);

			AllowTalkingAnimation = true;
        }


    }

    /// <summary>
    /// Sets 20, just under the 20.1 advance threshold, so a skip and an advance cannot happen on
    /// the same click.
    /// </summary>
    public void startTimer()
    {
        timer = 20f;
    }


    /// <summary>
    /// Resumes the script after a cleared box or a choice. It re-enables clicking and input,
    /// advances one line, restarts typing and unlocks Clear.
    /// </summary>
    public void ProgressDialogue()
    {
        
		if (currentLine != 1)
		{
			DialogueBoxAni.SetTrigger("DropIn");
		}
		
		AllowDialogueDropOff = false;

		DialogueOnScreen = true;

		AllowClicking = true;

        playerInputRequired = false;

        Scene3_Line += 1;
        timer = 0.0f;

        SkipToNextText();
		lockClear = false;


        // The check runs after SkipToNextText, so it reads the line just moved to and re-arms the
        // four-option panel for a later listed line.
        if (currentLine == 47 || currentLine == 54 || currentLine == 64 || currentLine == 67)
        {
            Line22Trigger = true;
        }

    }

    /// <summary>
    /// Hides the box and runs the per-line event for `currentLine`. `lockClear` ignores repeat
    /// calls until ProgressDialogue unlocks it.
    /// </summary>
    public void Clear()
    {

        if (lockClear == false)
        {
            DialogueBoxAni.SetTrigger("DropOff");

            //Controls players ability to click the dialogue away

            DialogueOnScreen = false;

            lockClear = true;
        

            if (currentLine == 18)
            {
                Scene3_Line = 21;
            }

            if (currentLine == 21)
            {
                //Charactor 1 has entered the room
                playMovie_ChrissyEntersRoom = true;

                AllowClicking = false;
            }

            if (currentLine == 33)
            {
                playMovie_ChrissyGivesWeights = true;
                AllowClicking = false;

            }

            if (currentLine == 39)
            {
                //Character has left the room
                playMovie_ChrissyLeavesRoom = true;

                AllowClicking = false;

            }

            // Starts the one-second exit that Update finishes. `FadeOutTrigger` stops the fade and
            // timer from restarting.
            if (currentLine == 45 && FadeOutTrigger == false)
            {


                SceneFadeAni.SetTrigger("FadeOut");

                ExitIsTiming = true;

                exitTimer = 0f;

                FadeOutTrigger = true;

                AllowClicking = false;



            }
        }

    }


	
}
