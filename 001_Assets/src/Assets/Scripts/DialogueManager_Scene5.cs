using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DrabeLia.UI;
using DrabeLia.Core;
using DrabeLia.Input;
using InControl;
using UnityEngine.EventSystems;
using DrabeLia.Localization;
using DrabeLia.Achievements;
using Resources2DDL;

/// <summary>
/// Drives scene 5 as a linear list of localized lines. It types each line, advances on click or
/// submit, and pauses at set lines until ProgressDialogue is called. After the last line it loads
/// the hub scene. The timer gates progress: below 20 a line is still typing, 20 means it was
/// skipped to full, and Update pins it to 21 once the full line is shown.
/// </summary>
public class DialogueManager_Scene5 : MonoBehaviour
{
	//Used for previous selected object assignment in HS Input System
	[HideInInspector]
	public EventSystem eventSystem;

	//Teddy Dialogue Location (in centre of Eye) 
	public LocalizedText DialogueLoc;
	//Theo Dialogue Location (in right of eye)
	public LocalizedText DialogueChar2Loc;
	//Text Advancery
	public TextAsset textFile;

	//Lines for dialogue in the inspector
	public string[] textLinesLoc;

	//Teddy Dialogue TextBox
	public GameObject TedDialogue;
	//Theo Dialogue TextBox
	public GameObject TeddyDialogue;

	//Life Screen Circle Backdrop that players oarsmen anim screens on
	public GameObject LifeScreen;

	//Dialogue box to add animations to, just to make everything drop on/off screen
	public GameObject DialogueBoxes;

	//Eye animated window
	public GameObject EyeView;

	//Cover to pan away from while dyspraxic brain turns on
	public GameObject ScreenCover;

	//Cortex Icon that is sprite swapped thorough animations
	public GameObject CortexIcon_Off;

	//Cortex Icon that is spine animation
	public GameObject CortexOrbs;

	//Button guide that needs to break out
	public GameObject ButtonGuide;

	//Brain Loading Animation that plays after pushing thalamus button
	public GameObject BrainLoading;


	//URGES Boxes assigning them to GameObject Variable so their collisions and logic can be controlled
	public GameObject URGES;
	/// <summary>
	/// Awake reads a ButtonControl from each of the four buttons, so all four must be assigned,
	/// even though the urge setup here always hides D.
	/// </summary>
	public GameObject OptionA_Button;
	public GameObject OptionB_Button;
	public GameObject OptionC_Button;
	public GameObject OptionD_Button;

	//Urge Text Backdrop
	public GameObject URGES_BG;

	//Cortex Backdrop
	public GameObject CortexBG;

	//Animated heavy black overlay to smooth transition between changes in text
	public GameObject BlackOverlay;

	//Backdrop for the URGES Decision on right hand side
	public GameObject DecisionOverlay;

	//Gets object for the "Teddy" Animated Character Name
	public GameObject TeddyName;

	//These assign the locations to the Arrow Positions for Teddy and Theo Respectively
	public Transform NextTransform;
	public Transform NextTransform2;

	//Each of these animates a bouncing arrow of their coloured type to show the scene will progress
	public GameObject NextArrow1;
	public GameObject NextArrow2;

	//Bool for instantitation of the arrow objects
	private bool arrowTrigger;
	
	//This transition object fades the scene out when the user has reached the end of the dialogue
	public GameObject SceneTransition;

	//The Hs Thalamus Unto this gameobject to perform functions
	public Button ThalamusSwitch;

	//Gets game object access for URGES
	private ButtonControl _OptionAButton;
	private ButtonControl _OptionBButton;
	private ButtonControl _OptionCButton;
	private ButtonControl _OptionDButton;

	//Text objects for the URGES Boxes
	public LocalizedText UrgeOptionAText;
	public LocalizedText UrgeOptionBText;
	public LocalizedText UrgeOptionCText;
	public LocalizedText UrgeOptionDText;


	//When players have selected an urge box, it will flag as true for this respective box. They are able to break out of the dialogue and redo these at any point. These bools will flag them as True
	public bool OptionA_selected;
	/// <summary>
	/// These are set after an urge is picked. Every later urge setup hides the matching button, so
	/// each option can be taken once per scene.
	/// </summary>
	public bool OptionB_selected;
	public bool OptionC_selected;
	public bool OptionD_selected;

