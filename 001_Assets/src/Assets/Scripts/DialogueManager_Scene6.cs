using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DrabeLia.UI;
using InControl;
using Resources2DDL;

public class DialogueManager_Scene6 : MonoBehaviour
{

    public EventSystem eventSystem;

    public LocalizedText DialogueLoc;
    public LocalizedText DialogueChar2Loc;

    public TextAsset textFile;

    public string[] textLinesLoc;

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
    public GameObject URGES_BG;
    public GameObject CortexBG;
    public GameObject BlackOverlay;
    public GameObject DecisionOverlay;
    public GameObject ButtonGuide;
    public GameObject TeddyName;

    public Transform NextTransform;
    public Transform NextTransform2;

    public GameObject NextArrow1;
    public GameObject NextArrow2;

    /// <summary>
    /// Ensures only one next-arrow is spawned per line; reset when the player advances.
    /// </summary>
    private bool arrowTrigger = false;

    public GameObject SceneTransition;

    public Button ThalamusSwitch;

    /// <summary>
    /// Cached in Awake from the four option button objects so the controller stick can select them
    /// in Update.
    /// </summary>
    private ButtonControl _OptionAButton;
    private ButtonControl _OptionBButton;
    private ButtonControl _OptionCButton;
    private ButtonControl _OptionDButton;

    //TEXT COMPONENTS - To get text on each button
    public LocalizedText UrgeOptionAText;
    public LocalizedText UrgeOptionBText;
    public LocalizedText UrgeOptionCText;
    public LocalizedText UrgeOptionDText;

    //Bools to show what option has been selected
    public bool OptionA_selected = false;
    public bool OptionB_selected = false;
    public bool OptionC_selected = false;
    public bool OptionD_selected = false;

    /// <summary>
    /// Written nowhere in this class.
    /// </summary>
    private bool OptionA_chosen = false;
    private bool OptionB_chosen = false;
    private bool OptionC_chosen = false;

    private bool NewBranch;

    private bool UrgeResponseRequired = false;
    private bool AllowClicking;
    public bool allowBranchBack;
    private bool pushToMainBranch;

    //Public ints so can be changed in inspector
    public int currentLine;
    /// <summary>
    /// Index of the line being typed out; currentLine is copied from it in SkipToNextText, so the
    /// two only differ between a change to scene6Line and the next advance.
    /// </summary>
    public int scene6Line;
    public int endAtLine;


    int currentlyDisplayingText;

    //Used for pausing dialogue after Character has finished
    float timer = 1;
    float LoadingTimer = 0;

    bool isLoadTiming = false;

    //Audio clips to play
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
    public bool AllowTalkingAnimation = false;
    public bool TheoTalking;
    public bool TeddyBird;

    bool OnButtonPushed;

    //Used to trigger proceeding to nect scene
    public static bool AllowDialogueDropOff;
    public static bool DialogueOnScreen;

    public bool allowControlButtonClick = false;

    bool ExitIsTiming;
    float exitTimer;

    bool FadeOutTrigger;

    //Animator Components
    Animator SceneFadeAni;
    Animator CortexBG_Ani;
    Animator CortexOrbsAni;
    Animator DialogueBoxAni;
    Animator DecisionBGAni;
    Animator ButtonGuideAni;

    /// <summary>
    /// Makes PowerUp run only once during the loading countdown.
    /// </summary>
    bool PowerUpTrigger = false;

    bool Line19Trigger = false;
    bool Line6Trigger = false;
    bool Line22Trigger = true;

    /// <summary>
    /// Ensures the four buttons are reactivated and their selected flags reset only the first time
    /// a choice panel opens; after that, options already picked stay hidden.
    /// </summary>
    bool Choice3OptionTrigger;

    /// <summary>
    /// Prefix of the localization keys; line i is read with the key _LineID + i, giving keys
    /// Dialogue_SceneSix0 through Dialogue_SceneSix79.
    /// </summary>
    private string _LineID = "Dialogue_SceneSix";
    private bool _Once = true;

    /// <summary>
    /// Stops Clear from firing its drop-off twice for the same box; ProgressDialogue releases it.
    /// </summary>
    private bool lockClear;

    //Variables to play condition movies
    public bool playMovie_ChrissyEnters;
    public bool playMovie_ChrissyExit;

    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    public ControlRoomMusicManager SCENE_MUSIC;

