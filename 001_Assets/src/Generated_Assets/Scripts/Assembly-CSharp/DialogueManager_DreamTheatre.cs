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


public class DialogueManager_DreamTheatre : MonoBehaviour
{
	public void Start()
	{
		this.SceneFadeAni = this.SceneTransition.GetComponent<Animator>();
		this.LeaveDisplayAni = this.LeaveDisplay.GetComponent<Animator>();
		this.DialogueBoxAni = this.DialogueBoxes.GetComponent<Animator>();
		this._YesButton = this.YesButtonObject.GetComponent<ButtonControl>();
		this.AllowClicking = true;
		GameObject dialogueManagerObject = GameObject.Find("Character Dialogue Manager");
		this.CHAR_DIAG_MANAGER = dialogueManagerObject.GetComponent<CharacterDialogueManager>();
		GameObject locationManagerObject = GameObject.Find("LocationManager");
		this.LOCATION_MANAGER = locationManagerObject.GetComponent<LocationManager>();
		OptionManager.textSpeed = 0.052f;
		this.WaitingForAnswer = false;
		if (!JobManager.RepairDreamTheatreComplete)
		{
			this.TedFirstEntrance();
		}
		else
		{
			DialogueManager_DreamTheatre.AllowDialogueDropOff = false;
			this.GenericRoomEntrance();
		}
		base.StartCoroutine(this.AnimateText());
	}

	/// <summary>
	/// textLinesLoc has 60 slots, but only the first 50 are filled. Each key is _LineID followed by
	/// the index, so index 3 reads "Dialogue_DreamTheatre3". On scene 9 before it has been played,
	/// dontAllowIntro blocks leaving.
	/// </summary>
	private void Awake()
	{
		this.textLinesLoc = new string[60];
		LocalizationSystem.OnLanguageChanged += new Action<string>(this.RefreshLanguage);
		this.typing = base.GetComponent<AudioSource>();
		this.typing.volume = 0.05f;
		this.typing2 = this.Typing2.GetComponent<AudioSource>();
		this.typing3 = this.Typing3.GetComponent<AudioSource>();
		this.timer = 1f;
		this.exitTimer = 0f;
		DialogueManager_DreamTheatre.AllowDialogueDropOff = false;
		for (int i = 0; i < 50; i++)
		{
			this.textLinesLoc[i] = MonoSingletonPrefab<LocalizationSystem>.Instance.GetText(this._LineID + i);
		}
		if (StatManager.SceneNumber == 9 && !StatManager.Scene9Played)
		{
			this.dontAllowIntro = true;
		}
	}

	/// <summary>
	/// Removes the same handler, so the static event no longer holds this destroyed component.
	/// </summary>
	private void OnDestroy()
	{
		LocalizationSystem.OnLanguageChanged -= new Action<string>(this.RefreshLanguage);
	}

