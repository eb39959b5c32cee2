/*
 * Keeps the facility's renovation and research progress in static fields that every scene shares.
 * These cover per-room purchased, fixed and construction flags, work timers, research in-progress
 * flags with combined staff speeds, and one-shot trigger latches. UpdateConstruction advances one
 * tick of work per call. It scans StaffManager.Staff and lowers each active timer for every staff
 * member whose Task matches that job. Completion is detected here only for the memory bank and
 * corpse clearing, each guarded by a trigger so it fires once. Reset restores most fields to their
 * starting values, and scene scripts such as the door and background managers read the flags in
 * their Start methods.
 */
using UnityEngine;

public class RennovationManager : MonoBehaviour
{

    // This script handles all of the time based scripts, so as to not to mis them.



    public static bool MemoryBankPurchased = false;
    public static bool MemoryBankFixed = false;

    public static bool RandDPurchased = false;
    public static bool RandDFixed = false;

    public static bool StaffRoomPurchased = false;
    public static bool StaffRoomFixed = false;

    public static bool ReverieBarPurchased = false;
    public static bool ReverieBarFixed = false;

    public static bool DreamTheatrePurchased = false;
    public static bool DreamTheatreFixed = false;

    public static bool ImaginariumPurchased = false;
    public static bool ImaginariumFixed = false;

    public static bool RestroomsPurchased = false;
    public static bool RestroomsFixed = false;

    public static bool AtriumTopPurchased = false;
    public static bool AtriumTopFixed = false;

    public static bool RightHemTopPurchased = false;
    public static bool RightHemTopFixed = false;

    public static bool LeftHemTopPurchased = false;
    public static bool LeftHemTopFixed = false;

    public static bool AtriumBottomPurchased = false;
    public static bool AtriumBottomFixed = false;

    public static bool RightHemBottomPurchased = false;
    public static bool RightHemBottomFixed = false;

    public static bool LivingQuartersPurchased = false;
    public static bool LivingQuartersFixed = false;

    public static bool ElevatorFixed = false;
    public static bool AllowElevatorUse = false;

    public static bool MemoryBankJobAssigned = false;

    public static bool RandD_ExpandTheStore = false;
    public static bool RandD_BonusScheme = false;

    public static bool CoffeMachinesInstalled = false;
    public static bool PostersInstalled = false;
    public static bool NewDecorUnlocked = false;
    public static bool PoolTableBought = false;
    public static bool CatBought = false;
    public static bool AlarmClockBought = false;
    public static bool ComicBought = false;
    public static bool Comic2Bought = false;
    public static bool CleanerPurchased = false;
    /// <summary>
    /// Each job pairs a Construction flag with a work timer that starts at the job's total work,
    /// for example 100 for the memory bank. UpdateConstruction lowers the timer only while the flag
    /// is true, and Reset must restore the same starting numbers as these initializers.
    /// </summary>
    public static bool MemoryBankConstruction = false;
    public static float MemoryBankConstructionTimer = 100;

    public static bool RandDConstruction = false;
    public static float RandDConstructionTimer = 180;

    public static bool StaffRoomConstruction = false;
    public static float StaffRoomConstructionTimer = 180;

    /// <summary>
    /// UpdateConstruction has no loop for the library, so within this class this flag and timer
    /// change only through Reset.
    /// </summary>
    public static bool LibraryConstruction = false;
    public static float LibraryConstructionTimer = 200;
    public static bool ReverieBarConstruction = false;
    public static float ReverieBarConstructionTimer = 240;

    public static bool DreamTheatreConstruction = false;
    public static float DreamTheatreConstructionTimer = 480;

    public static bool RestroomsConstruction = false;
    public static float RestroomsConstructionTimer = 240;

    public static bool ImaginariumConstruction = false;
    public static float ImaginariumConstructionTimer = 480;

    public static bool AtriumTopConstruction = false;
    public static float AtriumTopConstructionTimer = 320;

    public static bool RightHemTopConstruction = false;
    public static float RightHemTopConstructionTimer = 520;

    public static bool LeftHemTopConstruction = false;
    public static float LeftHemTopConstructionTimer = 520;

    public static bool AtriumBottomConstruction = false;
    public static float AtriumBottomConstructionTimer = 320;

    public static bool RightHemBottomConstruction = false;
    public static float RightHemBottomConstructionTimer = 320;

