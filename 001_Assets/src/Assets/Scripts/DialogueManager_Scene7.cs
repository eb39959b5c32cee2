using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DrabeLia.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using DrabeLia.Localization;
using Spine.Unity;
using DrabeLia.Video;
using Resources2DDL;

public class DialogueManager_Scene7 : MonoBehaviour
{

	public EventSystem eventSystem;
	public LocalizedText DialogueLoc;
	public LocalizedText DialogueChar2Loc;
	public TextAsset textFile;
	public string[] textLinesLoc;
	string _LineID = "Dialogue_SceneSeven";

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
	public GameObject ButtonGuide;

	public GameObject URGES_BG;
	public GameObject CortexBG;

	public GameObject BlackOverlay;
	public GameObject DecisionOverlay;

	public GameObject TeddyName;

	public Transform NextTransform;
	public Transform NextTransform2;
	public GameObject NextArrow1;
	public GameObject NextArrow2;
	bool arrowTrigger = false;

	public GameObject SceneTransition;

	[SerializeField]
	public Button ThalamusSwitch;

	DrabeLia.UI.ButtonControl _OptionAButton;
	DrabeLia.UI.ButtonControl _OptionBButton;
	DrabeLia.UI.ButtonControl _OptionCButton;
	DrabeLia.UI.ButtonControl _OptionDButton;

	public LocalizedText UrgeOptionAText;
	public LocalizedText UrgeOptionBText;
	public LocalizedText UrgeOptionCText;
	public LocalizedText UrgeOptionDText;

	public bool OptionA_selected;
	public bool OptionB_selected;
	public bool OptionC_selected;
	public bool OptionD_selected;

	/// <summary>
	/// One-shot guards for the choice panels: each starts true and is set false once its panel has
	/// been opened, so holding on that line does not rebuild the panel every frame.
	/// </summary>
	bool Line12Trigger = true;
	bool Line13Trigger = true;
	bool Line23Trigger = true;
	bool Line22Trigger = true;
	bool Line20Trigger = true;
	bool Line25Trigger = true;
	bool Line34Trigger = true;

	bool OptionA_chosen = false;
	bool OptionB_chosen = false;
	bool OptionC_chosen = false;

	bool NewBranch = false;

	public bool allowBranchBack;
	bool pushToMainBranch = false;
	

	bool UrgeResponseRequired = false;
	bool AllowClicking = false;

	bool musicTrigger = false;
	bool musicTrigger2 = false;

	/// <summary>
	/// currentLine is the line the UI is currently judged against, while scene7Line is the index
	/// AnimateText types and the next SkipToNextText copies into currentLine; advancing always
	/// bumps scene7Line first.
	/// </summary>
	public int currentLine = 0;
	public int endAtLine = 0;
	int currentlyDisplayingText = 0;
	public int scene7Line;

	/// <summary>
	/// Input phase clock: below 20 means the line is still typing, startTimer sets exactly 20 after
	/// a skip, and Update pins it at 21 once the full line is shown, which is the value the advance
	/// and drop-off checks look for.
	/// </summary>
	float timer;
	float LoadingTimer = 0f;
	bool isLoadTiming;

	public AudioClip typeClip1;
	public AudioClip typeClip2;
	public AudioClip typeClip3;
	AudioSource typing3;
	AudioSource typing;
	AudioSource typing2;
	public GameObject Typing2;
	public GameObject Typing3;

	public bool playerInputRequired = false;

	public bool TriggerIntelAni;

	public bool TeddyTalking;
	public bool AllowTalkingAnimation;
	public bool TheoTalking;
	public bool TeddyBird;

	bool OnButtonPushed = false;
	public bool allowControlButtonClick;
	/// <summary>
	/// Static, so other scripts read them and their values survive scene loads; Awake resets
	/// AllowDialogueDropOff for that reason.
	/// </summary>
	public static bool AllowDialogueDropOff;
	public static bool DialogueOnScreen;
	bool ExitIsTiming;
	float exitTimer;

	bool FadeOutTrigger = false;
	Animator SceneFadeAni;
	Animator CortexBG_Ani;
	Animator CortexOrbsAni;
	Animator DialogueBoxAni;
	Animator DecisionBGAni;
	Animator ButtonGuideAni;