	private void Update()
	{
		this.timer += Time.deltaTime;
		// A line counts as finished when either speaker's text matches it, since AnimateText
		// writes both.
		if (this.DialogueLoc.text == this.textLinesLoc[this.currentLine] || this.DialogueChar2Loc.text == this.textLinesLoc[this.currentLine])
		{
			// Unless a question is pending, a finished line spawns the continue arrow once, under
			// whichever speaker is talking, and forces timer to 21 so the next click advances.
			if (!this.playerInputRequired)
			{
				if (this.TheoTalking && !this.arrowTrigger)
				{
					GameObject arrow = global::UnityEngine.Object.Instantiate<GameObject>(this.NextArrow1);
					arrow.transform.parent = this.NextTransform.transform;
					arrow.transform.localPosition = this.NextTransform.position;
					this.arrowTrigger = true;
				}
				if (this.TeddyTalking && !this.arrowTrigger)
				{
					GameObject arrow = global::UnityEngine.Object.Instantiate<GameObject>(this.NextArrow2);
					arrow.transform.parent = this.NextTransform2.transform;
					arrow.transform.localPosition = this.NextTransform2.position;
					this.arrowTrigger = true;
				}
				ArrowSpinAnimation.ArrowOnScreen = true;
				this.AllowTalkingAnimation = false;
				this.timer = 21f;
			}
			if (this.currentLine == 23 || this.currentLine == 26 || this.dreamLine == 26)
			{
				if (!DialogueManager_DreamTheatre.AllowDialogueDropOff)
				{
					DialogueManager_DreamTheatre.AllowDialogueDropOff = true;
					DialogueManager_DreamTheatre.DialogueOnScreen = true;
					this.timer = 21f;
				}
			}
			if (this.currentLine == 8 && !this.instantiateTrigger)
			{
				this.instantiateTrigger = true;
				global::UnityEngine.Object.Instantiate<GameObject>(this.Thea).transform.localPosition = this.TheaInstantiateTransform.position;
				Staff_Female_Manager.femaleStaffNumber = 6;
			}
			if (this.currentLine == 3 && !this.navButtonTrigger)
			{
				this.playerInputRequired = true;
				this.YesNoButtons.SetActive(true);
				this._YesButton.Select();
				this.navButtonTrigger = true;
			}
		}
		// The music fades at 0.5 per second. After 1 s, all location flags are cleared, the atrium
		// arrival flag is set and the scene loads once.
		if (this.ExitIsTiming)
		{
			this.exitTimer += Time.deltaTime;
			GameObject.Find("Music").GetComponent<AudioSource>().volume -= 0.5f * Time.deltaTime;
			if (this.exitTimer >= 1f && this._Once)
			{
				this.ExitIsTiming = false;
				this.LOCATION_MANAGER.AllLocationOff();
				this.LOCATION_MANAGER.InAtriumFromDreamTheatre = true;
				DialogueManager_DreamTheatre.LeaveRoom = false;
				this._Once = false;
				MonoSingleton<HS_SceneManager>.Instance.LoadScene("6_Atrium");
			}
		}
		// Input is ignored while the HUD menu or the task screen is open. The skip and advance
		// clicks are both disabled on drop-off lines, where the only click action is Clear.
		if (!WI_HUD.Instance.MenuActive && !TaskDisplayManager.taskScreenActive)
		{
			if ((Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed) && this.timer < 20f && !DialogueManager_DreamTheatre.AllowDialogueDropOff)
			{
				this.SkipToEnd();
			}
			if ((Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed) && this.timer >= 20.1f && !this.playerInputRequired && this.AllowClicking && !DialogueManager_DreamTheatre.AllowDialogueDropOff)
			{
				this.dreamLine++;
				this.timer = 0f;
				this.SkipToNextText();
				GameObject.Find("Next").GetComponent<AudioSource>().Play();
				this.arrowTrigger = false;
			}
			if ((Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown("space") || HS_InputSystem.Submit.WasPressed) && DialogueManager_DreamTheatre.AllowDialogueDropOff && DialogueManager_DreamTheatre.DialogueOnScreen && this.timer >= 21f && !this.WaitingForAnswer)
			{
				this.Clear();
				GameObject.Find("Next").GetComponent<AudioSource>().Play();
			}
			// Cancel opens the leave question only while no dialogue is shown and the exit button
			// is enabled.
			if (HS_InputSystem.Cancel.WasPressed && !DialogueManager_DreamTheatre.DialogueOnScreen && !this.WaitingForAnswer && this.exitButton.interactable)
			{
				this.LeaveTheatre();
			}
		}
		if ((this.currentLine >= 0 && this.currentLine <= 9) || this.currentLine == 11 || this.currentLine == 14 || this.currentLine == 16 || this.currentLine == 19 || this.currentLine == 21 || this.currentLine == 23 || this.currentLine == 26)
		{
			this.TeddyDialogue.SetActive(false);
			this.TedDialogue.SetActive(true);
			this.TeddyTalking = false;
			this.TheoTalking = true;
			return;
		}
		this.TeddyDialogue.SetActive(true);
		this.TedDialogue.SetActive(false);
		this.TeddyTalking = true;
		this.TheoTalking = false;
	}

	/// <summary>
	/// Sets timer to 20 rather than 21; the next frame sees the full text and, unless a question is
	/// pending, raises it to 21.
	/// </summary>
	public void SkipToEnd()
	{
		base.StopAllCoroutines();
		this.AllowTalkingAnimation = false;
		this.DialogueLoc.text = this.textLinesLoc[this.currentLine];
		this.DialogueChar2Loc.text = this.textLinesLoc[this.currentLine];
		DialogueManager_DreamTheatre.DialogueOnScreen = true;
		this.startTimer();
	}

