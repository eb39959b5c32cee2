/*
 * Runs a button-mashing exercise minigame. Presses of the Restore input fill the top slider and
 * Submit presses fill the bottom one, with only one of the two active at a time. Each time the
 * shared count reaches the slider maximum, AwardPoints adds concentration value to the GM score,
 * raises stress, counts the exercise score and refreshes the score displays; then both sliders
 * grow by one and the active button swaps. ResetTargets restores the starting state and runs on
 * Awake, OnEnable and Start, and the high score label shows only while this object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ExcerciseMinigame : MonoBehaviour
{
    public GameObject HighScoreText;
    public Text HighScore;

    public GameObject ButtonTop, ButtonBottom;
    public GameObject MouseIconTop, MouseIconBottom, ButtonAIcon, ButtonYIcon;
    public Slider SliderTop, SliderBottom;
    int scoreTarget, scoreCurrent;
    public static int ExerciseScore;
    float swapTimer;
    bool isSwapTiming;
    int ButtonNumber;
    bool buttonTrigger;

    //bg
    public GameObject RoomBG;
    Animator RoomBG_Ani;

    //score points
    public SPDisplay SP_DISPLAY;
    public GM_CountUp_Animation GM_ANI;
    public StressManager STRESS_MANAGER;
    public GameObject ConcentrateTextBonus;
    public GameObject NavButtonsParent;

    bool stressExceeded;
    

    //Before entering stage
    //---------------------
    private void Awake()
    {
        ResetTargets();
    }

    private void OnEnable()//when the child of canvas is activated!
    {
        ResetTargets();
        HighScoreText.SetActive(true);
        HighScore.text = ": " + StatManager.ExerciseHighScore;
    }
    private void OnDisable()//when the child of canvas is deactivated!
    {
        HighScoreText.SetActive(false);
    }

    void Start()
    {
        GameObject SP_DISPLAY_OBJ = GameObject.Find("SCORE DISPLAY");
        SP_DISPLAY = SP_DISPLAY_OBJ.GetComponent<SPDisplay>();
        GameObject GM_CountUp_OBJ = GameObject.Find("ScoreText");
        GM_ANI = GM_CountUp_OBJ.GetComponent<GM_CountUp_Animation>();
        GameObject StressManager_OBJ = GameObject.Find("Patience, Stress and Morale Sliders");
        STRESS_MANAGER = StressManager_OBJ.GetComponent<StressManager>();

        RoomBG_Ani = RoomBG.GetComponent<Animator>();

        // ResetTargets at the end of Start sets this back to 0, so each run starts at 0.
        ExerciseScore = 1;

        stressExceeded = false;

        //start swap sequence, no score to start
        swapTimer = 3f;
        isSwapTiming = true;
        ButtonNumber = 1;
        ButtonTop.SetActive(true);
        ButtonBottom.SetActive(false);

        ResetTargets();
    }


    void Update()
    {
        

        //top button 'click'
        if (HS_InputSystem.Restore.WasPressed && ButtonNumber == 1)
        {
            scoreCurrent++;
            SliderTop.value = scoreCurrent;
            GameObject.Find("MiniGameClick").GetComponent<AudioSource>().Play();
        }

        //bottom button 'click'
        if ((HS_InputSystem.Submit.WasPressed) && ButtonNumber == 2)
        {
            scoreCurrent++;
            SliderBottom.value = scoreCurrent;
            GameObject.Find("MiniGameClick").GetComponent<AudioSource>().Play();
        }

        //reaching maxiumum for the slider
        if (scoreCurrent >= SliderTop.maxValue || scoreCurrent >= SliderBottom.maxValue)
        {
            // buttonTrigger is cleared here and set again by the swap, so the second check cannot
            // undo the first. With ButtonNumber 1, SwapToBottom sets it to 2 and buttonTrigger to
            // true, so the ButtonNumber == 2 test then fails on buttonTrigger.
            buttonTrigger = false;
            scoreCurrent = 0;
            //increment current score
            AwardPoints();
            SliderTop.maxValue += 1f;
            SliderTop.value = 0f;
            SliderBottom.maxValue += 1f;
            SliderBottom.value = 0f;

            StatManager.patience += 5f;

            if (ButtonNumber == 1 && buttonTrigger == false)//switch from top to bottom
            {
                SwapToBottom();
            }
            if (ButtonNumber == 2 && buttonTrigger == false)//switch from bottom to top
            {
                SwapToTop();
            }
        }
    }
    public void SwapToBottom()
    {
        ButtonTop.SetActive(false);
        ButtonBottom.SetActive(true);
        ButtonNumber = 2;
        swapTimer = 2.5f;//some time btw slide 1 and 2 being complete
        buttonTrigger = true;
    }
    public void SwapToTop()
    {
        ButtonTop.SetActive(true);
        ButtonBottom.SetActive(false);
        ButtonNumber = 1;
        swapTimer = 2.5f;//some time btw slide 1 and 2 being complete
        buttonTrigger = true;
    }

    //Exercise the points
    //-------------------
    void AwardPoints()
    {
        Instantiate(ConcentrateTextBonus).transform.SetParent(NavButtonsParent.transform, false);

        GameObject.Find("Click").GetComponent<AudioSource>().Play();
        StatManager.stress += 1f;
        SP_DISPLAY.UpdateScoreDisplay();
        GM_ANI.UpdateScoreDisplay();
        GM_ANI.UpdateGMAfterValues();
        StatManager.GM += StatManager.ConcentrateValue;
        StatManager.Cumulative_NC += StatManager.ConcentrateValue;
        ExerciseScore++;

        // Once the run reaches the stored high score, the label shows the run's score;
        // StatManager.ExerciseHighScore itself is not changed here.
        if (ExerciseScore >= StatManager.ExerciseHighScore)
        {
            HighScore.text = ": " + ExerciseScore;
        }
    }


    //click
    //-----
    public void Click()
    {
        // This is the UI-button route, not the input system. Unlike an input press it adds 1
        // stress per press, and it leaves the check for a full slider to the next Update.
        GameObject.Find("MiniGameClick").GetComponent<AudioSource>().Play();
        StatManager.stress += 1f;
        scoreCurrent++;

        if (ButtonNumber == 1)
        {
            SliderTop.value = scoreCurrent;
        }
        if (ButtonNumber == 2)
        {
            SliderBottom.value = scoreCurrent;
        }
    }

    public void ResetTargets()
    {
        scoreTarget = 10;
        scoreCurrent = 0;
        ExerciseScore = 0;
        SliderTop.value = 0f;
        // Both maxima return to 5 because Update adds 1 to each after every fill.
        SliderTop.maxValue = 5f;//reset starting # to sum with in func
        SliderBottom.value = 0f;
        SliderBottom.maxValue = 5f;//reset starting # to sum with in func
    }

}
