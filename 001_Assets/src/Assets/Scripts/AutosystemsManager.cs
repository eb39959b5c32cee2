/*
 * Runs an upgrade panel that spends StatManager.GM on upgrades and mirrors the resulting
 * StatManager values into its Text fields. Start finds the score display and the count-up
 * animation by object name, fills every label, and unlocks or disables sections from the current
 * stats. Each purchase method follows the same order: check the balance, deduct the price, change
 * the stat and raise the next price, then refresh its labels, play a sound found by name, and ask
 * the score displays to redraw. A failed check plays a cancel sound instead. The rest of the class
 * pairs a one-shot highlight animation with a flag reset, one pair per button.
 */
using UnityEngine;
using UnityEngine.UI;
using DrabeLia.UI;

public class AutosystemsManager : MonoBehaviour
{
    public Text NC_Amount;
    public Text NC_Income;
    public Text ConcentrationBonus;
    public Text ImproveBonusByAmountText;
    public Text HourlyRate;
    public Text IncreaseHourlyRateCost;
    public Text Raise_Cost;
    public Text CP_Cost;
    public Text CortexPowerAmount;
    public Text Purchase_CP_Cost;
    public Button Purchase_CP_Button;
    public Text GM_increment_rate;
    public Text StressAmount;
    public Text StressPrice;
    public Button StressButton2;
    public GameObject FinanceLocked;
    public GameObject PurchaseCPButton;
    public SPDisplay SP_DISPLAY;
    public GM_CountUp_Animation GM_ANI;

	void Start ()
    {
        // Both lookups need objects with exactly these names in the scene when Start runs.
        // GameObject.Find returns null otherwise, and the GetComponent call on it would then
        // throw.
        GameObject SP_OBJ = GameObject.Find("SCORE DISPLAY");
        SP_DISPLAY = SP_OBJ.GetComponent<SPDisplay>();

        GameObject GM_ANI_OBJECT = GameObject.Find("ScoreText");
        GM_ANI = GM_ANI_OBJECT.GetComponent<GM_CountUp_Animation>();

        _CPButton = CPButton.GetComponent<ButtonControl>();
        _StressButton = StressButton.GetComponent<ButtonControl>();

        Purchase_CP_Cost.text = "" + StatManager.PurchaseCP_Cost;
        CP_Cost.text =           "" + StatManager.Concentrate_Raise_Price;
        NC_Amount.text =         "" + StatManager.GM_Hourly_Bonus;
        IncreaseHourlyRateCost.text = "" + StatManager.Raise_GM_Hourly_BonusCost;
        HourlyRate.text = "+" + StatManager.GM_Hourly_Bonus_increment_size + "NC P/HOUR";
        ConcentrationBonus.text = "" + StatManager.ConcentrateValue;
        StressAmount.text = "" + StatManager.maxStress;
        StressPrice.text = "" + StatManager.Reduce_Stress_Price;
        CortexPowerAmount.text = "" + StatManager.CortexPower;
         
        // The finance lock overlay is hidden once CortexPower reaches 5. Below that, it keeps
        // whatever active state the scene gave it.
        if(StatManager.CortexPower >= 5)
        {
            FinanceLocked.SetActive(false);
        }

        // When max stress is already 0 at load, the stress purchase shows as maxed and its button
        // is disabled, which matches the state ReduceStress leaves behind.
        if(StatManager.maxStress == 0)
        {
            StressPrice.text = "MAX";
            _StressButton.interactable = false;
        }

        if(StatManager.PurchaseCP == true)
        {
            PurchaseCPButton.SetActive(true);
            PurchaseCPButton.GetComponent<CanvasGroup>().alpha = 1;
            _CPButton.interactable = true;

            // A player who has unlocked CP purchases but owns no neurons starts at the first price
            // of 1000. AddNeuron then moves the price up its ladder.
            if (StatManager.NumberOfNeurons == 0)
            {
                StatManager.PurchaseCP_Cost = 1000;
            }
        }
    }