	bool PowerUpTrigger;
	bool PowerUpTrigger2;

	bool Line19Trigger = false;

	//Loading Trigger
	bool Line6Trigger;

	/// <summary>
	/// Set after the first four-option panel so later openings keep earlier picks hidden instead of
	/// making every option visible again.
	/// </summary>
	bool Choice3OptionTrigger;


	public bool playMovie_JackEntersRoom;
	public bool playMovie_JackThenAboutAYearAgo;
	public bool playMovie_JackAndIwasHurt;
	public bool playMovie_JackFiveWeeksAgo;
	public bool playMovie_JackYouHadNoRight;
	public bool playMovie_JackSorryTheo;

	//Character Dialogue Manager
	public CharacterDialogueManager CHAR_DIAG_MANAGER;

	//Music Scene 7
	public ControlRoomMusicManager SCENE_MUSIC;

	public CameraControls CAMERA_CONTROL;

	//Ted
	public TedManager TED_CONTROL;

	/// <summary>
	/// Set by Clear and released only by ProgressDialogue, so one drop-off cannot fire its movie or
	/// exit flags twice.
	/// </summary>
	bool lockClear = false;



	/// <summary>
	/// Looks up shared managers by exact scene object name, including the trailing space in the Ted
	/// object's name; a renamed object leaves the Find result null and the GetComponent call
	/// throws.
	/// </summary>
	public void Start()
	{
		SceneFadeAni = SceneTransition.GetComponent<Animator>();
		CortexBG_Ani = CortexBG.GetComponent<Animator>();
		CortexOrbsAni = CortexOrbs.GetComponent<Animator>();
		DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();
		ButtonGuideAni = ButtonGuide.GetComponent<Animator>();
		DecisionBGAni = URGES_BG.GetComponent<Animator>();
		AllowClicking = true;
		GameObject CHAR_DIAG_MAN = GameObject.Find("Character Dialogue Manager");
		CHAR_DIAG_MANAGER = CHAR_DIAG_MAN.GetComponent<CharacterDialogueManager>();
		
		GameObject TheTed = GameObject.Find("TED_Spine ");
		TED_CONTROL = TheTed.GetComponent<TedManager>();
		GameObject Music_Control = GameObject.Find("Control Music");
		SCENE_MUSIC = Music_Control.GetComponent<ControlRoomMusicManager>();
		GameObject CameraObject = GameObject.Find("Main Camera");
		CAMERA_CONTROL = CameraObject.GetComponent<CameraControls>();
		currentLine = 0;
	}


	/// <summary>
	/// Awake runs before Start, so the lines are filled and the first typing coroutine starts
	/// before Start resets currentLine to 0.
	/// </summary>
	void Awake()
	{
		eventSystem = WI_HUD.Instance.EventSystem;
		// The array holds 70 slots but only indices 0 to 67 are filled, so keys run from the line
		// ID plus 0 up to the line ID plus 67.
		textLinesLoc = new string[70];
		LocalizationSystem.OnLanguageChanged += RefreshLanguage;
		_OptionAButton = OptionA_Button.GetComponent<ButtonControl>();
		_OptionBButton = OptionB_Button.GetComponent<ButtonControl>();
		_OptionCButton = OptionC_Button.GetComponent<ButtonControl>();
		_OptionDButton = OptionD_Button.GetComponent<ButtonControl>();

		typing = GetComponent<AudioSource>();
		typing.volume = 0.07f;
		typing2 = Typing2.GetComponent<AudioSource>();
		typing3 = Typing3.GetComponent<AudioSource>();

		AllowDialogueDropOff = false;

		timer = 1f;
		exitTimer = 0;

		LoadingTimer = 0f;

		for (int i = 0; i < 68; i++)
		{
			textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
		}

		// Types the line at scene7Line, which is 0 unless the inspector sets it.
		StartCoroutine(AnimateText());
	}

	void OnDestroy()
	{
		// The language event is static, so without this unsubscribe a destroyed manager would
		// still receive RefreshLanguage calls.
		LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
	}


