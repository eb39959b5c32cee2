/*
 * Drives the stress and patience bars on both sides of the screen from StatManager's static
 * values, and picks the stress multiplier band. While an activity runs, patience drains every
 * frame at a rate chosen by the activity. When it reaches zero the activity ends, the minigame
 * scores are saved as high scores, and after a short wait patience refills before activities are
 * allowed again. The static RefillStress flag, set elsewhere, lowers stress for a fixed time.
 * Minigames call UpdateStress after they change stress.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StressManager : MonoBehaviour {

    public Slider stressSliderLeft;
    public Slider stressSliderRight;

    public Slider patienceSliderLeft;
    public Slider patienceSliderRight;

    public Text StressMuiltiplierRight;
    public Text StressMultiplierLeft;

    public GameObject MultiplierRight;
    public GameObject MultiplierLeft;

    Animator MultiplierRightAni;
    Animator MultiplierLeftAni;

    bool isStressTiming;
    public bool AllowStressRelease;

    /// <summary>
    /// Set once the refill delay ends; patience then climbs each frame until it is full.
    /// </summary>
    bool RefillPatience;
    public static bool RefillStress;

    float refillTimer;
    float stressTimer;

    bool isRefilleTiming;

    bool MultiplierPulseTrigger;

    // Use this for initialization
    void Start () {

        MultiplierRightAni = MultiplierRight.GetComponent<Animator>();
        MultiplierLeftAni = MultiplierLeft.GetComponent<Animator>();

        MultiplierPulseTrigger = false;

        stressSliderLeft.maxValue = StatManager.maxStress;
        stressSliderLeft.value = StatManager.stress;

        stressSliderRight.maxValue = StatManager.maxStress;
        stressSliderRight.value = StatManager.stress;

        // Patience always starts full when this object starts, whatever value it held before.
        StatManager.patience = StatManager.maxPatience;

        patienceSliderLeft.maxValue = StatManager.maxPatience;
        patienceSliderLeft.value = StatManager.patience;

        patienceSliderRight.maxValue = StatManager.maxPatience;
        patienceSliderRight.value = StatManager.patience;

        // Uses the same bands as SliderCheck, but without the activity check or the pulse, so the
        // label is right on load. A stress of exactly 0, or above 100, matches no band and keeps
        // the stored multiplier. For example, stress 45 gives x3.
        if (StatManager.stress > 0 && StatManager.stress <= 10)
            StatManager.StressMultiplier = 5;

        if (StatManager.stress > 10 && StatManager.stress <= 30)
            StatManager.StressMultiplier = 4;

        if (StatManager.stress > 30 && StatManager.stress <= 60)
            StatManager.StressMultiplier = 3;

        if (StatManager.stress > 60 && StatManager.stress <= 80)
            StatManager.StressMultiplier = 2;

        if (StatManager.stress > 80 && StatManager.stress <= 100)
            StatManager.StressMultiplier = 1;

        StressMuiltiplierRight.text = "x" + StatManager.StressMultiplier;
        StressMultiplierLeft.text = "x" + StatManager.StressMultiplier;


        UpdateStress();
    }

    // Update is called once per frame
    void Update () {

        if (ActivityManager.ActivityInProgress)
        {

            // Drain rate per second depends on the running activity number: 1.5 for 3 and 13, 1.15
            // for 2, 2 for 8, 3 for 7, and 1 otherwise. At rate 3, a patience of 30 lasts 10
            // seconds.
            if (ActivityManager.ActivityCounter == 3
                || ActivityManager.ActivityCounter == 13)
            {
                StatManager.patience -= Time.deltaTime * 1.5f;
            }
            else if (ActivityManager.ActivityCounter == 2)
            {
                StatManager.patience -= Time.deltaTime * 1.15f;
            }
            else if (ActivityManager.ActivityCounter == 8)
            {
                StatManager.patience -= Time.deltaTime * 2;
            }
            else if (ActivityManager.ActivityCounter == 7)
            {
                StatManager.patience -= Time.deltaTime * 3;
            }
            else
            {
                StatManager.patience -= Time.deltaTime;
            }

            // Patience running out ends the activity: new activities are blocked until the refill
            // completes, and the refill delay starts.
            if (StatManager.patience <= 0)
            {
                ActivityManager.ActivityInProgress = false;
                ActivityManager.ActivityComplete = true;
                ActivityManager.AllowActivity = false;
                isRefilleTiming = true;
                refillTimer = 0;

                // High scores are committed only here, at the end of an activity; the minigames
                // just keep their running static scores.
                if (ExcerciseMinigame.ExerciseScore > StatManager.ExerciseHighScore)
                {
                    StatManager.ExerciseHighScore = ExcerciseMinigame.ExerciseScore;
                }

                if (Sudoku_minigame.SudokuScore > StatManager.SudokuHighScore)
                {
                    StatManager.SudokuHighScore = Sudoku_minigame.SudokuScore;
                }

                if (Crossword_Minigame.CrosswordScore > StatManager.CrosswordHighScore)
                {
                    StatManager.CrosswordHighScore = Crossword_Minigame.CrosswordScore;
                }
            }

            StressMuiltiplierRight.text = "x" + StatManager.StressMultiplier;
            StressMultiplierLeft.text = "x" + StatManager.StressMultiplier;
        }

        if (isRefilleTiming)
        {
            // The timer runs at double speed, so reaching 3 takes 1.5 seconds.
            refillTimer +=  Time.deltaTime * 2;

            if (refillTimer >= 3)
            {
                RefillPatience = true;
                isRefilleTiming = false;
            }
        }

        if (RefillPatience)
        {
            // Refills at 4 per second and clamps at the maximum, then reopens activities and plays
            // the full sound. Going from 0 to a maximum of 20 would take 5 seconds.
            StatManager.patience += Time.deltaTime * 4;

            if (StatManager.patience >= StatManager.maxPatience)
            {
                StatManager.patience = StatManager.maxPatience;
                RefillPatience = false;
                ActivityManager.AllowActivity = true;
                GameObject.Find("PatienceFull").GetComponent<AudioSource>().Play();
            }
        }

        // Stress falls 2 per second, clamped at 0, for 20 seconds of accumulated time, so one
        // release removes at most 40 stress. SliderCheck here changes the multiplier only while an
        // activity is running.
        if (RefillStress)
        {
            StatManager.stress -= Time.deltaTime * 2;
            if (StatManager.stress < 0)
            {
                StatManager.stress = 0;
            }
            stressTimer += Time.deltaTime;
            SliderCheck();

            StressMuiltiplierRight.text = "x" + StatManager.StressMultiplier;
            StressMultiplierLeft.text = "x" + StatManager.StressMultiplier;

            if (stressTimer >= 20)
            {
                RefillStress = false;
                stressTimer = 0;
                GameObject.Find("PatienceFull").GetComponent<AudioSource>().Play();
            }
        }

        // The exceeded flag is recomputed every frame from the current stress, so it clears as
        // soon as stress drops below the maximum.
        if (StatManager.stress >= StatManager.maxStress)
        {
            StatManager.StressExceeded = true;
        }
        else
        {
            StatManager.StressExceeded = false;
        }

        stressSliderLeft.value = StatManager.stress;
        stressSliderRight.value = StatManager.stress;

        patienceSliderRight.value = StatManager.patience;
        patienceSliderLeft.value = StatManager.patience;
    }

    /// <summary>
    /// Refreshes the stress bars and multiplier labels after another script changes stress, then
    /// caps stress at the maximum. Because Slider clamps its value to maxValue, the bars show the
    /// cap even before stress itself is clamped. The second SliderCheck then picks the band from
    /// the clamped value.
    /// </summary>
    public void UpdateStress()
    {
        SliderCheck();
        stressSliderLeft.maxValue = StatManager.maxStress;
        stressSliderLeft.value = StatManager.stress;
        stressSliderRight.maxValue = StatManager.maxStress;
        stressSliderRight.value = StatManager.stress;
        StressMuiltiplierRight.text = "x" + StatManager.StressMultiplier;
        StressMultiplierLeft.text = "x" + StatManager.StressMultiplier;

        if (StatManager.stress > StatManager.maxStress)   //clamp stress so it doesn't go over the maximum
        {
            StatManager.stress = StatManager.maxStress;
        }

        SliderCheck();
    }

    /// <summary>
    /// Maps stress to a multiplier only while an activity runs: (0,10] gives 5, (10,30] gives 4,
    /// (30,60] gives 3, (60,80] gives 2 and (80,100] gives 1. Both labels pulse when the stored
    /// multiplier is one step away, meaning stress has just crossed a band edge. For example,
    /// stress rising from 28 to 32 finds 4 stored, pulses, and sets 3.
    /// </summary>
    public void SliderCheck()
    {
        if (ActivityManager.ActivityInProgress)
        {
            if (StatManager.stress > 0 && StatManager.stress <= 10)
            {
                MultiplierPulseTrigger = false;

                if (StatManager.StressMultiplier == 4 && MultiplierPulseTrigger == false)
                {
                    MultiplierRightAni.SetTrigger("Pulse");
                    MultiplierLeftAni.SetTrigger("Pulse");
                    MultiplierPulseTrigger = true;
                }

                StatManager.StressMultiplier = 5;

            }

            if (StatManager.stress > 10 && StatManager.stress <= 30)
            {
                MultiplierPulseTrigger = false;

                if (StatManager.StressMultiplier == 3 || StatManager.StressMultiplier == 5) 
                {
                    if (MultiplierPulseTrigger == false)
                    {
                        MultiplierRightAni.SetTrigger("Pulse");
                        MultiplierLeftAni.SetTrigger("Pulse");
                        MultiplierPulseTrigger = true;
                    }
                }
               
                StatManager.StressMultiplier = 4;
            }

            if (StatManager.stress > 30 && StatManager.stress <= 60)
            {
                MultiplierPulseTrigger = false;
                if (StatManager.StressMultiplier == 2 || StatManager.StressMultiplier == 4) 
                {
                    if (MultiplierPulseTrigger == false)
                    {
                        MultiplierRightAni.SetTrigger("Pulse");
                        MultiplierLeftAni.SetTrigger("Pulse");
                        MultiplierPulseTrigger = true;
                    }                    
                }

                StatManager.StressMultiplier = 3;
            }

            if (StatManager.stress > 60 && StatManager.stress <= 80)
            {
                MultiplierPulseTrigger = false;

                if (StatManager.StressMultiplier == 1 || StatManager.StressMultiplier == 3) 
                {
                    if (MultiplierPulseTrigger == false)
                    {
                        MultiplierRightAni.SetTrigger("Pulse");
                        MultiplierLeftAni.SetTrigger("Pulse");
                        MultiplierPulseTrigger = true;
                    }
                }

                StatManager.StressMultiplier = 2;
            }

            if (StatManager.stress > 80 && StatManager.stress <= 100)
            {
                MultiplierPulseTrigger = false;

                if (StatManager.StressMultiplier == 2 && MultiplierPulseTrigger == false) 
                {
                    MultiplierRightAni.SetTrigger("Pulse");
                    MultiplierLeftAni.SetTrigger("Pulse");
                    MultiplierPulseTrigger = true;
                }
                StatManager.StressMultiplier = 1;
            }
            
        }
    }
}
