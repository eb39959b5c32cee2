/*
 * Keeps story and tutorial progress for the dialogue system. Most of it lives in static flags and
 * counters, which every scene reads and writes and which outlive scene loads for the life of the
 * process. A few instance fields hold per-object credit toggles and local conversation counters.
 * Awake clears the credit toggles once GameStage has reached 1 or more. Reset returns every static
 * flag and counter to its declared starting value and clears the credit toggles.
 */
using UnityEngine;

public class CharacterDialogueManager : MonoBehaviour
{
    /// <summary>
    /// Instance toggles set per object in the Inspector; Awake and Reset clear them, and nothing
    /// here sets them true.
    /// </summary>
    [Header("Credits")]
    public bool TelneVex=false;
    public bool CalroLia = false;
    public bool ActorName1 = false;
    public bool ActorName2 = false;
    public bool SoundDesign = false;
    public bool OriginalScore = false;
    public bool WrittenAndDirected = false;
    public bool Starring = false;
    

    //Stage
    public static int GameStage = 0;

    /// <summary>
    /// Static from here on: a value set in one scene is still set after loading another, until
    /// Reset runs.
    /// </summary>
    public static bool ChapterOneScreen = false;
    public static bool ChapterTwoScreen = false;
    public static bool ChapterThreeScreen = false;

    public static bool Staff1_InLowerAtrium = false;

    public static bool EngineerIntroDiag = false;
    public static bool AxiomIntroDiag = false;
    public static bool AxiomRoutineBreaker=false;
    public static bool AxiomRoutineBreaker2 = false;

    public static bool TeddysRoomFirstTime=false;

    public static bool BarkeepIntro = false;
    public static bool TeddyInDaHouse = false;
    public static bool EndOfDay1_Monologue = false;
    public static bool EndOfDay2_Monologue = false;
    public static bool SuperAverageJoeMonologue = false;
    public static bool FightWithJackMonologue = false;
    public static bool Scene9Monologue = false;

    /// <summary>
    /// Several flags come in pairs, a state flag and a matching _Trigger flag; Reset clears both
    /// members of each pair together.
    /// </summary>
    public static bool Task0_MainQuest_Started = false;
    public static bool Task0_MainQuest_Started_Trigger = false;

    public static bool Task1_ServerRoom_Started = false;
    public static bool Task1_Started_Trigger = false;

    public static bool Task1_ServerRoom_Complete = false;

    public static bool VisitMemoryBankTask = false;

    public static bool AxiomMemory12Outro = false;

    public static bool FindTeddyAfterScene6 = false;
    public static bool FindTeddyAfterScene6Trigger = false;
    public static bool FindTeddyAfterScene6Trigger2 = false;

    public static bool ReturnToQuarters = false;
    public static bool ReturnToQuartersTrigger = false;

    public static bool ReturnToQuarters2 = false;
    public static bool ReturnToQuartersTrigger2 = false;


    public static bool TeddyFoundAfterScene9 = false;

    public static bool VisitTheDreamTheatre = false;
    public static bool FindTeddy = false;
    public static bool FindTeddyTrigger = false;
    public static bool VisitTheDreamTheatreTrigger = false;

    public static bool VisitMB_NotificationTrigger = false;

    public static bool ReturnToControlRoom = false;
    public static bool RepairCortex = false;
    public static bool RepairCortex_Trigger = false;

    public static bool ReturnToControlRoomAfterRandD = false;
    public static bool ReturnToControl_NotificationTrigger = false;
    public static bool ReturnToControlRoomAfterRandD_Trigger = false;

    public static bool VisitMemoryBankAfterScene4 = false;
    public static bool VisitMemoryBankAfterScene4_Trigger = false;
    public static bool VisitMemoryBankAfterScene6 = false;
    public static bool VisitMemoryBankAfterScene6_Trigger = false;

    public static bool AxiomAfterScene4Dialolgue = false;

    public static bool Task1_Complete_Trigger = false;

    public static bool TeddyRoomScene1 = false;

    public static bool DadCardViewed = false;
    public static bool ImaginariumIntroViewed = false;
    
