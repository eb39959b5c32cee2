/*
 * Runs the R&D research board: five research buttons, each gated by earlier purchases, that spend
 * StatManager.GM to unlock the next option and, for four of them, add a task to JobManager.Tasks.
 * A button calls one of the ChooseResearch methods, which records researchNumber and then does one
 * of two things: it opens the Yes/No options under Ted's dialogue, or it shows the can't-afford
 * text. YesClicked then checks GM again, pays, updates the buttons and always closes the
 * interaction. Update drives the can't-afford path: a short timer arms Submit to dismiss the
 * message, and ClearResearchButtons starts a second timer that reselects the button matching
 * researchNumber. Purchase state lives in static flags, so Start rebuilds the dimmed buttons and
 * swapped sprites whenever the scene loads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DrabeLia.UI;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Resources2DDL;

public class MemoDisplayManager : MonoBehaviour
{
    /// <summary>
    /// EVENT SYSTEM REF. 
    /// </summary>
    public EventSystem eventSystem;

    public static int RandDStaff;


    /// <summary>
    /// TEXT REFS .
    /// </summary>
    public Text currentResearchLevel;

    /// <summary>
    /// REFERENCE TO R&D MAIN SCREEN UI. 
    /// </summary>
    public GameObject MemoBoardCanvas;

    /// <summary>
    /// REFERENCE TO R&D RESEARCH CANVAS.
    /// </summary>
    public GameObject ChooseResearchOptions;

    public GameObject CurrentResearchProject;


    // BUTTON AND OBJ REFS
    public Button MeditationButton;
    public Button ComicButton;
    public Button ExpandTheStore2;
    public Button Generate;
    public Button PurchaseCP;


    // CICK OBJ AND TXT REFS

    public GameObject MeditationButtonObj;
    public Text MeditationCostText;
    public GameObject ComicButtonObject;
    public Text ComicCostText;
    public GameObject ExpandStore2Object;
    public Text ExpandCostText;
    public GameObject GenerateButton;
    public Text GenerateCostText;
    public GameObject PurchaseCPButton;
    public Text PurchaseCPCostText;

    /// <summary>
    /// Not assigned in this class; Update only reads it to let Cancel back out of the R&amp;D
    /// interaction.
    /// </summary>
    public static bool ResearchScreenActive;

    /// <summary>
    /// Static, so these flags keep their values across scene loads and Start reads them to restore
    /// the board. They form the unlock chain 1 (Meditation) → 3 (Generate) → 5 (Expand) → 2 (Comic)
    /// → 4 (Convert NC to CP). Each ChooseResearch method needs its own flag false and the previous
    /// step's flag true.
    /// </summary>
    public static bool MeditationPurchased;
    public static bool ExpandStore2_started;
    public static bool GenerateNC_started;
    public static bool ConvertNCtoCP_started;
    public static bool Comic_started;

    /// <summary>
    /// TED DIALOGUE CANVAS
    /// </summary>
    [Space(10)]
    [Header("Text Stuff")]
    public LocalizedText TedResearchText;
    public GameObject TedResearchTextOptions;

    public GameObject YesButtonObj;


    /// <summary>
    /// Which research (1 to 5) was last chosen. YesClicked uses it to pick the purchase branch, and
    /// Update uses it to reselect the matching button. It is 0 until a ChooseResearch call sets it,
    /// and 0 reselects nothing.
    /// </summary>
    private int researchNumber;
    private bool projectInDevelopment;
    /// <summary>
    /// When true, the next Submit press dismisses the can't-afford message.
    /// </summary>
    private bool cantAfford;

    /// <summary>
    /// isWaitTiming runs a 0.2 second timer in Update. preventTrigger decides what happens when the
    /// timer ends: false arms cantAfford, true reselects the research button.
    /// </summary>
    private bool preventTrigger;
    private bool isWaitTiming;
    private float waitTimer;

    // CHARACTER DIALOGUE MANAGER
    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    public SPDisplay SP_DISPLAY;

    //TED RND STAFF
    public RandD_InteractManager RAND_INTERACT; 

    public List<Sprite> ResearchSprites = new List<Sprite>();

    /// <summary>
    /// Cached in Awake for use in Start, Update and YesClicked. Each referenced button object must
    /// carry a ButtonControl, or the later calls on these fields fail.
    /// </summary>
    private ButtonControl _MeditateButton;
    private ButtonControl _ComicButton;
    private ButtonControl _ExpandButton;
    private ButtonControl _GenerateButton;
    private ButtonControl _CPButton;
    private ButtonControl _YesButton;

    private void Awake()
    {
        _MeditateButton = MeditationButtonObj.GetComponent<ButtonControl>();
        _ComicButton = ComicButtonObject.GetComponent<ButtonControl>();
        _ExpandButton = ExpandStore2Object.GetComponent<ButtonControl>();
        _GenerateButton = GenerateButton.GetComponent<ButtonControl>();
        _CPButton = PurchaseCPButton.GetComponent<ButtonControl>();
        _YesButton = YesButtonObj.GetComponent<ButtonControl>();
    }

    private void Start()
    {
        // GameObject.Find returns null when no active object has that name, and the GetComponent
        // call on the next line then throws. So these three scene names must exist when Start
        // runs.
        GameObject charDiagMang = GameObject.Find("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = charDiagMang.GetComponent<CharacterDialogueManager>();

        GameObject statsMan = GameObject.Find("SCORE DISPLAY");
        SP_DISPLAY = statsMan.GetComponent<SPDisplay>();

        GameObject tedRand = GameObject.Find("Ted_Spine");
        RAND_INTERACT = tedRand.GetComponent<RandD_InteractManager>();

        researchNumber = 0;

        //SET UI ACTIVE WHEN INTRO 1 IS COMPLETE
        if (JobManager.RepairRandDComplete == true)
        {
            // The board only shows once JobManager.RepairRandDComplete is set. Otherwise only
            // MemoBoardCanvas is hidden, and ChooseResearchOptions keeps whatever state the scene
            // gave it.
            MemoBoardCanvas.SetActive(true);
            ChooseResearchOptions.SetActive(true);

            // UNLOCK MEMORY FRAGMENT LV 1
            if (StatManager.MeditationAvailable == true || MeditationPurchased == true)
            {
                // Each restore block mirrors the matching YesClicked branch. It dims the finished
                // research's button to alpha 140 of 255 and blanks its cost text, and gives the
                // next research's button its sprite from ResearchSprites. A set StatManager flag
                // counts as purchased too, so either source gives the same look.
                GenerateButton.GetComponent<Image>().sprite = ResearchSprites[0];

                _MeditateButton.GetComponent<Image>().color = new Color32(255, 255, 255, 140);
                MeditationCostText.text = "";
            }

            // UNLOCK COMIC LV 2
            if (StatManager.GenerateNC == true || GenerateNC_started == true)
            {
                ExpandStore2Object.GetComponent<Image>().sprite = ResearchSprites[1];

                GenerateButton.GetComponent<Image>().color = new Color32(255, 255, 255, 140);
                GenerateCostText.text = "";
            }

            // UNLOCK GENERATE NEW COMIC LV 3
            if (ExpandStore2_started == true || StatManager.NewDecorItems == true)
            {
                ComicButtonObject.GetComponent<Image>().sprite = ResearchSprites[2];

                ExpandStore2Object.GetComponent<Image>().color = new Color32(255, 255, 255, 140);
                ExpandCostText.text = "";
            }

            // UNLOCK READ COMIC LV 4
            if (StatManager.NewComicBookAvailable == true || Comic_started == true)
            {
                PurchaseCPButton.GetComponent<Image>().sprite = ResearchSprites[3];

                ComicButtonObject.GetComponent<Image>().color = new Color32(255, 255, 255, 140);
                ComicCostText.text = "";
            }

            // UNLOCK COLLECT COLLECTION POINTS LV 5
            if (StatManager.PurchaseCP == true || ConvertNCtoCP_started == true)
            {
                // Convert NC to CP is the last step, so it only dims its own button and swaps no
                // sprite.
                PurchaseCPButton.GetComponent<Image>().color = new Color32(255, 255, 255, 140);
                PurchaseCPCostText.text = "";
            }


        }
        else
        {
            MemoBoardCanvas.SetActive(false);

        }

    }

    private void Update()
    {
        // Reachable only after the can't-afford timer has set cantAfford, so Submit presses in the
        // first 0.2 seconds are ignored here. ClearResearchButtons then starts the reselect timer.
        if (HS_InputSystem.Submit.WasPressed && cantAfford == true)
        {
            ClearResearchButtons();

            CharacterDialogueManager.RandD_Assign_Text_onScren = false;

            cantAfford = false;
        }

        //BACK OUT OF RND INTERACTION
        if (HS_InputSystem.Cancel.WasPressed && ResearchScreenActive == true)
        {
            // Backs out whenever ResearchScreenActive is set, whether or not the Yes/No options
            // are open.
            TedResearchTextOptions.SetActive(false);
            CharacterDialogueManager.RandD_Assign_Text_onScren = false;
            RAND_INTERACT.EndRandD_Interaction();

            GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
        }


        // WAIT TIME FOR PRESSING A, BUTTONS FAIL TO SELECT OTHERWISE 

        if (isWaitTiming == true)
        {
            // Time.deltaTime accumulates frame by frame, so each branch fires on the first frame
            // at or past 0.2 s. For example, with 0.03 s frames it fires on the 7th frame (0.21
            // s).
            waitTimer += Time.deltaTime;

            if (waitTimer >= 0.2f && preventTrigger == false)
            {
                cantAfford = true;

                waitTimer = 0f;
                isWaitTiming = false;
            }

            // While the mouse cursor is visible, isWaitTiming stays true and the timer keeps
            // growing. This check repeats each frame until OptionManager.CursorVisible turns
            // false, and only then is the button reselected.
            if (waitTimer >= 0.2f && preventTrigger == true &&!OptionManager.CursorVisible)
            {
                // The mapping is 1 Meditation, 2 Comic, 3 Generate, 4 Purchase CP, 5 Expand. A
                // researchNumber of 0 selects nothing but still ends the timer.
                if (researchNumber == 1)
                {
                    _MeditateButton.Select();
                }

                if (researchNumber == 2)
                {
                    _ComicButton.Select();
                }

                if (researchNumber == 3)
                {
                    _GenerateButton.Select();
                }

                if (researchNumber == 4)
                {
                    _CPButton.Select();
                }

                if (researchNumber == 5)
                {
                    _ExpandButton.Select();
                }

                preventTrigger = false;

                waitTimer = 0f;
                isWaitTiming = false;
            }
        }
    }

    /// <summary>
    /// Offers research 1 only while MeditationPurchased is false. With at least 2000 GM it opens
    /// the Yes/No options and focuses Yes. With less, it shows the can't-afford text, ends Ted's
    /// R&amp;D interaction and starts the dismiss timer. In both cases the dialogue flag is raised
    /// so the text appears. Example: with GM at 1500, the Afford text shows and cantAfford is set
    /// 0.2 s later.
    /// </summary>
    public void ChooseResearch1()
    {
        // RESEARCH # 1 - 100 GM
        if (MeditationPurchased == false)
        {
            // CHECK FOR SP
            if (StatManager.GM >= 2000)
            {
                TedResearchText.LocalizationId = "Ted_Research_Text1";
                TedResearchTextOptions.SetActive(true);

                _YesButton.Select();
            }
            // DIALOGUE
            else
            {
                TedResearchText.LocalizationId = "Ted_Research_Afford";

                // Among the five ChooseResearch methods, only this one also ends the R&D
                // interaction on the can't-afford path.
                RAND_INTERACT.EndRandD_Interaction();
                isWaitTiming = true;
            }

            // TRIGGER DIALOGUE
            CharacterDialogueManager.RandD_Assign_Text_onScren = true; 

            researchNumber = 1;
        }
    }

    /// <summary>
    /// Same pattern for research 2 at 5000 GM, offered once Expand (5) has started and until Comic
    /// starts. If either gate is unmet, the call changes nothing, researchNumber included.
    /// </summary>
    public void ChooseResearch2()
    {
        // RESEARCH # 2 - 4000 GM
        if (Comic_started == false && ExpandStore2_started == true)
        {
            // CHECK FOR SP
            if (StatManager.GM >= 5000)
            {
                TedResearchText.LocalizationId = "Ted_Research_Text2";
                TedResearchTextOptions.SetActive(true);

                _YesButton.Select();
            }
            // DIALOGUE
            else
            {
                TedResearchText.LocalizationId = "Ted_Research_Afford";

                isWaitTiming = true;
            }

            researchNumber = 2;

            // TRIGGER DIALOGUE
            CharacterDialogueManager.RandD_Assign_Text_onScren = true;
        }
    }

    /// <summary>
    /// Research 3 at 3000 GM, offered after Meditation is bought and before Generate has started.
    /// </summary>
    public void ChooseResearch3()
    {
        //RESEARCH # 3 - 3000 GM
        if (GenerateNC_started == false && MeditationPurchased == true)
        {
            // CHECK FOR SP
            if (StatManager.GM >= 3000)
            {
                TedResearchText.LocalizationId = "Ted_Research_Text3";
                TedResearchTextOptions.SetActive(true);

                _YesButton.Select();
            }
            // DIALOGUE
            else
            {
                TedResearchText.LocalizationId = "Ted_Research_Afford";

                isWaitTiming = true;
            }

            researchNumber = 3;

            // TRIGGER DIALOGUE
            CharacterDialogueManager.RandD_Assign_Text_onScren = true;
        }
    }

    /// <summary>
    /// Research 4 at 6000 GM, offered after Comic has started and until Convert NC to CP starts. It
    /// is the last step of the chain.
    /// </summary>
    public void ChooseResearch4()
    {
        // RESEARCH # 4 CONVERT NC - 6000 GM
        if (ConvertNCtoCP_started == false && Comic_started == true)
        {
            // CHECK FOR SP
            if (StatManager.GM >= 6000)
            {
                TedResearchText.LocalizationId = "Ted_Research_Text4";
                TedResearchTextOptions.SetActive(true);

                _YesButton.Select();
            }
            // DIALOGUE
            else
            {
                TedResearchText.LocalizationId = "Ted_Research_Afford";

                isWaitTiming = true;
            }


            researchNumber = 4;

            // TRIGGER DIALOGUE
            CharacterDialogueManager.RandD_Assign_Text_onScren = true;
        }
    }

    /// <summary>
    /// Research 5 at 4000 GM, offered after Generate has started and until Expand starts. Example:
    /// with GM at 4500 the options open, and a Yes in YesClicked leaves 500.
    /// </summary>
    public void ChooseResearch5()
    {
        // RESEARCH # 5 EXPAND THE STORE - 4000 GM
        if (ExpandStore2_started == false && GenerateNC_started == true)
        {
            // CHECK FOR SP
            if (StatManager.GM >= 4000)
            {
                TedResearchText.LocalizationId = "Ted_Research_Text5";
                TedResearchTextOptions.SetActive(true);

                _YesButton.Select();
            }
            // DIALOGUE
            else
            {
                TedResearchText.LocalizationId = "Ted_Research_Afford";

                isWaitTiming = true;
            }

            researchNumber = 5;

            // TRIGGER DIALOGUE
            CharacterDialogueManager.RandD_Assign_Text_onScren = true;
        }
    }


    //CHOOSING THE RESEARCH PROJECT, GAIN TASK 5
    public void YesClicked()
    {
        // RESEARCH 1 - ADD NEW TASK 5 
        if (researchNumber == 1)
        {
            // CHECK GM
            if (StatManager.GM >= 2000)
            {
                // TASK SET UP
                JobManager.TaskData task = new JobManager.TaskData();

                // GM is checked again because it may have changed since the ChooseResearch call.
                // If it now falls short, nothing is bought, but the menu still closes at the end.
                // Research 1, 2, 4 and 5 each add a TaskData with Number 3, Delegate true,
                // ResearchTask false and RepairTime 1. Research 3 adds no task and only sets its
                // flag.
                task.Name = "Research_Task5";
                task.AssignName = "R&D | MEDITATION ACTIVITY";
                task.Number = 3;
                task.Description = "Task_Description_Meditation";
                task.Delegate = true;
                task.ResearchTask = false;
                task.RepairTime = 1;

                JobManager.Tasks.Add(task);

                // REMOVE GM
                StatManager.GM -= 2000;

                GameObject.Find("Purchase").GetComponent<AudioSource>().Play();

                // Buying Meditation reveals the next research, Generate, by giving its button
                // ResearchSprites[0]. Each branch below likewise swaps the sprite of the step it
                // unlocks.
                GenerateButton.GetComponent<Image>().sprite = ResearchSprites[0];

                _MeditateButton.GetComponent<Image>().color = new Color32(255, 255, 255, 140);
                MeditationCostText.text = "";
                // BOOL ASSIGN
                MeditationPurchased = true;
            }
        }

        // RESEARCH 2 - ADD NEW TASK 6  
        if (researchNumber == 2 && Comic_started == false)
        {
            // CHECK GM
            if (StatManager.GM >= 5000)
            {
                // TASK SET UP
                JobManager.TaskData task = new JobManager.TaskData();

                task.Name = "Research_Task6";
                task.AssignName = "R&D | NEW COMIC RESEARCH";
                task.Number = 3;
                task.Description = "Task_Description_NewComic";
                task.Delegate = true;
                task.ResearchTask = false;
                task.RepairTime = 1;

                JobManager.Tasks.Add(task);

                // REMOVE GM
                StatManager.GM -= 5000;

                // BOOL ASSIGN
                Comic_started = true;

                GameObject.Find("Purchase").GetComponent<AudioSource>().Play();

                // Comic unlocks Convert NC to CP, so the Purchase CP button gets
                // ResearchSprites[3].
                PurchaseCPButton.GetComponent<Image>().sprite = ResearchSprites[3];

                _ComicButton.GetComponent<Image>().color = new Color32(255, 255, 255, 140);
                ComicCostText.text = "";
            }
        }


        // RESEARCH 3 - UNLOCK OPTIONS TO GENERATE NC
        if (researchNumber == 3)
        {
            // CHECK GM
            if (StatManager.GM >= 3000)
            {
                
                // BOOL ASSIGN
                GenerateNC_started = true;

                // REMOVE GM
                StatManager.GM -= 3000;

                GameObject.Find("Purchase").GetComponent<AudioSource>().Play();

                // Generate reveals Expand with ResearchSprites[1].
                ExpandStore2Object.GetComponent<Image>().sprite = ResearchSprites[1];

                GenerateButton.GetComponent<Image>().color = new Color32(255, 255, 255, 140);
                GenerateCostText.text = "";
                
            }
        }

        // RESEARCH 4 - ADD NEW TASK 7  
        if (researchNumber == 4)
        {
            // CHECK GM
            if (StatManager.GM >= 6000)
            {
                // TASK SET UP
                JobManager.TaskData task = new JobManager.TaskData();

                task.Name = "Research_Task7";
                task.AssignName = "R&D | CONVERT NC TO CP";
                task.Number = 3;
                task.Description = "Task_Description_ConvertNC";
                task.Delegate = true;
                task.ResearchTask = false;
                task.RepairTime = 1;

                JobManager.Tasks.Add(task);


                // REMOVE GM
                StatManager.GM -= 6000;

                // TOGGLE BOOL        
                ConvertNCtoCP_started = true;

                GameObject.Find("Purchase").GetComponent<AudioSource>().Play();

                // This is the last step, so only its own button is dimmed.
                PurchaseCPButton.GetComponent<Image>().color = new Color32(255, 255, 255, 140);
                PurchaseCPCostText.text = "";
            }
        }

        // RESEARCH 5 - ADD NEW TASK 2  
        if (researchNumber == 5)
        {
            // CHECK GM
            if (StatManager.GM >= 4000)
            {
                // TASK SETUP 
                JobManager.TaskData task = new JobManager.TaskData();

                task.Name = "Research_Task2";
                task.AssignName = "R&D | EXPAND THE STORE #2";
                task.Number = 3;
                task.Description = "Task_Description_ExpandStore2";
                task.Delegate = true;
                task.ResearchTask = false;
                task.RepairTime = 1;

                JobManager.Tasks.Add(task);

                // REMOVE GM
                StatManager.GM -= 4000;

                GameObject.Find("Purchase").GetComponent<AudioSource>().Play();

                // BOOL ASSIGN
                ExpandStore2_started = true;

               
                // Expand reveals Comic with ResearchSprites[2].
                ComicButtonObject.GetComponent<Image>().sprite = ResearchSprites[2];

                ExpandStore2Object.GetComponent<Image>().color = new Color32(255, 255, 255, 140);
                ExpandCostText.text = "";

            }
        }

        // CLOSE THE MENU
        TedResearchTextOptions.SetActive(false);
        // Runs after every Yes, whether or not anything was bought. It hides the options, drops
        // Ted's text, refreshes the score display so the new GM shows, and ends the interaction.
        // researchNumber keeps its value.
        CharacterDialogueManager.RandD_Assign_Text_onScren = false;

        SP_DISPLAY.UpdateScoreDisplay();
        RAND_INTERACT.EndRandD_Interaction();
    }

    /// <summary>
    /// Called when the can't-afford message is dismissed. It hides the options and starts the 0.2 s
    /// timer with preventTrigger set, so Update reselects the button matching researchNumber
    /// instead of arming cantAfford again.
    /// </summary>
    public void ClearResearchButtons()
    {
        TedResearchTextOptions.SetActive(false);

        isWaitTiming = true;
        preventTrigger = true;
    }
    

    
}
