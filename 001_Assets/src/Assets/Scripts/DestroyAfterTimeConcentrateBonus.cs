using UnityEngine;
using UnityEngine.UI;

public class DestroyAfterTimeConcentrateBonus : MonoBehaviour
{
    float lifetime = 0;
    Text ConcentrateText;
    public static bool IdleBonusOnScreen;

    void Start()
    {
        lifetime = 0;
        ConcentrateText = gameObject.GetComponent<Text>();

        // A bubble created while an idle bonus is on screen is placed 90 units to the right.
        if(IdleBonusOnScreen){
            gameObject.transform.Translate(90,0,0);
        }
    }

    /// <summary>
    /// The text is rewritten every frame, and later checks overwrite earlier ones: staff bonus wins
    /// over idle bonus, which wins over the concentrate value.
    /// </summary>
    public void Update()
    {

        //if not sitting
        //Cumulative NC is calculated once per task (on task sucess)
        //and IdleBonus NC is calculated once per frame.
        if(ActivityManager.CurrentActivityType == "Excercise"){
            ConcentrateText.text = "+" + (StatManager.ConcentrateValue * StatManager.StressMultiplier);
        }
        else if(ActivityManager.IdleBonus == false){
            ConcentrateText.text = "+" + (StatManager.ConcentrateValue * StatManager.StressMultiplier);

        }

        //if doing a Timed Activity
        if(ActivityManager.IdleBonus){
            ConcentrateText.text = "+" + StatManager.GM_Hourly_Bonus;  
            IdleBonusOnScreen = true;          
        }

        //NC gained from staff memebrs
        if(ActivityManager.StaffBonus){
            ConcentrateText.text = "+" + StatManager.TotalStaffNCGenerated;
        }

        //The IdleBonus we want to remove shortly after it is awarded
        lifetime += Time.deltaTime;
        // Non-staff bubbles last 0.8 s and clear the idle flags. Destroy is deferred, so the lines
        // after it still run this frame.
        if(lifetime >= 0.8f && ActivityManager.StaffBonus == false){
            Destroy(gameObject);
            lifetime = 0;
            if(IdleBonusOnScreen){
                IdleBonusOnScreen = false;
            }
            ActivityManager.IdleBonus = false;
        }

        //The StaffBonus we remove after more time
        if(lifetime >= 1.8f && ActivityManager.StaffBonus){
            // Staff bubbles stay 1.8 s, then the staff total is reset to 0 for the next payout.
            Destroy(gameObject);
            ActivityManager.StaffBonus = false;
            StatManager.TotalStaffNCGenerated = 0;
        }
    }
}
