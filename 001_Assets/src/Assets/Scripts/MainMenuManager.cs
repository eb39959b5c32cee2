/*
 * Runs the main menu panel. It ties the menu buttons to animator triggers, looping hover sounds
 * and scene loads for a new game, the save screen and the credits. Awake fetches the save
 * singleton and the popup's CanvasGroup, which Activate and NewGame later use. Start caches each
 * button's Animator, which the highlight and exit handlers use. Activate and NewGame both treat a
 * game as existing when StatManager.freshGame is at least 1 or saved data is loaded; in that case
 * New Game opens an overwrite popup instead of starting. Update fades out hover sounds and sends
 * Cancel to whichever overlay is open.
 */
using UnityEngine;
using UnityEngine.UI;
using DrabeLia.Localization;
using DrabeLia.UI;
using DrabeLia.Core;
using DrabeLia.Save;
using DrabeLia.Subtitles;
using DrabeLia.Achievements;
using DrabeLia.Video;
using DrabeLia.Input;

public class MainMenuManager : BasePanel
{
    private float StartGameTimer;

    private bool isTiming;
    public GameObject MenuBrain;

    public GameObject NewGameButton;

    public ButtonControl OverwriteYes;

    public Button AboutBack;

    [Header("Buttons Game Objects")]
    public GameObject ContinueButton;
    public GameObject OptionsButton;
    public GameObject CreditsButton;
    public GameObject ExitButton;
    public GameObject ButtonBlock; //disables interactable for keyboard on some canvases
    public GameObject AboutElements; //elements group
    public GameObject MainElements; //elements group
    public GameObject OverwritePopUp;

    [Header("Options Menu")]
    public GameObject OptionsMenu;

    [Space(10)]
    [Header("Animtor")]
    public GameObject BlackFade;  //blackfade when transitioning to a new screen
    private Animator MenuBrainAni;
    private Animator NewGameButtonAni;
    private Animator ContinueButtonAni;
    private Animator OptionsButtonAni;
    private Animator CreditsButtonAni;
    private Animator ExitButtonAni;
    private Animator AboutElementsAni;
    private Animator MainElementsAni;
    private Animator OverwritePopUpAni;


    [Space(10)]
    [Header("Audio Components")]
    public AudioSource buttonHoverAudio;
    public AudioSource buttonHoverAudio2;
    public AudioSource buttonHoverAudio3;
    public AudioSource buttonHoverAudio4;
    /// <summary>
    /// Each flag is set by a button's exit handler so that Update lowers the matching hover source
    /// every frame until it reaches zero, then stops it; flags 1 to 4 pair with buttonHoverAudio to
    /// buttonHoverAudio4.
    /// </summary>
    private bool isFade1Timing;
    private bool isFade2Timing;
    private bool isFade3Timing;
    private bool isFade4Timing;

    /// <summary>
    /// These flags stop a Highlight trigger from being sent twice before its Exit, and an Exit from
    /// being sent without a Highlight before it.
    /// </summary>
    private bool newGameHighlighted = false;
    private bool continueHighlighted = false;
    private bool optionsHighlight = false;
    private bool creditsHighlight = false;
    private bool exitHighlight = false;
    /// <summary>
    /// Update reads these two flags to decide what a Cancel press closes.
    /// </summary>
    private bool overwritePopUpActive = false;
    private bool aboutScreenActive = false;
    private bool firstTimeAudioTrigger;
    /// <summary>
    /// Set when the overwrite popup is cancelled; Update adds frame time to cancelTimer and clears
    /// both after 1.5 seconds.
    /// </summary>
    private bool cancelTiming = false;
    private float cancelTimer = 0;
    private GameObject AllManagers;
    public GameObject AllManagersPrefab;

    public SaveLoad SAVE_LOAD;

    public Text Version;

    public GameObject SwitchAccount;

    public CanvasGroup CanvasGroup;
    private CanvasGroup _PopUpCanvasGroup;

    private StatManager STAT_MANAGER;
    private TimeManager TIME_MANAGER;
    private RennovationManager RENNOVATION_MANAGER;
    private JobManager JOB_MANAGER;
    private StaffManager STAFF_MANAGER;
    private TieManager TIE_MANAGER;
    private TutorialManager TUTORIAL_MANAGER;

