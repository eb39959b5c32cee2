/*
 * Keeps one persistent HUD object across scenes that owns the menu and pause canvas, the frontend
 * music, subtitles during video and cursor state for the active input device. Awake sets up the
 * singleton, the subtitle source and the event subscriptions. After that, Update opens the pause
 * menu on the pause input and feeds video time to the subtitles each frame. Time.timeScale,
 * MenuActive and _PauseMenuFrameCount decide together when pausing is allowed.
 * OptionManager.CursorVisible, written here from the device, tells other scripts whether to use
 * mouse or controller behaviour.
 */
using System.Collections;
using System.Collections.Generic;
using InControl;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using DrabeLia.Subtitles;
using DrabeLia.Core;
using DrabeLia.Input;
using DrabeLia.Localization;
using DrabeLia.UI;
using DrabeLia.Video;
using DrabeLia.Save;
using DrabeLia.Achievements;
using UnityEngine.EventSystems;
using Resources2DDL;

/// <summary>
/// Manages the heads up display elements i.e  Menu, Pause
/// Handles elements that should persist like the frontend music or subtitles
/// and handles messages to consotrol its visibility.
/// </summary>
public class WI_HUD : MonoBehaviour
{
    [Header("Event System")]
    [HideInInspector]
    public EventSystem EventSystem;
    /// <summary>
    /// Object holding the EventSystem; Awake reads the EventSystem from it and Start adds the input
    /// module to it.
    /// </summary>
    public GameObject InputModuleObject;

    [Header("Frontend")]
    public PanelManager MenuScreen;
    public MainMenuManager MenuManager;
    CanvasGroup _MenuScreenGroup;
    CanvasGroup _MenuManagerGroup;
    public PressStartPanel PressStartScreen;
    public GameObject ExitGame;
    public MOS_SplashScreen SplashScreen;

    [Header("Pause Menu")]
    public GameObject PauseMenuBackground;
    public GameObject PauseText;

    [Header("Managers")]
    public GameObject AllManagers;
    public StatManager StatManager;
    public TimeManager TimeManager;
    public RennovationManager RennovationManager;
    public JobManager JobManager;
    public StaffManager StaffManager;
    public TutorialManager TutorialManager;
    public CharacterDialogueManager CharacterDialogueManager;

    [Header("Subtitles")]
    public GameObject SubtitlePanel;
    public Text SubtitleText;



    [Header("Audio")]
    public AudioMixer MasterMixer;
    public AudioSource FrontendMusic;

    [Header("Mouse")]
    public MouseManager MouseManager;

    [Header("Misc")]
    public Shader BlurShader;

  

    [HideInInspector]
    public bool MenuActive = false;
    bool _CanPause;

    CameraControls _CameraControls;

    [Header("Debug")]
    public GameObject FPSCounter;

    [HideInInspector]
    public bool ShowLanguage = false;

    // Static singleton 
    static WI_HUD _Instance;
    /// <summary>
    /// Frame on which the pause menu last closed. Update ignores pause input until two frames
    /// later, so the press that closed the menu cannot reopen it: closing on frame 100 allows
    /// pausing again from frame 102.
    /// </summary>
    int _PauseMenuFrameCount = 1;
    bool _SubtitlesAllowed = true;
    SubtitleSource _Subtitles;
    bool _SubtitlesHidden;

    public static WI_HUD Instance
    {
        get
        {
            return _Instance;
        }
    }
    public bool CanPause
    {
        get
        {
            return _CanPause;
        }
        set
        {
            _CanPause = value;
        }
    }

