/*
 * Plays the epilogue conversation: it types localized lines out one character at a time, switches
 * between two speaker panels, and after the last line fades the scene and loads the main menu.
 * Awake loads eleven lines and starts the typing coroutine. Update checks when the shown text
 * equals the full line and uses the float timer as a state marker: below 20 a click completes the
 * line, from 20.1 a click advances, and from 21 on the last line a click drops the box. Clear then
 * starts the exit countdown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using InControl;
using UnityEngine;
using UnityEngine.UI;
using DrabeLia.Core;
using DrabeLia.Localization;
using DrabeLia.UI;

public class DialogueManager_Epilogue : MonoBehaviour
{
	public LocalizedText DialogueLoc;

	public LocalizedText DialogueChar2Loc;

	public TextAsset textFile;

	/// <summary>
	/// Awake sizes this to 15 entries but fills only indices 0 to 10, so entries 11 to 14 stay
	/// null.
	/// </summary>
	public string[] textLinesLoc;

	public GameObject TedDialogue;

	public GameObject TeddyDialogue;

	public GameObject LifeScreen;

	public GameObject DialogueBoxes;

	public GameObject ScreenCover;

	public GameObject CortexIcon_Off;

	public GameObject CortexOrbs;

	public GameObject CortexBG;

	public GameObject BlackOverlay;

	public GameObject TeddyName;

	public Transform NextTransform;

	public Transform NextTransform2;

	public GameObject NextArrow1;

	public GameObject NextArrow2;

	private bool arrowTrigger;

	public GameObject SceneTransition;

	private bool UrgeResponseRequired;

	private bool AllowClicking;

	/// <summary>
	/// Update reads this index to compare text and pick the speaker. It only follows epilogueLine
	/// when SkipToNextText copies that value across, while AnimateText reads epilogueLine directly.
	/// </summary>
	public int currentLine;

	public int epilogueLine;

	public int endAtLine;

	private int currentlyDisplayingText;

	/// <summary>
	/// Besides counting time, the value marks progress: 20 means the line was completed early, and
	/// 21 means it is fully shown and ready to advance.
	/// </summary>
	private float timer;

	private float LoadingTimer;

	private bool isLoadTiming;

	public AudioClip typeClip1;

	public AudioClip typeClip2;

	public AudioClip typeClip3;

	private AudioSource typing;

	public GameObject MusicSerene;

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

	public static bool AllowDialogueDropOff;

	public static bool DialogueOnScreen;

	private bool ExitIsTiming;

	/// <summary>
	/// This default is overwritten by Awake (0), then Start (11), and Clear sets 5 before the
	/// countdown starts.
	/// </summary>
	private float exitTimer = 9f;

	private Animator SceneFadeAni;

	private Animator DialogueBoxAni;

	private bool _Once = true;

	private bool PowerUpTrigger;

	private bool Line19Trigger;

	private bool Line6Trigger;

	private string _LineID = "Dialogue_Epilogue";

	private bool lockClear;

	public bool playMovie_TheoLeaves;

	public CharacterDialogueManager CHAR_DIAG_MANAGER;

	public ControlRoomMusicManager SCENE_MUSIC;

	public void Start()
	{
		SceneFadeAni = SceneTransition.GetComponent<Animator>();
		DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();
		AllowClicking = true;
		GameObject gameObject = GameObject.Find("Character Dialogue Manager");
		CHAR_DIAG_MANAGER = gameObject.GetComponent<CharacterDialogueManager>();
		GameObject gameObject2 = GameObject.Find("Control Music");
		SCENE_MUSIC = gameObject2.GetComponent<ControlRoomMusicManager>();
		currentLine = 0;
		exitTimer = 11f;
		ScreenCover.SetActive(value: false);
		CortexIcon_Off.SetActive(value: false);
		DialogueOnScreen = true;
		AllowDialogueDropOff = true;
		// The first Clear plays DropOff and sets lockClear, so later Clear calls do nothing until
		// ProgressDialogue resets the lock.
		Clear();
		isLoadTiming = true;
	}

	private void Awake()
	{
		textLinesLoc = new string[15];
		LocalizationSystem.OnLanguageChanged += RefreshLanguage;
		typing = GetComponent<AudioSource>();
		typing.volume = 0.05f;
		typing2 = Typing2.GetComponent<AudioSource>();
		typing3 = Typing3.GetComponent<AudioSource>();
		timer = 1f;
		exitTimer = 0f;
		LoadingTimer = 0f;
		AllowDialogueDropOff = false;
		// This builds keys Dialogue_Epilogue0 to Dialogue_Epilogue10, one per line.
		for (int i = 0; i < 11; i++)
		{
			textLinesLoc[i] = MonoSingletonPrefab<LocalizationSystem>.Instance.GetText(_LineID + i);
		}
		StartCoroutine(AnimateText());
	}

	private void OnDestroy()
	{
		LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
	}

	private void Update()
	{
		timer += Time.deltaTime;
		if (isLoadTiming)
		{
			LoadingTimer += Time.deltaTime;
			if (LoadingTimer >= 0.6f)
			{
				LifeScreen.SetActive(value: true);
				isLoadTiming = false;
				LoadingTimer = 0f;
			}
		}
		// Typing is finished once either panel holds the whole current line.
		if (DialogueLoc.text == textLinesLoc[currentLine] || DialogueChar2Loc.text == textLinesLoc[currentLine])
		{
			if (!playerInputRequired)
			{
				if (TheoTalking && !arrowTrigger)
				{
					GameObject gameObject = UnityEngine.Object.Instantiate(NextArrow1);
					gameObject.transform.parent = NextTransform.transform;
					gameObject.transform.localPosition = NextTransform.position;
					arrowTrigger = true;
				}
				if (TeddyTalking && !arrowTrigger)
				{
					GameObject gameObject2 = UnityEngine.Object.Instantiate(NextArrow2);
					gameObject2.transform.parent = NextTransform2.transform;
					gameObject2.transform.localPosition = NextTransform2.position;
					arrowTrigger = true;
				}
				ArrowSpinAnimation.ArrowOnScreen = true;
				AllowTalkingAnimation = false;
				// Setting 21 lets both the advance check (20.1 or more) and the drop-off check (21
				// or more) pass on the next click.
				timer = 21f;
			}
			if (currentLine == 10)
			{
				AllowDialogueDropOff = true;
			}
		}
		if (ExitIsTiming)
		{
			exitTimer -= Time.deltaTime;
			// Below 2.5 seconds the fade trigger is set every frame and the music volume falls by
			// 0.75 per second.
			if (exitTimer <= 2.5f)
			{
				SceneFadeAni.SetTrigger("FadeOut");
				MusicSerene.GetComponent<AudioSource>().volume -= 0.75f * Time.deltaTime;
				StatManager.Scene10Played = true;
			}
			// _Once keeps the menu scene from loading more than once.
			if (exitTimer <= 0f && _Once)
			{
				ExitIsTiming = false;
				_Once = false;
				MonoSingleton<HS_SceneManager>.Instance.LoadScene("1_MainMenu");
			}
		}
		if (!WI_HUD.Instance.MenuActive)
		{
			// A click while typing (timer below 20) calls SkipToEnd, which sets the timer to 20.
			// That is still under 20.1, so the same click cannot also advance the line.
			if ((Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed) && timer < 20f && !AllowDialogueDropOff)
			{
				SkipToEnd();
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed)
			{
				if (timer >= 20.1f && !playerInputRequired && AllowClicking && !AllowDialogueDropOff)
				{
					// epilogueLine is raised first because SkipToNextText copies it into
					// currentLine and AnimateText types that index.
					epilogueLine++;
					timer = 0f;
					SkipToNextText();
					GameObject.Find("Next").GetComponent<AudioSource>().Play();
					arrowTrigger = false;
				}
			}
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed)
			{
				if (AllowDialogueDropOff && DialogueOnScreen && timer >= 21f)
				{
					Clear();
					GameObject.Find("Next").GetComponent<AudioSource>().Play();
				}
			}
		}
		if (currentLine == 1 || currentLine == 3 || currentLine == 6 || currentLine == 8 || currentLine == 10)
		{
			TeddyDialogue.SetActive(value: false);
			TedDialogue.SetActive(value: true);
			TeddyTalking = false;
			TheoTalking = true;
		}
		else
		{
			TeddyTalking = true;
			TeddyName.SetActive(value: true);
			TheoTalking = false;
			TeddyDialogue.SetActive(value: true);
			TedDialogue.SetActive(value: false);
		}
	}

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
		currentlyDisplayingText++;
		StopAllCoroutines();
		currentLine = epilogueLine;
		if (currentlyDisplayingText > textLinesLoc.Length)
		{
			currentlyDisplayingText = 0;
		}
		StartCoroutine(AnimateText());
	}

	private IEnumerator AnimateText()
	{
		// The bound is Length + 1, so the last Substring is the whole line. For "Hi" the text
		// shows "", then "H", then "Hi", which satisfies the check in Update.
		for (int x = 0; x < textLinesLoc[epilogueLine].Length + 1; x++)
		{
			DialogueLoc.text = textLinesLoc[epilogueLine].Substring(0, x);
			DialogueChar2Loc.text = textLinesLoc[epilogueLine].Substring(0, x);
			// The integer Range excludes its upper bound, so num is 0, 1 or 2, and one of the
			// three clips plays for each character.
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
			// The delay for each character comes from the saved text speed option.
			yield return new WaitForSeconds(SaveLoad.saveload.Options.textSpeed);
			AllowTalkingAnimation = true;
		}
	}

	public void RefreshLanguage(string languageId)
	{
		for (int i = 0; i < 11; i++)
		{
			textLinesLoc[i] = MonoSingletonPrefab<LocalizationSystem>.Instance.GetText(_LineID + i);
		}
		// After reloading the text, the current line is shown in full in the new language, so the
		// match check in Update can pass.
		SkipToEnd();
	}

	public void startTimer()
	{
		// 20 marks the line as complete, but it stays below the 20.1 needed to advance, so the
		// next click is not used up.
		timer = 20f;
	}

	/// <summary>
	/// This undoes the drop-off state, brings the box back in, and moves on to the next line.
	/// </summary>
	public void ProgressDialogue()
	{
		Debug.Log("TEST6");
		DialogueBoxAni.SetTrigger("DropIn");
		AllowDialogueDropOff = false;
		DialogueOnScreen = true;
		AllowClicking = true;
		playerInputRequired = false;
		epilogueLine++;
		timer = 0f;
		SkipToNextText();
		lockClear = false;
	}

	public void Clear()
	{
		if (!lockClear)
		{
			DialogueBoxAni.SetTrigger("DropOff");
			DialogueOnScreen = false;
			lockClear = true;
			// Dropping the box after the last line starts a 5-second exit: the fade begins at 2.5
			// seconds and the menu loads at 0.
			if (currentLine == 10)
			{
				AllowClicking = false;
				ExitIsTiming = true;
				exitTimer = 5f;
				AllowClicking = false;
			}
		}
	}
}