    private bool _Once = true;
    protected override void Awake()
    {
        base.Awake();
        Debug.Log("Running Awake");
        // Replaces any inspector value with the static SaveLoad instance, whose GameData Activate
        // and NewGame check.
        SAVE_LOAD = SaveLoad.saveload;
        // The popup starts non-interactable and the main group interactable, so navigation stays
        // on the main buttons until NewGame opens the popup.
        _PopUpCanvasGroup = OverwritePopUp.GetComponent<CanvasGroup>();
        _PopUpCanvasGroup.interactable = false;
        CanvasGroup.interactable = true;
    }

    // Use this for initialization
    private void Start()
    {
        Debug.Log("Running Start");
        StartGameTimer = 0.0f;
        firstTimeAudioTrigger = false;
        //FindObjects
        MenuBrainAni = MenuBrain.GetComponent<Animator>();
        NewGameButtonAni = NewGameButton.GetComponent<Animator>();
        ContinueButtonAni = ContinueButton.GetComponent<Animator>();
        OptionsButtonAni = OptionsButton.GetComponent<Animator>();
        CreditsButtonAni = CreditsButton.GetComponent<Animator>();
        ExitButtonAni = ExitButton.GetComponent<Animator>();
        MainElementsAni = MainElements.GetComponent<Animator>();
        AboutElementsAni = AboutElements.GetComponent<Animator>();
        OverwritePopUpAni = OverwritePopUp.GetComponent<Animator>();
    }

    // Update is called once per frame
    private void Update()
    {
        if(cancelTiming)
        {
            cancelTimer += Time.deltaTime;
            // The cancel window lasts 1.5 seconds of scaled frame time, after which the timer
            // resets to zero.
            if(cancelTimer >= 1.5f)
            {
                cancelTimer = 0;
                cancelTiming = false;
            }


        }

        if (isFade1Timing)
        {
            // Volume drops by deltaTime/13 each frame, so from the hover level of 0.07 a fade
            // reaches zero after about 0.07 × 13 ≈ 0.91 seconds; the source then stops and the
            // flag clears.
            buttonHoverAudio.volume -= ((Time.deltaTime) / 13);
            if (buttonHoverAudio.volume <= 0)
            {
                isFade1Timing = false;
                buttonHoverAudio.Stop();

            }
        }
        if (isFade2Timing)
        {
            buttonHoverAudio2.volume -= ((Time.deltaTime) / 13);

            if (buttonHoverAudio2.volume <= 0)
            {
                isFade2Timing = false;
                buttonHoverAudio2.Stop();

            }
        }
        if (isFade3Timing)
        {
            buttonHoverAudio3.volume -= ((Time.deltaTime) / 13);

            if (buttonHoverAudio3.volume <= 0)
            {
                isFade3Timing = false;
                buttonHoverAudio3.Stop();

            }
        }
        if (isFade4Timing)
        {
            buttonHoverAudio4.volume -= ((Time.deltaTime) / 13);
            if (buttonHoverAudio4.volume <= 0)
            {
                isFade4Timing = false;
                buttonHoverAudio4.Stop();

            }
        }

        // Cancel acts here only while the overwrite popup or the about screen is open; otherwise
        // the press does nothing in this method.
        if (HS_InputSystem.Cancel.WasPressed)
        {
            if (overwritePopUpActive)
            {
                CancelmNewGame();
            }

            if (aboutScreenActive)
            {
                BackClicked();
            }
        }
    }

    public override void Activate()
    {
        Debug.Log("Acitvating Buttons");
        // The first control is shown only when a game exists. freshGame goes up each time a game
        // is started from this menu, or GameData may be loaded. Without either, the first control
        // is hidden and _ActiveIndex moves to 1.
        if (StatManager.freshGame >= 1 || SAVE_LOAD.GameData != null)
        {
            ControlList[0].interactable = true;
            ControlList[0].gameObject.SetActive(true);

            _ActiveIndex = 0;
        }
        else
        {
            ControlList[0].interactable = false;
            ControlList[0].gameObject.SetActive(false);

            _ActiveIndex = 1;
        }
        // Restores the main group, which NewGame disables while the popup is open.
        CanvasGroup.interactable = true;
        _Once = true;
        base.Activate();
    }

    // Exit Game Button
    public void ExitGame()
    {
        Application.Quit();
        StopAudio();
    }