    public static bool WalkTutorial = false;
    public static bool ShiftToRunTutorial = false;
    public static bool CortexTabletTutorialTrigger = false;
    public static bool CortexTabletTutorial = false;
    public static bool HintTutorial = false;
    public static bool Shift1Finished = false;
    public static bool DisplayHintTutorial = false;
    public static bool AddTaskTutorial = false;
    public static bool AddTaskTutorialTrigger = false;
    public static bool HeadToHRTrigger = false;

    public static bool CrosswordActivityUnlocked = false;
    public static bool CrosswordTrigger = false;
    public static bool WeightActivityUnlocked = false;
    public static bool WeightTrigger = false;
    public static bool SudokuActivityUnlocked = false;
    public static bool SudokuTrigger = false;
    public static bool SketchActivityUnlocked = false;
    public static bool SketchTrigger = false;

    public static bool Scene8RevealTrigger = false;
    public static bool NewRandDTasksTrigger = false;
    public static bool FullRandDTutorialFinished = false;
    public static bool WorkGetWellCardViewed = false;

    public static bool CleanerNotification = false;

    public static bool AllowMemory4Trigger = false;
    public static bool AllowMemory6Trigger = false;
    public static bool AllowMemory8Trigger = false;
    public static bool AllowMemory10Trigger = false;
    public static bool AllowMemory12Trigger = false;
    public static bool AllowMemory15Trigger = false;

    public static bool CorpsesRemoved = false;
    public static bool AllowFinalDialogue = false;

    //Character Counters
    public static int TeddyConvoProgress = 1;
    /// <summary>
    /// Conversation counters start at 1 for this group and at 2 for Hugo through Felix; Reset
    /// writes back the same numbers, so changing a starting value means changing it in both places.
    /// </summary>
    public static int RogerConvoProgress = 1;
    public static int FrankConvoProgress = 1;
    public static int DennisConvoProgress = 1;
    public static int RosieConvoProgress = 1;
    public static int CHARLIEConvoProgress = 1;
    public static int HugoConvoProgress = 2;
    public static int DougieConvoProgress = 2;
    public static int HarrietConvoProgress = 2;
    public static int JessConvoProgress = 2;
    public static int FelixConvoProgress = 2;

    public static bool ServerRoomInstructionTrigger = false;
    public static bool RandD_DialogueTrigger = false;
    public static bool RandD_Assign_Text_onScren = false;

    //Other dialogue stuff
    public int staff1_Convo_progress=0;
    /// <summary>
    /// Instance counters, not static, so each object starts from its own Inspector values; Reset
    /// leaves these four fields untouched.
    /// </summary>
    public int staff2_Convo_progress = 0;
    public int DeadBodiesFound=0;
    public bool TaskCompleteConvo = false;

    /// <summary>
    /// Static, so any script can read or change it between scenes; Reset sets it back to false.
    /// </summary>
    public static bool DialogueOnScreen = false;


