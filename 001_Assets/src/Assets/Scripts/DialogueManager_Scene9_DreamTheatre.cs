using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DrabeLia.UI;
using DrabeLia.Video;
using DrabeLia.Localization;
using UnityEngine.EventSystems;

public class DialogueManager_Scene9_DreamTheatre : MonoBehaviour {

    [HideInInspector]
    public EventSystem eventSystem;

    /// <summary>
    /// Both text components receive the same typed string, and Update treats a line as fully shown
    /// when either one matches it.
    /// </summary>
    public LocalizedText DialogueLoc;
    public LocalizedText DialogueChar2Loc;
    public TextAsset textFile;
    /// <summary>
    /// Awake sizes this to 40 but fills only indices 0 to 33; Update stops all processing once
    /// currentLine reaches the array length.
    /// </summary>
    public string[] textLinesLoc;
    public GameObject DreamTheatreDialogueManager;

    public GameObject TedDialogue;
    public GameObject TeddyDialogue;
    public GameObject LifeScreen;
    public GameObject DialogueBoxes;
    public GameObject YesNoButtons;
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
    /// <summary>
    /// Set when the next-arrow has been spawned for the current line, so Update spawns at most one
    /// per line; each click-advance clears it.
    /// </summary>
    bool arrowTrigger;

    public GameObject SceneTransition;
    public GameObject Curtains;
    public GameObject LeaveDisplay;
    public GameObject YesButtonObject;

    private ButtonControl _OptionAButton;
    private ButtonControl _OptionBButton;
    private ButtonControl _OptionCButton;
    private ButtonControl _OptionDButton;

    public LocalizedText UrgeOptionAText;
    public LocalizedText UrgeOptionBText;
    public LocalizedText UrgeOptionCText;
    public LocalizedText UrgeOptionDText;

    public bool OptionA_selected;
    public bool OptionB_selected;
    public bool OptionC_selected;
    public bool OptionD_selected;
    private bool OptionA_chosen;
    private bool OptionB_chosen;
    private bool OptionC_chosen;

    /// <summary>
    /// Set when a branch-menu line is reached while allowBranchBack is true; the next click then
    /// jumps scene9Line to 22 instead of stepping forward by one.
    /// </summary>
    bool pushToMainBranch;
    public bool allowBranchBack;


    bool Line10Trigger = true;
    bool Line11Trigger = true;
    bool Line22Trigger = true;
    bool Line20Trigger = true;


    bool UrgeResponseRequired;
    bool AllowClicking;

    /// <summary>
    /// currentLine is what Update and Clear compare against line numbers, scene9Line is what
    /// AnimateText types, and SkipToNextText makes them equal.
    /// </summary>
    public int currentLine;
    public int scene9Line;
    public int endAtLine;
    int currentlyDisplayingText;

    /// <summary>
    /// Per-line state clock: below 20 a click finishes typing, SkipToEnd sets it to 20, and once
    /// the full line is on screen Update sets 21, which passes both the 20.1 advance threshold and
    /// the 21 drop-off threshold.
    /// </summary>
    float timer;

    /// <summary>
    /// Only Start sets this, so the opening line drops off by itself five seconds after the scene
    /// starts if it is still on screen.
    /// </summary>
    bool isDialogueTiming;
    float dialogueTimer;


    public AudioClip typeClip1;
    public AudioClip typeClip2;
    public AudioClip typeClip3;

    AudioSource typing;
    AudioSource typing2;
    AudioSource typing3;

    public GameObject Typing2;
    public GameObject Typing3;

    /// <summary>
    /// While true, no next-arrow is spawned, clicks do not advance, and stick input selects the
    /// choice buttons.
    /// </summary>
    public bool playerInputRequired;

    public bool TriggerIntelAni;

    public bool TeddyTalking;
    public bool AllowTalkingAnimation;
    public bool TheoTalking;

    public bool TeddyBird;
    string _LineID = "Dialogue_SceneNine";
    bool OnButtonPushed;

    public bool allowControlButtonClick;

    bool exit;
    bool navButtonTrigger;

    /// <summary>
    /// Static, so shared with any other script that reads them; when AllowDialogueDropOff is true,
    /// the next click clears the box instead of advancing.
    /// </summary>
    public static bool AllowDialogueDropOff;
    public static bool DialogueOnScreen;

    /// <summary>
    /// Counts the one second between YesClicked and the atrium load.
    /// </summary>
    bool ExitIsTiming;
    float exitTimer;

    bool isSceneTiming;
    float sceneTimer;