	void Update()
	{

		timer += Time.deltaTime;

		if (isLoadTiming == true)
		{
			LoadingTimer += Time.deltaTime;
		}

		// The line is fully typed once either text box equals the complete localized string,
		// because AnimateText's last step writes the whole string.
		if (DialogueLoc.text == (textLinesLoc[currentLine]) || DialogueChar2Loc.text == (textLinesLoc[currentLine]))
		{

			// Shows one next-arrow per line for whoever is speaking and parks the timer at 21 so
			// the next press advances rather than skips.
			if (playerInputRequired == false)
			{
				if (TheoTalking == true && arrowTrigger == false)
				{
					GameObject NEXT_ARROW_1 = (GameObject)Instantiate(NextArrow1);
					NEXT_ARROW_1.transform.parent = NextTransform.transform;
					NEXT_ARROW_1.transform.localPosition = NextTransform.position;
					arrowTrigger = true;
				}

				if (TeddyTalking == true && arrowTrigger == false)
				{
					GameObject NEXT_ARROW_2 = (GameObject)Instantiate(NextArrow2);
					NEXT_ARROW_2.transform.parent = NextTransform2.transform;
					NEXT_ARROW_2.transform.localPosition = NextTransform2.position;
					arrowTrigger = true;
				}

				ArrowSpinAnimation.ArrowOnScreen = true;

				AllowTalkingAnimation = false;
				timer = 21f;
			}

			if (currentLine == 9)
			{
				if (Line6Trigger == false)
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
			}

			// On these lines a finished line is not advanced by clicking; the flag routes the next
			// press into Clear so the box drops off.
			if (currentLine == 23 || currentLine == 24 || currentLine == 26 || currentLine == 34 || currentLine == 48 || currentLine == 67)
			{
				if (AllowDialogueDropOff == false)
				{
					AllowDialogueDropOff = true;
					DialogueOnScreen = true;
					timer = 21f;
				}
			}
		}

		if (ExitIsTiming == true)
		{
			exitTimer += Time.deltaTime;
			SCENE_MUSIC.FadeOutAll();
			if (exitTimer >= 1)
			{
				ExitIsTiming = false;
				CharacterDialogueManager.GameStage++;
				StatManager.Scene7Played = true;
				StatManager.SceneNumber = 8;
				TimeManager.timeCounter = 10;
				SceneManager.LoadScene("5_ControlRoomHub");
			}
		}

		if (WI_HUD.Instance.MenuActive == false)
		{

			// Press while typing: fill in the whole line. SkipToEnd leaves timer at 20, below the
			// 20.1 needed by the next block, so the same press cannot also advance.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
			{
				if (timer < 20 && AllowDialogueDropOff == false)
				{
					SkipToEnd();
				}
			}

			if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
			{

				// Advance only when typing is finished, no choice or switch is pending, and the
				// box is not in drop-off mode.
				if (timer >= 20.1f && playerInputRequired == false && AllowClicking == true && AllowDialogueDropOff == false)
				{
					if (pushToMainBranch == true)
					{
						scene7Line = 67;
						pushToMainBranch = false;
					}
					else
					{
						scene7Line++;
					}
					timer = 0f;
					SkipToNextText();
					GameObject.Find("Next").GetComponent<AudioSource>().Play();
					arrowTrigger = false;
				}
			}

			if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
			{
				if (AllowDialogueDropOff == true && DialogueOnScreen == true)
				{
					// Requires 21, the value Update sets once the drop-off line is fully shown, so
					// a press that only finished typing does not clear it.
					if (timer >= 21)
					{
						Clear();
						GameObject.Find("Next").GetComponent<AudioSource>().Play();
					}
				}
			}

			// Stick directions choose panel buttons: left A, right B, up C, down D, each past a
			// 0.5 deadzone.
			if (HS_InputSystem.MoveX.Value < -0.5 && playerInputRequired == true)
			{
				_OptionAButton.Select();
			}

			if (HS_InputSystem.MoveX.Value > 0.5 && playerInputRequired == true)
			{
				_OptionBButton.Select();
			}

			//C Button
			if (HS_InputSystem.MoveY.Value > 0.5 && playerInputRequired == true)
			{
				_OptionCButton.Select();
			}

			//D Button
			if (HS_InputSystem.MoveY.Value < -0.5 && playerInputRequired == true)
			{
				_OptionDButton.Select();
			}

			if (HS_InputSystem.Restore.WasPressed)
			{
				if (currentLine == 9)
				{
					if (allowControlButtonClick == true)
					{
						TurnOn();
						Clear();
					}
				}
			}
		}

		// Lines listed here belong to Ted's box and every other line to Teddy's. Once NewBranch is
		// set this mapping is skipped and only the block below sets speakers.
		if (currentLine == 0 || currentLine == 2 || currentLine == 4 || currentLine == 5 || currentLine == 6 || currentLine == 7 || currentLine == 8 || currentLine == 10 || currentLine == 11 || currentLine == 12 || currentLine == 13
			|| currentLine == 15 || currentLine == 18 || currentLine == 20 || currentLine == 22 || currentLine == 24 || currentLine == 25 || currentLine == 26 || currentLine == 27
			|| currentLine == 31 || currentLine == 34 || currentLine == 35 || currentLine == 36 || currentLine == 40 || currentLine == 42 || currentLine == 44 || currentLine == 46
			|| currentLine == 48 || currentLine == 62 || currentLine == 63 || currentLine == 64)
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
			else
			{
				if (currentLine == 2)
				{
					TeddyDialogue.SetActive(false);
					TedDialogue.SetActive(true);
					TeddyTalking = false;
					TheoTalking = true;
				}
			}
		}


