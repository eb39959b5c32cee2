/*
 * Runs a two-speaker overworld conversation whose lines come from a text asset split on newlines.
 * Staff1_Convo1 or Staff1_Convo2 opens the dialogue UI at a starting line and calls
 * SkipToNextText, whose coroutine types the line into both text fields. Update then advances on
 * click, picks which speaker panel is visible by line index, and closes the conversation at fixed
 * lines through Clear, raising the shared staff1_Convo_progress counter. One float timer tracks
 * typing state: below 20 a click completes the line, at 20.1 or above it advances.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class OverworldDialogueManager : MonoBehaviour
{
    public Text Dialogue;
    public Text DialogueChar2;
    public Text Character2_Name;
    public GameObject DialogueCharacters;
    public GameObject DialogueBoxes;
    public GameObject Ted_dialogue;
    public GameObject Ted_overworld;
    public GameObject Char2;
    public GameObject JobWindow;
    public TextAsset textFile;
    /// <summary>
    /// Filled from textFile in Awake; both OverworldDiagLine and currentLine index into it, so they
    /// must stay below its length.
    /// </summary>
    public string[] textLines;
    public GameObject BlackOverlay;
    public GameObject TedDialogue;
    public GameObject Char2Dialogue;
    public GameObject NextArrow;
    public GameObject SceneTransition;
    public StaffManager STAFF_MANAGER;
    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    /// <summary>
    /// Converse gates clicks, speaker switching and the finished-line check; it is true only
    /// between a Convo call and the next Clear or ExternalClear.
    /// </summary>
    private bool Converse = true;
    private bool _Once = true;
    private bool NewBranch;
    public int currentLine;
    private int OverworldDiagLine;
    public int endAtLine;
    /// <summary>
    /// Acts as a state marker as well as a clock: Update pins it to 21 once a line is fully shown,
    /// SkipToEnd sets 20, and each advance resets it to 0.
    /// </summary>
    private float timer;
    public AudioClip[] sounds;
    private AudioSource typing;

    /// <summary>
    /// While true, the finished-line check and click advancing are both suppressed, so the
    /// conversation holds on the current line.
    /// </summary>
    public bool playerInputRequired;
    public bool WaitingForJob;
    public bool TriggerIntelAni;
    public bool TheoInactive;
    public bool TeddyTalking;
    public bool AllowTalkingAnimation;
    public bool TheoTalking;
    private bool ClearTimer;
    private bool AllowDialogueDropOff;
    private bool allowClicking;
    private bool ExitIsTiming;
    private float exitTimer;
    private bool FadeOutTrigger;
    private bool isDisableTiming;
    private float disableTimer;
    private Animator SceneFadeAni;
    private Animator DialogueBoxAni;
    private Animator DialogueCharactersAni;
    private bool ConvoEndTrigger1;
    public bool ConvoEndTrigger3;
    public bool ConvoEndTrigger4;
    private int currentlyDisplayingText;

    // Start is called before the first frame update
    public void Start()
    {
        Converse = false;
       
        GameObject staffManage = GameObject.Find("StaffManager");
        STAFF_MANAGER = staffManage.GetComponent<StaffManager>();
        GameObject Dialmanager = GameObject.Find("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = Dialmanager.GetComponent<CharacterDialogueManager>();
        SceneFadeAni = SceneTransition.GetComponent<Animator>();
        DialogueBoxAni = DialogueBoxes.GetComponent<Animator>();
        DialogueCharactersAni = DialogueCharacters.GetComponent<Animator>();
        // A null staff name shows as empty text.
        Character2_Name.text = STAFF_MANAGER.Staff1_Name ?? string.Empty;
        allowClicking = true;
        // Forcing ClearTimer true lets this Clear run its full reset; with Converse already false
        // it skips re-enabling the Staff1 interaction.
        ClearTimer = true;
        Clear();
    }

    void Awake()
    {
        typing = GetComponent<AudioSource>();
        typing.volume = 0.05f;
        // Random.Range with int bounds excludes the maximum, so the index is 0, 1 or 2 and sounds
        // needs at least three clips.
        var randIndex = Random.Range(0, 3);
        typing.clip = sounds[randIndex];

        timer = 1;
        exitTimer = 0;
        NextArrow.SetActive(false);
        // When textFile is null, textLines keeps whatever array was assigned in the Inspector.
        if (textFile != null)
        {
            textLines = (textFile.text.Split('\n'));
        }
    }

    void Update()
    {
        timer += Time.deltaTime;

        // AnimateText's last step writes the whole line, so this equality marks the line as fully
        // shown; pinning timer to 21 each frame then lets the next click pass the 20.1 threshold.
        if (Dialogue.text == textLines[currentLine] || DialogueChar2.text == textLines[currentLine])
        {
            if (playerInputRequired == false && Converse)
            {
                NextArrow.SetActive(true);
                AllowTalkingAnimation = false;
                timer = 21;
            }
        }
        if (ExitIsTiming)
        { 
            exitTimer += Time.deltaTime;
            // Lowers the Music source by 0.5 volume per second, so about 0.5 is removed by the
            // time the one-second wait ends.
            GameObject.Find("Music").GetComponent<AudioSource>().volume -= 0.5f * Time.deltaTime;
            // _Once keeps the scene load to a single call even though Update keeps running until
            // the scene changes.
            if (exitTimer >= 1 && _Once)
            { 
                ExitIsTiming = false;
                _Once = false;
                DrabeLia.Core.MonoSingleton<HS_SceneManager>.Instance.LoadScene("5_ControlRoomHub");
            }
        }
        if (isDisableTiming)
        {
            disableTimer += Time.deltaTime;
            // Waits two seconds after a close so the drop-off and slide-out animations can play
            // before the character art is deactivated.
            if (disableTimer >= 2)
            {
                isDisableTiming = false;
                disableTimer = 0;
                DialogueCharacters.SetActive(false);
            }
        }
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0))
        {
            // A click while a line is still typing shows it whole; SkipToEnd leaves timer at 20,
            // below the 20.1 the next check needs, so the same click cannot also advance.
            if (timer < 20 && Converse) SkipToEnd();
        }
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0))
        {
            if (timer >= 20.1f && playerInputRequired == false && Converse && allowClicking)
            {
                // OverworldDiagLine is the next line to type; SkipToNextText copies it into
                // currentLine.
                OverworldDiagLine++;
                timer = 0;
                currentlyDisplayingText++;
                SkipToNextText();
                GameObject.Find("Next").GetComponent<AudioSource>().Play();
            }
        }
        if ((currentLine == 1 || currentLine == 6 || currentLine == 9) && Converse) // TED
        {
            Char2Dialogue.SetActive(false);
            TedDialogue.SetActive(true);
            TeddyTalking = false;
            TheoTalking = true;
        }
        else if(Converse)
        {
            TeddyTalking = true;
            TheoTalking = false;
            TheoInactive = true;
            Char2Dialogue.SetActive(true);
            TedDialogue.SetActive(false);
        }
        if (currentLine == 3 && ConvoEndTrigger1 == false) // Prompts convo 1 end
        {
            allowClicking = false;
            ClearTimer = true;
            Clear();
            CHAR_DIAG_MANAGER.staff1_Convo_progress += 1;
            ConvoEndTrigger1 = true;
        }
        if (currentLine == 11 && ConvoEndTrigger3 == false) // Prompts convo 2-1 end
        {
            allowClicking = false;
            ClearTimer = true;
            Clear();
            TedDialogue.SetActive(false);
            CHAR_DIAG_MANAGER.staff1_Convo_progress += 1;
            NextArrow.SetActive(false);
            ConvoEndTrigger3 = true;
        }
        // Besides closing and raising progress, this ending clears the manager's TaskCompleteConvo
        // flag.
        if (currentLine == 18 && ConvoEndTrigger4 == false) // Prompts convo 2-2 end
        {
            allowClicking = false;
            ClearTimer = true;
            Clear();
            TedDialogue.SetActive(false);
            CHAR_DIAG_MANAGER.staff1_Convo_progress += 1;
            CHAR_DIAG_MANAGER.TaskCompleteConvo = false;
            NextArrow.SetActive(false);
            ConvoEndTrigger4 = true;
        }
        if (currentLine == 21) // Prompts convo end
        {
            allowClicking = false;
            ClearTimer = true;
            Clear();
            TedDialogue.SetActive(false);
            NextArrow.SetActive(false);
        }
        if (currentLine == 2 && NewBranch && FadeOutTrigger == false)
        {
            SceneFadeAni.SetTrigger("FadeOut");
            ExitIsTiming = true;
            exitTimer = 0;
            Char2Dialogue.SetActive(false);
            TedDialogue.SetActive(false);
            NextArrow.SetActive(false);
            FadeOutTrigger = true;
        }
    }

    /// <summary>
    /// Stopping the typing coroutine before writing the full text keeps a later typing step from
    /// overwriting the completed line.
    /// </summary>
    public void SkipToEnd()
    {
        StopAllCoroutines();
        AllowTalkingAnimation = false;
        Dialogue.text = textLines[currentLine];
        DialogueChar2.text = textLines[currentLine];
        NextArrow.SetActive(true);
        startTimer();
    }

    /// <summary>
    /// Stopping coroutines first keeps two typing loops from writing into the same text fields.
    /// </summary>
    public void SkipToNextText()
    {
        currentLine = OverworldDiagLine;
        StopAllCoroutines();

        // currentlyDisplayingText counts advances and wraps to 0 once it passes the number of
        // lines.
        if (currentlyDisplayingText > textLines.Length)
            currentlyDisplayingText = 0;

        StartCoroutine(AnimateText());
    }

    IEnumerator AnimateText()
    {
        int i;
        // Runs Length + 1 steps so the last Substring is the whole line; for "Hi" it writes "",
        // "H", "Hi" at 0.05-second spacing, playing the typing clip each step.
        for (i = 0; i < (textLines[(OverworldDiagLine)].Length + 1); i++)
        {
            Dialogue.text = textLines[(OverworldDiagLine)].Substring(0, i);
            DialogueChar2.text = textLines[(OverworldDiagLine)].Substring(0, i);
            typing.Play();
            yield return new WaitForSeconds(0.05f);
            AllowTalkingAnimation = true;
        }
    }

    public void Staff1_Convo1()
    {
        allowClicking = true;
        DialogueCharacters.SetActive(true);
        DialogueBoxAni.SetTrigger("DropIn");
        Converse = true;
        Ted_dialogue.SetActive(true);
        Char2.SetActive(true);
        TedDialogue.SetActive(true);
        OverworldDiagLine = 0;
        timer = 0;
        SkipToNextText();
        Ted_overworld.GetComponent<TedWalking>().enabled = false;
     
        GameObject.Find("Staff1").GetComponent<InteractStaff>().enabled = false;
    }

    public void Staff1_Convo2()
    {
        allowClicking = true;
        DialogueCharacters.SetActive(true);
        DialogueBoxAni.SetTrigger("DropIn");
        Converse = true;
        Debug.Log("CONVO 2 STARTED");
        Ted_dialogue.SetActive(true);
        Char2.SetActive(true);
        Char2Dialogue.SetActive(true);
        TedDialogue.SetActive(true);
        OverworldDiagLine = 5;
        timer = 0;
        SkipToNextText();
    }

    /// <summary>
    /// Runs only while ClearTimer is true and then resets it, so each close needs ClearTimer set
    /// first, as every caller in Update does.
    /// </summary>
    public void Clear()
    {
        if (ClearTimer == true) 
        {
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "AtriumTop" && Converse) GameObject.Find("Staff1").GetComponent<InteractStaff>().enabled = true;
            DialogueBoxAni.SetTrigger("DropOff");
            DialogueCharactersAni.SetTrigger("SlideOut");
            isDisableTiming = true;
            Converse = false;
            StopAllCoroutines();
            AllowDialogueDropOff = false;
            ClearTimer = false;
            Ted_overworld.GetComponent<TedWalking>().enabled = true;
            BlackOverlay.SetActive(false);
            // DialogueOnScreen is static on CharacterDialogueManager, so this reset is visible to
            // every script that reads it.
            CharacterDialogueManager.DialogueOnScreen = false;
        }
    }

    /// <summary>
    /// Same teardown as Clear without the ClearTimer gate or the scene check: it always runs and
    /// always re-enables the Staff1 interaction.
    /// </summary>
    public void ExternalClear()
    {
        DialogueBoxAni.SetTrigger("DropOff");
        DialogueCharactersAni.SetTrigger("SlideOut");
        isDisableTiming = true;
        Converse = false;
        StopAllCoroutines();
        AllowDialogueDropOff = false;
        ClearTimer = false;
        Ted_overworld.GetComponent<TedWalking>().enabled = true;
        GameObject.Find("Staff1").GetComponent<InteractStaff>().enabled = true;
        BlackOverlay.SetActive(false);
        CharacterDialogueManager.DialogueOnScreen = false;
    }

        /// <summary>
        /// 20 marks the line as finished while staying below the 20.1 click threshold.
        /// </summary>
        public void startTimer()
    {
        timer = 20;
    }
}