    public CameraControls CAMERA_CONTROL;


    public void Start()
    {
        SceneFadeAni = SceneTransition.GetComponent<Animator>();
        CortexBG_Ani = CortexBG.GetComponent<Animator>();
        CortexOrbsAni = CortexOrbs.GetComponent<Animator>();
        DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();
        ButtonGuideAni = ButtonGuide.GetComponent<Animator>();
        DecisionBGAni = URGES_BG.GetComponent<Animator>();

        AllowClicking = true;

        GameObject char_diag_manager = GameObject.Find("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = char_diag_manager.GetComponent<CharacterDialogueManager>();

        GameObject scene_music = GameObject.Find("Control Music");
        SCENE_MUSIC = scene_music.GetComponent<ControlRoomMusicManager>();

        GameObject Camera = GameObject.Find("Main Camera");
        CAMERA_CONTROL = Camera.GetComponent<CameraControls>();

        currentLine = 0;
        LifeScreen.transform.Translate(-0.44f, 0, -0.7f);
    }
   
    private void Awake()
    {

    
        // assign the EventSystem so that we can set UI focus
        eventSystem = WI_HUD.Instance.EventSystem;   //Has to be placed here so it recognises the EventSystem

        // Sized to match the 80 keys loaded below; scene6Line or currentLine at 80 or above would
        // index past the end.
        textLinesLoc = new string[80];
        // Static event subscription, removed in OnDestroy so a destroyed instance is not called
        // after the scene unloads.
        DrabeLia.Localization.LocalizationSystem.OnLanguageChanged += RefreshLanguage;
        _OptionAButton = OptionA_Button.GetComponent<ButtonControl>();
        _OptionBButton = OptionB_Button.GetComponent<ButtonControl>();
        _OptionCButton = OptionC_Button.GetComponent<ButtonControl>();
        _OptionDButton = OptionD_Button.GetComponent<ButtonControl>();
        typing = GetComponent<AudioSource>();
        // Only the first typing source is turned down; typing2 and typing3 keep their own volumes.
        typing.volume = 0.05f;
        typing2 = Typing2.GetComponent<AudioSource>();
        typing3 = Typing3.GetComponent<AudioSource>();
        timer = 1.0f;
        exitTimer = 0;
        LoadingTimer = 0;
        AllowDialogueDropOff = false;

        //Assign every line in the dialogue to a string - Should be same amount as many lines you have. Starts at 0.
        for (int i = 0; i < 80; i++)
        {
            textLinesLoc[i] = DrabeLia.Core.MonoSingletonPrefab<DrabeLia.Localization.LocalizationSystem>.Instance.GetText(_LineID + i);
        }

        // Typing starts here with scene6Line at its default of 0.
        StartCoroutine(AnimateText());//Start text animating
    }

    private void OnDestroy()
    {
        DrabeLia.Localization.LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
    }

    void Update()
    {
        // Keeps counting every frame, so after SkipToEnd sets 20 the 20.1 advance threshold is
        // crossed about a tenth of a second later.
        timer += Time.deltaTime;//Timer incrementation 

        //Condition from line 12 to make intel monitor load in SIDE BRANCH only
        if (isLoadTiming)
        {
            LoadingTimer += Time.deltaTime;


            if (LoadingTimer >= 4 && !PowerUpTrigger)
            {
                PowerUp();
                PowerUpTrigger = true;
            }

            if (LoadingTimer >= 4.4)
            {
                ScreenCover.SetActive(false);
                CortexIcon_Off.SetActive(false);
                BrainLoading.SetActive(false);

                isLoadTiming = false;
            }
        }

        //Checks to see if the final text matches and text is finished animating
        if (DialogueLoc.text == textLinesLoc[currentLine] || DialogueChar2Loc.text == textLinesLoc[currentLine])
        {
            // Once a line is complete and no choice is pending, timer is forced to 21 every frame,
            // so both advancing and the drop-off Clear are allowed.
            if (!playerInputRequired)
            {
                if (TheoTalking && arrowTrigger == false)
                {
                    // Spawns a next-arrow under the current speaker's anchor; arrowTrigger keeps
                    // it to one arrow until the player advances.
                    GameObject instance = Instantiate(NextArrow1) as GameObject;
                    instance.transform.parent = NextTransform.transform;
                    instance.transform.localPosition = NextTransform.position;

                    arrowTrigger = true;
                }
                if (TeddyTalking && arrowTrigger == false)
                {
                    GameObject instance = Instantiate(NextArrow2) as GameObject;
                    instance.transform.parent = NextTransform2.transform;
                    instance.transform.localPosition = NextTransform2.position;

                    arrowTrigger = true;
                }
                ArrowSpinAnimation.ArrowOnScreen = true;

                AllowTalkingAnimation = false;
                timer = 21;
            }


            //For selections
            if (currentLine == 11 && Line6Trigger == false) //This is 2 lines before asking to turn on adaptive intel. 1 extra is to see Ted facial expressions clearly
            {
                playerInputRequired = true;
                Line6Trigger = true;
                allowControlButtonClick = true;

                ThalamusSwitch.interactable = true;
                AllowClicking = false;

                //do not want to trigger this if a mouse is plugged in so only shown when it is not visible!
                if (!OptionManager.CursorVisible)
                {
                    ButtonGuideAni.SetTrigger("FadeIn");
                }
            }

            //Adding for continuing narrative after drop down closes
            if (currentLine == 12 || currentLine == 70 || currentLine == 79)
            {
                if (!AllowDialogueDropOff)
                {
                    AllowDialogueDropOff = true;
                    DialogueOnScreen = true;
                    timer = 21;
                }
            }
        }




        if (ExitIsTiming)
        {
            exitTimer += Time.deltaTime;
            SCENE_MUSIC.FadeOutAll();

            if (exitTimer >= 1 && _Once)
            {
                //Stop timer
                ExitIsTiming = false;

                CharacterDialogueManager.GameStage++;
                StatManager.Scene6Played = true;

                StatManager.SceneNumber = 7;
                TimeManager.timeCounter = 10;

                _Once = false;
                HS_SceneManager.Instance.LoadScene("5_ControlRoomHub");
            }
        }


        //INPUTS ########################################################################################################################
        if (!WI_HUD.Instance.MenuActive)
        {
            //Push enter to skip animation on early dialogue
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.RightArrow) || HS_InputSystem.Submit.WasPressed)
            {
                if (timer < 20 && AllowDialogueDropOff == false)
                {
                    SkipToEnd();
                }
            }

            //If textlist element is the same as currently animated text. Used for going to next line of text after animation has finished.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
            {
                // A completed line has timer at 21 from the match check above, so it passes; lines
                // that need a choice or the switch are held by playerInputRequired.
                if (timer >= 20.1f && playerInputRequired == false && AllowClicking)
                {

                    if (AllowDialogueDropOff == false)
                    {
                        if (pushToMainBranch == true)
                        {
                            scene6Line = 66;
                            pushToMainBranch = false;
                        }
                        else
                        {
                            scene6Line += 1;
                        }

                        timer = 0;
                        SkipToNextText();
                        GameObject.Find("Next").GetComponent<AudioSource>().Play();

                        arrowTrigger = false;
                    }
                }
            }

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
            {
                //if the dialogue has finished and the box is on screen hit return to clear to dormant state
                if (AllowDialogueDropOff && DialogueOnScreen && timer >= 21)
                {
                    Clear();
                    GameObject.Find("Next").GetComponent<AudioSource>().Play();
                }
            }


            //Need these for controller controls to make decision buttons
            if (HS_InputSystem.MoveX.Value < -0.5f && playerInputRequired == true)
            {
                _OptionAButton.Select();
            }

            if (HS_InputSystem.MoveX.Value > 0.5f && playerInputRequired == true)
            {
                _OptionBButton.Select();
            }

            if (HS_InputSystem.MoveY.Value > 0.5f && playerInputRequired == true)
            {
                _OptionCButton.Select();
            }

            if (HS_InputSystem.MoveY.Value < -0.5f && playerInputRequired == true)
            {
                _OptionDButton.Select();
            }

            if (HS_InputSystem.Restore.WasPressed && currentLine == 11 && allowControlButtonClick)
            {
                TurnOn();
                Clear();
            }
        }
        //INPUTS END  ########################################################################################################################