	/// <summary>
	/// Copying dreamLine into currentLine here is what makes a line jump take effect, both for the
	/// completion check and for the speaker switch.
	/// </summary>
	public void SkipToNextText()
	{
		this.currentLine = this.dreamLine;
		base.StopAllCoroutines();
		if (this.currentlyDisplayingText > this.textLinesLoc.Length)
		{
			this.currentlyDisplayingText = 0;
		}
		base.StartCoroutine(this.AnimateText());
	}

	/// <summary>
	/// Types textLinesLoc[dreamLine] into both speaker texts in Length + 1 steps, so the last step
	/// shows the whole line. Play restarts a source's clip rather than layering copies as
	/// PlayOneShot would.
	/// </summary>
	private IEnumerator AnimateText()
	{
		for (int i = 0; i < this.textLinesLoc[this.dreamLine].Length + 1; i++)
		{
			this.DialogueLoc.text = this.textLinesLoc[this.dreamLine].Substring(0, i);
			this.DialogueChar2Loc.text = this.textLinesLoc[this.dreamLine].Substring(0, i);
			int sound = UnityEngine.Random.Range(0, 3);
			if (sound == 0)
			{
				this.typing.Play();
			}
			if (sound == 1)
			{
				this.typing2.Play();
			}
			if (sound == 2)
			{
				this.typing3.Play();
			}
			yield return new WaitForSeconds(SaveLoad.saveload.Options.textSpeed);
			this.AllowTalkingAnimation = true;
		}
	}

	/// <summary>
	/// Reloads the 50 keys and then shows the current line in full, so a language switch mid-line
	/// does not resume typing the old text.
	/// </summary>
	public void RefreshLanguage(string languageId)
	{
		for (int i = 0; i < 50; i++)
		{
			this.textLinesLoc[i] = MonoSingletonPrefab<LocalizationSystem>.Instance.GetText(this._LineID + i);
		}
		this.SkipToEnd();
	}

	public void startTimer()
	{
		this.timer = 20f;
	}

	/// <summary>
	/// Resumes at the line after currentLine with the box dropped in, and clears lockClear so the
	/// next Clear call takes effect.
	/// </summary>
	public void ProgressDialogue()
	{
		this.DialogueBoxAni.SetTrigger("DropIn");
		DialogueManager_DreamTheatre.AllowDialogueDropOff = false;
		DialogueManager_DreamTheatre.DialogueOnScreen = true;
		this.AllowClicking = true;
		this.playerInputRequired = false;
		this.dreamLine = this.currentLine + 1;
		this.timer = 0f;
		this.SkipToNextText();
		this.lockClear = false;
	}

	public void TedFirstEntrance()
	{
		this.exitButton.interactable = false;
		this.dreamLine = 6;
		this.timer = 0f;
		this.SkipToNextText();
	}

	/// <summary>
	/// Like TedFirstEntrance, but it fetches the animator itself rather than relying on Start
	/// having cached it, and drops the box in.
	/// </summary>
	public void TedFirstEntranceAlt()
	{
		this.DialogueBoxAni = this.DialogueBoxes.GetComponent<Animator>();
		this.DialogueBoxAni.SetTrigger("DropIn");
		DialogueManager_DreamTheatre.AllowDialogueDropOff = false;
		this.exitButton.interactable = false;
		this.dreamLine = 6;
		this.timer = 0f;
		this.SkipToNextText();
	}

	private void GenericRoomEntrance()
	{
		this.exitButton.interactable = false;
		this.dreamLine = 26;
		this.timer = 0f;
		this.SkipToNextText();
		this.lockClear = false;
	}

	public void LeaveTheatre()
	{
		if (this.dontAllowIntro)
		{
			return;
		}
		this.WaitingForAnswer = true;
		this.AllowClicking = false;
		this.exit = true;
		this.exitButton.interactable = false;
		this.DialogueBoxAni.SetTrigger("DropIn");
		this._YesButton.Select();
		this.dreamLine = 3;
		this.timer = 0f;
		this.SkipToNextText();
		this.lockClear = false;
		this.navButtonTrigger = false;
	}