    public void NewGame()
    {
        //If there is a game that is loaded, an overwrite prompt will appear
        if (StatManager.freshGame >= 1 || SAVE_LOAD.GameData != null)
        {
            // The main group is made non-interactable and the popup's Yes control is selected, so
            // input reaches only the popup until CancelmNewGame reverses both.
            OverwritePopUp.SetActive(true);
            OverwritePopUpAni.SetTrigger("Appear");
            CanvasGroup.interactable = false;
            _PopUpCanvasGroup.interactable = true;
            OverwriteYes.Select();

            overwritePopUpActive = true;
        }
        else
        {
            // With no existing game it starts at once. The fade is shown, freshGame goes up so a
            // later visit to this menu treats a game as existing, and the save screen loads.
            isTiming = true;
            BlackFade.SetActive(true);
            StatManager.freshGame++;

            StopAudio();
            // Needs an object named "Start Game" with an AudioSource in the open scene; it is
            // found by name on each call.
            GameObject.Find("Start Game").GetComponent<AudioSource>().Play();

            LoadSaveScreen();
        }
    }

    public void ConfirmNewGame()
    {
        Debug.Log("Starting New Game");
        // The stored save is deleted, then the static tie and memo flags are reset, because static
        // fields keep their values across scene loads and would otherwise carry over from the
        // previous game.
        SAVE_LOAD.DeleteSavedData();

        isTiming = true;
        BlackFade.SetActive(true);
        StatManager.freshGame++;

        WI_HUD.Instance.ShowLanguage = true;

        StopAudio();

        TieManager.tie3_collected = false;
        TieManager.tie3_trigger = false;
        TieManager.tie4_collected = false;
        TieManager.tie4_trigger = false;
        TieManager.tie5_collected = false;
        TieManager.tie5_trigger = false;
        TieManager.tie6_collected = false;
        TieManager.tie6_trigger = false;
        TieManager.bowtie_collected = false;
        TieManager.bowtie_trigger = false;
        TieManager.bowtie2_collected = false;
        TieManager.bowtie2_trigger = false;
        TieManager.bowtie3_collected = false;
        TieManager.bowtie3_trigger = false;

        MemoDisplayManager.ResearchScreenActive = false;
        MemoDisplayManager.MeditationPurchased = false;
        MemoDisplayManager.ExpandStore2_started = false;
        MemoDisplayManager.GenerateNC_started = false;
        MemoDisplayManager.ConvertNCtoCP_started = false;
        MemoDisplayManager.Comic_started = false;

        LoadSaveScreen();
    }

    public void StopAllAudio()
    {
        buttonHoverAudio.Stop();
        buttonHoverAudio2.Stop();
        buttonHoverAudio3.Stop();
        buttonHoverAudio4.Stop();
    }

    public void CancelmNewGame()
    {
        OverwritePopUpAni.SetTrigger("Disappear");
        OverwritePopUp.SetActive(false);

        // Starts the 1.5 second cancel window that Update counts down.
        cancelTiming = true;

        _PopUpCanvasGroup.interactable = false;
        CanvasGroup.interactable = true;
        ControlList[1].Select();
        overwritePopUpActive = false;
    }

    void LoadSaveScreen()
    {
        // The save-screen path and CreditsClicked leave the menu the same way: they run
        // HideMainMenu as a coroutine, then load the named scene.
        StartCoroutine(WI_HUD.Instance.HideMainMenu(false));
        MonoSingleton<HS_SceneManager>.Instance.LoadScene("2_SaveInfoScreen");
    }

    public void StopAudio()
    {
        // Unlike the exit fades, this silences all four sources at once and turns looping off; a
        // later hover sets volume to 0.07 again before playing.
        buttonHoverAudio.volume = 0;
        buttonHoverAudio.loop = false;
        buttonHoverAudio.Stop();
        buttonHoverAudio2.volume = 0;
        buttonHoverAudio2.loop = false;
        buttonHoverAudio2.Stop();
        buttonHoverAudio3.volume = 0;
        buttonHoverAudio3.loop = false;
        buttonHoverAudio3.Stop();
        buttonHoverAudio4.volume = 0;
        buttonHoverAudio4.loop = false;
        buttonHoverAudio4.Stop();
    }

    // Triggers the brains ears move animation
    public void BrainPulse()
    {
        MenuBrainAni.SetTrigger("Pulse");
    }

    // New Game Button Animation Triggers
    public void NewGameButtonHighlight()
    {
        if (!newGameHighlighted && (NewGameButtonAni != null))
        {
            NewGameButtonAni.SetTrigger("Highlight");
            newGameHighlighted = true;
        }
        // The sound restarts at 0.07 on every hover, whether or not the trigger fired, and loops
        // until an exit fade or StopAudio ends it.
        buttonHoverAudio.volume = 0.07f;
        buttonHoverAudio.Play();
        buttonHoverAudio.loop = true;
    }

