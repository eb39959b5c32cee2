/*
 * Holds the game's shared progress and economy state in static fields, so values survive scene
 * loads and other scripts can read and write them without a reference to this component. Reset
 * restores a new-game baseline, while Awake only re-pins the chapter number and the GM-increase
 * flag. Every frame, Update advances the lifetime play timer and its text form, recomputes
 * CortexPower from its four parts, and checks tie-collection, CP and GM thresholds to unlock
 * achievements through HS_AchievementManager, most of them latched by a flag. UpdateValues applies
 * the day's stress change and flags overflow.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using DrabeLia.Save;
using DrabeLia.Core;

[Serializable]

public class StatManager : MonoBehaviour
{

    //Stat Manager for passing data between scenes;




    public static int freshGame = 0;

    public static bool ShowPlayerResults = false;//bool for transitioning from minigames

    public static bool ShiftOver;
    public static bool ShiftInProgress;




    //Stat trackers
    public static float patience;
    /// <summary>
    /// Reset starts both patience and maxPatience at 30.
    /// </summary>
    public static float maxPatience;
    public static float stress;
    /// <summary>
    /// This is the upper bound applied by UpdateValues. Reset sets it to 100 and stress to 70.
    /// </summary>
    public static float maxStress;
    public static int StressMultiplier; // set by gameboard
    public static bool StressExceeded; //triggered by stress exceeding MaxStress, checked by gameboard 
    public static int ActivityMultiplier = 1; //set by gameboard

    public static int raisePatienceCost;
    public static int raiseConcentrationSpeedCost;
    public static int NumberOfRoomsFixed = 0;



    /// <summary>
    /// This amount is added to stress by each UpdateValues call. As an int it can be negative, and
    /// Reset sets it to 0.
    /// </summary>
    public static int stressModifier;


    //Currency Trackers
    public static int NumberOfNeurons;// Total amount of currency of neurons

    public static int GM;// Grey Matter
    public static int ConcentrateValue;// effectiveness of concentrate :numerical figure
    public static float ConcentrationSpeed;// timer : lower = faster

    //Currency trackers Daily
    public static int Cumulative_NC;



    // Cost Calculation Trackers 
    public static int GM_Income; // amount of GM increase per nC
    public static int GM_Hourly_Bonus_increment_size;
    public static int GM_Raise_Price;
    public static int PurchaseCP_Cost;

    public static int Concentrate_Raise_Price; // Cost of using Concentrate
    public static int Reduce_Stress_Price;
    public static int GM_Outcome;// Daily Over heads
    public static int GM_Hourly_Bonus;
    public static int Raise_GM_Hourly_BonusCost;

    public static int ConcentrateHighScore;
    public static int ExerciseHighScore;
    public static int CrosswordHighScore;
    public static int SudokuHighScore;
    public static int MeditationHighScore;



    //CP statistics

    public static float CortexPower;// final CP 
    /// <summary>
    /// Written only by Update, from CortexPower.
    /// </summary>
    public static string CortexPowerString;

    public static float TaskCP_Value;


    /// <summary>
    /// Department_CP_Total is one of the four terms Update sums into CortexPower every frame,
    /// together with staff-with-morale, memory and task CP.
    /// </summary>
    public static int Department_CP_Total;
    public static int Department_CP_Value;

    public static float Staff_CP_Total;
    public static float Staff_CP_Value;
    /// <summary>
    /// Created once when the class is first used. Reset does not clear it.
    /// </summary>
    public static List<float> StaffCPList = new List<float>();

    public static float Memory_CP_Total;
    public static int NumberOfMemoriesRegained = 0;

    public static int Task_CP_Total; // all tasks
    public static int AddTasksValue;



    public static int SceneNumber = 1; //scene value

    public static bool RandDExpanded = false;
    public static bool NewDecorItems = false;
    public static bool BonusSchemeAvailable = false;

    public static bool MeditationAvailable = false;

    public static bool LateBedTimeAvailable = false;

    public static bool NewComicBookAvailable = false;

    public static bool GenerateNC = false;

    public static bool PurchaseCP = false; //allow purchase CP


    //Scene Played Bools
    public static bool Scene1Played = false;
    public static bool Scene2Played = false;
    public static bool Scene3Played = false;
    public static bool Scene4Played = false;
    public static bool Scene5Played = false;
    public static bool Scene6Played = false;
    public static bool Scene7Played = false;
    public static bool Scene8Played = false;
    public static bool Scene9Played = false;
    public static bool Scene10Played = false;

    public static bool PreventScene10 = false;


    //Mind Minigames unlocks


    public static bool Sudoku_unlocked = false;
    public static bool Weight_unlocked = false;
    public static bool Crossword_unlocked = false;
    public static bool Sketch_unlocked = false;



    //Scene_3Mobile_Dependancies
    public static bool Memory1=false;
    public static bool Memory2=false;
    public static bool Memory3=false;

    /// <summary>
    /// Memories have plain flags, and memories 4, 6, 8, 10, 12, 14 and 15 also have a separate
    /// Allow flag. Reset clears both kinds.
    /// </summary>
    public static bool AllowMemory4 = false;
    public static bool Memory4=false;

    public static bool Memory5 = false;

    public static bool AllowMemory6 = false;
    public static bool Memory6 = false;

    public static bool Memory7 = false;

    public static bool AllowMemory8 = false;
    public static bool Memory8 = false;

    public static bool Memory9 = false;

    public static bool AllowMemory10 = false;
    public static bool Memory10 = false;

    public static bool Memory11 = false;

    public static bool AllowMemory12 = false;
    public static bool Memory12 = false;

    public static bool Memory13 = false;

    public static bool AllowMemory14 = false;
    public static bool Memory14 = false;

    public static bool AllowMemory15 = false;
    public static bool Memory15 = false;


    //Spare CPs
    public static int StaffMorale;
    public static int StaffMoraleLevel;
    public static bool StaffMoraleLevel2Achieved;
    public static bool StaffMoraleLevel3Achieved;

    public static int TotalStaffNCGenerated = 0;
    private float CPWithoutMorale;
    public static float TotalStaffCP = 0f;

    public static float AmountOfSleep;
    public static bool EarlyNightMultiplier;

    public static bool Task1Complete;

    public static int GM_Multiplier;
    public static int GM_Multiplier_duration;

    public static int ChapterNumber;
    public static int TaskNumber;
    public static int HintNumber;
    public static int NumberOfTasksCompleted = 0;

    public static bool AllowGMIncrease;
    public static int NumberOfTiesCollected;
    public static int tieOption = 0;

    //gametimer -play time
    public static float gameTimer = 0; // lifetime
    public static string TimePlayed;



    //Achievement Manager
    public int chapterNumber;

    /// <summary>
    /// This is an instance field set per component. Awake copies a true value into the static
    /// TedDrunk, but a false value leaves TedDrunk as it was.
    /// </summary>
    public bool TedDrunk2;
    public static bool TedDrunk;

    public static bool SentHomeFromWork;

    //Scene Manager Logic Arguments
    public static bool Achievement_H02 = false;
    public static bool Achievement_H03 = false;
    public static bool Achievement_H04 = false;
    public static bool Achievement_H05 = false;
    public static bool Achievement_H06 = false;
    public static bool Achievement_H07 = false;
    public static bool Achievement_H08 = false;
    public static bool Achievement_H09 = false;
    public static bool Achievement_H10 = false;
    public static bool Achievement_H11 = false; // CP > 50
    public static bool Achievement_H12 = false; //CP >100
    /// <summary>
    /// H13 to H15 use the opposite sense: true means the GM achievement is still pending, and
    /// Update sets it to false after unlocking. Reset does not touch these three.
    /// </summary>
    public static bool Achievement_H13 = true; // at 1000 GM
    public static bool Achievement_H14 = true;   //at 5000GM
    public static bool Achievement_H15 = true;   //at 10,000GM
    public static bool Achievement_H16 = false;
    public static bool Achievement_H17 = false;
    public static bool Achievement_H18 = false;
    public static bool Achievement_H19 = false;
    public static bool Achievement_H20 = false;
    public static bool Achievement_H21 = false;


    /// <summary>
    /// Awake runs whenever a StatManager is created, so ChapterNumber goes back to 1 and
    /// AllowGMIncrease goes back to false each time a scene containing one loads.
    /// </summary>
    void Awake()
    {//Should run before start
        if (TedDrunk2 == true)
        {

            TedDrunk = true;

        }

        ChapterNumber = 1; 
        AllowGMIncrease = false;


    }



    void Start()
    {

    }

    /// <summary>
    /// Sets the new-game baseline for the statics. Because the method is named Reset, the Unity
    /// editor also calls it when the component is added or reset in the inspector, so those editor
    /// actions change these statics too.
    /// </summary>
    public void Reset()
    {
        freshGame = 0;
        ChapterNumber = 1;
        AllowGMIncrease = false;

        stress = 70;

        gameTimer = 0.0f;

        SceneNumber = 1;
        // The starting economy is 350 GM. Most other costs and rates follow on the lines below.
        GM = 350;
        GM_Income = 1;
        GM_Raise_Price = 50;
        GM_Outcome = 5;
        Concentrate_Raise_Price = 60;
        GM_Hourly_Bonus_increment_size = 50;
        Reduce_Stress_Price = 200;
        PurchaseCP_Cost = 1000;
        ConcentrateValue = 3;
        ConcentrationSpeed = 1.75f;
        ConcentrateHighScore = 0;
        ExerciseHighScore = 0;
        CrosswordHighScore = 0;
        SudokuHighScore = 0;
        GM_Hourly_Bonus = 0;
        ActivityMultiplier = 1;
        Raise_GM_Hourly_BonusCost = 100;
        // This is only a starting value, because Update overwrites CortexPower every frame. With
        // staff CP-with-morale at 0, it becomes 3 + 0 + 0 + 0 = 3.
        CortexPower = 3.50f; // total cp
        TaskCP_Value = 1.0f;
        Department_CP_Total = 3; //value should always be 3

        Staff_CP_Total = 0;
        maxStress = 100.0f;
        StressMultiplier = 1;
        raisePatienceCost = 50;
        maxPatience = 30f;
        patience = 30f;
        AmountOfSleep = 8.0f;
        stressModifier = 0;
        GM_Multiplier_duration = 0;

        NumberOfTasksCompleted = 0;
        StaffMorale = 20;
        StaffMoraleLevel = 1;

        tieOption = 0; // needed to set back to Red Tie

        Task1Complete = false;


        //Bools to be Reset

        RandDExpanded = false;
        NewDecorItems = false;
        BonusSchemeAvailable = false;
        MeditationAvailable = false;
        LateBedTimeAvailable = false;
        NewComicBookAvailable = false;
        GenerateNC = false;
        PurchaseCP = false;

        //Scene Played Bools Reset
        Scene1Played = false;
        Scene2Played = false;
        Scene3Played = false;
        Scene4Played = false;
        Scene5Played = false;
        Scene6Played = false;
        Scene7Played = false;
        Scene8Played = false;
        Scene9Played = false;
        Scene10Played = false;

        //Mind Minigames unlocks


        Sudoku_unlocked = false;
        Weight_unlocked = false;
        Crossword_unlocked = false;
        Sketch_unlocked = false;// all locked until Production guinea pig

        //Scene_3Mobile_Dependancies
        NumberOfMemoriesRegained = 0;

        //Bools need Reset for Scene 3 
        Memory1 = false;
        Memory2 = false;
        Memory3 = false;

        AllowMemory4 = false;
        Memory4 = false;

        Memory5 = false;

        AllowMemory6 = false;
        Memory6 = false;

        Memory7 = false;

        AllowMemory8 = false;
        Memory8 = false;

        Memory9 = false;

        AllowMemory10 = false;
        Memory10 = false;

        Memory11 = false;

        AllowMemory12 = false;
        Memory12 = false;

        Memory13 = false;

        AllowMemory14 = false;
        Memory14 = false;

        AllowMemory15 = false;
        Memory15 = false;

        ShowPlayerResults = false;
        Memory_CP_Total = 0;
        Task_CP_Total = 0;



        Achievement_H02 = false;
        Achievement_H03 = false;
        Achievement_H04 = false;
        Achievement_H05 = false;
        Achievement_H06 = false;
        Achievement_H07 = false;
        Achievement_H08 = false;
        Achievement_H09 = false;
        Achievement_H10 = false;
        Achievement_H11 = false;
        Achievement_H12 = false;

    }
    void Update() 
    {
        // Time.deltaTime is scaled by Time.timeScale. The timer therefore advances only while this
        // component's Update runs, and it pauses when timeScale is 0.
        gameTimer += Time.deltaTime;
        // For example, a gameTimer of 3725.4 gives 5 seconds, 62 % 60 = 2 minutes and 1 hour, so
        // TimePlayed reads 1:02:05. Hours wrap at 24, so 25 hours shows as 1.
        int seconds = (int)(gameTimer % 60);
        int minutes = (int)(gameTimer / 60) % 60;
        int hours = (int)(gameTimer / 3600) % 24;
        TimePlayed = string.Format("{0:0}:{1:00}:{2:00}", hours, minutes, seconds);


                                                                 
        //CP
        CortexPower = Department_CP_Total + StaffManager.totalStaffCP_WithMorale + Memory_CP_Total + Task_CP_Total ; // globals attached to playerstats

        // CortexPower, summed just above, drives every CP check below. The string uses the format
        // 00.0, so 3.5 shows as 03.5.
        CortexPowerString = CortexPower.ToString("00.0");


        // This achievement unlocks once all seven TieManager collection flags are true. The
        // Achievement_H10 latch stops repeat calls to UnlockAchievement(21).
        if (Achievement_H10==false)
        {
            if (TieManager.tie3_collected == true && TieManager.tie4_collected == true && TieManager.tie5_collected == true && TieManager.tie6_collected == true && TieManager.bowtie_collected == true && TieManager.bowtie2_collected == true && TieManager.bowtie3_collected == true )


            {
                Debug.Log("Unlock Achivement 10!");

                HS_AchievementManager.Instance.UnlockAchievement(21);
                Achievement_H10 = true;
            }
        }

      
        // CP of 50 or more unlocks id 7 and CP of 100 or more unlocks id 18. Each is latched by
        // its own flag so it is requested once.
        if (Achievement_H11 == false)
        {
            if (CortexPower >= 50)
            {
                Debug.Log("Unlock Achivement 11f!");

                HS_AchievementManager.Instance.UnlockAchievement(7);
                Achievement_H11 = true;
            }
        }

        if (CortexPower >= 75)
        {

            HS_AchievementManager.Instance.UnlockAchievement(11);

        }

        if (Achievement_H12 == false)
        {
            if (CortexPower >= 100)
            {
                Debug.Log("Unlock Achivement 12!");

                HS_AchievementManager.Instance.UnlockAchievement(18);
                Achievement_H12 = true;
            }
        }




        //GM
        if (StatManager.GM >= 1000)
        {
            // GM thresholds of 1000, 5000 and 10000 unlock ids 6, 10 and 17. If GM jumps from 900
            // to 6000 in one frame, both 6 and 10 are unlocked in that same frame.
            if (Achievement_H13 == true)
            {
                //Achievement unlock
                HS_AchievementManager.Instance.UnlockAchievement(6);
                Achievement_H13 = false;

            }
        }

        if (StatManager.GM >= 5000)
        {
            if (Achievement_H14 == true)
            {
                //Achievement unlock
                HS_AchievementManager.Instance.UnlockAchievement(10);
                Achievement_H14 = false;

            }
        }


        if (StatManager.GM >= 10000)
        {
            if (Achievement_H15 == true)
            {
                //Achievement unlock
                HS_AchievementManager.Instance.UnlockAchievement(17);
                Achievement_H15 = false;
            }
         }
        

    }

       



    /// <summary>
    /// Adds stressModifier to stress and clamps the result at maxStress. For example, stress 90
    /// with modifier 15 and max 100 gives 105, which is cut back to 100 and sets StressExceeded.
    /// StressExceeded is not cleared here, so it stays true until other code resets it.
    /// </summary>
    public void UpdateValues()  // #Updated at end of Day 
    {
        stress += stressModifier;
        if (stress >= maxStress)
        {
            stress = maxStress;
            StressExceeded = true;


        }
    }





}