	//when a button is pressed this will also get flagged as true, this is so players can break out of dialogue/choice and continue to complete the full schedule
	//value resets when "branching" back down a line
	private bool OptionA_chosen;
	private bool OptionB_chosen;
	private bool OptionC_chosen;

	//flag that becomes active for players to pop back down the scenes narrative backbone
	public bool allowBranchBack;

	//trigger that activates this
	private bool pushToMainBranch;

	//Active when Teddy walks off screen
	private bool teddyWalkTrigger;

	//Triggers the Sequence where the bird flies off around the kitchen
	private bool teddySwearTrigger;

	//Sets up the new lines that start while Teddys face is up for the narrative adding player choice
	private bool NewBranch;

	//breaks out of NEW branch into the next main branch
	private bool UrgeResponseRequired;

	//Flags Mouse click is active, fighting phantom clicks when pressing multiple buttons in quick succession and breaking the character
	//animation, race conditions. See when debugs are added in the game tracker
	private bool AllowClicking;

	//keep track of where we are in the text file
	public int currentLine;

	//Scene 5 "Control Room" has 65 lines in its scene lines /0-64/
	public int Scene5_Line;

	//Timer controller so any of the forceful skipping that uses an IEnum AnimateText coroutine, sets this timer to trigger the skip
	//to full line of text
	public int endAtLine;

	//Typewriter style intro of text, the index position indicates where to start at, which line in the total Scene5_Line/65/ to fire    
	/*
	 * 
	 * So if the index is at 55, the script will then start calling text from the transform LineX in the Hub_SceneLines/55/ Localization Database
	 *
	 */
	private int currentlyDisplayingText;

	//Controlling coroutine time
	private float timer;

	//Controlls how long it takes for the Heart Loading Screen to restore
	private float LoadingTimer;

	//Multiple conditions rely on timers to fire off actions, this is triggered from the button to start the Dialogic Brain Loading Animation
	private bool isLoadTiming;

	//Dialogue Type Alt Clip
	public AudioClip typeClip1;
	/// <summary>
	/// One clip per audio source; AnimateText picks one of the three at random for each typed
	/// character.
	/// </summary>
	public AudioClip typeClip2;
	public AudioClip typeClip3;

	//Audio Source to just sit on and move around playing dialogue option
	private AudioSource typing;
	private AudioSource typing2;
	private AudioSource typing3;

	//Modulate the 2nd item in the array so its random to the object
	public GameObject Typing2;
	public GameObject Typing3;

	//On screen instruction (called by Trigger Events), sends screen into (Double Time Mode) /2x/
	public bool playerInputRequired;

	//Triggers intelligence animation on heart
	public bool TriggerIntelAni;

	//Used in assigning object parents (Characters) when instantiating arrows to bounce on the character head
	//so arrows aren't displayed everywhere
	public bool TeddyTalking;

	//Each character will have a talking animation, and when text is running this should be activew/should play
	public bool AllowTalkingAnimation;

	//Bool to assign the right animation (Open Mouth)
	public bool TheoTalking;

	//Disables or enables the flip animation, when alan is facing TV in scene "LoungeInteract"
	public bool TeddyBird;

	//trigger for using the choice option with backspace only
	private bool OnButtonPushed;

	//Controls if you can click the Control Room Button
	public bool allowControlButtonClick;

	//Allows Rendering for the Text Options to be displayed
	public static bool AllowDialogueDropOff;

	//Sees if there is dialogue currently running on the screen, we tied the old RenderText Bool to CharacterManger which controls text dialogue

	public static bool DialogueOnScreen;
	//Timer for the fade out transition
	private bool ExitIsTiming;
	private float exitTimer;

	//Fade out of the Control Room
	private bool FadeOutTrigger;

	//Animator for the transition of Scenes, where the screens fade out completely before moving onto the next scene
	private Animator SceneFadeAni;

	//fetches object animator for the cortex background
	private Animator CortexBG_Ani;

	//Fetches object animator for the Cortex Orbs
	private Animator CortexOrbsAni;

	//Gets the animator for Dialogue Boxes to drop on and off screen sufaces
	private Animator DialogueBoxAni;

