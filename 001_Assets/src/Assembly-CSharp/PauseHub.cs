using InControl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DrabeLia.Core;
using DrabeLia.UI;
using Resources2DDL;

// Token: 0x020000EB RID: 235
public class PauseHub : MonoBehaviour
{
	// Token: 0x06000960 RID: 2400 RVA: 0x000366B8 File Offset: 0x000348B8
	private void Awake()
	{
		this.eventSystem = WI_HUD.Instance.EventSystem;
		// This differs from eventSystem only in case: eventSystem holds the EventSystem component,
		// while this holds the input module's GameObject.
		this.EventSystem = WI_HUD.Instance.InputModuleObject;
		this.MasterVolumeSlider.value = OptionManager.MasterMusicLevel;
		this.MasterSFXSlider.value = OptionManager.MasterSFXLevel;
		this.SetTextSpeedSliderValue();
		this.PauseButtonsAni = this.PauseButtons.GetComponent<Animator>();
		this.CAMERA_CONTROLS = GameObject.Find("Main Camera").GetComponent<CameraControls>();
		// EVENT_MANAGER is fetched only in these three scenes. allowEventGrab guards every use of
		// it, so other scenes never call through the unset reference.
		if (SceneManager.GetActiveScene().name == "5_ControlRoomHub" || SceneManager.GetActiveScene().name == "5_HR_Office" || SceneManager.GetActiveScene().name == "5_MemoryBank")
		{
			this.EVENT_MANAGER = this.EventSystem.GetComponent<SetCurrentEventObject>();
			this.allowEventGrab = true;
		}
	}

	// Token: 0x06000961 RID: 2401 RVA: 0x000367B1 File Offset: 0x000349B1
	private void Start()
	{
		PauseHub.pauseActive = false;
		this.SetTextSpeedSliderValue();
		this.ChangeAudioVolume();
		this.ChangeSFXVolume();
		PauseHub.fmvPause = false;
	}

