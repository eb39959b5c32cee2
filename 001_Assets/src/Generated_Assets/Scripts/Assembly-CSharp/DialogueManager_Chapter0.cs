/*
 * Runs the scripted opening-room dialogue from a text asset split into lines, typing each line
 * letter by letter with random keystroke sounds and advancing on click, key or submit input. Awake
 * loads the lines and starts typing. Start finds the location, renovation and character dialogue
 * managers by object name, then calls Clear and StartChapter0 in that order. Update drives
 * everything from one timer: below 20 a click completes the line, at 20.1 or more it advances, and
 * a finished line forces it to 21. Fixed line numbers act as branch points for the exit question,
 * the bed and the Ted interaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using InControl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DrabeLia.Achievements;
using DrabeLia.Core;
using DrabeLia.Localization;
using DrabeLia.UI;
using DrabeLia.Video;
using Resources2DDL;


public class DialogueManager_Chapter0 : MonoBehaviour
{
	/// <summary>
	/// Start runs after Awake, so the typing coroutine from Awake is already running. Clear, with
	/// ClearTimer set, drops the box and stops that coroutine, and StartChapter0 then drops the box
	/// back in and restarts typing at currentLine. The buttons and the static AllowInteraction stay
	/// locked until a later Clear starts the button timer.
	/// </summary>
	public void Start()
	{
		this.isTiming = false;
		this.TheoTalking = true;
		DialogueManager_Chapter0.TextSpeed = 0.06f;
		GameObject locationManagerObject = GameObject.Find("LocationManager");
		this.LOCATION_MANAGER = locationManagerObject.GetComponent<LocationManager>();
		GameObject renovationManagerObject = GameObject.Find("Renovation Manager");
		this.RENNOVATION_MANAGER = renovationManagerObject.GetComponent<RennovationManager>();
		GameObject dialogueManagerObject = GameObject.Find("Character Dialogue Manager");
		this.CHAR_DIAG_MANAGER = dialogueManagerObject.GetComponent<CharacterDialogueManager>();
		this.DialogueBoxAni = this.DialogueBoxes.GetComponent<Animator>();
		this.SceneFadeAni = this.SceneTransition.GetComponent<Animator>();
		this.LeaveDisplayAni = this.LeaveDisplay.GetComponent<Animator>();
		this.ButtonGuideAni = this.ButtonGuide.GetComponent<Animator>();
		this.ClearTimer = true;
		this.Clear();
		this.StartChapter0();
		this.LOCATION_MANAGER.InTheosRoom = true;
		this.wardrobeButton.interactable = false;
		this.BedButton.interactable = false;
		DialogueManager_Chapter0.AllowInteraction = false;
		this.InteractWithTedButton.interactable = false;
		this.LeaveDisplayOnScreen = false;
		this.buttonGuideOnScreen = false;
		TaskManager.lockTaskScreen = true;
	}

	/// <summary>
	/// Splitting on newlines makes each array entry one dialogue line indexed by currentLine; a
	/// trailing newline in the asset leaves an empty last entry.
	/// </summary>
	private void Awake()
	{
		this.typing = base.GetComponent<AudioSource>();
		this.typing2 = this.Typing2.GetComponent<AudioSource>();
		this.typing3 = this.Typing3.GetComponent<AudioSource>();
		this.typing.volume = 0.08f;
		this.timer = 0f;
		this.textLines = this.Chapter0_Text.text.Split(new char[]
		{
			'\n'
		});
		this.exitButton.interactable = false;
		base.StartCoroutine(this.AnimateText());
	}

	private void Update()
	{
		// isTiming is a 0.2 second delay after StartChapter0 or TedWakeUp before ClearTimer is
		// set, so a Clear inside that window skips dropping the box.
		if (this.isTiming)
		{
			this.TimerForClear += Time.deltaTime;
			if (this.TimerForClear >= 0.2f)
			{
				this.TimerForClear = 0f;
				this.isTiming = false;
				this.ClearTimer = true;
			}
		}
		// Once Clear starts this timer, the bed and wardrobe buttons and AllowInteraction unlock
		// after 0.8 s and are reassigned every frame until 7 s. At 7 s the button guide fades in
		// only when the cursor is hidden, and the timer stops.
		if (this.isButtonTiming)
		{
			this.buttonTimer += Time.deltaTime;
			if (this.buttonTimer >= 0.8f)
			{
				this.BedButton.interactable = true;
				this.wardrobeButton.interactable = true;
				DialogueManager_Chapter0.AllowInteraction = true;
			}
			if (this.buttonTimer >= 7f)
			{
				if (!OptionManager.CursorVisible)
				{
					this.ButtonGuideAni.SetTrigger("FadeIn");
					this.buttonGuideOnScreen = true;
				}
				this.isButtonTiming = false;
				this.buttonTimer = 0f;
			}
		}
		// After YesClicked starts this timer, the music volume falls by 0.3 per second; at 1 s the
		// location flags switch and the scene load runs once, guarded by _Once.
		if (this.ExitIsTiming)
		{
			this.exitTimer += Time.deltaTime;
			GameObject.Find("Music").GetComponent<AudioSource>().volume -= 0.3f * Time.deltaTime;
			if (this.exitTimer >= 1f && this._Once)
			{
				this.LOCATION_MANAGER.InUpperCortex = false;
				this.LOCATION_MANAGER.InTheosRoom = false;
				this.LOCATION_MANAGER.InLeftHemisphereBottom = false;
				this.LOCATION_MANAGER.InLeftHemisphereBottomFromTedsRoom = true;
				this._Once = false;
				MonoSingleton<HS_SceneManager>.Instance.LoadScene("6_LeftHemisphereBottom");
			}
		}
		// Typing resets timer to 0; when the shown text equals the full line, the blocks below
		// force it to 21, which moves a click from skipping to advancing or closing.
		this.timer += Time.deltaTime;
		if (this.Dialogue.text == this.textLines[this.currentLine])
		{
			if (this.currentLine == 6 && this.allowClicking)
			{
				this.AllowDialogueDropOff = true;
				this.timer = 0f;
				this.allowClicking = false;
			}
			if ((this.currentLine == 8 || this.currentLine == 10) && !this.navButtonTrigger)
			{
				this.WaitingForAnswer = true;
				this.playerInputRequired = true;
				this.YesNoButtons.SetActive(true);
				this.navButtonTrigger = true;
				this.eventSystem.SetSelectedGameObject(this.YesButtonObject);
			}
			if ((this.currentLine == 11 || this.currentLine == 13) && this.allowClicking)
			{
				this.AllowDialogueDropOff = true;
				this.allowClicking = false;
			}
			// The continue arrow is instantiated once per line, because arrowTrigger is reset only
			// by the advance click.
			if (!this.WaitingForAnswer)
			{
				if (!this.arrowTrigger)
				{
					GameObject arrow = global::UnityEngine.Object.Instantiate<GameObject>(this.NextArrow1);
					arrow.transform.parent = this.NextTransform.transform;
					arrow.transform.localPosition = this.NextTransform.position;
					this.arrowTrigger = true;
				}
				this.AllowTalkingAnimation = false;
				this.timer = 21f;
			}
			if (this.WaitingForAnswer)
			{
				this.playerInputRequired = true;
				this.AllowTalkingAnimation = false;
				this.timer = 21f;
			}
		}
		if (!WI_HUD.Instance.MenuActive)
		{
			// Example: a click at timer 3 while typing calls SkipToEnd; the next frame sees the
			// full line and sets timer to 21, so the following click passes the 20.1 test and
			// advances currentLine.
			if ((Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed) && this.timer < 20f && this.allowClicking)
			{
				this.SkipToEnd();
			}
			if ((Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed) && this.timer >= 20.1f && !this.playerInputRequired && !this.AllowDialogueDropOff && this.allowClicking)
			{
				this.currentLine++;
				this.timer = 0f;
				this.currentlyDisplayingText++;
				this.SkipToNextText();
				GameObject.Find("Next").GetComponent<AudioSource>().Play();
				this.DialogueBoxAni.SetTrigger("NextClicked");
				this.arrowTrigger = false;
			}
			if ((Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed) && this.AllowDialogueDropOff && this.timer >= 21f && !this.WaitingForAnswer && !this.AllowTalkingAnimation)
			{
				if (this.currentLine >= 6 && !CharacterDialogueManager.Task0_MainQuest_Started_Trigger)
				{
					CharacterDialogueManager.Task0_MainQuest_Started = true;
				}
				this.Clear();
				TaskManager.lockTaskScreen = false;
			}
			// Cancel during the question is treated as No.
			if (HS_InputSystem.Cancel.WasPressed && this.WaitingForAnswer)
			{
				DialogueManager_Chapter0.AllowInteraction = false;
				this.Clear();
				this.YesNoButtons.SetActive(false);
				if (this.buttonGuideOnScreen)
				{
					this.ButtonGuideAni.SetTrigger("FadeOut");
					this.buttonGuideOnScreen = false;
				}
			}
			// Apply goes to bed and Cancel goes to explore only after the button timer has set
			// AllowInteraction and while the wardrobe is closed; Cancel also needs the exit button
			// to be interactable.
			if (HS_InputSystem.Apply.WasPressed && DialogueManager_Chapter0.AllowInteraction && !this.WaitingForAnswer && !WardrobeManager.WardrobeActive)
			{
				this.BackToBed();
			}
			if (HS_InputSystem.Cancel.WasPressed && DialogueManager_Chapter0.AllowInteraction && !this.WaitingForAnswer && !WardrobeManager.WardrobeActive && this.exitButton.interactable)
			{
				this.ExploreClicked();
			}
			if (HS_InputSystem.Restore.WasPressed && this.buttonGuideOnScreen)
			{
				this.ButtonGuideAni.SetTrigger("FadeOut");
				this.buttonGuideOnScreen = false;
			}
		}
		if (this.currentLine == 0 && !this.AllowTalkingAnimation)
		{
			this.TedHeadScratch = true;
		}
		else
		{
			this.TedHeadScratch = false;
		}
	}

	/// <summary>
	/// Stopping coroutines halts AnimateText, so it cannot overwrite the full text set here.
	/// </summary>
	public void SkipToEnd()
	{
		base.StopAllCoroutines();
		this.AllowTalkingAnimation = false;
		this.Dialogue.text = this.textLines[this.currentLine];
	}

	/// <summary>
	/// currentlyDisplayingText only counts advances and wraps to 0 past the line count; the line
	/// typed is always chosen by currentLine.
	/// </summary>
	public void SkipToNextText()
	{
		base.StopAllCoroutines();
		if (this.currentlyDisplayingText > this.textLines.Length)
		{
			this.currentlyDisplayingText = 0;
		}
		base.StartCoroutine(this.AnimateText());
	}

	/// <summary>
	/// The loop runs Length + 1 times so the last pass shows the whole line; a 3-letter line shows
	/// 0, 1, 2 and then 3 characters. Each step plays one of three sources at random and waits the
	/// saved option's text speed, so the static TextSpeed set in Start does not set the pace here.
	/// </summary>
	private IEnumerator AnimateText()
	{
		for (int i = 0; i < this.textLines[this.currentLine].Length + 1; i++)
		{
			this.Dialogue.text = this.textLines[this.currentLine].Substring(0, i);
			int sound = UnityEngine.Random.Range(0, 3);
			if (sound == 0)
			{
				this.typing.PlayOneShot(this.typeClip1);
			}
			if (sound == 1)
			{
				this.typing2.PlayOneShot(this.typeClip2);
			}
			if (sound == 2)
			{
				this.typing3.PlayOneShot(this.typeClip3);
			}
			yield return new WaitForSeconds(SaveLoad.saveload.Options.textSpeed);
			this.AllowTalkingAnimation = true;
		}
	}

	public void StartChapter0()
	{
		this.DialogueBoxes.SetActive(true);
		this.DialogueBoxAni.SetTrigger("DropIn");
		this.timer = 0f;
		this.SkipToNextText();
		this.BedButton.interactable = false;
		this.wardrobeButton.interactable = false;
		this.WaitingForAnswer = false;
		this.AllowDialogueDropOff = false;
		this.allowClicking = true;
		this.ClearTimer = false;
		this.isTiming = true;
	}

	/// <summary>
	/// Same as StartChapter0, except WaitingForAnswer starts true, so Update marks the line as
	/// needing input and blocks the advance click.
	/// </summary>
	public void TedWakeUp()
	{
		this.DialogueBoxes.SetActive(true);
		this.DialogueBoxAni.SetTrigger("DropIn");
		this.timer = 0f;
		this.SkipToNextText();
		this.BedButton.interactable = false;
		this.wardrobeButton.interactable = false;
		this.WaitingForAnswer = true;
		this.AllowDialogueDropOff = false;
		this.allowClicking = true;
		this.ClearTimer = false;
		this.isTiming = true;
	}

	public void ExploreClicked()
	{
		if (StatManager.tieOption != 0)
		{
			this.currentLine = 8;
		}
		if (StatManager.tieOption == 0)
		{
			this.currentLine = 10;
		}
		this.allowClicking = true;
		this.ClearTimer = true;
		this.DialogueBoxAni.SetTrigger("DropIn");
		this.timer = 0f;
		this.BedButton.interactable = false;
		this.wardrobeButton.interactable = false;
		this.SkipToNextText();
		this.exitButton.interactable = false;
		this.navButtonTrigger = false;
		this.isButtonTiming = false;
		this.buttonTimer = 0f;
		this.ButtonGuideAni.SetTrigger("FadeOut");
	}

	public void BackToBed()
	{
		if (this.allowClicking)
		{
			return;
		}
		this.currentLine = 11;
		this.ClearTimer = true;
		this.allowClicking = true;
		this.DialogueBoxAni.SetTrigger("DropIn");
		this.timer = 0f;
		this.SkipToNextText();
		this.exitButton.interactable = false;
		this.BedButton.interactable = false;
		this.wardrobeButton.interactable = false;
		this.isButtonTiming = false;
		this.buttonTimer = 0f;
		this.ButtonGuideAni.SetTrigger("FadeOut");
	}

	public void InteractWithTed()
	{
		if (this.allowClicking)
		{
			return;
		}
		this.currentLine = 13;
		this.ClearTimer = true;
		this.allowClicking = true;
		this.DialogueBoxAni.SetTrigger("DropIn");
		this.timer = 0f;
		this.SkipToNextText();
		this.exitButton.interactable = false;
		this.InteractWithTedButton.interactable = false;
		this.isButtonTiming = false;
		this.buttonTimer = 0f;
		this.ButtonGuideAni.SetTrigger("FadeOut");
	}

	public void Clear()
	{
		if (this.ClearTimer)
		{
			this.DialogueBoxAni.SetTrigger("DropOff");
			base.StopAllCoroutines();
			this.AllowDialogueDropOff = false;
			this.ClearTimer = false;
			this.WaitingForAnswer = false;
			this.playerInputRequired = false;
			this.exitButton.interactable = true;
		}
		if (this.currentLine >= 6)
		{
			if (!this.LeaveDisplayOnScreen)
			{
				this.LeaveDisplayAni.SetTrigger("PopIn");
				this.exitButton.interactable = true;
				this.InteractWithTedButton.interactable = true;
				this.LeaveDisplayOnScreen = true;
			}
			this.allowClicking = false;
			this.buttonTimer = 0f;
			this.isButtonTiming = true;
		}
	}

	/// <summary>
	/// The LeaveDisplayOnScreen guard keeps PopIn and PopOff from firing twice in a row.
	/// </summary>
	public void ClearLeaveDisplay()
	{
		if (this.LeaveDisplayOnScreen)
		{
			this.LeaveDisplayAni.SetTrigger("PopOff");
			this.LeaveDisplayOnScreen = false;
		}
	}

	public void AddLeaveDisplay()
	{
		if (!this.LeaveDisplayOnScreen)
		{
			this.LeaveDisplayAni.SetTrigger("PopIn");
			this.LeaveDisplayOnScreen = true;
		}
	}

	/// <summary>
	/// Acts only during a question; it starts the fade and the exit timer that Update uses to load
	/// the next scene after 1 s.
	/// </summary>
	public void YesClicked()
	{
		if (this.WaitingForAnswer)
		{
			this.SceneFadeAni.SetTrigger("FadeOut");
			this.ExitIsTiming = true;
			this.exitTimer = 0f;
			this.WaitingForAnswer = false;
			this.Clear();
		}
	}

	public void NoClicked()
	{
		if (!this.WaitingForAnswer)
		{
			return;
		}
		this.Clear();
		this.WaitingForAnswer = false;
		this.YesNoButtons.SetActive(false);
	}

	/// <summary>
	/// With timer at 20, neither click test passes: skipping needs a value below 20 and advancing
	/// needs 20.1. Input is therefore ignored until about 0.1 s passes or the finished line forces
	/// 21.
	/// </summary>
	public void startTimer()
	{
		this.timer = 20f;
	}

	public EventSystem eventSystem;

	public LocationManager LOCATION_MANAGER;

	public CharacterDialogueManager CHAR_DIAG_MANAGER;

	public RennovationManager RENNOVATION_MANAGER;

	public Text Dialogue;

	public TextAsset Chapter0_Text;

	/// <summary>
	/// One entry per line of Chapter0_Text, filled in Awake.
	/// </summary>
	public string[] textLines;

	public GameObject DialogueBoxes;

	public GameObject BlackOverlay;

	public GameObject TheoInactiveOverlay;

	public Transform NextTransform;

	public GameObject NextArrow1;

	public GameObject YesNoButtons;

	public GameObject YesButtonObject;

	public GameObject LeaveDisplay;

	public Button exitButton;

	public Button wardrobeButton;

	public Button BedButton;

	public Button YesButton;

	public Button NoButton;

	public GameObject ButtonGuide;

	private Navigation customNav;

	public Button InteractWithTedButton;

	public GameObject SceneTransition;

	private int currentlyDisplayingText;

	private int currentlyDisplayingBranchText;

	private bool WaitingForAnswer;

	/// <summary>
	/// Static, so every instance shares it; it gates the Apply and Cancel shortcuts in Update.
	/// </summary>
	public static bool AllowInteraction;

	/// <summary>
	/// Index into textLines for the line being typed and for every line-number branch in Update.
	/// </summary>
	public int currentLine;

	public int endAtLine;

	/// <summary>
	/// Phase timer: below 20 while typing, a short dead zone from 20 to 20.1, and 21 once the line
	/// is complete.
	/// </summary>
	private float timer;

	private float TimerForClear;

	private float exitTimer;

	private bool ExitIsTiming;

	private int random;

	public static float TextSpeed;

	private bool arrowTrigger;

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

	public bool AllowTalkingAnimation;

	private bool allowClicking;

	public bool TheoTalking;

	private bool isTiming;

	/// <summary>
	/// Set after the 0.2 s isTiming delay or directly by the entry methods; Clear drops the box
	/// only when it is set.
	/// </summary>
	private bool ClearTimer;

	private bool AllowDialogueDropOff;

	public bool TedHeadScratch;

	private bool LeaveDisplayOnScreen;

	private bool navButtonTrigger;

	private bool buttonGuideOnScreen;

	private bool isButtonTiming;

	private float buttonTimer;

	private Animator DialogueBoxAni;

	private Animator SceneFadeAni;

	private Animator LeaveDisplayAni;

	private Animator ButtonGuideAni;

	/// <summary>
	/// Keeps the scene load in Update from running more than once.
	/// </summary>
	private bool _Once = true;
}