	//Reference the Image Animator to get button guide
	private Animator ButtonGuideAni;

	//Controls the Decision Animator overlay for "URGES"
	private Animator DecisionBGAni;

	//Controls the LoadingScreen ModeComponent
	private bool PowerUpTrigger;
	private bool PowerUpTrigger2;

	//Flags new line after normal convo to teddy is triggered
	private bool Line19Trigger;

	//First button Push
	private bool Line6Trigger;

	//Triggers teddy response after the first URGE is activated
	private bool Line21Trigger;
	private bool Line22Trigger = true;

	//Bool to trigger 3rd option, so that when reselect and switch urges, 3rd option is only once
	private bool Choice3OptionTrigger;

	//Locks clear of the dialogue dims out after choice = true
	private bool lockClear;
	
	private bool _Once = true;

	//bool for Playing video controls, when a grandma requirement is met this renders into true, and then flags to false when dialogue has finished playing
	public bool playMovie_ChrissyEntersRoom;
	public bool playMovie_ChrissyExit;

	//Text ID
	private string _LineID = "Dialogue_SceneFive";

	//Gets Character Dialogue Manager
	public CharacterDialogueManager CHAR_DIAG_MANAGER;
	public TeddyAnimations TEDDY_CONTROL;
	public ControlRoomMusicManager SCENE_MUSIC;
	public CameraControls CAMERA_CONTROL;

	
	// Use this for initialization
	public void Start ()
	{
		//Scene Transition Animation Assignment
		SceneFadeAni = SceneTransition.GetComponent<Animator>();
		//Cortex BackGround Animations
		CortexBG_Ani = CortexBG.GetComponent<Animator>();
		//Brain Orbs Animations
		CortexOrbsAni = CortexOrbs.GetComponent<Animator>();
		//Get Dialogue Box Animations
		DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();
		//Get Button Guide Animation
		ButtonGuideAni = ButtonGuide.GetComponent<Animator>();
		//Decision Background
		DecisionBGAni = URGES_BG.GetComponent<Animator>();

		//Allow Clicking at scene Load (prevents race condition) /oops debug = false /
		AllowClicking = true;

		//Method so I can reference the script from the character gameobject
		GameObject CharManger = GameObject.Find("Character Dialogue Manager");
		// Start looks these up by exact object name. The scene must contain "Character Dialogue
		// Manager", "TEDDY_Spine", "Main Camera" and "Control Music", or GetComponent is called on
		// a null object.
		CHAR_DIAG_MANAGER = CharManger.GetComponent<CharacterDialogueManager>();

		GameObject TeddyBase = GameObject.Find("TEDDY_Spine");
		TEDDY_CONTROL = TeddyBase.GetComponent<TeddyAnimations>();

		GameObject CamControls = GameObject.Find("Main Camera");
		CAMERA_CONTROL = CamControls.GetComponent<CameraControls>();

		GameObject Music = GameObject.Find("Control Music");
		SCENE_MUSIC = Music.GetComponent<ControlRoomMusicManager>();

		// Update compares the shown text against this index from the first frame. It has to match
		// Scene5_Line, which AnimateText types from.
		currentLine = 0;
	}
	
	//Instantiate the Event
	private void Awake()
	{
		//Select Event System
		eventSystem = WI_HUD.Instance.EventSystem;

		//Sets the max amount of language lines
		textLinesLoc = new string[65];
		
		//Language system call
		LocalizationSystem.OnLanguageChanged += RefreshLanguage;

		//Gets Access to the script within ButtonControl that manages the HS inputs and on screen selection
		_OptionAButton = OptionA_Button.GetComponent<ButtonControl>();
		_OptionBButton = OptionB_Button.GetComponent<ButtonControl>();
		_OptionCButton = OptionC_Button.GetComponent<ButtonControl>();
		_OptionDButton = OptionD_Button.GetComponent<ButtonControl>();
		
		//Dialogue Audio Source
		typing = GetComponent<AudioSource>();
		// Only the main typing source is turned down here; typing2 and typing3 keep the volume set
		// on their own objects.
		typing.volume = 0.05f;

		//Alt Type System
		typing2 = Typing2.GetComponent<AudioSource>();
		typing3 = Typing3.GetComponent<AudioSource>();

		//Initial time set to that of text length is will allow (20sec) for reading volume
		timer = 1;

		//Scene transition time
		exitTimer = 0;
		LoadingTimer = 0;

		//So I can click to advance dialogue
		AllowDialogueDropOff = false;

		//Scene language lines
		//0-62
		for (int i = 0; i < 63; i++)
		{
			//Converts out text to a real parsed value from the language systems Scene 5 Location
			textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID+i);
			
		}
		