    public static bool LeaveRoom;
    Animator DialogueBoxAni;
    Animator CurtainsAni;
    Animator LeaveDisplayAni;
    Animator SceneFadeAni;
    Animator DecisionBGAni;

    bool PowerUpTrigger;
    bool PowerUpTrigger2;
    bool Line19Trigger;
    bool Line6Trigger;

    /// <summary>
    /// Ensures the three-option menu is reset only the first time, so options picked earlier stay
    /// hidden when the menu reopens.
    /// </summary>
    bool Choice3OptionTrigger;

    /// <summary>
    /// Lets Clear act once per shown line; ProgressDialogue and ExitRoom unlock it.
    /// </summary>
    bool lockClear;

    bool WaitingForAnswer;

    public Button exitButton;

    public bool playMovie_JackContinues1;
    public bool playMovie_JackGoodbye;

    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    public LocationManager LOCATION_MANAGER;
    DialogueManager_DreamTheatre DREAM_DIAG;

    /// <summary>
    /// Keeps the atrium scene load to a single call while Update keeps running during the fade.
    /// </summary>
    bool _Once = true;


    // Use this for initialization
    public void Start()
    {
        // Start runs after Awake; if Awake deactivated the object because scene 9 was already
        // played, this does not run while the object stays inactive.
        DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();
        CurtainsAni = Curtains.GetComponent<Animator>();
        LeaveDisplayAni = LeaveDisplay.GetComponent<Animator>();
        SceneFadeAni = SceneTransition.GetComponent<Animator>();
        DecisionBGAni = URGES_BG.GetComponent<Animator>();

        AllowClicking = true;

        // Both managers are found by exact object name, so the scene must contain objects with
        // those names.
        GameObject characterDialogue = GameObject.Find("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = characterDialogue.GetComponent<CharacterDialogueManager>();

        GameObject g2 = GameObject.Find("LocationManager");
        LOCATION_MANAGER = g2.GetComponent<LocationManager>();

        // Dialogue begins at index 5 rather than 0, and both indices start equal.
        currentLine = 5;
        scene9Line = 5;

        TeddyDialogue.SetActive(false);
        TedDialogue.SetActive(true);

        DialogueOnScreen = true;

        isDialogueTiming = true;
        StartCoroutine(AnimateText());

    }

    private void Awake()
    {
        // Allocated in Awake, before Start, because Update, AnimateText and RefreshLanguage all
        // index into it.
        textLinesLoc = new string[40];

        // Removed again in OnDestroy so a destroyed manager is not called on a language change.
        LocalizationSystem.OnLanguageChanged += this.RefreshLanguage;
        eventSystem = WI_HUD.Instance.EventSystem;

        AllowDialogueDropOff = false;

        _OptionAButton = OptionA_Button.GetComponent<ButtonControl>();
        _OptionBButton = OptionB_Button.GetComponent<ButtonControl>();
        _OptionCButton = OptionC_Button.GetComponent<ButtonControl>();
        _OptionDButton = OptionD_Button.GetComponent<ButtonControl>();

        // On the first play of scene 9 the other theatre manager is disabled so only this one
        // drives the dialogue; otherwise this object is turned off, and the rest of Awake still
        // completes.
        if (StatManager.SceneNumber == 9 && StatManager.Scene9Played == false)
        {
            DreamTheatreDialogueManager.GetComponent<DialogueManager_DreamTheatre>().enabled = false;
        }
        else
        {
            gameObject.SetActive(false);
        }

        typing = GetComponent<AudioSource>();
        typing.volume = 0.05f;

        typing2 = Typing2.GetComponent<AudioSource>();
        typing3 = Typing3.GetComponent<AudioSource>();

        timer = 1f;

        exitButton.interactable = false;

        // Each key is the prefix plus the index, for example index 12 gives
        // "Dialogue_SceneNine12".
        for (int i = 0; i < 34; i++)
        {
            textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
     }

    }

    void OnDestroy()
    {
        LocalizationSystem.OnLanguageChanged -= this.RefreshLanguage;
    }

    // Update is called once per frame
    void Update()
    {

        timer += Time.deltaTime;

        // Guards every textLinesLoc[currentLine] access below against running past the array.
        if (currentLine >= textLinesLoc.Length)
        {
            return;
        }

        if (ExitIsTiming)
        {
            exitTimer += Time.deltaTime;
            // Music volume drops by half a unit per second, so from full volume it is at about one
            // half when the scene load starts after one second.
            GameObject.Find("Music").GetComponent<AudioSource>().volume -= .5f * Time.deltaTime;
            if (exitTimer >= 1f && _Once)
            {
                ExitIsTiming = false;
                LOCATION_MANAGER.AllLocationOff();
                LOCATION_MANAGER.InAtriumFromDreamTheatre = true;
                LeaveRoom = false;
                _Once = false;
                HS_SceneManager.Instance.LoadScene("6_Atrium");
            }
        }

        if (isDialogueTiming)
        {
            dialogueTimer += Time.deltaTime;

            if (dialogueTimer >= 5f)
            {
                if (DialogueOnScreen)
                {
                    // Clear only if the player has not already dropped the box.
                    Clear();
                }

                dialogueTimer = 0f;
                isDialogueTiming = false;
            }
        }

        if (isSceneTiming)
        {
            sceneTimer += Time.deltaTime;

            if (sceneTimer >= 2f)
            {
                // The other manager is enabled before its entrance method is called, and this flag
                // is cleared so the handoff happens once.
                DreamTheatreDialogueManager.GetComponent<DialogueManager_DreamTheatre>().enabled = true;

                DREAM_DIAG = DreamTheatreDialogueManager.GetComponent<DialogueManager_DreamTheatre>();
                DREAM_DIAG.TedFirstEntranceAlt();
                isSceneTiming = false;
            }
        }


        // True once typing has finished or SkipToEnd has written the full line.
        if (DialogueLoc.text == textLinesLoc[currentLine] || DialogueChar2Loc.text == textLinesLoc[currentLine])
        {


                if (playerInputRequired == false && arrowTrigger == false)
                {

                    GameObject arrow = Instantiate(NextArrow1) as GameObject;

                    arrow.transform.parent = NextTransform.transform;
                    arrow.transform.localPosition = NextTransform.position;

                    arrowTrigger = true;
                    AllowTalkingAnimation = false;

                    // Jumps the clock to 21 so the next click passes the 20.1 advance check.
                    timer = 21f;
                }


            // These four lines end a segment: setting AllowDialogueDropOff here blocks the advance
            // branch below, so the next click clears the box instead.
            if (currentLine == 6 || currentLine == 25 || currentLine == 31 || currentLine == 32)
            {
                if (AllowDialogueDropOff == false)
                {
                    AllowDialogueDropOff = true;
                    DialogueOnScreen = true;
                    timer = 21f;

                    if (currentLine == 32)
                    {
                        CharacterDialogueManager.GameStage += 1;
                        StatManager.Scene9Played = true;
                        StatManager.SceneNumber = 10;

                    }
                }
            }


            if (currentLine == 33 && navButtonTrigger == false)
            {

                playerInputRequired = true;
                YesNoButtons.SetActive(true);
                navButtonTrigger = true;
                eventSystem.SetSelectedGameObject(YesButtonObject);
          
            }

            
        }



        if (WI_HUD.Instance.MenuActive == false)
        {
            


            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
            {
                // A click during typing only finishes the line; SkipToEnd sets timer to 20.
                if (timer < 20f)
                {
                    if (AllowDialogueDropOff == false)
                    {
                        SkipToEnd();

                    }

                }
            }

            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
            {
                // After a skip the timer is 20, below 20.1, so the same click cannot also advance;
                // the next frame sees the full line, spawns the arrow, sets 21, and only a later
                // click advances.
                if (timer >= 20.1f)
                {
                    if (playerInputRequired == false && AllowClicking == true)
                    {
                        if (AllowDialogueDropOff == false)
                        {
                            // currentLine is not changed here; SkipToNextText copies the jumped
                            // scene9Line into it.
                            if (pushToMainBranch == true)
                            {
                                scene9Line = 22;
                                pushToMainBranch = false;
                            }

                            else
                            {
                                currentLine += 1;
                                scene9Line += 1;
                            }


                            timer = 0f;

                            SkipToNextText();

                            (GameObject.Find("Next")).GetComponent<AudioSource>().Play();
                            arrowTrigger = false;
                        }

                    }

                }

                // Inside the same input check: clears only when the timer is at least 21, meaning
                // the full line has been shown.
                if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Space) || HS_InputSystem.Submit.WasPressed)
                {
                    if (AllowDialogueDropOff == true)
                    {
                        if (DialogueOnScreen == true)
                        {
                            if (timer >= 21f)
                            {
                                Clear();

                                (GameObject.Find("Next")).GetComponent<AudioSource>().Play();
                            }
                        }
                    }
                }
            }


            // Stick left, right, up and down select options A, B, C and D while a choice is
            // pending.
            if (HS_InputSystem.MoveX.Value < -0.5 && playerInputRequired == true)
            {
                _OptionAButton.Select();
            }
            if (HS_InputSystem.MoveX.Value > 0.5 && playerInputRequired == true)
            {
                _OptionBButton.Select();
            }
            if (HS_InputSystem.MoveY.Value > 0.5 && playerInputRequired == true)
            {
           
                _OptionCButton.Select();
            }
            if (HS_InputSystem.MoveY.Value < -0.5 && playerInputRequired == true)
            {
            
                _OptionDButton.Select();
            }

            // Cancel leaves the room only when the box is down, no answer is pending, and Clear
            // has enabled the exit button.
            if (HS_InputSystem.Cancel.WasPressed && DialogueOnScreen == false && WaitingForAnswer == false)
            {
                if (exitButton.interactable == true)
                {
                    ExitRoom();
                }
            }
        }
            
        
     

    