        //Talking animation 
        if (currentLine == 1 || currentLine == 2 || currentLine == 4 || currentLine == 6 || currentLine == 8 || currentLine == 11 || currentLine == 13 || 
            currentLine == 15 || currentLine == 17 || currentLine == 18 || currentLine == 20 || currentLine == 21 || currentLine == 22 || currentLine == 25 || 
            currentLine == 28 || currentLine == 30 || currentLine == 31 || currentLine == 34 || currentLine == 36 || currentLine == 37 || currentLine == 38 || 
            currentLine == 43 || currentLine == 45 || currentLine == 48 || currentLine == 51 || currentLine == 53 || currentLine == 54 || currentLine == 59 ||
            currentLine == 66 || currentLine == 68 || currentLine == 70 || currentLine == 71 || currentLine == 72 || currentLine == 74 || currentLine == 76 || 
            currentLine == 77 || currentLine == 79)
        {
            if (!NewBranch)
            {
                TeddyDialogue.SetActive(false);
                TedDialogue.SetActive(true);
                TeddyTalking = false;
                TheoTalking = true;
            }
        }

        else
        {
            if (!NewBranch)
            {
                TeddyTalking = true;
                TeddyName.SetActive(true);
                TheoTalking = false;
                TeddyDialogue.SetActive(true);
                TedDialogue.SetActive(false);
            }
        }