		//Listing text to be animated when scene starts
		StartCoroutine(AnimateText());
	}

	/// <summary>
	/// The language event is static, so the subscription made in Awake must be removed here.
	/// Otherwise a destroyed manager would still be called on a language change.
	/// </summary>
	private void OnDestroy()
	{
		LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
		
	}

	//Dialogue instantiation
	private void Update()
	{
		//Controlling Typing timer and Loading Controler, (these are deterimental to each other)
		timer += Time.deltaTime;
		// timer counts every frame. LoadingTimer only counts between TurnOn and the end of the
		// power-up sequence further down.
		if (isLoadTiming == true)
		{
			LoadingTimer += Time.deltaTime;
		}

		//This if statement iterates through old-school hard coded questions based on lines as sequentually listed in the inspector
		//The "narrative" tree is linear, because its difficult to work within iterative dialogue
		//(has bearing on the character animations that have been setup and doesn't work when various options are utilised)
		//Will still allow turning dialogue on and off via methods from Start question and ending questions
		//(Timer = 21 therefore must break legacy dialogue control)
		if (DialogueLoc.text == textLinesLoc[currentLine] || DialogueChar2Loc.text == textLinesLoc[currentLine])
		{
			// Runs while the full line is shown and no choice is pending. It spawns one next arrow
			// for the current speaker and pins timer to 21, which both the advance check (>= 20.1)
			// and the clear check (>= 21) accept.
			if (playerInputRequired == false)
			{ //<<This portion of the code is what is pausing progression.///


				//Start scene dialogue, providing the two player characters	
				if (TheoTalking == true && arrowTrigger == false)
				{
					//Theo Arrow Instantiation
					GameObject NewArrow1;
					// This block runs every frame while the line is complete, so arrowTrigger
					// limits it to one arrow per line. A click advance clears the flag.
					NewArrow1 = Instantiate(NextArrow1);
					NewArrow1.transform.parent = NextTransform.transform;
					NewArrow1.transform.localPosition = NextTransform.position;
					arrowTrigger = true;
				}
				if (TeddyTalking == true && arrowTrigger == false)
				{
					//Teddy Arrow Instantiation
					GameObject NewArrow2;
					NewArrow2 = Instantiate(NextArrow2);
					NewArrow2.transform.parent = NextTransform2.transform;
					NewArrow2.transform.localPosition = NextTransform2.position;
					arrowTrigger = true;
				}

				//Allows the next arrow to Animate
				ArrowSpinAnimation.ArrowOnScreen = true;
				AllowTalkingAnimation = false;
				timer = 21;

			}

			//Start discussion with Teddy Query
			if (currentLine == 11)
			{ 
				AllowDialogueDropOff = true;
				DialogueOnScreen = true;
				timer = 21;
			}

			//Goodbye Teddy Bye Query to advance out of dialogue and away to google
			if (currentLine == 37 && AllowDialogueDropOff == false)
			{
				AllowDialogueDropOff = true;
				DialogueOnScreen = true;
				timer = 21;
			}

			//Teddy leave the house but wait to go to next scene
			if (currentLine == 62 && AllowDialogueDropOff == false)
			{ 
				AllowDialogueDropOff = true;
				DialogueOnScreen = true;
				timer = 21;
			}
			//next line skip trigger for turnon (scene4 01) esque
			if (currentLine == 9 && Line6Trigger == false)
			{
				playerInputRequired = true;
				Line6Trigger = true;
				allowControlButtonClick = true;
				ThalamusSwitch.interactable = true;

				//Makes sure the GUIDE appears onscreen on correct line after the powerup mechanic
				//as button, means trigger needs to be next trigger event after
				if (OptionManager.CursorVisible == false)
				{
					// The guide only fades in while the cursor is hidden. TurnOn fades it out
					// under the same condition, so FadeIn and FadeOut stay paired.
					ButtonGuideAni.SetTrigger("FadeIn");
				}			
			}
		}

		//Scene Exit Script, starts timer as active, when timer ends, transition to next scene
		if (ExitIsTiming == true)
		{
			exitTimer += Time.deltaTime;
			SCENE_MUSIC.FadeOutAll();

			//Active Transition Triggers on countdown one once
			if (exitTimer >= 1.0f && _Once == true)
			{
				//Stops the Character speaking animations playing so the next scene is right
				ExitIsTiming = false;
				// After one second, advance the game stage, record the scene as played and load
				// the hub. _Once and clearing ExitIsTiming both keep this to a single load.
				CharacterDialogueManager.GameStage++;
				StatManager.Scene5Played = true;
				StatManager.SceneNumber = 6;
				TimeManager.timeCounter = 10;
				_Once = false;

				//Transitions to the scene
				HS_SceneManager.Instance.LoadScene("5_ControlRoomHub");
			}

		}

		//Clicking Control via methods and trigger selectors
		if (WI_HUD.Instance.MenuActive == false)
		{
			//Skip Current typing on click
			if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
			{
				//Start
				if (timer < 20 && AllowDialogueDropOff == false)
				{
					// The three checks below read the same press, in this order.
					SkipToEnd();

				}
			}

			//Progress to next line
			if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
			{
				// SkipToEnd leaves timer at exactly 20, so the press that skipped the typing
				// cannot also advance here. The next frame pins timer to 21, and the following
				// press advances.
				if (timer >= 20.1f && playerInputRequired == false && AllowClicking == true && AllowDialogueDropOff == false)
				{
					//This is for URGES Push on return statement
					if (pushToMainBranch == true)
					{
						Scene5_Line = 35;
						pushToMainBranch = false;
					}
					else
					{ //Regardless, set up for the next line in the sequence
						Scene5_Line++;
					}
					//sets timer back to 0 for coroutine to start
					timer = 0;
					// Dropping timer under 20 means the next press skips the new line's typing
					// rather than advancing again.
					SkipToNextText();
					// Needs an object named "Next" with an AudioSource; the clear path below uses
					// the same lookup.
					GameObject.Find("Next").GetComponent<AudioSource>().Play();
					arrowTrigger = false;

				}
			}

			//clear Dialogue if first display has finished
			if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
			{
				//End call from scripted dialogue, that clears the boxes, turnpage style
				if (AllowDialogueDropOff == true && DialogueOnScreen == true && timer >= 21)//The clear text is "delayed due to off by one issue
				{
					// Only in drop-off mode, where the box drops away instead of advancing. Clear
					// acts once until ProgressDialogue unlocks it.
					Clear();

					GameObject.Find("Next").GetComponent<AudioSource>().Play();
				}
			}

			//These select options within URGES
			//HS_Input < left
			if (HS_InputSystem.MoveX.Value < -0.5 && playerInputRequired == true)
			{
				// The 0.5 thresholds act as a dead zone. Left, right, up and down select A, B, C
				// and D, but only while input is required.
				_OptionAButton.Select();
			}
			//HS_Input > right
			if (HS_InputSystem.MoveX.Value > 0.5 && playerInputRequired == true)
			{
				_OptionBButton.Select();
			}

			//HS_Input ^ up
			if (HS_InputSystem.MoveY.Value > 0.5 && playerInputRequired == true)
			{
				_OptionCButton.Select();
			}
			//HS_Input v down
			if (HS_InputSystem.MoveY.Value < -0.5 && playerInputRequired == true)
			{
				_OptionDButton.Select();
			}
			//Turn on control room >> Start Script
			if(HS_InputSystem.Restore.WasPressed && currentLine == 9 && allowControlButtonClick == true)
			{

				TurnOn();
				Clear();
			}
		}

		//Triggers a shift from OG Teddy to OG HS (response swap)
		if (currentLine == 1 || currentLine == 3 || currentLine == 5 || currentLine == 6 || currentLine == 9 || currentLine == 10 || currentLine == 13 || currentLine == 15 || currentLine == 17 || currentLine == 19 
			|| currentLine == 21 || currentLine == 24 || currentLine == 28 || currentLine == 30 || currentLine == 33 || currentLine == 34 || currentLine == 36 || currentLine == 38 || currentLine == 39 || currentLine == 40 
			|| currentLine == 43 || currentLine == 47 || currentLine == 49 || currentLine == 51 || currentLine == 58 || currentLine == 59 || currentLine == 61 || currentLine == 62)
		{
			// Lines in this list show TedDialogue with TheoTalking set; every other line shows
			// TeddyDialogue with TeddyTalking. These flags also choose which arrow Update spawns.
			// None of this applies while NewBranch is set.
			if (NewBranch == false)
			{
				TeddyDialogue.SetActive(false);
				TedDialogue.SetActive(true);
				TeddyTalking = false;
				TheoTalking = true;
			}
		}

		//Else drives the lines of these statements
		else
		{				
			if(NewBranch == false)
			{
				//Swaps Lines so they come
				TeddyTalking = true;

				TeddyName.SetActive(true);

				TheoTalking = false;

				//Changes to Alans dialogue/lines
				TeddyDialogue.SetActive(true);
				TedDialogue.SetActive(false);
			}
		}

		//Triggers new lines following the first response choice from active dyspraxic, sets text for first URGES modification
		if (NewBranch == true)
		{ //Teddy responses	
			if (currentLine == 0 || currentLine == 1)
			{
				TeddyTalking = true;
				TeddyName.SetActive(true);
				TheoTalking = false;
				TeddyDialogue.SetActive(true);
				TedDialogue.SetActive(false);
			}
		}

		//Theo response, first urge trigger fail
		if (NewBranch == true && currentLine == 2)
		{
			TeddyDialogue.SetActive(false);
			TedDialogue.SetActive(true);
			TeddyTalking = false;
			TheoTalking = true;
		}

		//URGES Skipping Branching Logic
		if (currentLine == 15 || currentLine == 21 || currentLine == 28 || currentLine == 33)
		{
			//First choice
			if (Line22Trigger == true)
			{ //Active when the skip setting is turned on "Skip to Next Urge"
				if (allowBranchBack == false)
				{
					// A to C are reset and re-enabled only at the first urge point. Later points
					// only hide options already picked.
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

					eventSystem.SetSelectedGameObject(null); //allows me to make certain no button is selected on the button rendering, for the start of this sequence
					URGES.SetActive(true);
					URGES_BG.SetActive(true);
					// Blocks click advance until an urge is handled. ProgressDialogue and
					// OptionA/B_TextAdvance release it.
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

					//Always gets hidden
					UrgeOptionAText.LocalizationId = "Scene5_Dialogue_Option1";
					UrgeOptionBText.LocalizationId = "Scene5_Dialogue_Option2";
					UrgeOptionCText.LocalizationId = "Scene5_Dialogue_Option3";
					OptionD_Button.SetActive(false);

					Line22Trigger = false;
				}
				else
				{
					//Trigger to make you send back to this lines narrative line
					
					
					pushToMainBranch = true;
				}
			}
		}

		//Starts operation to change characters head "bird flip"
		if (currentLine == 8 && teddySwearTrigger == false)
		{
			//Spin the characters head backwards
			TEDDY_CONTROL.FlipBird();
			teddySwearTrigger = true;
		}

		//Starts operation to change character animation "walk off screen"
		if (currentLine == 44 && teddyWalkTrigger == false)
		{
			//Change character animation
			TEDDY_CONTROL.Annoyed();
			// teddyWalkTrigger alternates, so each of these fires once and in order: Annoyed on
			// 44, FlipBird on 50, Annoyed on 54, walk off on 61. If one of them is passed by, the
			// flag is left in the wrong state for the next.
			teddyWalkTrigger = true;
		}

		//Same as above except reset the teddyWalk trigger so this can be played again
		if (currentLine == 50 && teddyWalkTrigger == true)
		{
			//Spin the characters head backwards
			TEDDY_CONTROL.FlipBird();
			teddyWalkTrigger = false;
		}

		//Same as above except reset the teddyWalk trigger so this can be played again
		if (currentLine == 54 && teddyWalkTrigger == false)
		{
			//Spin the characters head backwards
			TEDDY_CONTROL.Annoyed();
			teddyWalkTrigger = true;
		}
		if (currentLine == 61 && teddyWalkTrigger == true)
		{
			//Spin the characters head backwards
			TEDDY_CONTROL.WalkOffScreenRight();
			teddyWalkTrigger = false;
		}

		//starts timer to monitor loading screen animation, and bridges the gap inbetween light showing and full render
		if (LoadingTimer >= 4 && PowerUpTrigger == false)
		{
			// Power-up after TurnOn: LifeScreen shows at 4 s, and the cover and loading animation
			// go 0.4 s later. Each step is guarded by its own one-shot flag.
			PowerUp();
			PowerUpTrigger = true;
		}

		if (LoadingTimer >= 4.4f && PowerUpTrigger2 == false)
		{
			ScreenCover.SetActive(false);
			CortexIcon_Off.SetActive(false);
			BrainLoading.SetActive(false);
			GameObject.Find("Computer Start Up").GetComponent<AudioSource>().Play();
			playerInputRequired = false;
			PowerUpTrigger2 = true;
			isLoadTiming = false;
			LoadingTimer = 0;

		}
	}

	//Script Controls
	//========================================================================================================
	public void TurnOn()
	{
		//Starts timer when bool is called
		isLoadTiming = true;

		//Brain loading animation
		BrainLoading.SetActive(true);

		// Zeroes LoadingTimer so the 4 s and 4.4 s steps count from this press.
		StartLoadingTimer();

		//Animates the cortex orbs in the brain button
		CortexOrbsAni.SetTrigger("TurnOn");
		GameObject.Find("TypingS2").GetComponent<AudioSource>().Play();

		//Stop button being triggered multiple times when turning the cortex on, dangerous, breaks the character animation
		ThalamusSwitch.interactable = false;
		// Disables both the on-screen switch and the Restore path, so the load cannot restart
		// mid-animation.
		allowControlButtonClick = false;
		if (OptionManager.CursorVisible == false)
		{
			ButtonGuideAni.SetTrigger("FadeOut");
		}
	}

	public void StartLoadingTimer()
	{
		//Sets Timer for how long the wait for the screen stuff to go should be
		LoadingTimer = 0;
	}

	public void PowerUp()
	{
		LifeScreen.SetActive(true);
	}

	/// <summary>
	/// Stops typing and shows the whole current line. Setting timer to 20 rather than 21 keeps the
	/// same press from also advancing.
	/// </summary>
	public void SkipToEnd() //Bit stupid but this is basically just a timer skip so refreshes timer and iterates turnpage
	{
		//Stop the text writing
		StopAllCoroutines();

		//Instant show text full
		AllowTalkingAnimation = false;
		DialogueLoc.text = textLinesLoc[currentLine];
		DialogueChar2Loc.text = textLinesLoc[currentLine];

		//Renders the dialogue hide overlay
		DialogueOnScreen = true;

		//Brances to smooth animateion progression so text can be sped up without issue of run away timer
		startTimer();
	}

	public void SkipToNextText()
	{
		// currentLine must be copied from Scene5_Line before AnimateText starts. Update and
		// SkipToEnd read currentLine while the coroutine reads Scene5_Line.
		currentlyDisplayingText++;
		currentLine = Scene5_Line;
		// Stops the previous line's typing, so two coroutines never write the same boxes.
		StopAllCoroutines();

		//Force it into the boundries of the size of the block of text
		if (currentlyDisplayingText > textLinesLoc.Length)
		{
			currentlyDisplayingText = 0;
		}
		StartCoroutine(AnimateText());
	}

	//Called whenever the ingame settings language is changed to change the dialogue immediately
	public void RefreshLanguage(string languageId)
	{
		//0-62
		for (int i = 0; i < 63; i++)
		{
			//Converts out text to a real parsed value from the language systems Scene 5 Location
			textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID+i);

		}

		//Stop blending if chosen a new language so that it doesn't bleed one into the other and look just wrong
		SkipToEnd();
	}

	//Removes Choices from Window, resets them to false to ensure shortest path to game completion where subsequent non essential lines 
	//arrive after crisis/completion path has passed
	//========================================================================================================================
	public void RemoveChoices()
	{
		// Called by each UrgeOption method. Needs a "Choice Made" object with an AudioSource. The
		// Clear at the end only drops the box if lockClear is not already set.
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
		// The flag is set after RemoveChoices, so it only hides this option at the next urge
		// point.
		OptionA_selected = true;
	}

	public void OptionA_TextAdvance()
	{
		playerInputRequired = false;
		// Restarts at index 0 with NewBranch set, so Update applies the branch speaker rules
		// instead of the main list.
		Scene5_Line = 0;
		NewBranch = true;

		timer = 0;
		SkipToNextText();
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

	public void OptionB_TextAdvance()
	{
		playerInputRequired = false;
		Scene5_Line = 0;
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

	public void UrgeOptionD()
	{
		RemoveChoices();
		OptionD_selected = true;
	}
	
	//Type Animation that performs the "Drip" Text animation like an old typewriter
	//========================================================================================================
	private IEnumerator AnimateText()
	{
		// Counts up to Length inclusive, so the last step shows the whole line, which is what
		// Update's equality check waits for. A 5-character line gives 6 steps, from empty to full,
		// textSpeed seconds apart. The first step runs inside StartCoroutine, before any wait.
		for (int i = 0; i < (textLinesLoc[Scene5_Line].Length + 1); i++)
		{
			//Two objects to Type on the sides of the eye
			DialogueLoc.text = textLinesLoc[Scene5_Line].Substring(0, i);
			DialogueChar2Loc.text = textLinesLoc[Scene5_Line].Substring(0, i); 

			//Sound Type System
			int RandomType = Random.Range(0, 3);
			// Random.Range with ints excludes the upper bound, so exactly one of the three clips
			// plays per step.
			if (RandomType == 0)
			{
				typing.PlayOneShot(typeClip1);
			}
			if (RandomType == 1)
			{
				typing2.PlayOneShot(typeClip2);
			}
			if (RandomType == 2)
			{
				typing3.PlayOneShot(typeClip3);
			}

			yield return new WaitForSeconds(SaveLoad.saveload.Options.textSpeed);
			// Set after each wait, so the talking animation runs while typing. Update and
			// SkipToEnd switch it off once the line is complete.
			AllowTalkingAnimation = true;
		}
	}

	/// <summary>
	/// 20 marks a skipped line: typing is over, but the 20.1 advance threshold is not yet met.
	/// </summary>
	public void startTimer()
	{
		//Sets Timer to 20 sec, the requested time for writting to stop (*) = pointer exception;
		timer = 20;

	}
	//========================================================================================================

	//This is to call the scripted method that instantiates the dialogue string on delegate call from Events
	//========================================================================================================
	public void ProgressDialogue()
	{
		// Entry point for scene events after a drop-off. It drops the box back in, releases the
		// click and choice blocks, types the next line, and unlocks Clear for the next drop-off.
		DialogueBoxAni.SetTrigger("DropIn");
		AllowDialogueDropOff = false;
		DialogueOnScreen = true;
		AllowClicking = true;
		playerInputRequired = false;

		Scene5_Line++;
		timer = 0;
		SkipToNextText();

		//Unlocks choice render mechanic for next possible appearance in future dialogue skip/sequence
		lockClear = false;

		// currentLine is already the new line here, because SkipToNextText copied it from
		// Scene5_Line.
		if (currentLine == 17 || currentLine == 23 || currentLine == 30)
		{
			Line22Trigger = true;
		}
	}

	public void Clear()
	{

		// lockClear makes this run once per drop-off; ProgressDialogue clears it.
		if (lockClear == false)
		{
			DialogueBoxAni.SetTrigger("DropOff");
			DialogueOnScreen = false;
			lockClear = true;

			if (currentLine == 11)
			{ //Start playing chrissy video
				playMovie_ChrissyEntersRoom = true;
				AllowClicking = false;
			}
			if (currentLine == 37)
			{
				playMovie_ChrissyExit = true;
				AllowClicking = false;
			}
			// On the last line, start the fade and the one-second exit timer counted in Update.
			// FadeOutTrigger keeps this to a single start.
			if (currentLine == 62 && FadeOutTrigger == false)
			{
				SceneFadeAni.SetTrigger("FadeOut");
				ExitIsTiming = true;
				exitTimer = 0;
				TeddyDialogue.SetActive(false);
				TedDialogue.SetActive(false);
				FadeOutTrigger = true;
				AllowClicking = false;
			}
		}
	}
}
