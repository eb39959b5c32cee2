/*
 * Runs a hub control screen made of five panels (diagnostics, activities, live view, finance and
 * staff), tracked by the *ScreenActive flags. DiagnosticsClicked, ActivitiesClicked,
 * MemoriesClicked, StaffClicked and LiveViewClicked each set one flag true and clear the other
 * four while showing and hiding panel objects, with different layouts while TimeManager.Sleeping
 * is true. Update moves between panels on shoulder-button presses, gated by tutorial flags,
 * ButtonAniManager highlight triggers and ActivityManager.ActivityInProgress. It also drives the
 * timed exit that YesClicked starts after an explore prompt. Awake caches components from
 * inspector references, and Start looks up further objects by name.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DrabeLia.Core;
using DrabeLia.UI;
using InControl;
using Resources2DDL;

public class ControlScreenManager : MonoBehaviour
{
    #region Components
    [HideInInspector]
    public EventSystem eventSystem;

    public PanelManager PanelManager;

    public LocationManager LOCATION_MANAGER;

    public MovieManager MOVIE_MANAGER;

    public DialogueManager_Hub DIAG_HUB;

    public ActivityManager ACTIVITY_MANAGER;

    public SliderAnimatorManager SLIDER_MANAGER;

    public ButtonAniManager BUTTON_MANAGER;

    public StaffDisplayManager STAFF_DISPLAY;

    public DiagnosticsManager DIAGNOSTICS;
    #endregion

    #region GameObjects

    public GameObject Theo;

    public GameObject DialogueCanvas;

    public GameObject blackOverlay;

    public GameObject YesNoButtons;

    public GameObject DIAGNOSTICS_BRAIN;

    public GameObject MEMORIES;

    public GameObject FINANCE_ACTIVE;

    public GameObject FINANCE_BUTTONS;

    public GameObject STAFF;
    public GameObject StaffScrollRect;
    public GameObject SummonStaff1Button;

    public GameObject ACTIVITIES;
    public GameObject IdleButton;
    public GameObject ConcentrateBonusPurchaseButton;
    public GameObject ConcentrateGame;
    public GameObject DexterityGame;

    public GameObject SleepIcon;

    public GameObject LiveSign;

    public GameObject ScreenCover;

    public GameObject EndOfTheDay;

    public GameObject ScenTransition;

    public GameObject ControllerButtonPrompt;
    #endregion

    #region Text

    public Text DialogueText;
    #endregion

    #region Bools

    private bool isTiming;

    /// <summary>
    /// Set by YesClicked when the explore prompt is confirmed in the control room. While true,
    /// Update counts exitTimer up and fades the hub music.
    /// </summary>
    private bool ExitIsTiming;

    private bool WaitingForAnswer;

    private bool WaitingForGoToBedAnswer;
    /// <summary>
    /// Makes the sleep handling in Update run only on the first frame Sleeping is seen true;
    /// nothing in this class clears it.
    /// </summary>
    private bool Trigger1;

    /// <summary>
    /// True from a confirmed exit until Update requests the next scene.
    /// </summary>
    public static bool LeaveRoom;

    //Button Animation
    private bool buttonTrigger;
    /// <summary>
    /// buttonTrigger (right) and buttonTrigger2 (left) are cleared at the start of each press and
    /// set by whichever branch moves. This stops later branches in the same press, which test the
    /// newly set screen flag, from moving again. For example, Diagnostics→Activities sets
    /// ActivityScreenActive, and only buttonTrigger keeps the Activities block below from also
    /// running.
    /// </summary>
    private bool buttonTrigger2;

    /// <summary>
    /// When true, the right-shoulder Diagnostics→Activities and Live→Finance moves are blocked.
    /// </summary>
    public bool preventNavigation;

    //Screen state bools
    public bool StaffScreenActive;

    public bool FinanceScreenActive;

    public bool DiagnosticsScreenActive;

    public bool LiveScreenActive;

    public bool ActivityScreenActive;

    /// <summary>
    /// Reset to false in Awake; while true, neither shoulder button navigates.
    /// </summary>
    public static bool LockNavButtons;

    /// <summary>
    /// Keeps the exit scene load in Update from being requested more than once.
    /// </summary>
    private bool _Once = true;

    #endregion

    #region Floats

    private float timer;

    private float exitTimer;

    #endregion

    #region Animators

    private Animator SceneFadeAni;

    #endregion

    #region Audio

    private AudioSource HubMusic;

    private AudioSource buttonAudioS1;
    private AudioSource buttonAudioS2;
    private AudioSource buttonAudioS3;
    #endregion

    #region Buttons

    private ButtonControl _DefaultSelect;

    private CanvasGroup _StaffScreen;

    private ButtonControl _ConcentrateSelect;

    private ButtonControl _StaffButtonSelect;
    #endregion

    /// <summary>
    /// Time.time of the last accepted shoulder press from either side. A new press counts only when
    /// more than one second has passed, so a press at 10.0 s blocks both shoulders until after 11.0
    /// s. The value is updated even when no branch ends up moving.
    /// </summary>
    private float _TimeSincePress;

    void Awake()
    {
        eventSystem = WI_HUD.Instance.EventSystem;
        // These ButtonControl components are selected when landing on the activities, finance and
        // staff panels, so controller focus starts on a known button.
        _DefaultSelect = IdleButton.GetComponent<ButtonControl>();
        _StaffScreen = STAFF.GetComponent<CanvasGroup>();
        _ConcentrateSelect = ConcentrateBonusPurchaseButton.GetComponent<ButtonControl>();
        _StaffButtonSelect = SummonStaff1Button.GetComponent<ButtonControl>();
        LockNavButtons = false;
    }
    
    // Use this for initialization
    void Start()
    {
        // GameObject.Find only returns active objects, and its results here are used without null
        // checks. Each named object must therefore exist and be active when Start runs.
        GameObject SliderManager = GameObject.Find("Patience, Stress and Morale Sliders"); 
        SLIDER_MANAGER = SliderManager.GetComponent<SliderAnimatorManager>();
        GameObject STAFFMANAGER = GameObject.Find("STAFF");
        STAFF_DISPLAY = STAFFMANAGER.GetComponent<StaffDisplayManager>();
        GameObject ButtonAnimationManager = GameObject.Find("ButtonAnimatioNManager");
        BUTTON_MANAGER = ButtonAnimationManager.GetComponent<ButtonAniManager>();
        buttonAudioS1 = GameObject.Find("TypingS1").GetComponent<AudioSource>();
        buttonAudioS2 = GameObject.Find("TypingS2").GetComponent<AudioSource>();
        buttonAudioS3 = GameObject.Find("TypingS3").GetComponent<AudioSource>();
        SceneFadeAni = ScenTransition.GetComponent<Animator>();
        HubMusic = GameObject.Find("Loop").GetComponent<AudioSource>();
        
        WaitingForAnswer = false;
        timer = 3;
        preventNavigation = false;
        // Diagnostics is the starting panel; this flag is set even outside the control room.
        DiagnosticsScreenActive = true;

        if (LOCATION_MANAGER.InControlRoom == true)
        {
            DIAGNOSTICS_BRAIN.SetActive(true);
            DiagnosticsScreenActive = true;
            ACTIVITIES.SetActive(false);
        }

        if (OptionManager.CursorVisible == false)
        {
            ControllerButtonPrompt.SetActive(true);
        }
        else
        {
            ControllerButtonPrompt.SetActive(false);
        }

    }


    // Update is called once per frame
    void Update()
    {
        // Checked every frame so the prompt follows cursor visibility as it changes.
        if(OptionManager.CursorVisible == false)
        {
            ControllerButtonPrompt.SetActive(true);
        }
        else
        {
            ControllerButtonPrompt.SetActive(false);
        }

        if(ExitIsTiming == true)
        {
            exitTimer += Time.deltaTime;

            // Waits one second after the fade trigger before loading. _Once stops the load from
            // repeating on later frames while ExitIsTiming is still true.
            if(exitTimer >= 1 && _Once)
            {
                if(RennovationManager.MemoryBankFixed == true || RennovationManager.ServerRoomReady == true)
                {
                    // The repaired scene plays on the first exit after the memory bank is fixed or
                    // the server room is ready; later exits go to the bridge. This branch leaves
                    // ExitIsTiming true, so the music keeps fading until the scene changes.
                    if(RennovationManager.ServerRoomScenePlayed == false)
                    {
                        LOCATION_MANAGER.AllLocationOff();
                        LOCATION_MANAGER.InUpperCortex = true;
                        RennovationManager.ServerRoomScenePlayed = true;
                        LeaveRoom = false;
                        _Once = false;

                        MonoSingleton<HS_SceneManager>.Instance.LoadScene("5a_MemoryBankRepaired");
                    }
                    else
                    {
                        LOCATION_MANAGER.AllLocationOff();
                        LOCATION_MANAGER.InUpperCortex = true;
                        ExitIsTiming = false;
                        LeaveRoom = false;
                        _Once = false;

                        MonoSingleton<HS_SceneManager>.Instance.LoadScene("6_Bridge");
                        TimeManager.timeActive = false;
                    }
                }
                else
                {
                    LOCATION_MANAGER.AllLocationOff();
                    LOCATION_MANAGER.InUpperCortex = true;
                    ExitIsTiming = false;
                    LeaveRoom = false;
                    _Once = false;

                    MonoSingleton<HS_SceneManager>.Instance.LoadScene("6_Bridge");
                    TimeManager.timeActive = false;
                }
            }

            // Lowers volume by 0.5 per second, so a source at 1.0 is near 0.5 when the load is
            // requested at one second.
            HubMusic.volume -= 0.5f * Time.deltaTime;
        }

        

        if(TimeManager.Sleeping == true && Trigger1 == false)
        {
            GameObject.Find("Confirm").GetComponent<AudioSource>().Play();
            ACTIVITIES.SetActive(false);
            // The sleep icon is shown only when the current panel is activities, live view or none
            // of them.
            if(FinanceScreenActive || StaffScreenActive || DiagnosticsScreenActive)
            {
                SleepIcon.SetActive(false);
            }
            else
            {
                SleepIcon.SetActive(true);
            }
            Trigger1 = true;
        }

        //Shoulder Right
        if (HS_InputSystem.ShoulderRight.WasPressed && !LockNavButtons && TaskDisplayManager.taskScreenActive == false && WI_HUD.Instance.MenuActive == false && _TimeSincePress + 1f < Time.time)
        {
            //Limit button press rate
            _TimeSincePress = Time.time;

            //Reset
            buttonTrigger = false;

            // With the staff highlight on and the staff tutorial not done, this blocks
            // Diagnostics→Activities so that the Diagnostics→Staff branch below is taken instead.
            // The flag is not cleared on a later press when this condition is false.
            if (BUTTON_MANAGER.HighlightTrigger5 == true && TutorialManager.CortexStaffTut == false)
            {
                preventNavigation = true;
            }

            //Navigate: DIAGNOSTICS -> ACTIVITIES
            if (DiagnosticsScreenActive)
            {
                if(ActivityScreenActive == false && buttonTrigger == false)
                {
                    if(BUTTON_MANAGER.HighlightTrigger == true || TutorialManager.CortexOverviewTut == true)
                    {
                        if(ActivityManager.ActivityInProgress == false)
                        {
                            if(preventNavigation == false)
                            {
                                ActivitiesClicked();
                                MOVIE_MANAGER.StopLiveView();
                                DIAG_HUB.ContinueTutorial();
                                ACTIVITY_MANAGER.MainScreenButtonClicked();
                                SLIDER_MANAGER.ActivityScreenClicked();
                                BUTTON_MANAGER.NormalDiag();
                                BUTTON_MANAGER.HighlightActivity();
                                ACTIVITY_MANAGER.CancelActivity();
                                _DefaultSelect.Select();
                                buttonAudioS2.Play();
                                buttonTrigger = true;
                                preventNavigation = false;
                            }
                        }
                    }
                }
            }

            //Navigate: DIAGNOSTICS -> STAFF
            if (DiagnosticsScreenActive)
            {
                if (buttonTrigger == false && BUTTON_MANAGER.HighlightTrigger5 == true && TutorialManager.CortexStaffTut == false)
                {
                    MOVIE_MANAGER.StopLiveView();
                    DIAG_HUB.ContinueTutorial();
                    StaffClicked();
                    STAFF_DISPLAY.UpdateStaffScreenDetails();
                    ACTIVITY_MANAGER.MainScreenButtonClicked();
                    SLIDER_MANAGER.StaffScreenClicked();
                    buttonAudioS1.Play();
                    BUTTON_MANAGER.NormalDiag();
                    BUTTON_MANAGER.HighlightStaff();
                    buttonTrigger = true;
                    _StaffButtonSelect.Select();
                }
            }

            //Navigate: ACTIVITIES -> LIVE
            if (ActivityScreenActive)
            {
                // Outside the overview tutorial, this opens the finance panel through
                // MemoriesClicked. Only with CortexOverviewTut true does it open the live view.
                if (LiveScreenActive == false && buttonTrigger == false)
                {
                    if(BUTTON_MANAGER.HighlightTrigger2 == true || TutorialManager.CortexOverviewTut == true)
                    {
                        if(ActivityManager.ActivityInProgress == false)
                        {
                            if (TutorialManager.CortexOverviewTut == false)
                            {
                                MemoriesClicked();
                                MOVIE_MANAGER.StopLiveView();
                                DIAG_HUB.ContinueTutorial();
                                ACTIVITY_MANAGER.MainScreenButtonClicked();
                                SLIDER_MANAGER.ActivityScreenClicked();
                                buttonAudioS2.Play();
                                BUTTON_MANAGER.NormalLiveView();
                                BUTTON_MANAGER.HighlightMemory();
                                buttonTrigger = true;
                            }
                            else
                            {
                                ACTIVITY_MANAGER.LiveViewClicked();
                                LiveViewClicked();
                                DIAG_HUB.ContinueTutorial();
                                SLIDER_MANAGER.FadeAllOut();
                                BUTTON_MANAGER.NormalActivity();
                                BUTTON_MANAGER.HighlightLiveView();
                                buttonAudioS3.Play();
                                buttonTrigger = true;
                            }
                        }
                    }
                }
            }

            //Navigate: LIVE -> FINANCE
            if (LiveScreenActive)
            {
                // Moves only if no activity is running and preventNavigation is false, then gives
                // focus to the finance button.
                if (FinanceScreenActive == false && buttonTrigger == false)
                {
                    if(ActivityManager.ActivityInProgress == false)
                    {
                        if (preventNavigation == false)
                        {
                            MemoriesClicked();
                            MOVIE_MANAGER.StopLiveView();
                            DIAG_HUB.ContinueTutorial();
                            ACTIVITY_MANAGER.MainScreenButtonClicked();
                            SLIDER_MANAGER.ActivityScreenClicked();
                            buttonAudioS2.Play();
                            BUTTON_MANAGER.NormalLiveView();
                            BUTTON_MANAGER.HighlightMemory();
                            ACTIVITY_MANAGER.CancelActivity();
                            _ConcentrateSelect.Select();
                            buttonTrigger = true;
                        }
                    }
                    
                }
            }
            
            //Navigate: FINANCE -> STAFF
            if (FinanceScreenActive)
            {
                // Needs the third highlight trigger or the overview tutorial flag.
                if(StaffScreenActive == false && buttonTrigger == false)
                {
                    if(BUTTON_MANAGER.HighlightTrigger3 == true || TutorialManager.CortexOverviewTut == true)
                    {
                        if(ActivityManager.ActivityInProgress == false)
                        {
                            MOVIE_MANAGER.StopLiveView();
                            DIAG_HUB.ContinueTutorial();
                            StaffClicked();
                            STAFF_DISPLAY.UpdateStaffScreenDetails();
                            ACTIVITY_MANAGER.MainScreenButtonClicked();
                            SLIDER_MANAGER.StaffScreenClicked();
                            buttonAudioS1.Play();
                            BUTTON_MANAGER.NormalMemory();
                            BUTTON_MANAGER.HighlightStaff();
                            buttonTrigger = true;

                            // Outside the overview tutorial, the staff CanvasGroup is made
                            // non-interactive; InteractionState is the way to switch it back.
                            if (TutorialManager.CortexOverviewTut == false)
                            {
                                InteractionState(false);
                            }

                            // With the staff tutorial flag set, any activity is cancelled and
                            // focus moves to the first staff button.
                            if (TutorialManager.CortexStaffTut == true)
                            {
                                ACTIVITY_MANAGER.CancelActivity();
                                _StaffButtonSelect.Select();
                            }
                        }
                    }
                }
            }
        }

        //Shoulder Left
        if(HS_InputSystem.ShoulderLeft.WasPressed && !LockNavButtons && TaskDisplayManager.taskScreenActive == false && WI_HUD.Instance.MenuActive == false && _TimeSincePress + 1f < Time.time)
        {
            //Limit button press rate
            _TimeSincePress = Time.time;

            //Reset
            buttonTrigger2 = false;

            // && binds tighter than ||, so this reads as (finance highlight and finance tutorial
            // not done) or (staff highlight and staff tutorial not done). The flag it sets is read
            // by right-shoulder presses.
            if(BUTTON_MANAGER.HighlightTrigger6 == true && TutorialManager.CortexFinanceTut == false || BUTTON_MANAGER.HighlightTrigger5 == true && TutorialManager.CortexStaffTut == false)
            {
                preventNavigation = true;
            }

            //Navigation: ACTIVITIES -> DIAGNOSTICS
            if (ActivityScreenActive)
            {
                // Moving back to diagnostics needs CortexOverviewTut true and no running activity.
                // DiagnosticsClicked runs before the name lookup, so DIAGNOSTICS_BRAIN has been
                // activated by then.
                if(DiagnosticsScreenActive == false && buttonTrigger2 == false && TutorialManager.CortexOverviewTut == true && ActivityManager.ActivityInProgress == false)
                {
                    DiagnosticsClicked();
                    GameObject DiagnosticsBrain = GameObject.Find("DIAGNOSTICS_BRAIN");
                    DIAGNOSTICS = DiagnosticsBrain.GetComponent<DiagnosticsManager>();
                    DIAGNOSTICS.UpdateStats();
                    MOVIE_MANAGER.StopLiveView();
                    ACTIVITY_MANAGER.ActivtyScreenNotOpenDiagnosticsVersion();
                    ACTIVITY_MANAGER.MainScreenButtonClicked();
                    SLIDER_MANAGER.FadeAllOut();
                    buttonAudioS1.Play();
                    BUTTON_MANAGER.NormalActivity();
                    BUTTON_MANAGER.HighlightDiag();
                    buttonTrigger2 = true;

                }
            }

            //Navigation: LIVE -> ACTIVITIES
            if (LiveScreenActive)
            {
                // Moving back to activities also needs CortexOverviewTut true and no running
                // activity.
                if(ActivityScreenActive == false && buttonTrigger2 == false && TutorialManager.CortexOverviewTut == true && ActivityManager.ActivityInProgress == false)
                {
                    ActivitiesClicked();
                    MOVIE_MANAGER.StopLiveView();
                    DIAG_HUB.ContinueTutorial();
                    ACTIVITY_MANAGER.MainScreenButtonClicked();
                    SLIDER_MANAGER.ActivityScreenClicked();
                    buttonAudioS2.Play();
                    BUTTON_MANAGER.NormalLiveView();
                    BUTTON_MANAGER.HighlightActivity();
                    ACTIVITY_MANAGER.CancelActivity();
                    _DefaultSelect.Select();
                    buttonTrigger2 = true;
                }
            }

            //Navigation: FINANCE -> LIVE
            if (FinanceScreenActive)
            {
                if(StaffScreenActive == false && buttonTrigger2 == false)
                {
                    if(BUTTON_MANAGER.HighlightTrigger4 == true || TutorialManager.CortexOverviewTut == true)
                    {
                        if(ActivityManager.ActivityInProgress == false)
                        {
                            ACTIVITY_MANAGER.LiveViewClicked();
                            LiveViewClicked();
                            DIAG_HUB.ContinueTutorial();
                            SLIDER_MANAGER.FadeAllOut();
                            buttonAudioS3.Play();
                            BUTTON_MANAGER.NormalMemory();
                            BUTTON_MANAGER.HighlightLiveView();
                            buttonTrigger2 = true;
                        }
                    }
                }
            }

            //Navigation: STAFF -> LIVE
            if(StaffScreenActive)
            {
                if(FinanceScreenActive == false && buttonTrigger2 == false)
                {
                    if(BUTTON_MANAGER.HighlightTrigger4 == true || TutorialManager.CortexOverviewTut == true)
                    {
                        if(ActivityManager.ActivityInProgress == false)
                        {
                            // Outside the overview tutorial this goes to the live view; inside it,
                            // the move is to the finance panel through MemoriesClicked.
                            if (TutorialManager.CortexOverviewTut == false)
                            {
                                ACTIVITY_MANAGER.LiveViewClicked();
                                LiveViewClicked();
                                DIAG_HUB.ContinueTutorial();
                                SLIDER_MANAGER.FadeAllOut();
                                BUTTON_MANAGER.NormalActivity();
                                BUTTON_MANAGER.HighlightLiveView();
                                buttonAudioS3.Play();
                                buttonTrigger = true;
                            }
                            else
                            {
                                MemoriesClicked();
                                MOVIE_MANAGER.StopLiveView();
                                ACTIVITY_MANAGER.MainScreenButtonClicked();
                                SLIDER_MANAGER.ActivityScreenClicked();
                                buttonAudioS2.Play();
                                BUTTON_MANAGER.NormalStaff();
                                BUTTON_MANAGER.HighlightMemory();
                                buttonTrigger2 = true;

                                // During the finance tutorial the activity is cancelled and focus
                                // goes to the finance button; otherwise the tutorial dialogue is
                                // advanced.
                                if (TutorialManager.CortexFinanceTut == true)
                                {
                                    ACTIVITY_MANAGER.CancelActivity();
                                    _ConcentrateSelect.Select();
                                }

                                if (TutorialManager.CortexFinanceTut == false)
                                {
                                    DIAG_HUB.ContinueTutorial();
                                }

                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Changes only the staff screen's CanvasGroup.interactable; the panel stays visible.
    /// </summary>
    public void InteractionState(bool state)
    {
        _StaffScreen.interactable = state;
    }

    /// <summary>
    /// Resets ActivityManager.ActivityCounter like the other panel switches. Hides the other panel
    /// objects, both mini-games and the sleep icon, and shows the diagnostics brain whatever
    /// Sleeping is.
    /// </summary>
    public void DiagnosticsClicked()
    {
        ScreenCover.SetActive(false);
        ActivityManager.ActivityCounter = 0;
        ACTIVITIES.SetActive(false);
        MEMORIES.SetActive(false);
        FINANCE_BUTTONS.SetActive(false);
        DIAGNOSTICS_BRAIN.SetActive(true);
        StaffScrollRect.SetActive(false);
        ConcentrateGame.SetActive(false);
        DexterityGame.SetActive(false);
        SleepIcon.SetActive(false);
        DiagnosticsScreenActive = true;
        ActivityScreenActive = false;
        LiveScreenActive = false;
        FinanceScreenActive = false;
        StaffScreenActive = false;
    }

    /// <summary>
    /// Clears the finance, staff and activity flags but leaves DiagnosticsScreenActive and
    /// LiveScreenActive as they were. While awake it hides every panel including the brain. While
    /// asleep it leaves the panels alone and brings up the character and dialogue canvas.
    /// </summary>
    public void DiagnosticsBodyClicked()
    {
        FinanceScreenActive = false;
        StaffScreenActive = false;
        ActivityScreenActive = false;
        ConcentrateGame.SetActive(false);
        DexterityGame.SetActive(false);

        if (TimeManager.Sleeping == false)
        {
            ACTIVITIES.SetActive(false);
            MEMORIES.SetActive(false);
            FINANCE_BUTTONS.SetActive(false);
            DIAGNOSTICS_BRAIN.SetActive(false);
            StaffScrollRect.SetActive(false);
        }

        if (TimeManager.Sleeping == true)
        {
            Theo.SetActive(true);
            DialogueCanvas.SetActive(true);
            SleepIcon.SetActive(false);
        }

    }

    /// <summary>
    /// Sets the activity flag even while sleeping, but then the activities panel stays hidden
    /// behind ScreenCover and the sleep icon. MovieManager.PlayTrigger is reset only when awake.
    /// </summary>
    public void ActivitiesClicked()
    {
        ScreenCover.SetActive(false);
        ActivityManager.ActivityCounter = 0;
        FinanceScreenActive = false;
        StaffScreenActive = false;
        LiveScreenActive = false;
        DiagnosticsScreenActive = false;
        ActivityScreenActive = true;
        ConcentrateGame.SetActive(false);
        DexterityGame.SetActive(false);

        if (TimeManager.Sleeping == false)
        {
            ACTIVITIES.SetActive(true);
            MEMORIES.SetActive(false);
            FINANCE_BUTTONS.SetActive(false);
            DIAGNOSTICS_BRAIN.SetActive(false);
            STAFF.SetActive(false);
            MovieManager.PlayTrigger = false;
        }

        if (TimeManager.Sleeping == true)
        {
            ACTIVITIES.SetActive(false);
            MEMORIES.SetActive(false);
            DIAGNOSTICS_BRAIN.SetActive(false);
            STAFF.SetActive(false);
            StaffScrollRect.SetActive(false);
            SleepIcon.SetActive(true);
            ScreenCover.SetActive(true);
        }

    }

    /// <summary>
    /// Selects the finance panel: it sets FinanceScreenActive and hides the other panels and
    /// mini-games.
    /// </summary>
    public void MemoriesClicked()
    {
        ScreenCover.SetActive(false);
        ActivityManager.ActivityCounter = 0;
        ACTIVITIES.SetActive(false);
        DIAGNOSTICS_BRAIN.SetActive(false);
        STAFF.SetActive(false);
        StaffScrollRect.SetActive(false);
        SleepIcon.SetActive(false);
        FinanceScreenActive = true;
        ActivityScreenActive = false;
        StaffScreenActive = false;
        LiveScreenActive = false;
        DiagnosticsScreenActive = false;
        ConcentrateGame.SetActive(false);
        DexterityGame.SetActive(false);

        // Below 5 cortex power only the finance display shows, and from 5 up its buttons show too;
        // 4.9 hides them and 5.0 shows them.
        if (StatManager.CortexPower < 5)
        {
            FINANCE_ACTIVE.SetActive(true);
            FINANCE_BUTTONS.SetActive(false);
        }
        else
        {
            FINANCE_ACTIVE.SetActive(true);
            FINANCE_BUTTONS.SetActive(true);
        }
    }

    /// <summary>
    /// Both Sleeping branches show the staff panel and ask PanelManager for its scroll panel; the
    /// asleep branch also hides the sleep icon.
    /// </summary>
    public void StaffClicked()
    {
        ScreenCover.SetActive(false);
        ActivityManager.ActivityCounter = 0;
        {
            StaffScreenActive = true;
            FinanceScreenActive = false;
            ActivityScreenActive = false;
            DiagnosticsScreenActive = false;
            LiveScreenActive = false;
            ConcentrateGame.SetActive(false);
            DexterityGame.SetActive(false);

            if (TimeManager.Sleeping == false)
            {
                STAFF.SetActive(true);
                PanelManager.ShowPanel("StaffScrollRect");
                MEMORIES.SetActive(false);
                FINANCE_BUTTONS.SetActive(false);
                ACTIVITIES.SetActive(false);
                DIAGNOSTICS_BRAIN.SetActive(false);
                
            }

            if (TimeManager.Sleeping == true)
            {
                STAFF.SetActive(true);
                PanelManager.ShowPanel("StaffScrollRect");
                MEMORIES.SetActive(false);
                FINANCE_BUTTONS.SetActive(false);
                ACTIVITIES.SetActive(false);
                DIAGNOSTICS_BRAIN.SetActive(false);
                SleepIcon.SetActive(false);
            }
        }
    }
    /// <summary>
    /// While awake this leaves ScreenCover and the sleep icon untouched; while asleep it covers the
    /// screen and shows the sleep icon.
    /// </summary>
    public void LiveViewClicked()
    {
        FinanceScreenActive = false;
        StaffScreenActive = false;
        DiagnosticsScreenActive = false;
        ActivityScreenActive = false;
        LiveScreenActive = true;

        if (TimeManager.Sleeping == false)
        {
            STAFF.SetActive(false);
            MEMORIES.SetActive(false);
            FINANCE_BUTTONS.SetActive(false);
            ACTIVITIES.SetActive(false);
            DIAGNOSTICS_BRAIN.SetActive(false);
        }

        if (TimeManager.Sleeping == true)
        {
            SleepIcon.SetActive(true);
            ScreenCover.SetActive(true);
            STAFF.SetActive(false);
            MEMORIES.SetActive(false);
            ACTIVITIES.SetActive(false);
            DIAGNOSTICS_BRAIN.SetActive(false);
        }
    }
    /// <summary>
    /// Covers the screen for activities, live view or when no flag is set, and uncovers it for
    /// finance, staff and diagnostics.
    /// </summary>
    public void UpdateScreen()
    {
        if (FinanceScreenActive == true || StaffScreenActive == true || DiagnosticsScreenActive == true)
        {
            ScreenCover.SetActive(false);
        }
        else
        {
            ScreenCover.SetActive(true);
        }
    }

    /// <summary>
    /// Only opens the dialogue and arms WaitingForAnswer. YesClicked or NoClicked resolves it, and
    /// both act only while the location manager reports the control room.
    /// </summary>
    public void ExploreClicked()
    {
        WaitingForAnswer = true;
        Theo.SetActive(true);
        DialogueCanvas.SetActive(true);
    }

    /// <summary>
    /// Shows the same prompt whether or not TimeManager.Sleeping is true.
    /// </summary>
    public void GoToBedClicked()
    {
        if(TimeManager.Sleeping == false)
        {
            Theo.SetActive(true);
            DialogueCanvas.SetActive(true);
            DialogueText.text = "Time to hit the hay?";
            YesNoButtons.SetActive(true);
            WaitingForGoToBedAnswer = true;
        }

        if(TimeManager.Sleeping == true)
        {
            Theo.SetActive(true);
            DialogueCanvas.SetActive(true);
            DialogueText.text = "Time to hit the hay?";
            YesNoButtons.SetActive(true);
            WaitingForGoToBedAnswer = true;
        }
    }


    /// <summary>
    /// The two pending answers are checked independently, so if both are armed one Yes handles
    /// both. Confirming explore triggers FadeOut and starts the exit timer that Update watches.
    /// Confirming bed shows the end-of-day object, advances the time and day counters by one and
    /// sets the timer to 3.
    /// </summary>
    public void YesClicked()
    {
        if(WaitingForAnswer == true)
        {
            if(LOCATION_MANAGER.InControlRoom == true)
            {
                WaitingForAnswer = false;
                SceneFadeAni.SetTrigger("FadeOut");
                ExitIsTiming = true;
                exitTimer = 0;
                LeaveRoom = true;
            }
        }

        if (WaitingForGoToBedAnswer == true)
        {
            EndOfTheDay.SetActive(true);
            TimeManager.timeCounter++;
            TimeManager.DayCounter++;
            StartEndOfDayTimer();
            WaitingForGoToBedAnswer = false;
        }
    }

    void StartEndOfDayTimer()
    {
        isTiming = true;
        timer = 3;
    }

    /// <summary>
    /// The bed prompt is always dismissed. The explore prompt is resolved only in the control room;
    /// elsewhere WaitingForAnswer stays set.
    /// </summary>
    public void NoClicked()
    {
        if(WaitingForAnswer == true)
        {
            if(LOCATION_MANAGER.InControlRoom == true)
            {
                GameObject.Find("Confirm").GetComponent<AudioSource>().Play();
                blackOverlay.SetActive(false);
                Theo.SetActive(true);
                WaitingForAnswer = false;
            }
        }

        WaitingForGoToBedAnswer = false;
    }
}