    void Awake()
    {
        // non destructive singleton
        if (_Instance != null)
        {
            // A later copy destroys itself and returns before subscribing, so only the first
            // instance handles events and survives scene loads.
            Destroy(this.gameObject);
            return;
        }
        _Instance = this;
        DontDestroyOnLoad(this.gameObject);

        // sub components
        _CameraControls = CameraControls.Instance;

        InitSubtitles();
        MonoSingleton<HS_SceneManager>.Instance.OnSceneChanged += SceneLoaded;

        _MenuScreenGroup = MenuScreen.GetComponent<CanvasGroup>();
        _MenuManagerGroup = MenuManager.GetComponent<CanvasGroup>();
        EventSystem = InputModuleObject.GetComponent<EventSystem>();

        // Applies cursor state for whichever device is active at start, before any device-change
        // event arrives.
        RefreshActiveDeviceControls();

        SaveLoad.saveload.OptionsDataChanged += RefreshOptions;
        InputManager.OnActiveDeviceChanged += DeviceChanged;
    }

    IEnumerator Start()
    {
        AddInputModule();
        yield return null;
    }

    // Update is called once per frame
    void Update()
    {
        // Pausing needs no open menu, CanPause set, the task and research screens closed and a
        // time scale of exactly 1, so any slowed or stopped time blocks it.
        if (!MenuActive && _CanPause && !TaskDisplayManager.taskScreenActive && !MemoDisplayManager.ResearchScreenActive && HS_InputSystem.Pause.WasPressed && Time.timeScale == 1 && Time.frameCount > _PauseMenuFrameCount + 1)
        {
            ShowPauseMenu();
            if (VideoManager.Instance)
            VideoManager.Instance.Pause();
        }
        UpdateSubtitles();
    }

    public void AddInputModule()
    {
        if (!InputModuleObject.GetComponent<DrabeLia.UI.InputModule>())
        {
            InputModuleObject.AddComponent(typeof(DrabeLia.UI.InputModule));
        }
    }

    void DeviceChanged(InputDevice device)
    {
        // Unity's overloaded check treats a destroyed HUD as false, so a late device event does
        // nothing.
        if (!Instance) return;
        RefreshActiveDeviceControls();
    }

    void RefreshActiveDeviceControls()
    {
        // Only the keyboard device counts as mouse input: it shows and frees the cursor, while any
        // other device hides it and locks it to the centre of the game view.
        bool isKB = InputManager.ActiveDevice is HS_KeyboardInputDevice;

        Cursor.visible = isKB;
        OptionManager.CursorVisible = isKB;

        if (isKB)
        {
            Cursor.lockState = CursorLockMode.None;
        }
        else
        {
            Cursor.lockState = CursorLockMode.Locked;
        }
    }

    #region Subtitles

    void InitSubtitles()
    {
        _Subtitles = new SubtitleSource();

        SubtitleText.text = "";
        _Subtitles.OnSubtitle += OnSubtitleChanged;
    }

    // Updates the subtitles when playing back video
    void UpdateSubtitles()
    {
        if (VideoManager.Instance)
        {
            // Subtitle timing follows the full-screen video's current time rather than game time.
            _Subtitles.UpdateSubtitles(VideoManager.Instance.FullScreenVideo.CurrentTime);
        }
    }

    public void StartSubtitles(string id)
    {
        _Subtitles.StopSubtitles();
        _Subtitles.LoadSubtitles(id);
        UpdateSubtitleVisibility();
    }

    public void StopSubtitles()
    {
        _Subtitles.StopSubtitles();
    }

    public void HiddenSubtitles(bool state)
    {
        _SubtitlesHidden = state;
        UpdateSubtitleVisibility();
    }

    void OnSubtitleChanged(string text)
    {
        SubtitleText.text = text;

        SubtitleText.font = MonoSingletonPrefab<LocalizationSystem>.Instance.GetFont("Default");

        // Any new cue clears the hidden state, so a cue that arrives while hidden shows the panel
        // again.
        HiddenSubtitles(false);
        UpdateSubtitleVisibility();
    }

    void UpdateSubtitleVisibility()
    {
        // The panel shows only when options allow subtitles, there is text and nothing has hidden
        // it; an empty cue hides it.
        SubtitlePanel.SetActive(_SubtitlesAllowed && !string.IsNullOrEmpty(SubtitleText.text) && !_SubtitlesHidden);
    }

    #endregion

    void SceneLoaded(string sceneName)
    {
    }

    public void DisableFadeScreen()
    {
        MenuManager.BlackFade.SetActive(false);
    }

