using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using InControl;
using System;
using DrabeLia.UI;
using DrabeLia.Core;
using DrabeLia.Localization;
using Resources2DDL;

public class DialogueManager_Imaginarium : MonoBehaviour
{
    /// <summary>
    /// Taken from WI_HUD in Awake and used only to give keyboard or pad focus to the Yes button.
    /// </summary>
    [HideInInspector]
    public EventSystem eventSystem;

    public LocalizedText DialogueLoc;
    public LocalizedText DialogueChar2Loc;
    public TextAsset textFile;
    /// <summary>
    /// Awake and RefreshLanguage fill indices 0 to 53 from keys built as _LineID plus the index,
    /// for example Dialogue_Imaginarium47.
    /// </summary>
    public string[] textLinesLoc;
    public GameObject TedDialogue;
    public GameObject Teddy;
    public GameObject TeddyDialogue;
    public GameObject DialogueBoxes;
    public GameObject CortexBG;
    public GameObject BlackOverlay;
    public GameObject TeddyName;
    public Transform NextTransform;
    public Transform NextTransform2;
    public GameObject NextArrow1;
    public GameObject NextArrow2;
    public GameObject SceneTransition;
    public GameObject YesNoButtons;
    public GameObject YesButtonObject;
    public Button exitButton;
    public GameObject LeaveDisplay;
    private bool exit = false;
    private bool AllowClicking;
    private bool AllowInteraction = false;

    /// <summary>
    /// currentLine is what Update compares against the shown text, while dreamLine is what
    /// AnimateText reads; SkipToNextText copies dreamLine into currentLine, so both match once a
    /// jump has started.
    /// </summary>
    public int currentLine;
    private int dreamLine;
    public int endAtLine;
    private bool WaitingForAnswer;
    private int currentlyDisplayingText;
    private bool arrowTrigger;
    private bool navButtonTrigger;
    public static bool LeaveRoom = false;

    /// <summary>
    /// Counts seconds since a line began, but is also overwritten as a marker: under 20 means
    /// typing can be skipped, 20 follows a skip, 20.1 or more allows advancing, and 21 marks a
    /// finished line.
    /// </summary>
    private float timer = 1f;
    private float buttonTimer = 0f;
    private bool isButtonTiming;

    public AudioClip typeClip1;
    public AudioClip typeClip2;
    public AudioClip typeClip3;
    private AudioSource typing;
    private AudioSource typing2;
    private AudioSource typing3;


    public bool playerInputRequired;
    public bool TriggerIntelAni = false;
    public bool TeddyTalking = false;
    public bool AllowTalkingAnimation = false;
    public bool TheoTalking = false;
    public bool TeddyBird = false;
    bool _Once = true;
    /// <summary>
    /// Static and shared; once a closing line is fully shown it is true, which turns submit from
    /// advancing the line into clearing the box.
    /// </summary>
    public static bool AllowDialogueDropOff = false;
    public static bool DialogueOnScreen;
    bool ExitIsTiming;
    float exitTimer;

    private Animator SceneFadeAni;
    private Animator LeaveDisplayAni;
    private Animator DialogueBoxAni;
    private bool PowerUpTrigger;
    private bool PowerUpTrigger2;
    private bool Line19Trigger;
    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    public LocationManager LOCATION_MANAGER;
    /// <summary>
    /// Blocks Clear from running again until a new line or a Yes/No answer resets it, so the
    /// DropOff trigger and progress flags fire once.
    /// </summary>
    private bool lockClear = false;

    string _LineID = "Dialogue_Imaginarium";