    public static bool LivingQuartersConstruction = false;
    public static float LivingQuartersConstructionTimer = 320;

    /// <summary>
    /// Corpse and debris clearing reuse the same timer mechanism as room repairs; the corpse job
    /// also clears its own flag when its timer reaches zero.
    /// </summary>
    public static bool DeadBodyRemoval = false;
    public static float DeadBodyRemovalTimer = 120;

    public static bool ElevatorConstruction = false;
    public static float ElevatorConstructionTimer = 60;

    public static bool DebrisRemoval = false;
    public static float DebrisRemovalTimer = 60;

    /// <summary>
    /// Each research job pairs an in-progress flag with an integer combined staff speed and a
    /// timer. This class never sets the speed to anything but 0, and while it stays 0 the timer
    /// does not move.
    /// </summary>
    public static bool RandD_ExpandTheStore_inProg = false;
    public static int ExpandStore_CombinedStaffSpeed = 0;
    public static float ExpandTheStoreTimer = 750;

    public static bool Bonus_Scheme_inProg = false;
    public static int BonusScheme_CombinedStaffSpeed = 0;
    public static float BonusSchemeTimer = 750;

    public static bool LateBedtime_inProg = false;
    public static int LateBedtime_CombinedStaffSpeed = 0;
    public static float LateBedtimeTimer = 750;

    public static bool Meditation_inProg = false;
    public static int Meditation_CombinedStaffSpeed = 0;
    public static float MeditationTimer = 1000;

    public static bool NewComic_inProg = false;
    public static int NewComic_CombinedStaffSpeed = 0;
    public static float NewComicTimer = 1000;

    public static bool ConvertNCtoCP_inProg = false;
    public static int ConvertNCtoCP_CombinedStaffSpeed = 0;
    public static float ConverNCtoCPTimer = 1000;

    public static bool RandD_ExpandTheStore2_inProg = false;
    public static int ExpandStore2_CombinedStaffSpeed = 0;
    public static float ExpandTheStore2Timer = 1000;

    /// <summary>
    /// Reset clears these Repaired flags, but nothing else in this class reads or sets them.
    /// </summary>
    public static bool LeftHemTopRepaired = false;
    public static bool LeftHemBottomRepaired = false;

    public static bool RightHemTopRepaired = false;
    public static bool RightHemBottomRepaired = false;

    public static bool AtriumTopRepaired = false;
    public static bool AtriumBottomRepaired = false;


    /// <summary>
    /// Ready flags act as alternatives to the Fixed flags for some readers; ReverieBarDoorManager
    /// treats BarReady like ReverieBarFixed.
    /// </summary>
    public static bool ServerRoomReady = false;
    public static bool RandDReady = false;
    public static bool BarReady = false;
    public static bool DreamTheatreReady = false;
    public static bool ImaginariumReady = false;
    public static bool StaffRoomReady = false;
    public static bool RestroomsReady = false;

    

    public static bool ServerRoomReadyTrigger = false;
    public static bool ServerRoomScenePlayed = false;

    /// <summary>
    /// The memory bank completion increments StatManager.NumberOfRoomsFixed, not this field.
    /// </summary>
    public static int NumberOfRoomsFixed = 0;

    /// <summary>
    /// Trigger latches start true, and a completion check runs only while its latch is true, then
    /// clears it. The effect therefore happens once, even though the timer stays at or below zero
    /// on later calls. Only MB_Trigger and Corpse_Trigger are read here.
    /// </summary>
    public static bool MB_Trigger = true;
    public static bool Bar_Trigger = true;
    public static bool DreamTheatre_Trigger = true;
    public static bool StaffRoom_Trigger = true;
    public static bool RandD_Trigger = true;
    public static bool Restrooms_Trigger = true;
    public static bool Elevator_Trigger = true;
    public static bool Corpse_Trigger = true;

    public static bool ElevatorFixedText = false;

    /// <summary>
    /// Work multiplier applied to every room and clearing job. Unlike the other fields it belongs
    /// to the instance, and UpdateConstruction recomputes it on every call.
    /// </summary>
    public float CleanerSpeedIncrease = 1.25f;
    public bool allowIcon = true;

    void Awake()
    {
        allowIcon = true;
    }

