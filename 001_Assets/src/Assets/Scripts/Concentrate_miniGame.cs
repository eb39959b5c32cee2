/*
 * Runs a timing mini-game in which a slider moves along its x axis at
 * StatManager.ConcentrationSpeed and turns round at TurnAround triggers. A press while inside the
 * Concentrate zone scores once per pass. It adds to GM and Cumulative_NC, raises stress and
 * streak, and speeds the slider up by 14%. A press outside the zone, or leaving the zone without
 * scoring, ends the streak and saves it as the high score if it is larger. Speed is capped at 11
 * and winds down to 0 once the activity is complete.
 */
using InControl;
using UnityEngine;
using UnityEngine.UI;
using DrabeLia.Input;

public class Concentrate_miniGame : MonoBehaviour
{
    public GameObject ConcentrateSlider;
    public GameObject hotspot_BG;
    public GameObject RoomBG;
    private Animator RoomBG_Ani;
    private bool start;
    private bool Concentrate;
    private bool Success;
    public SPDisplay SP_DISPLAY;
    public GM_CountUp_Animation GM_ANI;
    public StressManager STRESS_MANAGER;
    public GameObject ConcentrateTextBonus;
    public GameObject NavButtonsParent;
    /// <summary>
    /// Set to 1 in Awake and only decremented, so the first unscored exit already ends the armed
    /// state.
    /// </summary>
    int failCounter;
    /// <summary>
    /// Static streak of consecutive hits, shared with other scripts and reset on enable, on a miss
    /// and on an unscored exit.
    /// </summary>
    public static int currentScore;
    public bool ConcentrateFail;
    private bool stressExceeded;
    public Transform StartPos;

    private bool errorTrigger;
    private bool startAgainTrigger;

    private bool leftToRight;
    public int score;
    public float timer;
    public bool isTiming;
    public Text ScoreText;

    public static bool isSlowTiming;

    public Text HighScoreText;
    public GameObject HighScore;

    void Awake()
    {
        start = true;
        Success = false;
        Concentrate = false;
        currentScore = 0;
        ConcentrateFail = false;
        failCounter = 1;
        leftToRight = true;
        isSlowTiming = false;
        // Carries a stored speed over from an earlier session; if it has wound down to 0, the
        // default of 2.5 is used.
        if (StatManager.ConcentrationSpeed > 0) speed = StatManager.ConcentrationSpeed;

        stressExceeded = false;
        RoomBG_Ani = RoomBG.GetComponent<Animator>();

        // Looks up these objects by name, so they must exist and be active when Awake runs.
        GameObject sp_display = GameObject.Find("SCORE DISPLAY");
        SP_DISPLAY = sp_display.GetComponent<SPDisplay>();

        GameObject gm_anim = GameObject.Find("ScoreText");
        GM_ANI = gm_anim.GetComponent<GM_CountUp_Animation>();

        GameObject stressManager = GameObject.Find("Patience, Stress and Morale Sliders");
        STRESS_MANAGER = stressManager.GetComponent<StressManager>();
    }

    /// <summary>
    /// OnEnable writes this back to StatManager, so a re-enable without a new Awake restarts at the
    /// speed chosen in Awake.
    /// </summary>
    float speed = 2.5f;

    void OnEnable()
    {
        currentScore = 0;
        isSlowTiming = false;
        StatManager.ConcentrationSpeed = speed;
        HighScoreText.text = ":  " + StatManager.ConcentrateHighScore;
        HighScore.SetActive(true);
    }

    void OnDisable()
    {
        HighScore.SetActive(false);
    }