    /// <summary>
    /// Buys one neuron when GM covers PurchaseCP_Cost and fewer than 10 are owned. The price for
    /// the next neuron is then set from the new count: 1 gives 2000, 2 gives 5000, and so on up to
    /// 9, which gives 100000. For example, with 3 owned and GM 12000, a buy costs 10000, leaves GM
    /// at 2000 and sets the next price to 20000. At 10 owned no branch matches, the price stays
    /// 100000, and the count check blocks any further buy.
    /// </summary>
    public void AddNeuron()
    {
        if (StatManager.GM >= StatManager.PurchaseCP_Cost && StatManager.NumberOfNeurons < 10)
        {
            StatManager.GM -= StatManager.PurchaseCP_Cost;
            StatManager.NumberOfNeurons += 1;


            if (StatManager.NumberOfNeurons == 1)
            {
                StatManager.PurchaseCP_Cost = 2000;
            }

            if (StatManager.NumberOfNeurons == 2)
            {
                StatManager.PurchaseCP_Cost = 5000;
            }

            if (StatManager.NumberOfNeurons == 3)
            {
                StatManager.PurchaseCP_Cost = 10000;
            }

            if (StatManager.NumberOfNeurons == 4)
            {
                StatManager.PurchaseCP_Cost = 20000;
            }

            if (StatManager.NumberOfNeurons == 5)
            {
                StatManager.PurchaseCP_Cost = 30000;
            }

            if (StatManager.NumberOfNeurons == 6)
            {
                StatManager.PurchaseCP_Cost = 40000;
            }

            if (StatManager.NumberOfNeurons == 7)
            {
                StatManager.PurchaseCP_Cost = 50000;
            }

            if (StatManager.NumberOfNeurons == 8)
            {
                StatManager.PurchaseCP_Cost = 75000;
            }

            if (StatManager.NumberOfNeurons == 9)
            {
                StatManager.PurchaseCP_Cost = 100000;
            }

            StatManager.Task_CP_Total = StatManager.Task_CP_Total + 1;

            Purchase_CP_Cost.text = "" + StatManager.PurchaseCP_Cost;

            GameObject.Find("TypingS4").GetComponent<AudioSource>().Play();
            SP_DISPLAY.UpdateScoreDisplay();
            CortexPowerAmount.text = "" + StatManager.CortexPower;
        }
        else
            GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Each raise costs Raise_GM_Hourly_BonusCost and adds GM_Hourly_Bonus_increment_size to the
    /// hourly bonus. The next raise costs 100 more, so a raise at 500 is followed by one at 600,
    /// then 700.
    /// </summary>
    public void Raise_HourlyActivityRate()
    {
        if (StatManager.GM >= StatManager.Raise_GM_Hourly_BonusCost)
        {
            StatManager.GM -= StatManager.Raise_GM_Hourly_BonusCost;
            StatManager.GM_Hourly_Bonus += StatManager.GM_Hourly_Bonus_increment_size;
            StatManager.Raise_GM_Hourly_BonusCost = StatManager.Raise_GM_Hourly_BonusCost + 100;

            NC_Amount.text = "" + StatManager.GM_Hourly_Bonus;
            GameObject.Find("TypingS4").GetComponent<AudioSource>().Play();
            IncreaseHourlyRateCost.text = "" + StatManager.Raise_GM_Hourly_BonusCost;
            HourlyRate.text = "+" + StatManager.GM_Hourly_Bonus_increment_size + "NC P/ HOUR";
            SP_DISPLAY.UpdateScoreDisplay();
            GM_ANI.UpdateGMAfterValues();
            GM_ANI.UpdateScoreDisplay();
        }
        else
            GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Adds a flat 5 to ConcentrateValue per purchase and raises the next price by 25, for example
    /// 100, then 125, then 150. The "+5" label text is fixed, so it must be changed together with
    /// the increment.
    /// </summary>
    public void Raise_NC_Bonus()
    {
        if (StatManager.GM >= StatManager.Concentrate_Raise_Price)
        {
            StatManager.GM -= StatManager.Concentrate_Raise_Price;
            StatManager.ConcentrateValue = StatManager.ConcentrateValue + 5;
            StatManager.Concentrate_Raise_Price = StatManager.Concentrate_Raise_Price + 25;

            ImproveBonusByAmountText.text = "+5" + " CONCENTRATION";
            GameObject.Find("TypingS4").GetComponent<AudioSource>().Play();
            CP_Cost.text = "" + StatManager.Concentrate_Raise_Price;
            SP_DISPLAY.UpdateScoreDisplay();
            GM_ANI.UpdateGMAfterValues();
            GM_ANI.UpdateScoreDisplay();
            ConcentrationBonus.text = "" + StatManager.ConcentrateValue;
        }
        else
            GameObject.Find("Cancel").GetComponent<AudioSource>().Play();

    }

    /// <summary>
    /// Lowers the stress ceiling by 2 per purchase while the ceiling is above 0. The price rises by
    /// 100 with each purchase.
    /// </summary>
    public void ReduceStress()
    {
        if(StatManager.GM >= StatManager.Reduce_Stress_Price && StatManager.maxStress >0)
        {
            StatManager.GM -= StatManager.Reduce_Stress_Price;
            StatManager.Reduce_Stress_Price += 100;
            // Current stress is cut only when it sits at or above the old ceiling, and the
            // comparison happens before maxStress is lowered. This keeps stress within the new
            // ceiling: maxStress 6 with stress 6 becomes 4 and 4, while a stress of 3 is left
            // alone.
            if (StatManager.stress >= StatManager.maxStress)
            {
                StatManager.stress -= 2;
            }
            StatManager.maxStress -= 2;

            // Reaching 0 switches the price label to MAX and disables StressButton2. The maxStress
            // > 0 check at the top still refuses any call made after that.
            if(StatManager.maxStress == 0)
            {
                StressPrice.text = "MAX";
                StressButton2.interactable = false;
            }
            else
                StressPrice.text = "" + StatManager.Reduce_Stress_Price;

            StressAmount.text = "" + StatManager.maxStress;
            GameObject.Find("TypingS4").GetComponent<AudioSource>().Play();
            SP_DISPLAY.UpdateScoreDisplay();
            GM_ANI.UpdateGMAfterValues();
            GM_ANI.UpdateScoreDisplay();
        }
        else
            GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
    }

    public GameObject ConcentrateButton;
    public GameObject HourlyButton;
    public GameObject StressButton;
    public GameObject CPButton;

    /// <summary>
    /// ButtonControl components taken from CPButton and StressButton in Start. Their interactable
    /// flag enables the CP purchase or disables the maxed stress purchase.
    /// </summary>
    private ButtonControl _CPButton;
    private ButtonControl _StressButton;

    private Animator ConcentrateButtonAni;
    private Animator HourlyButtonAni;
    private Animator StressButtonAni;
    private Animator CPButtonAni;

    private bool concentrateTrigger = false;
    private bool hourlyTrigger = false;
    private bool stressTrigger = false;
    private bool cpTrigger = false;

    /// <summary>
    /// Each Highlight method fires the Animator's Highlight trigger only while its flag is clear,
    /// and then sets the flag. Repeated calls before the matching Normal method therefore do not
    /// fire the trigger again. The Animator is fetched on every highlight rather than kept from an
    /// earlier call.
    /// </summary>
    public void HighlightConcentrate()
    {
        if(!concentrateTrigger)
        {
            ConcentrateButtonAni = ConcentrateButton.GetComponent<Animator>();
            ConcentrateButtonAni.SetTrigger("Highlight");
            concentrateTrigger = true;
        }
    }

    public void NormalConcentrate()
    {
        concentrateTrigger = false;
    }

    public void HighlightHourly()
    {
        if(!hourlyTrigger)
        {
            HourlyButtonAni = HourlyButton.GetComponent<Animator>();
            HourlyButtonAni.SetTrigger("Highlight");
            hourlyTrigger = true;
        }
    }

    public void NormalHourly()
    {
        hourlyTrigger = false;

    }

    public void HighlightStress()
    {
        if(!stressTrigger)
        {
            StressButtonAni = StressButton.GetComponent<Animator>();
            StressButtonAni.SetTrigger("Highlight");
            stressTrigger = true;
        }
    }

    public void NormalStress()
    {
        stressTrigger = false;
    }

    public void HighlightCP()
    {
        if(!cpTrigger)
        {
            CPButtonAni = CPButton.GetComponent<Animator>();
            CPButtonAni.SetTrigger("Highlight");
            cpTrigger = true;
        }
    }

    public void NormalCP()
    {
        cpTrigger = false;
    }


}