    /// <summary>
    /// Returns the statics to their declared starting values for a new game. Trigger latches other
    /// than MB_Trigger and Corpse_Trigger are left as they are, as are ElevatorFixedText,
    /// NumberOfRoomsFixed and allowIcon, so a new field needs its own reset line here. Unity also
    /// calls a MonoBehaviour method named Reset in the editor when the component is added or reset.
    /// </summary>
    public void Reset()
    {
        MemoryBankPurchased = false;
        MemoryBankFixed = false;

        RandDPurchased = false;
        RandDFixed = false;

        StaffRoomPurchased = false;
        StaffRoomFixed = false;

        ReverieBarPurchased = false;
        ReverieBarFixed = false;

        DreamTheatrePurchased = false;
        DreamTheatreFixed = false;

        ImaginariumPurchased = false;
        ImaginariumFixed = false;

        RestroomsPurchased = false;
        RestroomsFixed = false;

        AtriumTopPurchased = false;
        AtriumTopFixed = false;

        RightHemTopPurchased = false;
        RightHemTopFixed = false;

        LeftHemTopPurchased = false;
        LeftHemTopFixed = false;

        AtriumBottomPurchased = false;
        AtriumBottomFixed = false;

        RightHemBottomPurchased = false;
        RightHemBottomFixed = false;

        LivingQuartersPurchased = false;
        LivingQuartersFixed = false;

        ElevatorFixed = false;
        AllowElevatorUse = false;

        MemoryBankJobAssigned = false;

        RandD_ExpandTheStore = false;
        RandD_BonusScheme = false;

        CoffeMachinesInstalled = false;
        PostersInstalled = false;
        NewDecorUnlocked = false;
        PoolTableBought = false;
        CatBought = false;
        AlarmClockBought = false;
        ComicBought = false;
        Comic2Bought = false;
        CleanerPurchased = false;

        // Overwritten at the start of every UpdateConstruction call, so this value only matters
        // until the next tick.
        CleanerSpeedIncrease = 1.25f;

        MemoryBankConstruction = false;
        MemoryBankConstructionTimer = 100;

        RandDConstruction = false;
        RandDConstructionTimer = 180;

        StaffRoomConstruction = false;
        StaffRoomConstructionTimer = 180;

        LibraryConstruction = false;
        LibraryConstructionTimer = 200;
        ReverieBarConstruction = false;
        ReverieBarConstructionTimer = 240;

        DreamTheatreConstruction = false;
        DreamTheatreConstructionTimer = 480;

        RestroomsConstruction = false;
        RestroomsConstructionTimer = 240;

        ImaginariumConstruction = false;
        ImaginariumConstructionTimer = 480;

        AtriumTopConstruction = false;
        AtriumTopConstructionTimer = 320;

        RightHemTopConstruction = false;
        RightHemTopConstructionTimer = 520;

        LeftHemTopConstruction = false;
        LeftHemTopConstructionTimer = 520;

        AtriumBottomConstruction = false;
        AtriumBottomConstructionTimer = 320;

        RightHemBottomConstruction = false;
        RightHemBottomConstructionTimer = 320;

        LivingQuartersConstruction = false;
        LivingQuartersConstructionTimer = 320;

        DeadBodyRemoval = false;
        DeadBodyRemovalTimer = 120;

        ElevatorConstruction = false;
        ElevatorConstructionTimer = 60;

        DebrisRemoval = false;
        DebrisRemovalTimer = 60;

        RandD_ExpandTheStore_inProg = false;
        ExpandStore_CombinedStaffSpeed = 0;
        ExpandTheStoreTimer = 750;

        Bonus_Scheme_inProg = false;
        BonusScheme_CombinedStaffSpeed = 0;
        BonusSchemeTimer = 750;

        LateBedtime_inProg = false;
        LateBedtime_CombinedStaffSpeed = 0;
        LateBedtimeTimer = 750;

        Meditation_inProg = false;
        Meditation_CombinedStaffSpeed = 0;
        MeditationTimer = 1000;

        NewComic_inProg = false;
        NewComic_CombinedStaffSpeed = 0;
        NewComicTimer = 1000;

        ConvertNCtoCP_inProg = false;
        ConvertNCtoCP_CombinedStaffSpeed = 0;
        ConverNCtoCPTimer = 1000;

        RandD_ExpandTheStore2_inProg = false;
        ExpandStore2_CombinedStaffSpeed = 0;
        ExpandTheStore2Timer = 1000;

        LeftHemTopRepaired = false;
        LeftHemBottomRepaired = false;

        RightHemTopRepaired = false;
        RightHemBottomRepaired = false;

        AtriumTopRepaired = false;
        AtriumBottomRepaired = false;


        ServerRoomReady = false;
        RandDReady = false;
        BarReady = false;
        DreamTheatreReady = false;
        ImaginariumReady = false;
        StaffRoomReady = false;
        RestroomsReady = false;

        ServerRoomReadyTrigger = false;
        ServerRoomScenePlayed = false;

        // Re-arming these two latches lets the memory bank and corpse completions fire again once
        // the timers above are restored.
        MB_Trigger = true;
        Corpse_Trigger = true;

    }

