/*
 * Spawns circles for the meditation minigame on a timer that advances at
 * MiniGameValues.instantiateSpeed, placing each one at a random spot on Canvas. With a visible
 * cursor it spawns the plain clickable circle. Otherwise it picks one of four controller-button
 * circles and sets the matching flag, which minigameClickCircle reads to judge presses. OnEnable
 * resets speed, streak, timer and flags each time the minigame opens, and the high-score label
 * shows the live streak once it passes the stored best.
 */
using UnityEngine;
using UnityEngine.UI;
using Resources2DDL;

public class minigameClickCircle_manager : MonoBehaviour {

    public GameObject ClickCircleButton;
    public GameObject ClickCircle_Xbox_A, ClickCircle_Xbox_B, ClickCircle_Xbox_X, ClickCircle_Xbox_Y;

    float instantiateTimer = 2.0f;

    public GameObject Canvas;

    public GameObject HighScoreText;
    public Text MeditateHighScoreText;

    public GameObject ConcentrateTextBonus;
    public GameObject NavButtonsParent;

    /// <summary>
    /// At most one flag is true at a time: each spawn clears all four before setting one, and a hit
    /// or a miss clears them again.
    /// </summary>
    public bool buttonA;
    public bool buttonB;
    public bool buttonX;
    public bool buttonY;

    bool isTiming;

    void Start () {
        isTiming = true;
    }

    private void OnEnable()
    {
        MiniGameValues.instantiateSpeed = 1f;
        minigameClickCircle.currentMeditateScore = 0;
        HighScoreText.SetActive(true);
        MeditateHighScoreText.text = ": " + StatManager.MeditationHighScore;
        // Starting the timer at 2 makes the first spawn come after 0.5 scaled seconds instead of
        // 2.5.
        instantiateTimer = 2f;
        AllButtonsFalse();
    }

    private void OnDisable()
    {
        HighScoreText.SetActive(false);
    }

    void Update () {

        if (minigameClickCircle.currentMeditateScore > StatManager.MeditationHighScore && MeditateHighScoreText != null)
        {
            MeditateHighScoreText.text = ": " + minigameClickCircle.currentMeditateScore;
        }

        if (isTiming == true)
        {
            // Scaled by the shared speed, so at speed 2 the 2.5 threshold is reached twice as
            // fast.
            instantiateTimer += Time.deltaTime * MiniGameValues.instantiateSpeed;

            if (instantiateTimer >= 2.5f)
            {
                float RandomPosition_X = Random.Range(-402f, 402f);
                float RandomPosition_Y = Random.Range(-70f, 120f);

                if (OptionManager.CursorVisible)
                {
                    // With the later 2.2 subtraction, the timer drops by 4.7 in mouse mode but
                    // only 2.2 in controller mode. From 2.5 it lands at -2.2 or 0.3, so mouse-mode
                    // circles come less often.
                    instantiateTimer -= 2.5f;
                    GameObject ClickButtonInstance = Instantiate(ClickCircleButton) as GameObject;
                    // Assigning parent keeps the world position; localPosition is then set
                    // explicitly to the random spot.
                    ClickButtonInstance.transform.parent = Canvas.transform;
                    ClickButtonInstance.transform.localPosition = new Vector3(RandomPosition_X, RandomPosition_Y, 0f);
                }

                if (OptionManager.CursorVisible == false)
                {
                    // Integer Random.Range excludes its upper bound, so this yields 1 to 4.
                    int whichButton = Random.Range(1, 5); // A, B, X, Y

                    if (whichButton == 1)
                    {
                        AllButtonsFalse();
                        buttonA = true;
                        GameObject ClickButtonInstance = Instantiate(ClickCircle_Xbox_A) as GameObject;
                        ClickButtonInstance.transform.parent = Canvas.transform;
                        ClickButtonInstance.transform.localPosition = new Vector3(RandomPosition_X, RandomPosition_Y, 0f);
                    }
                    if (whichButton == 2)
                    {
                        AllButtonsFalse();
                        buttonB = true;
                        GameObject ClickButtonInstance = Instantiate(ClickCircle_Xbox_B) as GameObject;
                        ClickButtonInstance.transform.parent = Canvas.transform;
                        ClickButtonInstance.transform.localPosition = new Vector3(RandomPosition_X, RandomPosition_Y, 0f);
                    }
                    if (whichButton == 3)
                    {
                        AllButtonsFalse();
                        buttonX = true;
                        GameObject ClickButtonInstance = Instantiate(ClickCircle_Xbox_X) as GameObject;
                        ClickButtonInstance.transform.parent = Canvas.transform;
                        ClickButtonInstance.transform.localPosition = new Vector3(RandomPosition_X, RandomPosition_Y, 0f);
                    }
                    if (whichButton == 4)
                    {
                        AllButtonsFalse();
                        buttonY = true;
                        GameObject ClickButtonInstance = Instantiate(ClickCircle_Xbox_Y) as GameObject;
                        ClickButtonInstance.transform.parent = Canvas.transform;
                        ClickButtonInstance.transform.localPosition = new Vector3(RandomPosition_X, RandomPosition_Y, 0f);
                    }
                }
                
                instantiateTimer -= 2.2f;
            }
        }
	}

    public void AllButtonsFalse()
    {
        buttonA = false;
        buttonB = false;
        buttonX = false;
        buttonY = false;
    }

    public void InstantiateBonus()
    {
        GameObject bonusInstance = Instantiate(ConcentrateTextBonus) as GameObject;
        // Passing false keeps the prefab's local layout relative to NavButtonsParent instead of
        // its world position.
        bonusInstance.transform.SetParent(NavButtonsParent.transform, false);
    }
}