    void Start()
    {
        SceneFadeAni = SceneTransition.GetComponent<Animator>();
        LeaveDisplayAni = LeaveDisplay.GetComponent<Animator>();
        DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();
        AllowClicking = true;
        GameObject CD = GameObject.Find("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = CD.GetComponent<CharacterDialogueManager>();
        GameObject LM = GameObject.Find("LocationManager");
        LOCATION_MANAGER = LM.GetComponent<LocationManager>();
        OptionManager.textSpeed = 0.052f;
        WaitingForAnswer = false;
        Teddy.SetActive(false);
        if (StatManager.Scene9Played && !CharacterDialogueManager.TeddyFoundAfterScene9)
        {
            Teddy.SetActive(true);
            TeddyFinale();
        }
        else if (!RennovationManager.ImaginariumFixed)
        {
            TedImaginariumIntro();
        }
        else if (RennovationManager.ImaginariumFixed)
        {
            TedImaginariumGeneric();
        }
    }

    private void Awake()
    {
        textLinesLoc = new string[60];
        LocalizationSystem.OnLanguageChanged += RefreshLanguage;
        // Static flag reset here so a value left over from an earlier visit does not let the first
        // line be cleared instead of advanced.
        eventSystem = WI_HUD.Instance.EventSystem;
        typing = GetComponent<AudioSource>();
        typing.volume = 0.05f;
        typing2 = GameObject.Find("Typing2").GetComponent<AudioSource>();
        typing3 = GameObject.Find("Typing3").GetComponent<AudioSource>();
        timer = 1f;
        exitTimer = 0;
        AllowDialogueDropOff = false;

        for (int i = 0; i < 54; i++)
        {
            textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i, null);
        }

        // dreamLine is still 0 at this point; Start runs afterwards and restarts the coroutine at
        // the line it picks.
        StartCoroutine(AnimateText());
    }

    private void OnDestroy()
    {
        LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
    }