    void Update()
    {
        // Shows the live streak in place of the stored best once it exceeds it; the stored value
        // changes only on a miss.
        if (currentScore > StatManager.ConcentrateHighScore)
        {
            HighScoreText.text = ": " + currentScore;
        }

        // The streak number is hidden below 10.
        if (currentScore >= 10)
        {
            ScoreText.text = "" + currentScore;
        }
        else
        {
            ScoreText.text = "";
        }


        // 0.1 s after a scored pass leaves the zone, both flags clear, so the next entry can arm
        // and score again.
        if (isTiming)
        {
            timer += Time.deltaTime;
            if (timer >= 0.1f)
            {
                isTiming = false;
                timer = 0;
                Concentrate = false;
                Success = false;
            }
        }

        // Slow-down starts once the activity has finished and is no longer in progress.
        if (ActivityManager.ActivityInProgress==false && ActivityManager.ActivityComplete)
        {
            isSlowTiming = true;
        }

        if (isSlowTiming) //stop movement on end
        {
            // Speed falls by 4.5 units a second, so from the cap of 11 it reaches 0 in about 2.4
            // s.
            StatManager.ConcentrationSpeed -= Time.deltaTime * 4.5f;

            if (StatManager.ConcentrationSpeed <= 0)
            {
                isSlowTiming = false;
                StatManager.ConcentrationSpeed = 0;
            }

        }
        if (start)
        {
                ConcentrateSlider.transform.Translate(StatManager.ConcentrationSpeed * Time.deltaTime, 0, 0);
        }
        if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown("space") || Input.GetMouseButtonDown(0) || HS_InputSystem.Submit.WasPressed))
        {
            // Success blocks a second score in the same pass, and an open menu blocks all input.
            if ((Success == false) && (!WI_HUD.Instance.MenuActive))
            {
                if (Concentrate == true)
                {
                    GameObject.Find("TypingS3").GetComponent<AudioSource>().Play();
                     // tieOption 7 doubles the reward and gives +2 stress instead of +1; only the
                     // other branch clears IdleBonus.
                     if (StatManager.tieOption == 7)
                    {
                        StatManager.GM += StatManager.ConcentrateValue*StatManager.StressMultiplier*2;
                        StatManager.Cumulative_NC += StatManager.ConcentrateValue*StatManager.StressMultiplier*2;
                        RoomBG_Ani.SetTrigger("ChoiceMade");
                        StatManager.stress += 2;
                        currentScore += 1;
                    }
                    else
                    {
                        ActivityManager.IdleBonus = false;
                        StatManager.GM += StatManager.ConcentrateValue*StatManager.StressMultiplier;
                        StatManager.Cumulative_NC += StatManager.ConcentrateValue * StatManager.StressMultiplier;
                        RoomBG_Ani.SetTrigger("ChoiceMade");
                        StatManager.stress++;
                        currentScore += 1;
                    }
                    STRESS_MANAGER.UpdateStress();
                    STRESS_MANAGER.AllowStressRelease = false;
                    if (!isSlowTiming)
                    {
                        // Compounds on each hit, for example 2.5, 2.85, 3.25, and so on; the 12th
                        // hit from 2.5 would give about 12.05, which the cap below brings to 11.
                        StatManager.ConcentrationSpeed *= 1.14f;
                    }

                    Success = true;
                    SP_DISPLAY.UpdateScoreDisplay();
                    GM_ANI.UpdateScoreDisplay();
                    GM_ANI.UpdateGMAfterValues();
                    // Parented with worldPositionStays false, so the popup takes its layout from
                    // NavButtonsParent.
                    var bonusText = Instantiate(ConcentrateTextBonus);
                    bonusText.transform.SetParent(NavButtonsParent.transform, false);
                }
                else
                {
                    // A miss saves the best streak, resets it and multiplies speed by 0.7 (10
                    // becomes 7), even during the slow-down.
                    if (currentScore > StatManager.ConcentrateHighScore)
                    {
                        StatManager.ConcentrateHighScore = currentScore;
                    }
                    currentScore = 0;

                    GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
                    StatManager.ConcentrationSpeed *= 0.7f;
                    RoomBG_Ani.SetTrigger("Incorrect");
                }
            }
        }

        // Applied after input, so a hit that pushes speed past 11 is clipped in the same frame.
        if (StatManager.ConcentrationSpeed >= 11)
            StatManager.ConcentrationSpeed = 11;

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "TurnAround") 
        {
            // Rotating this object 180 degrees about Y flips its local x axis, and leftToRight
            // records the current direction.
            leftToRight = !leftToRight;
            gameObject.transform.Rotate(new Vector3(0, 180, 0));
        }

        if (other.gameObject.tag == "Concentrate")
        {
            // Arms scoring once per entry and shows the hotspot.
            if (Concentrate == false)
            {
                Concentrate = true;
                
                hotspot_BG.SetActive(true);
            }
        }

    }

    void OnTriggerExit2D(Collider2D other)
    {

        // A scored pass hides the hotspot and starts the 0.1 s timer that clears Success.
        if (other.gameObject.tag == "Concentrate" && Success == true)
        {
            hotspot_BG.SetActive(false);
            isTiming = true;

        }

        // An unscored pass ends the streak, lets stress release resume and, once failCounter
        // reaches 0, disarms the zone and marks the attempt failed.
        if (other.gameObject.tag == "Concentrate" && Success == false)
        {
            failCounter -= 1;
            if (currentScore > StatManager.ConcentrateHighScore)
            {
                StatManager.ConcentrateHighScore = currentScore;
            }
            currentScore = 0;
            STRESS_MANAGER.AllowStressRelease = true;
            if (failCounter <= 0)
            {
                Concentrate = false;
                hotspot_BG.SetActive(false);
                ConcentrateFail = true;
            }

        }

    }
}