	// Token: 0x06000962 RID: 2402 RVA: 0x000367D4 File Offset: 0x000349D4
	private void Update()
	{
		// Pause toggles only while no task, research or task-complete screen is open.
		if (HS_InputSystem.Pause.WasPressed && !TaskDisplayManager.taskScreenActive && !MemoDisplayManager.ResearchScreenActive && !TaskManager.TaskCompleteScreenActive)
		{
			// Both checks read pauseActive before the flip below. Opening stores the current
			// selection, and closing restores it.
			if (!OptionManager.CursorVisible && !PauseHub.pauseActive && this.allowEventGrab)
			{
				this.EVENT_MANAGER.GetLastGameObjectSelected();
			}
			if (!OptionManager.CursorVisible && PauseHub.pauseActive && this.allowEventGrab)
			{
				this.EVENT_MANAGER.SetLastSelected();
			}
			if (!PauseHub.pauseActive)
			{
				GameObject.Find("Pause").GetComponent<AudioSource>().Play();
				// doOnceTrigger1 and doOnceTrigger2 alternate so each blur change runs once per
				// open or close. Each also re-arms the other.
				if (!this.doOnceTrigger1)
				{
					this.CAMERA_CONTROLS.TurnOnBlur();
					this.doOnceTrigger1 = true;
					this.doOnceTrigger2 = false;
				}
			}
			if (PauseHub.pauseActive)
			{
				GameObject.Find("Unpause").GetComponent<AudioSource>().Play();
				if (!this.doOnceTrigger2)
				{
					this.CAMERA_CONTROLS.TurnOffBlur();
					this.doOnceTrigger2 = true;
					this.doOnceTrigger1 = false;
				}
			}
			// The flip comes after the sound and blur branches because they read the old value.
			PauseHub.pauseActive = !PauseHub.pauseActive;
			if (LocationManager.InOverworld)
			{
				// This only disables Ted's movement. It is re-enabled in the unpaused block below.
				this.Ted.GetComponent<TedWalking>().enabled = false;
				this.Ted.GetComponent<OverworldManager>().enabled = false;
			}
		}
		if (PauseHub.pauseActive)
		{
			// timeActiveTrigger makes this stop happen once per pause. allowTimeActiveBackOn
			// records whether this pause stopped the clock, so unpausing restarts it only in that
			// case.
			if (TimeManager.timeActive && !this.timeActiveTrigger)
			{
				this.allowTimeActiveBackOn = true;
				TimeManager.timeActive = false;
				this.timeActiveTrigger = true;
				this.timeActiveTrigger2 = false;
			}
			else if (!this.timeActiveTrigger)
			{
				this.allowTimeActiveBackOn = false;
			}
			if (!this.buttonTrigger && !OptionManager.CursorVisible)
			{
				// Applies only to keyboard or pad use. buttonTrigger limits it to the first paused
				// frame, so the player can move the selection afterwards.
				WI_HUD.Instance.EventSystem.SetSelectedGameObject(this.ContinueButton);
				this.ContinueButton.GetComponent<Image>().color = new Color32(98, 185, 229, byte.MaxValue);
				this.buttonTrigger = true;
			}
			// This is reapplied every paused frame. Update still runs at timeScale 0, so the menu
			// keeps reading input.
			Time.timeScale = 0f;
			this.pauseMenu.SetActive(true);
			if (this.CanvasGroup != null)
			{
				this.CanvasGroup.interactable = false;
			}
			if (this.optionsActive && HS_InputSystem.Cancel.WasPressed)
			{
				this.BackToPauseMenu();
			}
		}
		// While the task screen is up, this whole block waits, including the timeScale reset and
		// Ted's re-enabling.
		if (!PauseHub.pauseActive && !TaskDisplayManager.taskScreenActive)
		{
			Time.timeScale = 1f;
			if (this.allowTimeActiveBackOn && !this.timeActiveTrigger2)
			{
				this.timeActiveTrigger2 = true;
				this.timeActiveTrigger = false;
				TimeManager.timeActive = true;
			}
			if (this.buttonTrigger)
			{
				this.buttonTrigger = false;
			}
			this.OptionsMenu.SetActive(false);
			this.pauseMenu.SetActive(false);
			this.PauseButtons.SetActive(true);
			if (this.CanvasGroup != null)
			{
				this.CanvasGroup.interactable = true;
			}
			// If dialogue is on screen, Ted stays frozen after unpausing.
			if (LocationManager.InOverworld && !CharacterDialogueManager.DialogueOnScreen)
			{
				this.Ted.GetComponent<TedWalking>().enabled = true;
				this.Ted.GetComponent<OverworldManager>().enabled = true;
			}
		}
	}

	// Token: 0x06000963 RID: 2403 RVA: 0x00036B49 File Offset: 0x00034D49
	public void ExitGame()
	{
		// Time.timeScale is global and survives scene loads, so it is reset before going to the
		// main menu.
		Time.timeScale = 1f;
		PauseHub.pauseActive = false;
		SaveLoad.saveload.Save();
		MonoSingleton<HS_SceneManager>.Instance.LoadScene("1_MainMenu");
	}

	// Token: 0x06000964 RID: 2404 RVA: 0x00036B78 File Offset: 0x00034D78
	public void ContinueGame()
	{
		if (!OptionManager.CursorVisible && PauseHub.pauseActive && this.allowEventGrab)
		{
			this.EVENT_MANAGER.SetLastSelected();
		}
		this.CAMERA_CONTROLS.TurnOffBlur();
		// This toggles the same flag Update uses, but the button path bypasses Update's sound and
		// blur branches. Blur is therefore turned off here, and doOnceTrigger1 is cleared so the
		// next pause blurs again.
		PauseHub.pauseActive = !PauseHub.pauseActive;
		this.doOnceTrigger1 = false;
		if (SceneManager.GetActiveScene().name == "5_ControlRoomHub" || SceneManager.GetActiveScene().name == "5_ControlMainStory2")
		{
			// fmvPause is raised only in these two scenes. Start clears it.
			PauseHub.fmvPause = true;
		}
		GameObject.Find("Unpause").GetComponent<AudioSource>().Play();
	}

	// Token: 0x06000965 RID: 2405 RVA: 0x00036C11 File Offset: 0x00034E11
	public void Options()
	{
		this.OptionsMenu.SetActive(true);
		WI_HUD.Instance.EventSystem.SetSelectedGameObject(this.MusicSliderObj);
		this.optionsActive = true;
		this.masterVolumeSliderActive = true;
		this.PauseButtons.SetActive(false);
	}

