/*
 * Runs an addition quiz: two random numbers are shown with three answer buttons, one of which
 * holds their sum. Each button handler checks whether its slot holds the answer, applies a reward
 * or a penalty through StatManager, refreshes the score displays and stress bars, and then draws a
 * new sum. The static SudokuScore counts correct answers since the object was last enabled.
 * StressManager copies it into the stored high score when patience runs out.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DrabeLia.UI;
using Resources2DDL;

public class Sudoku_minigame : MonoBehaviour {

    public EventSystem eventSystem;

    public GameObject HighScoreText;

    public Text Number1;
    public Text Number2;
    public Text HighScore;

    public GameObject ObjectA;
    public GameObject ObjectB;
    public GameObject ObjectC;

    public Text NumberAnswer1;
    public Text NumberAnswer2;
    public Text NumberAnswer3;

    int number1_int;
    int number2_int;

    int answer_number;

    public static int SudokuScore;

    string answerNumber_string;

    int answerOption;

    public GameObject RoomBG;
    Animator RoomBG_Ani;

    Animator OptionA;
    Animator OptionB;
    Animator OptionC;

    public GameObject ConcentrateTextBonus;
    public GameObject NavButtonsParent;

    public SPDisplay SP_DISPLAY;
    public GM_CountUp_Animation GM_ANI;
    public StressManager STRESS_MANAGER;

    ButtonControl _StartButton;

    /// <summary>
    /// Cached in Awake because OnEnable, which runs before Start, already selects this button.
    /// </summary>
    void Awake()
    {
        _StartButton = ObjectB.GetComponent<ButtonControl>();
    }

    // Use this for initialization
    void Start () {

        RoomBG_Ani = RoomBG.GetComponent<Animator>();

        OptionA = ObjectA.GetComponent<Animator>();
        OptionB = ObjectB.GetComponent<Animator>();
        OptionC = ObjectC.GetComponent<Animator>();

        // These references are found by scene object name and replace whatever was assigned in the
        // Inspector.
        GameObject SCOREDISPLAY = GameObject.Find("SCORE DISPLAY");
        SP_DISPLAY = SCOREDISPLAY.GetComponent<SPDisplay>();

        GameObject SCORETEXT = GameObject.Find("ScoreText");
        GM_ANI = SCORETEXT.GetComponent<GM_CountUp_Animation>();

        GameObject STRESSMANAGER = GameObject.Find("Patience, Stress and Morale Sliders");
        STRESS_MANAGER = STRESSMANAGER.GetComponent<StressManager>();

        if (OptionManager.CursorVisible == false)
        {
            _StartButton.Select();
        }

        GenerateNewNumbers();


    }

    /// <summary>
    /// Each time the quiz is shown, the run score resets to 0, the stored high score is displayed
    /// and a fresh sum is drawn.
    /// </summary>
    private void OnEnable()
    {
        if (OptionManager.CursorVisible == false)
        {
            _StartButton.Select();
        }

        HighScoreText.SetActive(true);
        HighScore.text = ": " + StatManager.SudokuHighScore;

        SudokuScore = 0;

        GenerateNewNumbers();
    }

    private void OnDisable()
    {
        HighScoreText.SetActive(false);
    }

    public void GenerateNewNumbers()
    {
        // Random.Range with ints excludes the top value, so each number is 1 to 19, the sum is 2
        // to 38, the slot is 1 to 3 and each offset is 1 to 4. The wrong options sit 1 to 4 below
        // and 1 to 4 above the sum, so neither equals it. For example, 7 + 12 with slot 2 might
        // show 17, 19, 22.
        number1_int = Random.Range(1, 20);
        Number1.text = "" + number1_int;

        number2_int = Random.Range(1, 20);
        Number2.text = "" + number2_int;

        answer_number = number1_int + number2_int;
        answerNumber_string = "" + answer_number;

        answerOption = Random.Range(1, 4);

        if(answerOption == 1)
        {
            NumberAnswer1.text = "" + answer_number;
            NumberAnswer2.text = "" + (answer_number - (Random.Range(1, 5)));
            NumberAnswer3.text = "" + (answer_number + (Random.Range(1, 5)));
        }

        if (answerOption == 2)
        {
            NumberAnswer1.text = "" + (answer_number - (Random.Range(1, 5)));
            NumberAnswer2.text = "" + answer_number;
            NumberAnswer3.text = "" + (answer_number + (Random.Range(1, 5)));            
        }

        if (answerOption == 3)
        {
            NumberAnswer1.text = "" + (answer_number - (Random.Range(1, 5)));
            NumberAnswer2.text = "" + (answer_number + (Random.Range(1, 5)));
            NumberAnswer3.text = "" + answer_number;
        }
    }


    /// <summary>
    /// Each handler scores against its own slot and always draws a new sum, right or wrong; only a
    /// right answer pulses the button.
    /// </summary>
    public void OptionASelected()
    {
        if(answerOption == 1)
        {
            AnswerCorrect();
            HighlightOptionA();
        }
        else
        {
            AnswerWrong();
        }

        GenerateNewNumbers();
    }

    public void OptionBSelected()
    {
        if (answerOption == 2)
        {
            AnswerCorrect();
            HighlightOptionB();
        }
        else
        {
            AnswerWrong();
        }

        GenerateNewNumbers();
    }

    public void OptionCSelected()
    {
        if (answerOption == 3)
        {
            AnswerCorrect();
            HighlightOptionC();
        }
        else
        {
            AnswerWrong();
        }

        GenerateNewNumbers();
    }

    void AnswerCorrect()
    {
       

        // When tieOption is 7, a correct answer is worth four times ConcentrateValue, and the same
        // amount is added to Cumulative_NC. Otherwise it is worth ConcentrateValue and clears the
        // idle bonus.
        if (StatManager.tieOption == 7)
        {
            if (StatManager.tieOption == 7)
            {
                StatManager.GM += (StatManager.ConcentrateValue * 4);
                StatManager.Cumulative_NC += (StatManager.ConcentrateValue * 4);
                
            }         else
            {
                StatManager.GM += (StatManager.ConcentrateValue * StatManager.StressMultiplier * 2);
                StatManager.Cumulative_NC += (StatManager.ConcentrateValue * StatManager.StressMultiplier * 2);
            }
        }           

        else
        {
            ActivityManager.IdleBonus = false;
            StatManager.GM += StatManager.ConcentrateValue;  
            
            RoomBG_Ani.SetTrigger("ChoiceMade");
        }

        // Stress bars are refreshed and stress release is turned off after every correct answer.
        STRESS_MANAGER.UpdateStress();
        STRESS_MANAGER.AllowStressRelease = false;
        RoomBG_Ani.SetTrigger("ChoiceMade");
        GameObject.Find("Choice Made").GetComponent<AudioSource>().Play();


        SP_DISPLAY.UpdateScoreDisplay();
        GM_ANI.UpdateScoreDisplay();

        GM_ANI.UpdateGMAfterValues();

        

        SudokuScore += 1;

        // The label follows the run score once it reaches the stored best; the stored value itself
        // changes only in StressManager.
        if(SudokuScore >= StatManager.SudokuHighScore)
        {
            HighScore.text = ": " + SudokuScore;
        }

        // The bonus popup is parented with worldPositionStays false, so it keeps its prefab layout
        // inside the nav buttons.
        GameObject Bonustext = (GameObject)Instantiate(ConcentrateTextBonus);
        Bonustext.transform.SetParent(NavButtonsParent.transform, false);
    }

    /// <summary>
    /// A wrong answer costs 100 GM only when at least 100 is held, so GM can't go below zero here.
    /// It also takes 1 patience and adds 2 stress; stress is not clamped until the next
    /// UpdateStress.
    /// </summary>
    void AnswerWrong()
    {
        GameObject.Find("Cancel").GetComponent<AudioSource>().Play();

        if (StatManager.GM >= 100)
        {
            StatManager.GM -= 100;
        }

        StatManager.patience -= 1;             
        StatManager.stress += 2;

        RoomBG_Ani.SetTrigger("Emergency");
        RoomBG_Ani.SetTrigger("Normal");

        SP_DISPLAY.UpdateScoreDisplay();
        GM_ANI.UpdateScoreDisplay();

        GM_ANI.UpdateGMAfterValues();

    }

    public void HighlightOptionA()
    {
        OptionA.SetTrigger("pulse");
    }

    public void HighlightOptionB()
    {
        OptionB.SetTrigger("pulse");
    }

    public void HighlightOptionC()
    {
        OptionC.SetTrigger("pulse");
    }





}