	/// <summary>
	/// Acts only after LeaveTheatre has set exit. It sets the static LeaveRoom, which Update clears
	/// again just before loading the atrium.
	/// </summary>
	public void YesClicked()
	{
		if (this.exit)
		{
			this.ExitIsTiming = true;
			this.SceneFadeAni.SetTrigger("FadeOut");
			this.exitTimer = 0f;
			DialogueManager_DreamTheatre.LeaveRoom = true;
			this.Clear();
		}
	}

	public void Clear()
	{
		if (this.lockClear)
		{
			return;
		}
		this.DialogueBoxAni.SetTrigger("DropOff");
		DialogueManager_DreamTheatre.DialogueOnScreen = false;
		this.lockClear = true;
		this.exit = false;
		this.LeaveDisplayAni.SetTrigger("PopIn");
		this.exitButton.interactable = true;
		this.WaitingForAnswer = false;
		if (this.currentLine == 23 && !JobManager.RepairDreamTheatreComplete)
		{
			JobManager.RepairDreamTheatreComplete = true;
		}
	}

	public EventSystem eventSystem;

	public LocalizedText DialogueLoc;

	public LocalizedText DialogueChar2Loc;

	public TextAsset textFile;

	/// <summary>
	/// Localized lines indexed by dreamLine and currentLine; slots 50 to 59 stay null.
	/// </summary>
	public string[] textLinesLoc;

	public GameObject TedDialogue;

	public GameObject TeddyDialogue;

	public GameObject Thea;

	public GameObject LifeScreen;

	public GameObject DialogueBoxes;

	public GameObject ScreenCover;

	public GameObject URGES;

	public GameObject OptionA_Button;

	public GameObject OptionB_Button;

	public GameObject OptionC_Button;

	public GameObject OptionD_Button;

	public GameObject URGES_BG;

	public GameObject CortexBG;

	public GameObject BlackOverlay;

	public GameObject DecisionOverlay;

	public GameObject TeddyName;

	public Transform NextTransform;

	public Transform NextTransform2;

	public GameObject NextArrow1;

	public GameObject NextArrow2;

	public GameObject SceneTransition;

	public GameObject YesNoButtons;

	public GameObject YesButtonObject;

	public Button exitButton;

	public GameObject Scene9Dialogue_Manager;

	public GameObject LeaveDisplay;

	private bool exit;

	public bool OptionA_selected;

	public bool OptionB_selected;

	public bool OptionC_selected;

	public bool OptionD_selected;

	private bool OptionA_chosen;

	private bool OptionB_chosen;

	private bool OptionC_chosen;

	private bool UrgeResponseRequired;

	private bool AllowClicking;

	public int currentLine;

	/// <summary>
	/// Index of the line being typed; SkipToNextText copies it into currentLine.
	/// </summary>
	private int dreamLine;

	public int endAtLine;

	private bool WaitingForAnswer;

	private int currentlyDisplayingText;

	private float timer;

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

	public static bool LeaveRoom;

	private bool dontAllowIntro;

	private bool arrowTrigger;

	private bool navButtonTrigger;

	public Transform TheaInstantiateTransform;

	/// <summary>
	/// Static flags shared by every instance; DialogueOnScreen also gates Cancel and the close
	/// click.
	/// </summary>
	public static bool AllowDialogueDropOff;

	public static bool DialogueOnScreen;

	private bool ExitIsTiming;

	private float exitTimer;

	private Animator SceneFadeAni;

	private Animator LeaveDisplayAni;

	private Animator DialogueBoxAni;

	private bool instantiateTrigger;

	private bool Line19Trigger;

	/// <summary>
	/// Set by Clear, so repeated Clear calls do nothing until ProgressDialogue, GenericRoomEntrance
	/// or LeaveTheatre clears it.
	/// </summary>
	private bool lockClear;

	public CharacterDialogueManager CHAR_DIAG_MANAGER;

	public LocationManager LOCATION_MANAGER;

	private ButtonControl _YesButton;

	private bool _Once = true;

	/// <summary>
	/// Key prefix; the line index is appended to build each localization key.
	/// </summary>
	private string _LineID = "Dialogue_DreamTheatre";
}