	// Token: 0x06000966 RID: 2406 RVA: 0x00036C4D File Offset: 0x00034E4D
	public void SetMasterVolumeSliderValue()
	{
		this.MasterVolumeSlider.value = OptionManager.MasterMusicLevel;
	}

	// Token: 0x06000967 RID: 2407 RVA: 0x00036C5F File Offset: 0x00034E5F
	public void AdjustMasterVolume(float newMasterVolume)
	{
		// The argument is ignored and the slider's value is read instead. The same applies to
		// AdjustSFXVolume and AdjustTextSpeed.
		OptionManager.MasterMusicLevel = this.MasterVolumeSlider.value;
		this.ChangeAudioVolume();
	}

	// Token: 0x06000968 RID: 2408 RVA: 0x00036C77 File Offset: 0x00034E77
	public void AdjustSFXVolume(float newSFXVolume)
	{
		OptionManager.MasterSFXLevel = this.MasterSFXSlider.value;
		this.ChangeSFXVolume();
	}

	// Token: 0x06000969 RID: 2409 RVA: 0x00036C90 File Offset: 0x00034E90
	private void ChangeAudioVolume()
	{
		foreach (GameObject gameObject in GameObject.FindGameObjectsWithTag("Music"))
		{
			// Music sources sitting at volume 0 are skipped, so changing the master level does not
			// bring back a silenced track.
			if (gameObject.GetComponent<AudioSource>().volume != 0f)
			{
				gameObject.GetComponent<AudioSource>().volume = OptionManager.MasterMusicLevel;
			}
		}
	}

	// Token: 0x0600096A RID: 2410 RVA: 0x00036CE4 File Offset: 0x00034EE4
	private void ChangeSFXVolume()
	{
		// Unlike music, every sfx source is set, including ones at 0.
		foreach (GameObject gameObject in GameObject.FindGameObjectsWithTag("sfx"))
		{
			gameObject.GetComponent<AudioSource>().volume = OptionManager.MasterSFXLevel;
		}
	}

	// Token: 0x0600096C RID: 2412 RVA: 0x00036D72 File Offset: 0x00034F72
	public void AdjustTextSpeed(int newTextSpeed)
	{
		this.UpdateTextSpeed();
	}

	// Token: 0x0600096D RID: 2413 RVA: 0x00036D7A File Offset: 0x00034F7A
	public void FullScreenToggle()
	{
		Screen.fullScreen = !Screen.fullScreen;
	}

	// Token: 0x0600096E RID: 2414 RVA: 0x00036D90 File Offset: 0x00034F90
	private void UpdateTextSpeed()
	{
		// The slider is treated as two states. A value of 0 or less gives 0.048 and a value of 1
		// or more gives 0.021. Anything in between changes nothing and plays no sample.
		if (this.TextSpeedSlider.value <= 0f)
		{
			OptionManager.textSpeed = 0.048f;
			GameObject.Find("TypingS2").GetComponent<AudioSource>().Play();
		}
		if (this.TextSpeedSlider.value >= 1f)
		{
			OptionManager.textSpeed = 0.021f;
			GameObject.Find("TypingS3").GetComponent<AudioSource>().Play();
		}
	}

	// Token: 0x0600096F RID: 2415 RVA: 0x00036DF6 File Offset: 0x00034FF6
	public void SetTextSpeedSliderValue()
	{
		// This is the inverse of UpdateTextSpeed. A textSpeed of 0.021 or less maps to 1, anything
		// else maps to 0 (for example, 0.048 gives 0).
		this.TextSpeedSlider.value = (OptionManager.textSpeed <= 0.021f) ? 1f : 0f;
	}

