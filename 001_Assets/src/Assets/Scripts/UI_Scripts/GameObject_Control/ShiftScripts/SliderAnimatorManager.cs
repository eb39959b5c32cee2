/*
 * Fades two UI groups in and out with Animator triggers, depending on which screen is clicked. One
 * group holds the morale sliders and text, the other the patience-and-stress sliders with the
 * score text. A bool per group records whether it is shown, so each trigger fires only on a real
 * change.
 */
using UnityEngine;
using UnityEngine.UI;
using DrabeLia.UI;

public class SliderAnimatorManager : MonoBehaviour
{

    public GameObject MoraleSliders;
    public GameObject MoraleText;
    public GameObject PatienceAndStressSliders;
    public GameObject ScoreText;

    private Animator moralSliderAni;
    private Animator moraleTextAni;
    private Animator patienceAndStressSliderAni;
    private Animator scoreTextAni;


    /// <summary>
    /// Both are set false in Start, so the first call treats both groups as hidden.
    /// </summary>
    private bool moraleSlidersOnScreen;
    private bool patienceAndStressSlidersOnScreen;

    // Use this for initialization
    void Start()
    {
        moralSliderAni = MoraleSliders.GetComponent<Animator>();
        moraleTextAni = MoraleText.GetComponent<Animator>();
        patienceAndStressSliderAni = PatienceAndStressSliders.GetComponent<Animator>();
        scoreTextAni = ScoreText.GetComponent<Animator>();


        patienceAndStressSlidersOnScreen = false;
        moraleSlidersOnScreen = false;

    }

    public void StaffScreenClicked()
    {
        // The bool guard keeps triggers from piling up: an Animator trigger stays set until a
        // transition consumes it, so a repeated FadeIn could play later.
        if (moraleSlidersOnScreen == false)
        {
            moralSliderAni.SetTrigger("FadeIn");
            moraleTextAni.SetTrigger("FadeIn");
            moraleSlidersOnScreen = true;
        }

        if (patienceAndStressSlidersOnScreen == true)
        {
            patienceAndStressSliderAni.SetTrigger("FadeOut");
            scoreTextAni.SetTrigger("FadeOut");
            patienceAndStressSlidersOnScreen = false;
        }

    }

    /// <summary>
    /// Hides only the morale group; the patience-and-stress group keeps its current state.
    /// </summary>
    public void AnyOtherScreenClicked()
    {
        if (moraleSlidersOnScreen)
        {
            moralSliderAni.SetTrigger("FadeOut");
            moraleSlidersOnScreen = false;
            moraleTextAni.SetTrigger("FadeOut");
        }

    }

    public void ActivityScreenClicked()
    {
        if (moraleSlidersOnScreen == true)
        {
            moralSliderAni.SetTrigger("FadeOut");
            moraleSlidersOnScreen = false;
            moraleTextAni.SetTrigger("FadeOut");

        }

        // Only appears on Activity Screen if the player is not asleep
        if (patienceAndStressSlidersOnScreen == false && TimeManager.Sleeping == false)
        {
            patienceAndStressSliderAni.SetTrigger("FadeIn");
            patienceAndStressSlidersOnScreen = true;
            scoreTextAni.SetTrigger("FadeIn");

        }
    }

    /// <summary>
    /// Sends FadeOut only to the groups currently shown.
    /// </summary>
    public void FadeAllOut()
    {
        if (moraleSlidersOnScreen)
        {
            moralSliderAni.SetTrigger("FadeOut");
            moraleSlidersOnScreen = false;
            moraleTextAni.SetTrigger("FadeOut");
        }

        if (patienceAndStressSlidersOnScreen == true)
        {
            {
                patienceAndStressSliderAni.SetTrigger("FadeOut");
                scoreTextAni.SetTrigger("FadeOut");
                patienceAndStressSlidersOnScreen = false;
            }
        }
    }
}