		if (currentLine == 10 && Line12Trigger == true)
		{
			eventSystem.SetSelectedGameObject(null);
			URGES.SetActive(true);
			URGES_BG.SetActive(true);
			playerInputRequired = true;
			UrgeOptionAText.LocalizationId = "Scene7_Dialogue_Option1";
			UrgeOptionBText.LocalizationId = "Scene7_Dialogue_Option2";
			OptionC_Button.SetActive(false);
			OptionD_Button.SetActive(false);
			Line12Trigger = false;
		}

		if (currentLine == 13 && Line13Trigger == true)
		{
			eventSystem.SetSelectedGameObject(null);
			URGES.SetActive(true);
			URGES_BG.SetActive(true);
			playerInputRequired = true;
			OptionA_Button.SetActive(false);
			OptionB_Button.SetActive(false);
			OptionC_Button.SetActive(true);
			UrgeOptionCText.LocalizationId = "Scene7_Dialogue_Option3";
			UrgeOptionDText.text = "";
			Line13Trigger = false;
		}

		if (currentLine == 23 && Line23Trigger == true)
		{
			eventSystem.SetSelectedGameObject(null);
			URGES.SetActive(true);
			URGES_BG.SetActive(true);
			playerInputRequired = true;
			OptionA_Button.SetActive(false);
			OptionB_Button.SetActive(false);
			OptionC_Button.SetActive(true);
			UrgeOptionCText.LocalizationId = "Scene7_Dialogue_Option4";
			UrgeOptionDText.text = "";
			Line23Trigger = false;

			playMovie_JackThenAboutAYearAgo = true;
		}

		if (currentLine == 25)
		{
			if (Line25Trigger == false)
			{
				TED_CONTROL.Annoyed();
				Line25Trigger = true;
			}

		}

		if (currentLine == 34 && Line34Trigger == true)
		{
			eventSystem.SetSelectedGameObject(null);
			URGES.SetActive(true);
			URGES_BG.SetActive(true);
			playerInputRequired = true;
			OptionA_Button.SetActive(false);
			OptionB_Button.SetActive(false);
			OptionC_Button.SetActive(true);
			UrgeOptionCText.LocalizationId = "Scene7_Dialogue_Option5";
			UrgeOptionDText.text = "";
			Line34Trigger = false;

			playMovie_JackYouHadNoRight = true;
		}