    void Update()
    {
        timer = timer + 1 * Time.deltaTime;

        // Half a second after a closing line is cleared, the exit button becomes usable;
        // AllowInteraction makes this happen once and also gates the Cancel shortcut below.
        if (isButtonTiming == true)
        {
            buttonTimer += Time.deltaTime;
            if (buttonTimer >= 0.5f && AllowInteraction == false)
            {
                exitButton.interactable = true;
                AllowInteraction = true;
            }
        }

        // A line counts as fully typed when either box shows the whole localized string.
        if (DialogueLoc.text == textLinesLoc[currentLine] || DialogueChar2Loc.text == textLinesLoc[currentLine])
        {
            if (playerInputRequired == false)
            {
                // arrowTrigger keeps this to one arrow per line and is reset when the line
                // advances.
                if (TheoTalking == true && arrowTrigger == false)
                {
                    GameObject arrow = Instantiate(NextArrow1) as GameObject;
                    arrow.transform.parent = NextTransform.transform;
                    arrow.transform.localPosition = NextTransform.position;
                    arrowTrigger = true;
                }

                if (TeddyTalking == true && arrowTrigger == false)
                {
                    GameObject arrow = Instantiate(NextArrow2) as GameObject;
                    arrow.transform.parent = NextTransform2.transform;
                    arrow.transform.localPosition = NextTransform2.position;
                    arrowTrigger = true;
                }

                ArrowSpinAnimation.ArrowOnScreen = true;
                AllowTalkingAnimation = false;

                // Reassigned every frame while the full line shows, which holds timer at 21 and
                // enables the advance check below.
                timer = 21;
            }
            if (currentLine == 47 || currentLine == 49)
            {
                if (AllowDialogueDropOff == false)
                {
                    AllowDialogueDropOff = true;
                    WaitingForAnswer = false;
                    DialogueOnScreen = true;
                    timer = 21;
                }
            }

            if (currentLine == 41)
            {
                if (AllowDialogueDropOff == false)
                {
                    AllowDialogueDropOff = true;
                    DialogueOnScreen = true;
                    timer = 21;
                }
            }

            // The leave question keeps WaitingForAnswer true from LeaveTheatre, so submit cannot
            // clear it; only the Yes or No handler can.
            if (dreamLine == 53)
            {
                if (AllowDialogueDropOff == false && navButtonTrigger == false)
                {
                    AllowDialogueDropOff = true;
                    DialogueOnScreen = true;
                    timer = 21;
                    YesNoButtons.SetActive(true);
                    navButtonTrigger = true;
                    eventSystem.SetSelectedGameObject(YesButtonObject);
                }
            }
        }

        // Music volume falls by 0.5 per second, so about half the volume is gone when exitTimer
        // reaches 1 and the scene loads; _Once keeps the load to a single call.
        if (ExitIsTiming == true)
        {
            exitTimer = exitTimer + 1 * Time.deltaTime;
            GameObject.Find("Music").GetComponent<AudioSource>().volume -= 0.5f * Time.deltaTime;

            if (exitTimer >= 1 && _Once)
            {
                ExitIsTiming = false;
                LOCATION_MANAGER.AllLocationOff();
                LocationManager.LastDoorLeft = 34;
                LOCATION_MANAGER.InRightHemisphereBottomFromImaginarium = true;
                LeaveRoom = false;
                _Once = false;
                HS_SceneManager.Instance.LoadScene("6_RightHemisphereBottom");
            }
        }

        // The three submit checks run in order in the same frame. A press while typing calls
        // SkipToEnd, which sets timer to 20. That is below the 20.1 the next check needs, so one
        // press cannot both finish and advance a line.
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown("space") || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || HS_InputSystem.Submit.WasPressed)
        {
            if (timer < 20 && AllowDialogueDropOff == false)
            {
                SkipToEnd();
            }
        }

        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown("space") || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || HS_InputSystem.Submit.WasPressed)
        {
            // Advancing needs AllowDialogueDropOff false and the clear check needs it true, so one
            // press triggers at most one of the two.
            if (timer >= 20.1f && playerInputRequired == false && AllowClicking == true && AllowDialogueDropOff == false)
            {
                dreamLine++;
                timer = 0;
                arrowTrigger = false;
                SkipToNextText();
                GameObject.Find("Next").GetComponent<AudioSource>().Play();
            }
        }

        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown("space") || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || HS_InputSystem.Submit.WasPressed)
        {
            if (AllowDialogueDropOff == true && DialogueOnScreen == true && timer >= 21 && WaitingForAnswer == false)
            {
                Clear();
                GameObject.Find("Next").GetComponent<AudioSource>().Play();
            }
        }

        //Toggle Names
        if ((currentLine == 0) || (currentLine == 2) || (currentLine == 4) || (currentLine == 7) || (currentLine == 14) || (currentLine == 17) || (currentLine == 20) || (currentLine == 22) || (currentLine == 25) || (currentLine == 26) || (currentLine == 28) || (currentLine == 34) || (currentLine == 35) || (currentLine == 39) || (currentLine == 41) || (currentLine == 46) || (currentLine == 47) || (currentLine == 49)|| (currentLine == 53))
        {
            // Lines listed in the condition above belong to Ted's box and all others to Teddy's;
            // the Talking flags also decide which arrow prefab Update spawns.
            TeddyDialogue.SetActive(false);
            TedDialogue.SetActive(true);
            TeddyTalking = false;
            TheoTalking = true;
        }

        else
        {
            TeddyDialogue.SetActive(true);
            TedDialogue.SetActive(false);
            TeddyTalking = true;
            TheoTalking = false;
        }

        // Cancel acts like the exit button, but only while the button is enabled and no question
        // is pending.
        if (HS_InputSystem.Cancel.WasPressed)
        {
            if (AllowInteraction == true && WaitingForAnswer == false && exitButton.interactable == true)
            {
                LeaveTheatre();
                isButtonTiming = false;
                buttonTimer = 0;
            }
        }
    }

    void TedImaginariumIntro()
    {
        AllowClicking = true;
        // The exit button stays disabled until the closing line is cleared and the half-second
        // button timer has run.
        exitButton.interactable = false;
        dreamLine = 46;
        timer = 0;
        SkipToNextText();
    }
    void TedImaginariumGeneric()
    {
        AllowClicking = true;
        AllowDialogueDropOff = false;
        exitButton.interactable = false;
        dreamLine = 49;
        timer = 0;
        SkipToNextText();
    }

    void TeddyFinale()
    {
        AllowClicking = true;
        playerInputRequired = false;
        AllowDialogueDropOff = false;
        // The finale can be entered after an earlier Yes/No prompt, so the buttons and input flag
        // are reset here.
        YesNoButtons.SetActive(false);
        exitButton.interactable = false;
        dreamLine = 0;
        timer = 0;
        SkipToNextText();
    }

    /// <summary>
    /// Shows the current line in full at once and sets timer to 20; on the next frame Update sees
    /// the full text and moves timer to 21.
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

    public void SkipToNextText()
    {
        currentLine = dreamLine;

        StopAllCoroutines();
        // Resets currentlyDisplayingText if it exceeds the number of lines; this method does not
        // read it otherwise.
        if (currentlyDisplayingText > textLinesLoc.Length)
        {
            currentlyDisplayingText = 0;
        }
        StartCoroutine(AnimateText());
    }

    /// <summary>
    /// Shows growing prefixes of the line, from empty up to the whole string, 0.05 seconds apart.
    /// For "Hi" it shows "", "H" and "Hi", about 0.15 seconds in all, with one typing sound per
    /// step.
    /// </summary>
    IEnumerator AnimateText()
    {
        for (int i = 0; i < 0 + (textLinesLoc[dreamLine].Length + 1); i++)
        {
            DialogueLoc.text = textLinesLoc[dreamLine].Substring(0, i);
            DialogueChar2Loc.text = textLinesLoc[dreamLine].Substring(0, i);
            // The integer overload excludes the upper bound, so this picks 0, 1 or 2 and one of
            // the three clips.
            int typingSFX = UnityEngine.Random.Range(0, 3);
            if (typingSFX == 0)
            {
                typing.PlayOneShot(typeClip1);
            }

            if (typingSFX == 1)
            {
                typing2.PlayOneShot(typeClip2);
            }

            if (typingSFX == 2)
            {
                typing3.PlayOneShot(typeClip3);
            }

            yield return new WaitForSeconds(0.05f);
            AllowTalkingAnimation = true;
        }
    }


    /// <summary>
    /// Reloads all 54 lines in the new language and shows the current line in full, so a half-typed
    /// line is not left in the old language.
    /// </summary>
    public void RefreshLanguage(string languageId)
    {
        for (int i = 0; i < 54; i++)
        {
            textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i, null);
        }
        SkipToEnd();
    }

    public void startTimer()
    {
        timer = 20;
    }

    //Progress Dialogue Function
    public void ProgressDialogue()
    {
        // Public entry that moves to the line after currentLine with the box dropping back in; it
        // also clears lockClear so the next closing line can be cleared.
        DialogueBoxAni.SetTrigger("DropIn");
        AllowDialogueDropOff = false;
        DialogueOnScreen = true;
        AllowClicking = true;
        playerInputRequired = false;
        dreamLine = currentLine + 1;
        timer = 0;
        SkipToNextText();
        lockClear = false;
    }

    public void LeaveTheatre()
    {
        WaitingForAnswer = true;
        AllowClicking = false;
        exit = true;
        exitButton.interactable = false;
        DialogueBoxAni.SetTrigger("DropIn");
        dreamLine = 53;
        timer = 0;
        navButtonTrigger = false;
        AllowDialogueDropOff = false;
        SkipToNextText();
    }

    /// <summary>
    /// Starts the exit timer that Update uses to fade the music and load the next scene, and runs
    /// Clear to drop off the box.
    /// </summary>
    public void YesClicked()
    {
        if (exit == true)
        {
            ExitIsTiming = true;
            SceneFadeAni.SetTrigger("FadeOut");
            exitTimer = 0;
            LeaveRoom = true;
            lockClear = false;
            Clear();
        }
    }

    /// <summary>
    /// Closes the question and re-enables the exit button directly, because AllowInteraction is
    /// already true and the button timer will not enable it again.
    /// </summary>
    public void NoClicked()
    {
        if (exit == true)
        {
            lockClear = false;
            exitButton.interactable = true;
            WaitingForAnswer = false;
            Clear();
        }
    }

    /// <summary>
    /// Clears exit, so a second Yes or No press after this does nothing.
    /// </summary>
    public void Clear()
    {
        if (lockClear == false)
        {
            DialogueBoxAni.SetTrigger("DropOff");
            DialogueOnScreen = false;
            lockClear = true;
            exit = false;

            // Ending the repair conversation marks the Imaginarium as fixed and its job as done,
            // then starts the timer that enables the exit button.
            if (currentLine == 47 || dreamLine == 47 || currentLine == 49)
            {
                LeaveDisplayAni.SetTrigger("PopIn");
                RennovationManager.ImaginariumFixed = true;
                JobManager.RepairImaginariumComplete = true;
                buttonTimer = 0;
                isButtonTiming = true;
            }

            // Ending the finale marks Teddy as found, sets the static time counter and starts the
            // exit button timer.
            if (currentLine == 41 || dreamLine == 41)
            {
                LeaveDisplayAni.SetTrigger("PopIn");
                TimeManager.timeCounter = 24;
                CharacterDialogueManager.TeddyFoundAfterScene9 = true;
                CharacterDialogueManager.FindTeddy = true;
                buttonTimer = 0;
                isButtonTiming = true;
            }
        }
    }
}