    /// <summary>
    /// With GameStage at 0 the Inspector credit toggles stay as set; from stage 1 on they are
    /// cleared, along with the static ChapterOneScreen.
    /// </summary>
    void Awake()
    {
        if (GameStage >= 1)
        {
            TelneVex = false;
            CalroLia = false;
            ActorName1 = false; 
            ActorName2 = false;
            SoundDesign = false;
            OriginalScore = false;
            WrittenAndDirected = false;
            ChapterOneScreen = false;
            Starring = false;
        }
        
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    /// <summary>
    /// Public, so other code can call it to start progress over; Unity also calls a MonoBehaviour's
    /// Reset when the component is reset or first added in the editor.
    /// </summary>
    public void Reset()
    {
        ChapterOneScreen = false;
        ChapterTwoScreen = false;
        ChapterThreeScreen = false;
        Staff1_InLowerAtrium = false;
        EngineerIntroDiag = false;
        AxiomIntroDiag = false;
        AxiomRoutineBreaker = false;
        AxiomRoutineBreaker2 = false;
        TeddysRoomFirstTime = false;
        BarkeepIntro = false;
        TeddyInDaHouse = false;
        EndOfDay1_Monologue = false;
        EndOfDay2_Monologue = false;
        SuperAverageJoeMonologue = false;
        FightWithJackMonologue = false;
        Scene9Monologue = false;
        AllowMemory4Trigger = false;
        AllowMemory6Trigger = false;
        AllowMemory8Trigger = false;
        AllowMemory10Trigger = false;
        AllowMemory12Trigger = false;
        AllowMemory15Trigger = false;
        DialogueOnScreen = false;
        // With GameStage back at 0, the next Awake keeps the credit toggles instead of clearing
        // them.
        GameStage = 0;
        // Clears the credit toggles of this instance only, not of other CharacterDialogueManager
        // objects.
        TelneVex = false;
        CalroLia = false;
        ActorName1 = false;
        ActorName2 = false;
        SoundDesign = false;
        OriginalScore = false;
        WrittenAndDirected = false;
        ChapterOneScreen = false;
        Starring = false;
        CorpsesRemoved = false;
        AllowFinalDialogue = false;
        // These values match the field initializers above, so after Reset the counters read as
        // they did on a fresh start.
        TeddyConvoProgress = 1;
        RogerConvoProgress = 1;
        FrankConvoProgress = 1;
        DennisConvoProgress = 1;
        RosieConvoProgress = 1;
        CHARLIEConvoProgress = 1;
        HugoConvoProgress = 2;
        DougieConvoProgress = 2;
        HarrietConvoProgress = 2;
        JessConvoProgress = 2;
        FelixConvoProgress = 2;
        // Tutorial and activity-unlock flags are cleared, so these steps can happen again.
        WalkTutorial = false;
        ShiftToRunTutorial = false;
        CortexTabletTutorialTrigger = false;
        CortexTabletTutorial = false;
        HintTutorial = false;
        Shift1Finished = false;
        DisplayHintTutorial = false;
        AddTaskTutorial = false;
        AddTaskTutorialTrigger = false;
        HeadToHRTrigger = false;
        CrosswordActivityUnlocked = false;
        CrosswordTrigger = false;
        WeightActivityUnlocked = false;
        WeightTrigger = false;
        SudokuActivityUnlocked = false;
        SudokuTrigger = false;
        SketchActivityUnlocked = false;
        SketchTrigger = false;
        Scene8RevealTrigger = false;
        NewRandDTasksTrigger = false;
        FullRandDTutorialFinished = false;
        WorkGetWellCardViewed = false;
        CleanerNotification = false;
        ServerRoomInstructionTrigger = false;
        RandD_DialogueTrigger = false;
        RandD_Assign_Text_onScren = false;
        Task0_MainQuest_Started = false;
        Task0_MainQuest_Started_Trigger = false;
        Task1_ServerRoom_Started = false;
        Task1_Started_Trigger = false;
        Task1_ServerRoom_Complete = false;
        VisitMemoryBankTask = false;
        AxiomMemory12Outro = false;
        FindTeddyAfterScene6 = false;
        FindTeddyAfterScene6Trigger = false;
        FindTeddyAfterScene6Trigger2 = false;
        ReturnToQuarters = false;
        ReturnToQuartersTrigger = false;
        ReturnToQuarters2 = false;
        ReturnToQuartersTrigger2 = false;
        TeddyFoundAfterScene9 = false;
        VisitTheDreamTheatre = false;
        FindTeddy = false;
        FindTeddyTrigger = false;
        VisitTheDreamTheatreTrigger = false;
        VisitMB_NotificationTrigger = false;
        ReturnToControlRoom = false;
        RepairCortex = false;
        RepairCortex_Trigger = false;
        ReturnToControlRoomAfterRandD = false;
        ReturnToControl_NotificationTrigger = false;
        ReturnToControlRoomAfterRandD_Trigger = false;
        VisitMemoryBankAfterScene4 = false;
        VisitMemoryBankAfterScene4_Trigger = false;
        VisitMemoryBankAfterScene6 = false;
        VisitMemoryBankAfterScene6_Trigger = false;
        AxiomAfterScene4Dialolgue = false;
        Task1_Complete_Trigger = false;
        TeddyRoomScene1 = false;
        DadCardViewed = false;
        ImaginariumIntroViewed = false;
    }
}