		// Four-option panel reached from several lines. On its first opening all four buttons are
		// reset to visible and unselected; later openings hide any option already picked, so each
		// can be chosen once.
		if (currentLine == 52 || currentLine == 56 || currentLine == 59 || currentLine == 64 || currentLine == 36)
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
						OptionD_Button.SetActive(true);
						OptionD_selected = false;
						Choice3OptionTrigger = true;
					}


					eventSystem.SetSelectedGameObject(null);
					URGES.SetActive(true);
					URGES_BG.SetActive(true);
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
					if (OptionD_selected == true)
					{
						OptionD_Button.SetActive(false);
					}
					UrgeOptionAText.LocalizationId = "Scene7_Dialogue_Option6";
					UrgeOptionBText.LocalizationId = "Scene7_Dialogue_Option7";
					UrgeOptionCText.LocalizationId = "Scene7_Dialogue_Option8";
					UrgeOptionDText.LocalizationId = "Scene7_Dialogue_Option9";
					Line22Trigger = false;
				}
				else
				{
					pushToMainBranch = true;
				}
			}
		}

		if (currentLine == 43 && Line20Trigger == true)
		{
			eventSystem.SetSelectedGameObject(null);
			URGES.SetActive(true);
			URGES_BG.SetActive(true);
			playerInputRequired = true;
			OptionA_Button.SetActive(true);
			OptionB_Button.SetActive(true);
			UrgeOptionAText.LocalizationId = "Scene7_Dialogue_Option10";
			UrgeOptionBText.LocalizationId = "Scene7_Dialogue_Option11";
			OptionC_Button.SetActive(false);
			OptionD_Button.SetActive(false);
			Line20Trigger = false;
		}


		// Switch power-up sequence: 4 seconds after TurnOn the life screen and music start, and at
		// 4.4 seconds the cover is removed and typing resumes.
		if (LoadingTimer >= 4)
		{
			if (PowerUpTrigger == false)
			{
				PowerUp();
				PowerUpTrigger = true;
			}
		}

		if (LoadingTimer >= 4.4f)
		{
			if (PowerUpTrigger2 == false)
			{
				ScreenCover.SetActive(false);
				CortexIcon_Off.SetActive(false);
				BrainLoading.SetActive(false);
				GameObject.Find("Computer Start Up").GetComponent<AudioSource>().Play();
				playerInputRequired = false;
				currentLine++;
				timer = 0f;
				SkipToNextText();

				PowerUpTrigger2 = true;

				isLoadTiming = false;
				LoadingTimer = 0;
			}
		}


	}

	/// <summary>
	/// Starts the power-up sequence that Update finishes, and disables the switch so it cannot be
	/// pressed again.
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
		if (OptionManager.CursorVisible == false)
		{
			ButtonGuideAni.SetTrigger("FadeOut");
		}
	}

	public void StartLoadingTimer()
	{
		LoadingTimer = 0;
	}

	public void PowerUp()
	{
		LifeScreen.SetActive(true);
		if (musicTrigger == false)
		{
			SCENE_MUSIC.Scene7_StartMusic();
			musicTrigger = true;
		}
	}

	/// <summary>
	/// Stops the typing coroutine and writes the full current line into both speakers' boxes at
	/// once.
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
	/// Stopping every coroutine first keeps the old line's typing from overwriting the new one;
	/// currentLine then takes scene7Line before the new typing starts.
	/// </summary>
	public void SkipToNextText()
	{
		currentlyDisplayingText++;
		StopAllCoroutines();
		currentLine = scene7Line;

		if (currentlyDisplayingText > textLinesLoc.Length)
		{
			currentlyDisplayingText = 0;
		}
		StartCoroutine(AnimateText());
	}

	/// <summary>
	/// Reloads the same 68 keys in the new language, then shows the current line in full so no
	/// half-typed old-language text remains.
	/// </summary>
	public void RefreshLanguage(string languageId)
	{
		for (int i = 0; i < 68; i++)
		{
			textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
		}
		SkipToEnd();
	}

	/// <summary>
	/// Shared exit from any choice panel: sound, background animations, panel hidden, and the box
	/// dropped through Clear.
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
	/// Choosing A or B also starts the scene music if the switch sequence has not already done so;
	/// the musicTrigger flag keeps it to one start.
	/// </summary>
	public void UrgeOptionA()
	{
		RemoveChoices();
		

		OptionA_selected = true;
		if (musicTrigger == false)
		{
			SCENE_MUSIC.Scene7_StartMusic();
			musicTrigger = true;
		}

	}

	public void OptionA_TextAdvance()
	{
		playerInputRequired = false;
		currentLine = 0;
		NewBranch = true;
		timer = 0f;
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
		if (musicTrigger == false)
		{
			SCENE_MUSIC.Scene7_StartMusic();
			musicTrigger = true;
		}
	}

	public void OptionB_TextAdvance()
	{
		playerInputRequired = false;
		currentLine = 0;
		NewBranch = true;
		timer = 0f;
		SkipToNextText();
	}

	public void ChoiceB_Hover()
	{
		UrgeOptionBText.color = Color.cyan;
		UrgeOptionAText.color = Color.white;
	}

	/// <summary>
	/// Option C fades in the drum layer once, guarded by its own flag separate from the main music.
	/// </summary>
	public void UrgeOptionC()
	{
		RemoveChoices();
		OptionC_selected = true;
		if (musicTrigger2 == false)
		{
			SCENE_MUSIC.FadeInDrums();
			musicTrigger2 = true;
		}
	}

	public void UrgeOptionD()
	{
		RemoveChoices();
		OptionD_selected = true;
		
	}

	/// <summary>
	/// Steps i from 0 to the length inclusive so the last frame shows the whole string; a
	/// 5-character line makes 6 steps, about 0.3 seconds at a text speed of 0.05.
	/// </summary>
	IEnumerator AnimateText()
	{
		for (int i = 0; i < (textLinesLoc[scene7Line].Length + 1); i++)
		{
			DialogueLoc.text = textLinesLoc[scene7Line].Substring(0, i);
			DialogueChar2Loc.text = textLinesLoc[scene7Line].Substring(0, i);
			// Random.Range on integers excludes the upper bound, so the result is 0, 1 or 2 and
			// exactly one of the three typing sounds plays per character.
			int TypeSound = Random.Range(0, 3);

			if (TypeSound == 0)
			{
				typing.PlayOneShot(typeClip1);
			}
			if (TypeSound == 1)
			{
				typing2.PlayOneShot(typeClip2);
			}
			if (TypeSound == 2)
			{
				typing3.PlayOneShot(typeClip3);
			}

			yield return new WaitForSeconds(SaveLoad.saveload.Options.textSpeed);
			AllowTalkingAnimation = true;
		}
	}

	public void startTimer()
	{
		timer = 20;
	}

	/// <summary>
	/// Brings the box back after a drop-off and advances one line. Because SkipToNextText has
	/// already run, the line check below sees the new line and re-arms the four-option panel when
	/// that line is 51, 55, 59 or 62.
	/// </summary>
	public void ProgressDialogue()
	{
		DialogueBoxAni.SetTrigger("DropIn");
		AllowDialogueDropOff = false;
		DialogueOnScreen = true;
		AllowClicking = true;
		playerInputRequired = false;
		scene7Line++;
		timer = 0f;
		SkipToNextText();
		lockClear = false;

		if (currentLine == 51 || currentLine == 55 || currentLine == 59 || currentLine == 62)
		{
			Line22Trigger = true;
		}
	}

	public void Clear()
	{
		if (lockClear == false)
		{
			DialogueBoxAni.SetTrigger("DropOff");
			DialogueOnScreen = false;
			lockClear = true;



			// Each drop-off line raises its movie flag and blocks clicking until another component
			// acts on the flag.
			if (currentLine == 10)
			{
				playMovie_JackEntersRoom = true;
				AllowClicking = false;
			}

			if (currentLine == 24)
			{
				playMovie_JackAndIwasHurt = true;
				AllowClicking = false;
			}

			if (currentLine == 26)
			{
				playMovie_JackFiveWeeksAgo = true;
				AllowClicking = false;
				SCENE_MUSIC.DistortedGuitarLayer.volume = 0.4f;
			}

			

			if (currentLine == 67)
			{
				playMovie_JackSorryTheo = true;
				AllowClicking = false;
			}


			if (currentLine == 48)
			{
				if (FadeOutTrigger == false)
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
}