	// Token: 0x06000970 RID: 2416 RVA: 0x00036E0C File Offset: 0x0003500C
	public void BackToPauseMenu()
	{
		this.OptionsMenu.SetActive(false);
		this.PauseButtons.SetActive(true);
		// buttonTrigger is cleared first, so the check below depends only on the cursor. Continue
		// is reselected and re-highlighted after the options close.
		this.buttonTrigger = false;
		if (!this.buttonTrigger && !OptionManager.CursorVisible)
		{
			WI_HUD.Instance.EventSystem.SetSelectedGameObject(this.ContinueButton);
			this.ContinueButton.GetComponent<Image>().color = new Color32(98, 185, 229, byte.MaxValue);
			this.buttonTrigger = true;
		}
	}

	// Token: 0x06000971 RID: 2417 RVA: 0x00036E82 File Offset: 0x00035082
	public void HighlightContinue()
	{
		this.PauseButtonsAni.SetTrigger("Continue");
	}

	// Token: 0x06000972 RID: 2418 RVA: 0x00036E94 File Offset: 0x00035094
	public void HighlightOptions()
	{
		this.PauseButtonsAni.SetTrigger("Options");
		// This undoes the blue highlight Continue receives on entering the menu.
		this.ContinueButton.GetComponent<Image>().color = Color.white;
	}

	// Token: 0x06000973 RID: 2419 RVA: 0x00036EBC File Offset: 0x000350BC
	public void HighlightSave()
	{
		this.PauseButtonsAni.SetTrigger("Save");
	}

	// Token: 0x04000895 RID: 2197
	[HideInInspector]
	public EventSystem eventSystem;

	// Token: 0x04000896 RID: 2198
	[HideInInspector]
	public GameObject EventSystem;

	// Token: 0x04000898 RID: 2200
	public TedManager TED_CONTROL;

	// Token: 0x04000899 RID: 2201
	[HideInInspector]
	public SetCurrentEventObject EVENT_MANAGER;

	// Token: 0x0400089A RID: 2202
	public GameObject OptionsMenu;

	// Token: 0x0400089B RID: 2203
	public GameObject PauseButtons;

	// Token: 0x0400089C RID: 2204
	public GameObject Ted;

	// Token: 0x0400089D RID: 2205
	public GameObject pauseMenu;

	// Token: 0x0400089E RID: 2206
	public GameObject ContinueButton;

	// Token: 0x0400089F RID: 2207
	public GameObject MusicSliderObj;

	// Token: 0x040008A0 RID: 2208
	private Animator PauseButtonsAni;

	// Token: 0x040008A1 RID: 2209
	public Button Continue;

	// Token: 0x040008A3 RID: 2211
	private bool buttonTrigger;

	// Token: 0x040008A4 RID: 2212
	public static bool pauseActive;

	// Token: 0x040008A5 RID: 2213
	private bool optionsActive;

	// Token: 0x040008A6 RID: 2214
	public static bool fmvPause;

	// Token: 0x040008A7 RID: 2215
	private bool allowTimeActiveBackOn;

	// Token: 0x040008A9 RID: 2217
	private bool timeActiveTrigger;

	// Token: 0x040008AA RID: 2218
	private bool timeActiveTrigger2;

	// Token: 0x040008AC RID: 2220
	private bool allowEventGrab;

	// Token: 0x040008AD RID: 2221
	private bool doOnceTrigger1;

	// Token: 0x040008AE RID: 2222
	private bool doOnceTrigger2;

	// Token: 0x040008B3 RID: 2227
	private bool masterVolumeSliderActive;

	// Token: 0x040008B4 RID: 2228
	private bool sfxVolumeSliderActive;

	// Token: 0x040008B5 RID: 2229
	private bool fullScreenToggleActive;

	// Token: 0x040008B6 RID: 2230
	public Slider MasterVolumeSlider;

	// Token: 0x040008B7 RID: 2231
	public GameObject MasterVolumeHandle;

	// Token: 0x040008B8 RID: 2232
	public Slider MasterSFXSlider;

	// Token: 0x040008B9 RID: 2233
	public GameObject SFXVolumeHandle;

	// Token: 0x040008BA RID: 2234
	public Slider TextSpeedSlider;

	// Token: 0x040008BB RID: 2235
	public CanvasGroup CanvasGroup;

	// Token: 0x040008BC RID: 2236
	private int textSpeedLocal;

	// Token: 0x040008BD RID: 2237
	private CameraControls CAMERA_CONTROLS;
}