    void RefreshOptions(OptionData options)
    {
        // A null options object is ignored and leaves the current settings in place.
        if(options != null)
        {
            OptionManager.MasterVolumeLevel = options.MasterVolume;
            OptionManager.MasterMusicLevel = options.MasterMusicVolume;
            OptionManager.MasterSFXLevel = options.MasterSFXLevel;
            MonoSingletonPrefab<LocalizationSystem>.Instance.CurrentLanguage = options.LanguageId;
            _SubtitlesAllowed = options.Subtitles;
            UpdateSubtitleVisibility();
        }
    }

    /// <summary>
    /// Calls Reset on each gameplay manager referenced above and clears
    /// OverworldStaffSpawner.MetNewStaff.
    /// </summary>
    public void ResetManagers()
    {
		Debug.Log("Resetting Managers");
        StatManager.Reset();
        TimeManager.Reset();
        RennovationManager.Reset();
        JobManager.Reset();
        StaffManager.Reset();
        TutorialManager.Reset();
        CharacterDialogueManager.Reset();


        OverworldStaffSpawner.MetNewStaff = false;
    }

    #region UI

    public IEnumerator ShowMainMenu(string InitialPanel)
    {
        Debug.Log("ShowMainMenu");
        MenuActive = true;

        // Starts transparent, then alpha equals elapsed seconds, so the menu is fully visible
        // after about one second. Interaction is enabled only when the two-second loop ends.
        _MenuScreenGroup.alpha = 0;

        if(!FrontendMusic.isPlaying)
            FrontendMusic.Play();

        MenuScreen.gameObject.SetActive(true);
        MenuScreen.ShowPanel(InitialPanel);

        float t = 0;
        while (t < 2f)
        {
            t += Time.deltaTime;
            _MenuScreenGroup.alpha = t;
            yield return null;
        }

        _MenuScreenGroup.alpha = 1;

        _MenuScreenGroup.interactable = true;
        _MenuManagerGroup.interactable = true;

        MenuManager.DefaultSelectable();
    }

    public IEnumerator HideMainMenu(bool instant)
    {
        MenuActive = false;
        _MenuScreenGroup.interactable = false;

        FrontendMusic.Stop();

        // An instant hide skips the one-second fade; either way alpha ends at 0 and the screen is
        // deactivated. The fade uses scaled deltaTime, so it does not advance while Time.timeScale
        // is 0.
        if (!instant)
        {
            float t = 0;

            while (t < 1f)
            {
                t += Time.deltaTime;
                _MenuScreenGroup.alpha = 1f - t;
                yield return null;
            }
        }

        _MenuScreenGroup.alpha = 0;        
        MenuScreen.gameObject.SetActive(false);
    }

    #region Pause Menu

    public void ShowPauseMenu()
    {
        _MenuScreenGroup.alpha = 1;
        _MenuScreenGroup.interactable = true;
        HiddenSubtitles(true);
        PauseMenuBackground.SetActive(true);
        MenuScreen.gameObject.SetActive(true);
        CameraControls.Instance.TurnOnBlur();
        MenuScreen.ShowPanel("PauseMenu");
        MenuActive = true;
        // Stopping scaled time freezes gameplay and also fails Update's time-scale check, so pause
        // cannot fire again while the menu is open.
        Time.timeScale = 0;
    }

    public void HidePauseMenu()
    {
        MenuActive = false;

        // Recorded for the two-frame guard in Update.
        _PauseMenuFrameCount = Time.frameCount;
        CameraControls.Instance.TurnOffBlur();
        HiddenSubtitles(false);
        PauseMenuBackground.SetActive(false);
        MenuScreen.gameObject.SetActive(false);
        Time.timeScale = 1;

        _MenuScreenGroup.alpha = 0;
        _MenuScreenGroup.interactable = false;
    }

    #endregion

    #endregion

    IEnumerator WaitForSteamInit()
    {
        // Yields one frame at a time until SteamManager reports that it is initialized.
        while (!SteamManager.Instance.Initialized)
        {
            yield return null;
        }
    }



}