        if (NewBranch)
        {
            if (currentLine == 0 || currentLine == 1)
            {
                TeddyTalking = true;
                TeddyName.SetActive(true);
                TheoTalking = false;
                TeddyDialogue.SetActive(true);
                TedDialogue.SetActive(false);
            }
        }

        if (NewBranch && currentLine == 2)
        {
            TeddyDialogue.SetActive(false);
            TedDialogue.SetActive(true);
            TeddyTalking = false;
            TheoTalking = true;
        }



        // Choice lines; Line22Trigger makes the panel open only once per arming, because it is
        // cleared at the end of this block.
        if (currentLine == 13 || currentLine == 30 || currentLine == 39 || currentLine == 54 || currentLine == 60)
        {
            if (Line22Trigger)
            {
                if (!allowBranchBack)
                {
                    if (!Choice3OptionTrigger)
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

                    // Clearing the selection avoids an option being highlighted before the player
                    // moves the stick.
                    eventSystem.SetSelectedGameObject(null);
                    URGES.SetActive(true);
                    URGES_BG.SetActive(true);
                    playerInputRequired = true;

                    // Options picked at earlier choices stay hidden, so each later panel offers
                    // only the remaining options.
                    if (OptionA_selected)
                    {
                        OptionA_Button.SetActive(false);
                    }

                    if (OptionB_selected)
                    {
                        OptionB_Button.SetActive(false);
                    }

                    if (OptionC_selected)
                    {
                        OptionC_Button.SetActive(false);
                    }

                    if (OptionD_selected)
                    {
                        OptionD_Button.SetActive(false);
                    }

                    //TEXT CHANGE ############################
                    UrgeOptionAText.LocalizationId = "Scene6_Dialogue_Option1";
                    UrgeOptionBText.LocalizationId = "Scene6_Dialogue_Option2";
                    UrgeOptionCText.LocalizationId = "Scene6_Dialogue_Option3";
                    UrgeOptionDText.LocalizationId = "Scene6_Dialogue_Option4";
                    Line22Trigger = false;
                }

                else
                {
                    pushToMainBranch = true;
                }
            }
        }
    }

    /// <summary>
    /// Starts the 4.4-second loading sequence counted in Update and disables the switch so it
    /// cannot be triggered twice.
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

        // The button guide is only shown when the cursor is hidden, so it is only faded out in
        // that case.
        if (!OptionManager.CursorVisible)
        {
            ButtonGuideAni.SetTrigger("FadeOut");
        }
    }

    //Start trigger for loading
    public void StartLoadingTimer()
    {
        LoadingTimer = 0;
    }

    public void PowerUp()
    {
        LifeScreen.SetActive(true);
        GameObject.Find("Computer Start Up").GetComponent<AudioSource>().Play();
    }

    //Used this to skip text when return key is pressed. Needs to clear the line, spit val in to get the full text and then reenable
    public void SkipToEnd()
    {

        StopAllCoroutines();//stop text animation
        AllowTalkingAnimation = false;
        DialogueLoc.text = textLinesLoc[currentLine];
        DialogueChar2Loc.text = textLinesLoc[currentLine];
        DialogueOnScreen = true;
        startTimer();

    }

    /// <summary>
    /// Moves currentLine to scene6Line and restarts typing from the first character; the caller
    /// must set scene6Line first.
    /// </summary>
    public void SkipToNextText()
    {
        currentlyDisplayingText++;
        StopAllCoroutines();
        currentLine = scene6Line;

        if (currentlyDisplayingText > textLinesLoc.Length)
        {
            currentlyDisplayingText = 0;
        }
        StartCoroutine(AnimateText());
    }

    /// <summary>
    /// Reloads all 80 lines in the new language, then shows the current line in full, since a
    /// half-typed line would no longer match the new text.
    /// </summary>
    public void RefreshLanguage(string languageId)
    {
        for (int i = 0; i < 80; i++)
        {
            textLinesLoc[i] = DrabeLia.Core.MonoSingletonPrefab<DrabeLia.Localization.LocalizationSystem>.Instance.GetText(_LineID + i);
        }

        SkipToEnd();
    }



    /// <summary>
    /// Shared cleanup for all four options: plays the choice sound, hides the panel and drops the
    /// dialogue box through Clear.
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
    /// The selected flag is set after the panel closes; it hides this option the next time a choice
    /// panel opens.
    /// </summary>
    public void UrgeOptionA()
    {

        RemoveChoices();
        OptionA_selected = true;
    }

    public void OptionA_TextAdvance()
    {
        playerInputRequired = false;
        scene6Line = 0;
        NewBranch = true;
        timer = 0;
        SkipToNextText();
    }

    /// <summary>
    /// Only A and B swap highlight colours here; C and D are not touched.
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
        scene6Line = 0;
        NewBranch = true;
        timer = 0;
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

    /// <summary>
    /// Loops from 0 to Length inclusive, so the final pass shows the whole line; for a 5-character
    /// line that is 6 passes of textSpeed seconds each.
    /// </summary>
    IEnumerator AnimateText()
    {
        for (int i = 0; i < (textLinesLoc[scene6Line].Length + 1); i++)
        {

            DialogueLoc.text = textLinesLoc[scene6Line].Substring(0, i);
            DialogueChar2Loc.text = textLinesLoc[scene6Line].Substring(0, i);

            // The integer form of Random.Range excludes the upper bound, so it returns 0, 1 or 2
            // and exactly one of the three clips plays per character.
            int RandomSound = Random.Range(0, 3);
            if (RandomSound == 0)
            {
                typing.PlayOneShot(typeClip1);
            }

            if (RandomSound == 1)
            {
                typing2.PlayOneShot(typeClip2);
            }

            if (RandomSound == 2)
            {
                typing3.PlayOneShot(typeClip3);
            }

            yield return new WaitForSeconds(SaveLoad.saveload.Options.textSpeed);

            AllowTalkingAnimation = true;
        }
    }

    //Used to start timer when text has finished animating
    public void startTimer()
    {
        timer = 20;

    }

    /// <summary>
    /// Restores the box after a drop-off and advances one line; reopens clicking and releases
    /// lockClear so the next drop-off can run.
    /// </summary>
    public void ProgressDialogue()
    {
        DialogueBoxAni.SetTrigger("DropIn");
        AllowDialogueDropOff = false;
        DialogueOnScreen = true;

        AllowClicking = true;
        playerInputRequired = false;
        scene6Line += 1;
        timer = 0;
        SkipToNextText();
        lockClear = false;

        // Checked after SkipToNextText has copied scene6Line into currentLine, so these are the
        // lines just reached; each re-arms the choice panel for the next choice line.
        if (currentLine == 27 || currentLine == 33 || currentLine == 42 || currentLine == 57)
        {
            Line22Trigger = true;
        }
    }

    public void Clear()
    {
        if (!lockClear)
        {
            DialogueBoxAni.SetTrigger("DropOff");
            DialogueOnScreen = false;
            lockClear = true;

            //if first bit of residence

            if(currentLine == 12)
            {
                playMovie_ChrissyEnters = true;
                AllowClicking = false;
            }

            if (currentLine == 70)
            {
                playMovie_ChrissyExit = true;
                AllowClicking = false;
            }

            //if last section
            if (currentLine == 79)
            {
                if (!FadeOutTrigger)
                {
                    SceneFadeAni.SetTrigger("FadeOut");

                    ExitIsTiming = true;
                    exitTimer = 0;

                    FadeOutTrigger = true;
                    AllowClicking = false;
                }
            }
        }
    }
}
