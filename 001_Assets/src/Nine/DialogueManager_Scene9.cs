/*
 * Runs a scripted, localized dialogue scene. Lines are loaded by key, typed out one character at a
 * time with random typing sounds, and advanced by player input. Update polls timers and the
 * current line index every frame. From these it shows the continue arrow, opens choice panels at
 * fixed lines, runs the power-up sequence and fades out to the hub scene. The float timer gates
 * input: a press while it is below 20 completes the line through SkipToEnd, and a press at 20.1 or
 * more advances. Choice buttons hide the panel and drop the dialogue box through Clear, and
 * ProgressDialogue brings the box back and moves on one line.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DrabeLia.UI;

public class DialogueManager_Scene9 : MonoBehaviour
{

	/// <summary>
	/// One-shot flags, each cleared once its event has run. The names do not match the lines they
	/// guard: Line11Trigger fires at currentLine 7, Line22Trigger at 8/11/14/19, Line10Trigger at
	/// 27 and Line20Trigger at 23.
	/// </summary>
	bool Line11Trigger = true;
	bool Line22Trigger = true;
	bool Line10Trigger = true;
	bool Line20Trigger = true;
	bool _Once = true;
	string _LineID = "Dialogue_SceneNine";

	public LocalizedText DialogueLoc;
	public LocalizedText DialogueChar2Loc;

	public TextAsset textFile;
	/// <summary>
	/// Sized to 40, but only indices 0 to 33 are filled by Awake and RefreshLanguage.
	/// </summary>
	public string[] textLinesLoc;

	public GameObject TedDialogue;
	public GameObject TeddyDialogue;
	public GameObject Teddy;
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
	public GameObject CortexBG; // UI for splatters and neuron fog
	public GameObject BlackOverlay; // Dark screen overlay
	public GameObject DecisionOverlay; // Darker screen overlay

	public GameObject TeddyName;
	public GameObject NextArrow;
	public GameObject SceneTransition;

	public Button ThalamusSwitch;

	public Text UrgeOptionAText;
	public Text UrgeOptionBText;
	public Text UrgeOptionCText;
	public Text UrgeOptionDText;

	public bool OptionA_selected;
	public bool OptionB_selected;
	public bool OptionC_selected;
	public bool OptionD_selected;
	bool OptionA_chosen;
	bool OptionB_chosen;
	bool OptionC_chosen;

	bool pushToMainBranch;
	public bool allowBranchBack;
	bool UrgeResponseRequired;
	bool AllowClicking;

	/// <summary>
	/// currentLine is the index that Update checks and SkipToEnd displays. scene9Line is the index
	/// being advanced and is the one AnimateText types. SkipToNextText copies scene9Line into
	/// currentLine.
	/// </summary>
	public int currentLine;
	public int scene9Line;
	public int endAtLine;

	private int currentlyDisplayingText;

	/// <summary>
	/// timer runs from 0 while typing, is set to 20 by SkipToEnd and to 21 once the full line is
	/// shown, so the value records which stage the current line is in.
	/// </summary>
	float timer;
	float LoadingTimer;
	bool isLoadTiming;

	bool isDialogueTiming;
	float dialogueTimer;

	public AudioClip typeClip1;
	public AudioClip typeClip2;
	public AudioClip typeClip3;
	AudioSource typing;
	AudioSource typing2;
	AudioSource typing3;
	public GameObject Typing2;
	public GameObject Typing3;

	public bool playerInputRequired;
	public bool TriggerIntelAni;

	public bool TeddyTalking;
	public bool AllowTalkingAnimation;
	public bool TheoTalking;
	public bool TeddyBird;

	bool OnButtonPushed;
	public bool allowControlButtonClick;

	/// <summary>
	/// Static, so these values are shared by every instance and are not reset when the scene
	/// reloads.
	/// </summary>
	public static bool AllowDialogueDropOff;
	public static bool DialogueOnScreen;

	bool ExitIsTiming;
	float exitTimer;
	bool FadeOutTrigger;

	public bool playMovie_JackContinues1;
	public bool playMovie_JackGoodbye;

	Animator SceneFadeAni;
	Animator CortexBG_Ani;
	Animator CortexOrbsAni;
	Animator DialogueBoxAni;

	bool PowerUpTrigger;
	bool PowerUpTrigger2;
	bool Line19Trigger;
	bool Line6Trigger;
	bool Choice3OptionTrigger;
	bool lockClear;

	public CharacterDialogueManager CHAR_DIAG_MANAGER;
	public ControlRoomMusicManager SCENE_MUSIC;

	// Use this for initialization
	public void Start()
	{
		SceneFadeAni = SceneTransition.GetComponent<Animator>();
		CortexBG_Ani = CortexBG.GetComponent<Animator>();
		CortexOrbsAni = CortexOrbs.GetComponent<Animator>();
		DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();
		AllowClicking = true;
		// GameObject.Find returns null when no object has this name, and the GetComponent call
		// then throws.
		GameObject analytics = GameObject.Find("Character Dialogue Manager");
		CHAR_DIAG_MANAGER = analytics.GetComponent<CharacterDialogueManager>();

		GameObject scenemusic = GameObject.Find("Control Music");
		SCENE_MUSIC = scenemusic.GetComponent<ControlRoomMusicManager>();	

		// Awake runs before Start and has already begun typing scene9Line, which is 0 by default,
		// so this matches currentLine to that line.
		currentLine = 0;
		Teddy.SetActive(false);
		TeddyDialogue.SetActive(false);
		TedDialogue.SetActive(true);
	}

	// Loads all the localized lines into an array
	private void Awake()
	{
		textLinesLoc = new string[40];
		// Subscribed here and removed in OnDestroy so that a destroyed manager is not called on a
		// language change.
		DrabeLia.Localization.LocalizationSystem.OnLanguageChanged += RefreshLanguage;

		typing = GetComponent<AudioSource>();
		typing.volume = 0.05f;

		typing2 = Typing2.GetComponent<AudioSource>();
		typing3 = Typing3.GetComponent<AudioSource>();

		timer = 1f;

		exitTimer = 0f;

		LoadingTimer = 0f;

		NextArrow.SetActive(false);

		for (var i = 0; i < 34; i++)
		{
			textLinesLoc[i] = DrabeLia.Core.MonoSingletonPrefab<DrabeLia.Localization.LocalizationSystem>.Instance.GetText(_LineID + i);
		}

		StartCoroutine(AnimateText());

	}

	void OnDestroy()
	{
		DrabeLia.Localization.LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
	}


	void Update()
	{
		// Counts time

		timer += Time.deltaTime;

		if (isLoadTiming)
		{
			LoadingTimer += Time.deltaTime;
		}

		if (isDialogueTiming)
		{
			dialogueTimer += Time.deltaTime;

			// After 5 seconds of dialogue timing the box is brought back automatically, as if the
			// player had continued.
			if (dialogueTimer >= 5f)
			{
				ProgressDialogue();
				dialogueTimer = 0f;
				isDialogueTiming = false;
			}
		}

		// Checks if the DialogueText is the same as the currentLine text and if so shows the dialogue continue arrow.
		if (DialogueLoc.text == textLinesLoc[currentLine] || DialogueChar2Loc.text == textLinesLoc[currentLine])
		{
			if (playerInputRequired == false)
			{

				if (ArrowSpinAnimation.ArrowOnScreen == false)
				{
					NextArrow.SetActive(true);
					ArrowSpinAnimation.ArrowOnScreen = true;
				}
				AllowTalkingAnimation = false;

				// Setting 21 passes both the advance check (20.1) and the drop-off check (21)
				// below.
				timer = 21f;


			}
			if (currentLine == 4 && Line6Trigger == false)
			{
				playerInputRequired = true;
				Line6Trigger = true;
				allowControlButtonClick = true;
				ThalamusSwitch.interactable = true;
				AllowClicking = false;
			}
			
			if (currentLine == 5 || currentLine == 25 || currentLine == 31)
			{
				if (AllowDialogueDropOff == false)
				{
					AllowDialogueDropOff = true;
					DialogueOnScreen = true;
					timer = 21f;
				}
			}
		}

		// Scene exits after fade
		if (ExitIsTiming)
		{
			exitTimer += Time.deltaTime;
			SCENE_MUSIC.FadeOutAll();
			// _Once keeps the stat updates and the scene load to a single run even if exit timing
			// is started again.
			if (exitTimer >= 1f && _Once == true)
			{
				ExitIsTiming = false;
				CharacterDialogueManager.GameStage += 1;
				StatManager.Scene9Played = true;
				TimeManager.timeCounter = 10;
				StatManager.SceneNumber = 10;
				_Once = false;
				DrabeLia.Core.MonoSingleton<HS_SceneManager>.Instance.LoadScene("5_ControlRoomHub");
			}
		}

		// Controls that pressing enter progresses the dialogue and will type up all the text at once
		if (WI_HUD.Instance.MenuActive == false)
		{
			// The three input checks run in order within one frame. A press during typing runs
			// SkipToEnd, which sets timer to 20. That is below 20.1, so the same press does not
			// also advance the line.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
			{
				if (timer < 20 && AllowDialogueDropOff == false)
				{
					SkipToEnd();
				}
			}
			// Moves to the next line of text
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
			{

				if (timer >= 20.1f && playerInputRequired == false && AllowClicking == true && AllowDialogueDropOff == false)
				{
					if (pushToMainBranch == true)
					{
						scene9Line = 22;
						pushToMainBranch = false;
					}
					else
					{
						scene9Line += 1;
					}
					timer = 0f;
					SkipToNextText();

					// Also throws if no object named "Next" exists.
					GameObject.Find("Next").GetComponent<AudioSource>().Play();
				}

			}

			// Lets the player click the Teddy's IMG before moving to next scene
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
			{
				// Only once the line is fully shown (timer 21) on a drop-off line does a press
				// lower the box.
				if (AllowDialogueDropOff == true && DialogueOnScreen == true && timer >= 21f)
				{
					Clear();
					GameObject.Find("Next").GetComponent<AudioSource>().Play();
				}
			}
		}

		// Line 12 - LIE A - make a choice 1
		if (currentLine == 7 && Line11Trigger == true)
		{
			URGES.SetActive(true);
			URGES_BG.SetActive(true);
			NextArrow.SetActive(false);
			DecisionOverlay.SetActive(true);
			playerInputRequired = true;

			OptionA_Button.SetActive(false);
			OptionB_Button.SetActive(false);
			OptionC_Button.SetActive(true);
			OptionD_Button.SetActive(false);
			UrgeOptionCText.text = "I'M STILL SO CONFUSED";
			Line11Trigger = false;
		}

		// Line 20 - URGE 1 - what happened here? 1
		if (currentLine == 8 || currentLine == 11 || currentLine == 14 || currentLine == 19)
		{
			if (Line22Trigger == true)
			{
				if (allowBranchBack == false)
				{
					if (Choice3OptionTrigger == false)
					{
						OptionA_Button.SetActive(true);
						OptionA_selected = false;
						OptionB_Button.SetActive(true);
						OptionB_selected = false;
						OptionC_Button.SetActive(true);
						OptionC_selected = false;
						OptionD_Button.SetActive(false);
						OptionD_selected = false;
						Choice3OptionTrigger = true;
					}
					URGES.SetActive(true);
					URGES_BG.SetActive(true);
					NextArrow.SetActive(false);
					DecisionOverlay.SetActive(true);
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
					UrgeOptionAText.text = "THIS WAS ALL MY FAULT?";
					UrgeOptionBText.text = "YOU SHOULD'VE TOLD ME";
					UrgeOptionCText.text = "WHAT HAPPENS NEXT?";

					Line22Trigger = false;
				}
				else
				{
					pushToMainBranch = true;
				}
			}
		}

		// Line 23 - LIE A - What do you mean was 
		if (currentLine == 23 && Line20Trigger == true)
		{
			URGES.SetActive(true);
			URGES_BG.SetActive(true);
			NextArrow.SetActive(false);
			DecisionOverlay.SetActive(true);
			playerInputRequired = true;
			UrgeOptionCText.text = "HANG ON. STARGAZE?";
			OptionA_Button.SetActive(false);
			OptionB_Button.SetActive(false);
			OptionC_Button.SetActive(true);
			OptionD_Button.SetActive(false);
			Line20Trigger = false;
		}

		// Line 28 - LIE B - Why didn't you tell me before?
		if (currentLine == 27 && Line10Trigger == true)
		{
			URGES.SetActive(true);
			URGES_BG.SetActive(true);
			NextArrow.SetActive(false);
			DecisionOverlay.SetActive(true);
			playerInputRequired = true;
			UrgeOptionAText.text = "I FORGIVE YOU";
			UrgeOptionBText.text = "I CAN'T FORGIVE YOU";
			OptionA_Button.SetActive(true);
			OptionB_Button.SetActive(true);
			OptionC_Button.SetActive(false);
			OptionD_Button.SetActive(false);
			Line10Trigger = false;
		}


		// Control fades to black and exits scene
		if (currentLine == 32 && FadeOutTrigger == false)
		{
			SceneFadeAni.SetTrigger("FadeOut");
			ExitIsTiming = true;
			exitTimer = 0f;
			NextArrow.SetActive(false);
			FadeOutTrigger = true;
			AllowClicking = false;
		}

		// Controls power on timing at start of the scene
		if (LoadingTimer >= 4f && PowerUpTrigger == false)
		{
			PowerUp();
			PowerUpTrigger = true;
		}
		if (PowerUpTrigger2 == false)
		{
			if (LoadingTimer >= 4.4f)
			{
				ScreenCover.SetActive(false);
				CortexIcon_Off.SetActive(false);
				BrainLoading.SetActive(false);
			}
			if (LoadingTimer >= 9.4f)
			{
				PowerUpTrigger2 = true;
				isLoadTiming = false;
				LoadingTimer = 0f;
				ProgressDialogue();
			}
		}
	}
	// START ALL TEDDY CONTROROOM THINGS--------------------------
	public void TurnOn()
	{
		isLoadTiming = true;
		BrainLoading.SetActive(true);
		StartLoadingTimer();
		CortexOrbsAni.SetTrigger("TurnOn");
		ThalamusSwitch.interactable = false;
		allowControlButtonClick = false;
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
	/// Instantly skips all the text to the end of the current line
	/// </summary>
	public void SkipToEnd()
	{
		StopAllCoroutines();
		AllowTalkingAnimation = false;
		DialogueLoc.text = textLinesLoc[currentLine];
		DialogueChar2Loc.text = textLinesLoc[currentLine];
		DialogueOnScreen = true;
		NextArrow.SetActive(true);
		startTimer();
	}

	/// <summary>
	/// Moves to the next line of text
	/// </summary>
	public void SkipToNextText()
	{
		currentLine = scene9Line;
		currentlyDisplayingText += 1;
		StopAllCoroutines();

		if (currentlyDisplayingText > textLinesLoc.Length)
		{
			currentlyDisplayingText = 0;
		}

		StartCoroutine(AnimateText());
	}

	/// <summary>
	/// Reloads every line in the new language and completes the current line at once, so a
	/// half-typed line is not left in the old language.
	/// </summary>
	public void RefreshLanguage(string languageId)
	{
		for (var i = 0; i < 34; i++)
		{
			textLinesLoc[i] = DrabeLia.Core.MonoSingletonPrefab<DrabeLia.Localization.LocalizationSystem>.Instance.GetText(_LineID + i);
		}
		SkipToEnd();
	}

	// Teddy choice MonoBehaviours
	public void RemoveChoices()
	{
		GameObject.Find("Choice Made").GetComponent<AudioSource>().Play();
		CortexBG_Ani.SetTrigger("ChoiceMade");
		URGES.SetActive(false);
		URGES_BG.SetActive(false);
		DecisionOverlay.SetActive(false);
		Clear();

	}

	/// <summary>
	/// Marks A after RemoveChoices so that the three-option menu hides A when it reopens.
	/// </summary>
	public void UrgeOptionA()
	{
		RemoveChoices();
		OptionA_selected = true;
	}

	public void OptionA_TextAdvance()
	{
		playerInputRequired = false;
		scene9Line = 0;
		timer = 0f;
		SkipToNextText();
	}

	/// <summary>
	/// Highlights option A in cyan and resets B to white; ChoiceB_Hover does the reverse.
	/// </summary>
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
		scene9Line = 0;
		timer = 0f;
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

	// Animates the text being typed
	private IEnumerator AnimateText()
	{
		// The loop runs Length + 1 times, so Substring(0, i) ends on the full line. For "Hi" the
		// text shows "", then "H", then "Hi".
		for (int i = 0; i < (textLinesLoc[scene9Line].Length + 1); i++)
		{
			DialogueLoc.text = textLinesLoc[scene9Line].Substring(0, i);
			DialogueChar2Loc.text = textLinesLoc[scene9Line].Substring(0, i);

			// Random.Range with int bounds excludes the upper bound, so one of the three typing
			// sounds plays per character.
			int typingAmount = Random.Range(0, 3);
			if (typingAmount == 0)
				typing.PlayOneShot(typeClip1);
			if (typingAmount == 1)
				typing2.PlayOneShot(typeClip2);
			if (typingAmount == 2)
				typing3.PlayOneShot(typeClip3);



			// The delay per character comes from the saved text speed option.
			yield return new WaitForSeconds(SaveLoad.saveload.Options.textSpeed);

			AllowTalkingAnimation = true;
		}
	}

	/// <summary>
	/// Sets the amount of time wait between dialogue lines
	/// </summary>
	public void startTimer()
	{
		timer = 20f;
	}


	// Turns the dialogue box back on after being turned off
	public void ProgressDialogue()
	{
		DialogueBoxAni.SetTrigger("DropIn");
		AllowDialogueDropOff = false;
		DialogueOnScreen = true;
		AllowClicking = true;
		playerInputRequired = false;
		scene9Line += 1;
		timer = 0f;
		SkipToNextText();
		lockClear = false;
		// currentLine here is already the new line, since SkipToNextText has just updated it.
		if (currentLine == 10 || currentLine == 14 || currentLine == 17)
		{
			Line22Trigger = true;
		}
	}
	public void Clear()
	{
		// lockClear limits the DropOff trigger to once per ProgressDialogue cycle, even though
		// Update and RemoveChoices may both call Clear.
		if (lockClear == false)
		{
			DialogueBoxAni.SetTrigger("DropOff");
			DialogueOnScreen = false;
			lockClear = true;

			if (currentLine == 25)
			{
				playMovie_JackContinues1 = true;
				AllowClicking = false;

			}
			if (currentLine == 31)
			{
				playMovie_JackGoodbye = true;
				AllowClicking = false;
			}
		}
	}
}