    public void NewGameButtonExit()
    {
        if (newGameHighlighted)
        {
            NewGameButtonAni.SetTrigger("Exit");
            newGameHighlighted = false;
        }
        // Exit does not stop the sound; it starts the fade, so the sound tails off over about 0.9
        // seconds in Update.
        isFade1Timing = true;
        firstTimeAudioTrigger = true;

    }

    // Continue Button Animation Triggers
    public void ContinueButtonHighlight()
    {
        if (!continueHighlighted && (ContinueButtonAni != null))
        {
            ContinueButtonAni.SetTrigger("Highlight");
            continueHighlighted = true;
        }
        buttonHoverAudio2.volume = 0.07f;
        buttonHoverAudio2.Play();
        buttonHoverAudio2.loop = true;
    }

    public void ContinueButtonExit()
    {
        if (continueHighlighted)
        {
            ContinueButtonAni.SetTrigger("Exit");
            continueHighlighted = false;
        }
        isFade2Timing = true;
    }

    //Options Button Animation Triggers
    public void OptionsClicked()
    {
        // Volume is set to zero first, so the fade started by OptionsButtonExit finds it at or
        // below zero on the next Update and stops the source at once.
        buttonHoverAudio3.volume = 0;
        OptionsButtonExit();
    }

    public void OptionsButtonHighlight()
    {
        if (!optionsHighlight)
        {
            OptionsButtonAni.SetTrigger("Highlight");
            optionsHighlight = true;
        }
        buttonHoverAudio3.volume = 0.07f;
        buttonHoverAudio3.Play();
        buttonHoverAudio3.loop = true;
    }

    public void OptionsButtonExit()
    {
        if (optionsHighlight)
        {
            OptionsButtonAni.SetTrigger("Exit");
            optionsHighlight = false;
        }
        WI_HUD.Instance.MouseManager.OnMouseExit();
        isFade3Timing = true;
    }

    // Exit Button Animation Triggers
    public void ExitButtonHighlight()
    {
        if (!exitHighlight)
        {
            ExitButtonAni.SetTrigger("Highlight");
            exitHighlight = true;
        }
        buttonHoverAudio4.volume = 0.07f;
        buttonHoverAudio4.Play();
        buttonHoverAudio4.loop = true;
    }

    public void ExitButtonExit()
    {
        if (exitHighlight)
        {
            ExitButtonAni.SetTrigger("Exit");
            exitHighlight = false;
        }
        isFade4Timing = true;
    }

    public void BackClicked()
    {
        // Fades the about group out and the main group in, removes the block over the main
        // buttons, then reselects a default button.
        AboutElementsAni.SetTrigger("FadeOut");
        MainElementsAni.SetTrigger("FadeIn");
        ButtonBlock.SetActive(false);
        aboutScreenActive = false;
        DefaultSelectable();
    }

    // Credits Button Animation Triggers

    public void CreditsButtonHighlight()
    {
        WI_HUD.Instance.MouseManager.OnMouseEnter();
        if (!creditsHighlight)
        {
            CreditsButtonAni.SetTrigger("Highlight");
            creditsHighlight = true;
        }
        // Credits uses buttonHoverAudio2, the same source as Continue, and its exit sets the same
        // fade flag, so hovering one restarts or fades the other's sound.
        buttonHoverAudio2.volume = 0.07f;
        buttonHoverAudio2.Play();
        buttonHoverAudio2.loop = true;

    }

    public void CreditsButtonExit()
    {
        if (creditsHighlight)
        {
            CreditsButtonAni.SetTrigger("Exit");
            creditsHighlight = false;
        }
        WI_HUD.Instance.MouseManager.OnMouseExit();
        isFade2Timing = true;

    }

    public void CreditsClicked()
    {
        StartCoroutine(WI_HUD.Instance.HideMainMenu(false));
        MonoSingleton<HS_SceneManager>.Instance.LoadScene("8_Credits");
    }


    public void FadeCanvas(string thing)
    {
        // The string goes straight to the main group's animator as a trigger name, so it must
        // match a trigger in that animator's controller.
        MainElementsAni.SetTrigger(thing);  
    }

    public void DefaultSelectable()
    {
        firstTimeAudioTrigger = false;

        // Matches the choice made in Activate: the first control when it is visible, which happens
        // only when a game exists, and otherwise the second.
        if (ControlList[0].gameObject.activeSelf)
        {
            ControlList[0].Select();
        }
        else
        {
            ControlList[1].Select();
        }
    }
}