        if (currentLine == 7)
        {
            if (Line11Trigger == true)
            {
                URGES.SetActive(true);
                URGES_BG.SetActive(true);
                DecisionOverlay.SetActive(true);
                playerInputRequired = true;

                OptionA_Button.SetActive(false);
                OptionB_Button.SetActive(false);
                OptionC_Button.SetActive(true);
                OptionD_Button.SetActive(false);

                UrgeOptionCText.LocalizationId = "Scene9_Dialogue_Option1";


                Line11Trigger = false;
            }
        }

        if (currentLine == 8 || currentLine == 11 || currentLine == 14 || currentLine == 19)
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
                        OptionD_Button.SetActive(false);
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

                    UrgeOptionAText.LocalizationId = "Scene9_Dialogue_Option2";
                    UrgeOptionBText.LocalizationId = "Scene9_Dialogue_Option3";
                    UrgeOptionCText.LocalizationId = "Scene9_Dialogue_Option4";

                    Line22Trigger = false;
                }
                else
                {
                    pushToMainBranch = true;
                }
            }
        }

        if (currentLine == 23)
        {
            if (Line20Trigger == true)
            {

                eventSystem.SetSelectedGameObject(null);
                URGES.SetActive(true);
                URGES_BG.SetActive(true);
                DecisionOverlay.SetActive(true);
                playerInputRequired = true;

                UrgeOptionCText.LocalizationId = "Scene9_Dialogue_Option5";

                OptionA_Button.SetActive(false);
                OptionB_Button.SetActive(false);
                OptionC_Button.SetActive(true);
                OptionD_Button.SetActive(false);

                Line20Trigger = false;
            }

        }

        if (currentLine == 27)
        {
            if (Line10Trigger == true)
            {

                 eventSystem.SetSelectedGameObject(null);
                URGES.SetActive(true);
                URGES_BG.SetActive(true);
                DecisionOverlay.SetActive(true);
                playerInputRequired = true;

                UrgeOptionAText.LocalizationId = "Scene9_Dialogue_Option6";
                UrgeOptionBText.LocalizationId = "Scene9_Dialogue_Option7";

                OptionA_Button.SetActive(true);
                OptionB_Button.SetActive(true);
                OptionC_Button.SetActive(false);
                OptionD_Button.SetActive(false);

                Line10Trigger = false;
            }

        }

        if (currentLine == 32)
        {
            CurtainsAni.SetTrigger("Close");
        }








    }




    public void SkipToEnd()
    {
        // Stops the typing coroutine first so its next step cannot overwrite the full text.
        StopAllCoroutines();

        AllowTalkingAnimation = false;

        DialogueLoc.text = textLinesLoc[currentLine];
        DialogueChar2Loc.text = textLinesLoc[currentLine];
        DialogueOnScreen = true;

        // Sets the clock to 20, which is finished but below the 20.1 advance threshold.
        startTimer();
    }


    public void SkipToNextText()
    {
        currentlyDisplayingText = 0;
        // currentLine follows scene9Line here, so any value assigned to currentLine just before
        // this call is replaced.
        currentLine = scene9Line;

        // Ends any typing still running before the new line starts.
        StopAllCoroutines();

        if (currentlyDisplayingText > textLinesLoc.Length)
        {
            currentlyDisplayingText = 0;
        }

        StartCoroutine(AnimateText());

    }


    public void RefreshLanguage(string languageId)
    {
        for (int i = 0; i < 34; i++)
        {
            textLinesLoc[i] = LocalizationSystem.Instance.GetText(_LineID + i);
        }
        // Shows the current line in full in the new language instead of retyping it.
        SkipToEnd();
    }


    /// <summary>
    /// Shared by every choice handler: it plays the choice sound, hides the menu, fades its
    /// background and drops the box; Clear does nothing if the box was already cleared for this
    /// line.
    /// </summary>
    public void RemoveChoices()
    {
        (GameObject.Find("Choice Made")).GetComponent<AudioSource>().Play();
        URGES.SetActive(false);
        DecisionBGAni.SetTrigger("FadeOut");

        Clear();
    }

    public void UrgeOptionA()
    {
        RemoveChoices();
        // Read by Update to hide this option the next time the branch menu opens.
        OptionA_selected = true;

    }

    /// <summary>
    /// Releases the input lock and retypes scene9Line from the start; the reset of currentLine is
    /// replaced by SkipToNextText.
    /// </summary>
    public void OptionA_TextAdvance()
    {
        playerInputRequired = false;
        currentLine = 0;
        timer = 0f;

        SkipToNextText();

    }


    /// <summary>
    /// Highlights A and resets B; the colours of C and D are left unchanged.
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
        currentLine = 0;
        timer = 0f;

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
    /// i runs up to Length inclusive so the last step shows the whole line; a two-character line
    /// shows 0, 1 and then 2 characters. Each step plays one of three clips chosen at random, since
    /// Random.Range with ints excludes the upper bound, then waits the text speed from the saved
    /// options.
    /// </summary>
    IEnumerator AnimateText()
    {

        for (int i = 0; i < textLinesLoc[scene9Line].Length + 1; i++)
        {
            DialogueLoc.text = textLinesLoc[scene9Line].Substring(0, i);

            DialogueChar2Loc.text = textLinesLoc[scene9Line].Substring(0, i);

            int num = Random.Range(0, 3);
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
            yield return new WaitForSeconds(SaveLoad.saveload.Options.textSpeed);
            // Set after each wait; SkipToEnd and the arrow spawn turn it off again.
            AllowTalkingAnimation = true;

        }
    }


    public void startTimer()
    {
        // 20 marks the line as finished while keeping the clock under the 20.1 advance threshold.
        timer = 20f;
    }

    public void ProgressDialogue()
    {

        DialogueBoxAni.SetTrigger("DropIn");
        AllowDialogueDropOff = false;
        DialogueOnScreen = true;
        AllowClicking = true;
        playerInputRequired = false;
        // scene9Line steps first, and SkipToNextText then copies it into currentLine, so the check
        // below sees the new line.
        scene9Line += 1;
        timer = 0f;

        SkipToNextText();
        // Unlocked after the new line starts so that line can be cleared once.
        lockClear = false;

        if(currentLine == 10 || currentLine ==  14|| currentLine == 17)
        {
            Line22Trigger = true;
        }

    }

    public void ExitRoom()
    {
        // The animator is fetched again here rather than relying on the one cached in Start.
        DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();
        DialogueBoxAni.SetTrigger("DropIn");
        AllowDialogueDropOff = false;
        DialogueOnScreen = true;
        AllowClicking = true;
        playerInputRequired = false;
        scene9Line = 33;
        timer = 0f;

        SkipToNextText();
        lockClear = false;
        exit = true;
        navButtonTrigger = false;

    }

    public void YesClicked()
    {
        // Does nothing unless ExitRoom has run first.
        if (exit == true)
        {
            ExitIsTiming = true;
            SceneFadeAni.SetTrigger("FadeOut");
            exitTimer = 0f;
            LeaveRoom = true;
            Clear();

        }
    }



    public void Clear()
    {
        // Guards against a second drop-off for the same line from the timer, a click or a choice.
        if (lockClear == false)
        {
            DialogueBoxAni.SetTrigger("DropOff");
            DialogueOnScreen = false;
            lockClear = true;

            if (currentLine == 25)
            {
                playMovie_JackContinues1 = true;
                AllowClicking = false;
            }

            if (currentLine == 31)
            {
                playMovie_JackGoodbye = true;
                AllowClicking = false;
            }

            if (currentLine == 32)
            {
                if (CharacterDialogueManager.FindTeddy == false)
                {
                    CharacterDialogueManager.FindTeddy = true;

                    // Without the repair done, the two-second handoff to the DreamTheatre manager
                    // starts; otherwise the leave display pops in and Cancel or the exit button
                    // can end the scene.
                    if (JobManager.RepairDreamTheatreComplete == false)
                    {
                        isSceneTiming = true;
                    }
                    else
                    {
                        LeaveDisplayAni.SetTrigger("PopIn");
                        exitButton.interactable = true;
                        WaitingForAnswer = false;
                    }

                    // The achievement is unlocked once and recorded in StatManager so it is not
                    // requested again.
                    if (StatManager.Achievement_H04 == false)
                    {
                        Debug.Log("Unlock Achivement 4!");
                        HS_AchievementManager.Instance.UnlockAchievement(15);
                        StatManager.Achievement_H04 = true;
                    }



                }
            }
        }


    }







}
