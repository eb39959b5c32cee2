using UnityEngine;
using UnityEngine.UI;
using Resources2DDL;

public class minigameClickCircle : MonoBehaviour {

    Animator ClickButton;
    /// <summary>
    /// Seconds since this circle appeared; once it reaches 1.1 in Update, the object destroys
    /// itself whether or not a button was pressed.
    /// </summary>
    float destroyTimer = 0f;

    public GameObject RoomBG;
    Animator RoomBG_Ani;

    int MeditateNC_Score;
    /// <summary>
    /// Static, so every circle shares one streak of correct presses; Incorrect and EndOfAnimation
    /// reset it to zero.
    /// </summary>
    public static int currentMeditateScore;

    // References to other scripts
    public SPDisplay SP_DISPLAY;
    public GM_CountUp_Animation GM_ANI;
    public StressManager STRESS_MANAGER;
    public minigameClickCircle_manager MEDITATE_MANAGER;

    bool errorTrigger;

    // Use this for initialization
    void Start () {
        // Each lookup below is by exact scene object name; if an object is missing, Find returns
        // null and the GetComponent call throws.
        ClickButton = GetComponent<Animator>();
        RoomBG_Ani = GameObject.Find("RoomBackground").GetComponent<Animator>();
        SP_DISPLAY = GameObject.Find("SCORE DISPLAY").GetComponent<SPDisplay>();
        GM_ANI = GameObject.Find("ScoreText").GetComponent<GM_CountUp_Animation>();
        STRESS_MANAGER = GameObject.Find("Patience, Stress and Morale Sliders").GetComponent<StressManager>();
        MEDITATE_MANAGER = GameObject.Find("MeditateElements").GetComponent<minigameClickCircle_manager>();
        MeditateNC_Score = StatManager.ConcentrateValue;
    }
	
	// Update is called once per frame
	void Update () {

        destroyTimer += Time.deltaTime;
        if (destroyTimer >= 1.1f)
        {
            Destroy(gameObject);
        }

        // Keeps the shared spawn speed within 1 to 3 after Disappear or Incorrect change it, so a
        // step past the range lasts only until the next Update.
        if (MiniGameValues.instantiateSpeed >= 3f)
        {
            MiniGameValues.instantiateSpeed = 3f;
        }

        if (MiniGameValues.instantiateSpeed <= 1f)
        {
            MiniGameValues.instantiateSpeed = 1f;
        }

        // Each of the four inputs is checked against its matching flag on the manager; a press
        // whose flag is set counts as a hit, and any other press counts as a miss.
        if (HS_InputSystem.Submit.WasPressed == true)
        {
            if (MEDITATE_MANAGER.buttonA == true)
            {
                Disappear();
            }
            else
            {
                Incorrect();
            }
        }

        if (HS_InputSystem.Cancel.WasPressed == true)
        {
            if (MEDITATE_MANAGER.buttonB == true)
            {
                Disappear();
            }
            else
            {
                Incorrect();
            }
        }

        if (HS_InputSystem.Apply.WasPressed == true)
        {
            if (MEDITATE_MANAGER.buttonX == true)
            {
                Disappear();
            }
            else
            {
                Incorrect();
            }
        }

        if (HS_InputSystem.Restore.WasPressed == true)
        {
            if (MEDITATE_MANAGER.buttonY == true)
            {
                Disappear();
            }
            else
            {
                Incorrect();
            }
        }
    }

    /// <summary>
    /// On a hit, clears the manager's button flags, adds ConcentrateValue to GM and Cumulative_NC,
    /// lowers stress by one and extends the streak before refreshing the displays.
    /// </summary>
    public void Disappear()
    {
        ClickButton.SetTrigger("Disappear");
        MEDITATE_MANAGER.AllButtonsFalse();
        GameObject.Find("MiniGameClick").GetComponent<AudioSource>().Play();
        StatManager.GM += StatManager.ConcentrateValue;
        StatManager.Cumulative_NC += StatManager.ConcentrateValue;
        StatManager.stress -= 1;
        currentMeditateScore += 1;

        // The speed step depends on cursor visibility: from 2.9, a visible cursor gives 3.1, which
        // the next Update clamps to 3.
        if (OptionManager.CursorVisible)
        {
            MiniGameValues.instantiateSpeed += 0.2f;
        }
        else 
        {
            MiniGameValues.instantiateSpeed += 0.1f;
        }

        STRESS_MANAGER.UpdateStress();
        STRESS_MANAGER.AllowStressRelease = false;
        errorTrigger = false;
        SP_DISPLAY.UpdateScoreDisplay();
        GM_ANI.UpdateScoreDisplay();
        GM_ANI.UpdateGMAfterValues();

        MEDITATE_MANAGER.InstantiateBonus();
    }

    /// <summary>
    /// On a miss, lowers spawn speed, saves the streak as the high score only if it beats it
    /// (streak 7 over 5 gives 7), then resets the streak.
    /// </summary>
    public void Incorrect()
    {
        ClickButton.SetTrigger("Disappear");
        MEDITATE_MANAGER.AllButtonsFalse();

        if (OptionManager.CursorVisible)
        {
            MiniGameValues.instantiateSpeed -= 0.2f;
        }
        else
        {
            MiniGameValues.instantiateSpeed -= 0.1f;
        }

        if (currentMeditateScore > StatManager.MeditationHighScore)
        {
            StatManager.MeditationHighScore = currentMeditateScore;
        }
        currentMeditateScore = 0;
    }

    /// <summary>
    /// Resets the streak without comparing it to the high score.
    /// </summary>
    public void EndOfAnimation()
    {
        currentMeditateScore = 0;
    }
}
