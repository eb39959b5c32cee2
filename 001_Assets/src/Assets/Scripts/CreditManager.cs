/*
 * Shows the end-of-run stats on the credits screen and, after a fixed time, loads the next scene.
 * Start fills the three texts and unlocks achievement 16, recording it in
 * StatManager.Achievement_H05 so it is not requested again. Update counts elapsed time and,
 * guarded by _Once, requests at most one scene load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Playables;
using DrabeLia.Core;

public class CreditManager : MonoBehaviour
{
    private float creditTimer;
    private bool _Once = true;

    #region Text
    public Text RecoveryTime;
    public Text CortexPower;
    public Text TotalNC;
    #endregion

    void Start()
    {
        RecoveryTime.text = "RECOVERY TIME: " + TimeManager.DaysPassedStat + " DAYS";
        CortexPower.text = "CORTEX POWER: " + StatManager.CortexPower;
        TotalNC.text = "TOTAL NC EARNED: " + StatManager.Cumulative_NC;

        if (StatManager.Scene10Played == true && StatManager.Achievement_H05 == false)
        {
            Debug.Log("Unlock Achivement 5!");
            MonoSingleton<HS_AchievementManager>.Instance.UnlockAchievement(16);
            StatManager.Achievement_H05 = true;
        }

    }

    // Update is called once per frame
    void Update()
    {
        creditTimer += Time.deltaTime;

        // At 46 s the main menu loads unless player results are to be shown.
        if (creditTimer >= 46)
        {
            if (StatManager.ShowPlayerResults == false && _Once)
            {
                Debug.Log("[CreditManager] Showing Main Menu");
                _Once = false;
                MonoSingleton<HS_SceneManager>.Instance.LoadScene("1_MainMenu");
            }
        }

        // Reached only when results were shown, since otherwise _Once is already false. At 55 s
        // the flag is cleared. With CortexPower at least 90 and scene 10 played, the story scene
        // loads and SceneNumber becomes 11; for example, 92 goes on and 89.5 returns to the main
        // menu.
        if(creditTimer >= 55)
        {
            if (_Once)
            {
                StatManager.ShowPlayerResults = false;
                if (StatManager.CortexPower >= 90f && StatManager.Scene10Played == true)
                {
                    _Once = false;
                    MonoSingleton<HS_SceneManager>.Instance.LoadScene("5_ControlMainStory2");
                    StatManager.SceneNumber = 11;
                }
                else
                {
                    _Once = false;
                    MonoSingleton<HS_SceneManager>.Instance.LoadScene("1_MainMenu");
                }
            }
        }   
    }
}