    void Start()
    {
        allowIcon = true;

    }

    /// <summary>
    /// Advances every active job by one tick per call. No frame time is used, so progress per
    /// second depends on how often the caller invokes this method. Each block scans the whole staff
    /// list and compares Task against the two strings accepted for that job.
    /// </summary>
    public void UpdateConstruction()
    {

        // A bought cleaner gives a multiplier of 1.25, or 1.35 when StatManager.tieOption is 4.
        // With no cleaner it is 1.1 when tieOption is 4, otherwise 1. For example, with a cleaner,
        // tieOption 2 and one matching worker of BuildSpeed 2, each call removes 2.5.
        if (CleanerPurchased == true)
        {

            if (StatManager.tieOption == 4)
            {
                CleanerSpeedIncrease = 1.35f;
            }
            else
            {
                CleanerSpeedIncrease = 1.25f;
            }
            

        }
        else if (StatManager.tieOption == 4 && CleanerPurchased == false)
        {
            CleanerSpeedIncrease = 1.1f;
        }
        else
        {
            CleanerSpeedIncrease = 1;
        }


        if (MemoryBankConstruction == true)
        {

            // Every staff member with a matching Task adds work. Two workers of BuildSpeed 2 at
            // multiplier 1.25 take 5 off the 100 memory bank timer per call, so the repair
            // finishes in 20 calls.
            for (int i = 0; i < StaffManager.Staff.Count; i++)
            {
                if (StaffManager.Staff[i].Task == "REPAIRING THE MEMORY BANK" || StaffManager.Staff[i].Task == "Staff_Job_Repairing11")
                {
                    MemoryBankConstructionTimer -= (StaffManager.Staff[i].BuildSpeed * CleanerSpeedIncrease);
                }
            }
        }

        // Placed outside the construction block, so completion is still seen after
        // MemoryBankConstruction is cleared. MB_Trigger stops the fixed flag and room count from
        // being applied twice. The construction flag itself stays set here.
        if (MemoryBankConstructionTimer <= 0 && MB_Trigger == true)
        {
            MemoryBankFixed = true;
            StatManager.NumberOfRoomsFixed++;
            MB_Trigger = false;
        }


        // The remaining room blocks only lower their timers. This method never sets their Fixed
        // flags, and the timers can go below zero.
        if (RandDConstruction == true)
        {
            for (int i = 0; i < StaffManager.Staff.Count; i++)
            {
                if (StaffManager.Staff[i].Task == "REPAIRING THE R&D LAB" || StaffManager.Staff[i].Task == "Staff_Job_Repairing13")
                {
                    RandDConstructionTimer -= (StaffManager.Staff[i].BuildSpeed * CleanerSpeedIncrease);
                }
            }
        }

        if (StaffRoomConstruction == true)
        {
            for (int i = 0; i < StaffManager.Staff.Count; i++)
            {
                if (StaffManager.Staff[i].Task == "REPAIRING THE STAFF ROOM" || StaffManager.Staff[i].Task == "Staff_Job_Repairing16")
                {
                    StaffRoomConstructionTimer -= (StaffManager.Staff[i].BuildSpeed * CleanerSpeedIncrease);
                }
            }
        }

        if (RestroomsConstruction == true)
        {
            for (int i = 0; i < StaffManager.Staff.Count; i++)
            {
                if (StaffManager.Staff[i].Task == "REPAIRING THE RESTROOMS" || StaffManager.Staff[i].Task == "Staff_Job_Repairing14")
                {
                    RestroomsConstructionTimer -= (StaffManager.Staff[i].BuildSpeed * CleanerSpeedIncrease);
                }
            }
        }

        if (ReverieBarConstruction == true)
        {
            for (int i = 0; i < StaffManager.Staff.Count; i++)
            {
                if (StaffManager.Staff[i].Task == "REPAIRING THE BAR" || StaffManager.Staff[i].Task == "Staff_Job_Repairing4")
                {
                    ReverieBarConstructionTimer -= (StaffManager.Staff[i].BuildSpeed * CleanerSpeedIncrease);
                }
            }
        }

        if (DreamTheatreConstruction == true)
        {
            for (int i = 0; i < StaffManager.Staff.Count; i++)
            {
                if (StaffManager.Staff[i].Task == "REPAIRING THE DREAM THEATRE" || StaffManager.Staff[i].Task == "Staff_Job_Repairing6")
                {
                    DreamTheatreConstructionTimer -= (StaffManager.Staff[i].BuildSpeed * CleanerSpeedIncrease);
                }
            }
        }

        if (ImaginariumConstruction == true)
        {
            for (int i = 0; i < StaffManager.Staff.Count; i++)
            {
                if (StaffManager.Staff[i].Task == "REPAIRING THE IMAGINARIUM" || StaffManager.Staff[i].Task == "Staff_Job_Repairing8")
                {
                    ImaginariumConstructionTimer -= (StaffManager.Staff[i].BuildSpeed * CleanerSpeedIncrease);
                }
            }
        }

        if (AtriumTopConstruction == true)
        {
            for (int i = 0; i < StaffManager.Staff.Count; i++)
            {
                // The atrium top timer is driven by the bridge repair task, while the atrium
                // bottom timer below matches the atrium repair task.
                if (StaffManager.Staff[i].Task == "REPAIRING THE BRIDGE" || StaffManager.Staff[i].Task == "Staff_Job_Repairing5")
                {
                    AtriumTopConstructionTimer -= (StaffManager.Staff[i].BuildSpeed * CleanerSpeedIncrease);
                }
            }
        }

        if (AtriumBottomConstruction == true)
        {
            for (int i = 0; i < StaffManager.Staff.Count; i++)
            {
                if (StaffManager.Staff[i].Task == "REPAIRING THE ATRIUM" || StaffManager.Staff[i].Task == "Staff_Job_Repairing3")
                {
                    AtriumBottomConstructionTimer -= (StaffManager.Staff[i].BuildSpeed * CleanerSpeedIncrease);
                }
            }
        }

        if (RightHemTopConstruction == true)
        {
            for (int i = 0; i < StaffManager.Staff.Count; i++)
            {
                if (StaffManager.Staff[i].Task == "REPAIRING THE RIGHT HEMISPHERE" || StaffManager.Staff[i].Task == "Staff_Job_Repairing15")
                {
                    RightHemTopConstructionTimer -= (StaffManager.Staff[i].BuildSpeed * CleanerSpeedIncrease);
                }
            }
        }
        if (LeftHemTopConstruction == true)
        {
            for (int i = 0; i < StaffManager.Staff.Count; i++)
            {
                if (StaffManager.Staff[i].Task == "REPAIRING THE LEFT HEMISPHERE" || StaffManager.Staff[i].Task == "Staff_Job_Repairing9")
                {
                    LeftHemTopConstructionTimer -= (StaffManager.Staff[i].BuildSpeed * CleanerSpeedIncrease);
                }
            }
        }
        if (LivingQuartersConstruction == true)
        {
            for (int i = 0; i < StaffManager.Staff.Count; i++)
            {
                if (StaffManager.Staff[i].Task == "REPAIRING THE LIVING QUARTERS" || StaffManager.Staff[i].Task == "Staff_Job_Repairing10")
                {
                    LivingQuartersConstructionTimer -= (StaffManager.Staff[i].BuildSpeed * CleanerSpeedIncrease);
                }
            }
        }


        if (DeadBodyRemoval == true)
        {
            for (int i = 0; i < StaffManager.Staff.Count; i++)
            {
                if (StaffManager.Staff[i].Task == "CLEARING THE CORPSES" || StaffManager.Staff[i].Task == "Staff_Job_Repairing1")
                {
                    DeadBodyRemovalTimer -= (StaffManager.Staff[i].BuildSpeed * CleanerSpeedIncrease);
                }
            }
        }

        // Completion clears DeadBodyRemoval so the loop above stops. It also sets
        // JobManager.t003_ClearedButNotComplete, which RightHemTopBG_Manager reads on scene start
        // to hide the corpse and destroy its icons.
        if (DeadBodyRemovalTimer <= 0 && Corpse_Trigger == true)
        {
            DeadBodyRemoval = false;
            JobManager.t003_ClearedButNotComplete = true;

            Corpse_Trigger = false;
        }

        // Elevator and debris timers are only lowered here; nothing in this class acts when they
        // reach zero.
        if (ElevatorConstruction == true)
        {
            for (int i = 0; i < StaffManager.Staff.Count; i++)
            {
                if (StaffManager.Staff[i].Task == "REPAIRING THE ELEVATOR" || StaffManager.Staff[i].Task == "Staff_Job_Repairing7")
                {
                    ElevatorConstructionTimer -= (StaffManager.Staff[i].BuildSpeed * CleanerSpeedIncrease);
                }
            }
        }

        if (DebrisRemoval == true)
        {
            for (int i = 0; i < StaffManager.Staff.Count; i++)
            {
                if (StaffManager.Staff[i].Task == "CLEARING THE DEBRIS" || StaffManager.Staff[i].Task == "Staff_Job_Repairing2")
                {
                    DebrisRemovalTimer -= (StaffManager.Staff[i].BuildSpeed * CleanerSpeedIncrease);
                }
            }
        }
        // Research timers subtract the shared combined speed once per matching staff member and
        // ignore the cleaner multiplier. With two matching staff and a combined speed of 5,
        // ExpandTheStoreTimer drops by 10 per call and reaches zero from 750 after 75 calls.
        if (RandD_ExpandTheStore_inProg == true)
        {
            for (int i = 0; i < StaffManager.Staff.Count; i++)
            {
                if (StaffManager.Staff[i].Task == "R&D | EXPANDING HR STORE" || StaffManager.Staff[i].Task == "Research_Task1")
                {
                    ExpandTheStoreTimer -= ExpandStore_CombinedStaffSpeed;
                }
            }
        }

        if (RandD_ExpandTheStore2_inProg == true)
        {
            for (int i = 0; i < StaffManager.Staff.Count; i++)
            {
                // The second store expansion starts from 1000 rather than 750 but follows the same
                // per-worker subtraction.
                if (StaffManager.Staff[i].Task == "R&D | EXPANDING HR STORE 2" || StaffManager.Staff[i].Task == "Research_Task2")
                {
                    ExpandTheStore2Timer -= ExpandStore2_CombinedStaffSpeed;
                }
            }
        }

        if (Bonus_Scheme_inProg == true)
        {
            for (int i = 0; i < StaffManager.Staff.Count; i++)
            {
                if (StaffManager.Staff[i].Task == "R&D | DEVISING BONUS SCHEME" || StaffManager.Staff[i].Task == "Research_Task3")
                {
                    BonusSchemeTimer -= BonusScheme_CombinedStaffSpeed;
                }
            }
        }

        if (LateBedtime_inProg == true)
        {
            for (int i = 0; i < StaffManager.Staff.Count; i++)
            {
                if (StaffManager.Staff[i].Task == "R&D | RESEARCHING LATER BEDTIMES" || StaffManager.Staff[i].Task == "Research_Task4")
                {
                    LateBedtimeTimer -= LateBedtime_CombinedStaffSpeed;
                }
            }
        }

        if (Meditation_inProg == true)
        {
            for (int i = 0; i < StaffManager.Staff.Count; i++)
            {
                if (StaffManager.Staff[i].Task == "R&D | LEARNING MEDITATION" || StaffManager.Staff[i].Task == "Research_Task5")
                {
                    MeditationTimer -= Meditation_CombinedStaffSpeed;
                }
            }
        }

        if (NewComic_inProg == true)
        {
            for (int i = 0; i < StaffManager.Staff.Count; i++)
            {
                if (StaffManager.Staff[i].Task == "R&D | NEW COMIC RESEARCH" || StaffManager.Staff[i].Task == "Research_Task6")
                {
                    NewComicTimer -= NewComic_CombinedStaffSpeed;
                }
            }
        }
        if (ConvertNCtoCP_inProg == true)
        {
            for (int i = 0; i < StaffManager.Staff.Count; i++)
            {
                if (StaffManager.Staff[i].Task == "R&D | RESEARCHING CP GROWTH" || StaffManager.Staff[i].Task == "Research_Task7")
                {
                    // As with every research job, this method only decrements the timer and takes
                    // no action when it reaches zero.
                    ConverNCtoCPTimer -= ConvertNCtoCP_CombinedStaffSpeed;
                }
            }
        }
    }
}
