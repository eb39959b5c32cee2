/*
 * Controls the look of five main navigation buttons: it tints and animates the highlighted one,
 * plays click animations, locks and unlocks them, and runs tutorial steps that force a highlight.
 * Two flags shape the flow. TutorialHighlighted is set by the Tut methods and cleared by any click
 * or by the AfterTutorial methods; it blocks ordinary highlight and reset, so a tutorial highlight
 * stays up. PreventNormalTrigger is set by a click and cleared by the next highlight; it keeps the
 * Normal methods from resetting a clicked button. When the cursor is hidden, tutorial steps also
 * pulse an RB or LB prompt, and any Normal method stops that pulse.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Resources2DDL;
public class ButtonAniManager : MonoBehaviour
{
    private Animator DiagButtonAni;
    private Animator ActivityButtonAni;
    private Animator MemoryButtonAni;
    private Animator StaffButtonAni;
    private Animator LiveViewButtonAni;

    public Button DiagButton;
    public Button ActivityButton;
    public Button MemoryButton;
    public Button StaffButton;
    public Button LiveViewButton;

    public GameObject RB_Prompt;
    private Animator RB_Ani;
    public GameObject LB_Prompt;
    private Animator LB_Ani;

    /// <summary>
    /// True while the RB or LB prompt has been given a Pulse trigger and no Normal trigger yet. The
    /// Normal methods use these flags so each prompt is reset only once.
    /// </summary>
    private bool rbPulsing = false;
    private bool lbPulsing = false;

    private bool PreventNormalTrigger = false;

    private bool TutorialHighlighted = false;

    /// <summary>
    /// Record of which tutorial steps have highlighted a button, one flag per Tut method. This
    /// class sets them but never reads or clears them.
    /// </summary>
    public bool HighlightTrigger = false;
    public bool HighlightTrigger2 = false;
    public bool HighlightTrigger3 = false;
    public bool HighlightTrigger4 = false;
    public bool HighlightTrigger5 = false;
    public bool HighlightTrigger6 = false;

    // Use this for initialization
    void Start ()
    {
        DiagButtonAni = DiagButton.GetComponent<Animator>();
        ActivityButtonAni = ActivityButton.GetComponent<Animator>();
        MemoryButtonAni = MemoryButton.GetComponent<Animator>();
        StaffButtonAni = StaffButton.GetComponent<Animator>();
        LiveViewButtonAni = LiveViewButton.GetComponent<Animator>();

        // The Diag button starts with the highlight tint only when TimeManager.timeCounter is
        // exactly 10 at scene start.
        if (TimeManager.timeCounter == 10)
        {
            DiagButton.GetComponent<Image>().color = new Color32(56, 162, 198, 255);
        }

        // Gives the Diag button Unity's default navigation, which is automatic, so directional
        // moves pick its neighbours from the layout.
        DiagButton.navigation = Navigation.defaultNavigation;


    }

    /// <summary>
    /// Tutorial step that forces the Activity highlight and sets TutorialHighlighted. Ordinary
    /// Highlight and Normal calls then neither move the tint nor reset it until a click. Tut47,
    /// Tut50 and Tut110 follow the same pattern with RB, and Tut53 and Tut129 with LB.
    /// </summary>
    public void Tut44()
    {
        ActivityButtonAni.SetTrigger("Highlight");
        TutorialHighlighted = true;
        HighlightTrigger = true;

        // The RB prompt pulses only when the cursor is hidden. Its Animator is fetched here and
        // kept in RB_Ani for the Normal methods to reset.
        if (OptionManager.CursorVisible == false)
        {
            RB_Ani = RB_Prompt.GetComponent<Animator>();
            RB_Ani.SetTrigger("Pulse");
            rbPulsing = true;
        }
    }

    public void Tut47()
    {
        MemoryButtonAni.SetTrigger("Highlight");
        TutorialHighlighted = true;
        HighlightTrigger2 = true;
        if (OptionManager.CursorVisible == false)
        {
            RB_Ani = RB_Prompt.GetComponent<Animator>();
            RB_Ani.SetTrigger("Pulse");
            rbPulsing = true;
        }
    }

    public void Tut50()
    {
        StaffButtonAni.SetTrigger("Highlight");
        TutorialHighlighted = true;
        HighlightTrigger3 = true;
        if (OptionManager.CursorVisible == false)
        {
            RB_Ani = RB_Prompt.GetComponent<Animator>();
            RB_Ani.SetTrigger("Pulse");
            rbPulsing = true;
        }
    }

    public void Tut53()
    {
        LiveViewButtonAni.SetTrigger("Highlight");
        TutorialHighlighted = true;
        HighlightTrigger4 = true;

        if (OptionManager.CursorVisible == false)
        {
            LB_Ani = LB_Prompt.GetComponent<Animator>();
            LB_Ani.SetTrigger("Pulse");
            lbPulsing = true;
        }
    }

    public void Tut110()
    {
        StaffButtonAni.SetTrigger("Highlight");
        TutorialHighlighted = true;
        HighlightTrigger5 = true;
        if (OptionManager.CursorVisible == false)
        {
            RB_Ani = RB_Prompt.GetComponent<Animator>();
            RB_Ani.SetTrigger("Pulse");
            rbPulsing = true;
        }
    }

    public void Tut129()
    {
        MemoryButtonAni.SetTrigger("Highlight");
        // Besides highlighting Memory, this step releases ControlScreenManager.LockNavButtons.
        ControlScreenManager.LockNavButtons = false;
        TutorialHighlighted = true;
        HighlightTrigger6 = true;
        if (OptionManager.CursorVisible == false)
        {
            LB_Ani = LB_Prompt.GetComponent<Animator>();
            LB_Ani.SetTrigger("Pulse");
            lbPulsing = true;
        }
    }

    /// <summary>
    /// Ordinary highlight, ignored for a non-interactable button and while a tutorial highlight is
    /// held. It clears PreventNormalTrigger, whites out all five buttons so only one is tinted,
    /// tints and selects this one, and fires Highlight. The other Highlight methods match it,
    /// except that HighlightLiveView does not call Select.
    /// </summary>
    public void HighlightDiag()
    {
        if (DiagButton.interactable == true)
        {
            if (TutorialHighlighted == false)
            {

                PreventNormalTrigger = false;
                AllButtonsWhite();
                DiagButton.GetComponent<Image>().color = new Color32(56, 162, 198, 255); //R:56 //G:162 //B:198

                DiagButton.Select();
                DiagButtonAni.SetTrigger("Highlight");

            }
        }

    }

    public void HighlightActivity()
    {
        if (ActivityButton.interactable == true)
        {
            if (TutorialHighlighted == false)
            {

                PreventNormalTrigger = false;
                AllButtonsWhite();
                ActivityButton.GetComponent<Image>().color = new Color32(56, 162, 198, 255); //R:56 //G:162 //B:198
                ActivityButton.Select();
                ActivityButtonAni.SetTrigger("Highlight");
            }
        }

    }

    public void HighlightMemory()
    {
        if (MemoryButton.interactable == true)
        {
            if (TutorialHighlighted == false)
            {

                PreventNormalTrigger = false;
                AllButtonsWhite();
                MemoryButton.GetComponent<Image>().color = new Color32(56, 162, 198, 255); //R:56 //G:162 //B:198
                MemoryButton.Select();
                MemoryButtonAni.SetTrigger("Highlight");
            }
        }
    }

    /// <summary>
    /// Forces the Memory highlight whatever the interactable or tutorial state, and ends the
    /// tutorial hold by clearing TutorialHighlighted. Unlike HighlightMemory, it does not select
    /// the button.
    /// </summary>
    public void HighlightMemoryAfterTutorial()
    {
        PreventNormalTrigger = false;
        AllButtonsWhite();
        MemoryButton.GetComponent<Image>().color = new Color32(56, 162, 198, 255); //R:56 //G:162 //B:198
        TutorialHighlighted = false;
        MemoryButtonAni.SetTrigger("Highlight");
    }

    public void HighlightStaff()
    {
        if (StaffButton.interactable == true)
        {
            if (TutorialHighlighted == false)
            {

                PreventNormalTrigger = false;
                AllButtonsWhite();
                StaffButton.GetComponent<Image>().color = new Color32(56, 162, 198, 255); //R:56 //G:162 //B:198
                StaffButton.Select();
                StaffButtonAni.SetTrigger("Highlight");
            }
        }

    }

    public void HighlightLiveView()
    {
        if (LiveViewButton.interactable == true)
        {

            if (TutorialHighlighted == false)
            {
                PreventNormalTrigger = false;
                AllButtonsWhite();
                LiveViewButton.GetComponent<Image>().color = new Color32(56, 162, 198, 255); //R:56 //G:162 //B:198
                LiveViewButtonAni.SetTrigger("Highlight");
            }
        }

    }

    /// <summary>
    /// Works like HighlightMemoryAfterTutorial but for Live View, and it leaves the other buttons'
    /// tint unchanged.
    /// </summary>
    public void HighlightLiveViewAfterTutorial()
    {
        PreventNormalTrigger = false;
        LiveViewButton.GetComponent<Image>().color = new Color32(56, 162, 198, 255); //R:56 //G:162 //B:198
        TutorialHighlighted = false;
        LiveViewButtonAni.SetTrigger("Highlight");
    }

    /// <summary>
    /// Returns Diag to the Normal animation and white, unless a click has just set
    /// PreventNormalTrigger or a tutorial highlight is held. Regardless of those flags, any pulsing
    /// RB or LB prompt is sent Normal and its flag is cleared. The other Normal methods do the same
    /// for their own buttons.
    /// </summary>
    public void NormalDiag()
    {
        if (PreventNormalTrigger == false)
        {
            if (TutorialHighlighted == false)
            {

                DiagButtonAni.SetTrigger("Normal");
                DiagButton.GetComponent<Image>().color = Color.white;
            }
        }

        if (rbPulsing)
        {
            RB_Ani.SetTrigger("Normal");
            RB_Ani = RB_Prompt.GetComponent<Animator>();
            rbPulsing = false;
        }

        if (lbPulsing)
        {
            LB_Ani.SetTrigger("Normal");
            LB_Ani = LB_Prompt.GetComponent<Animator>();
            lbPulsing = false;
        }

    }

    public void NormalActivity()
    {
        if (PreventNormalTrigger == false)
        {
            if (TutorialHighlighted == false)
            {

                ActivityButtonAni.SetTrigger("Normal");
                ActivityButton.GetComponent<Image>().color = Color.white;
            }
        }
        if (rbPulsing)
        {
            RB_Ani.SetTrigger("Normal");
            RB_Ani = RB_Prompt.GetComponent<Animator>();
            rbPulsing = false;
        }

        if (lbPulsing)
        {
            LB_Ani.SetTrigger("Normal");
            LB_Ani = LB_Prompt.GetComponent<Animator>();
            lbPulsing = false;
        }
    }

    public void NormalMemory()
    {
        if (PreventNormalTrigger == false)
        {
            if (TutorialHighlighted == false)
            {

                MemoryButtonAni.SetTrigger("Normal");
                MemoryButton.GetComponent<Image>().color = Color.white;
            }
        }

        if (rbPulsing)
        {
            RB_Ani.SetTrigger("Normal");
            RB_Ani = RB_Prompt.GetComponent<Animator>();
            rbPulsing = false;
        }

        if (lbPulsing)
        {
            LB_Ani.SetTrigger("Normal");
            LB_Ani = LB_Prompt.GetComponent<Animator>();
            lbPulsing = false;
        }

    }

    public void NormalStaff()
    {
        if(PreventNormalTrigger == false)
        {
            if(TutorialHighlighted == false)
            {

                StaffButtonAni.SetTrigger("Normal");
                StaffButton.GetComponent<Image>().color = Color.white;
            }
        }
        if (rbPulsing)
        {
            RB_Ani.SetTrigger("Normal");
            RB_Ani = RB_Prompt.GetComponent<Animator>();
            rbPulsing = false;
        }

        if (lbPulsing)
        {
            LB_Ani.SetTrigger("Normal");
            LB_Ani = LB_Prompt.GetComponent<Animator>();
            lbPulsing = false;
        }

    }

    public void NormalLiveView()
    {
        if (PreventNormalTrigger == false)
        {
            if (TutorialHighlighted == false)
            {

                LiveViewButtonAni.SetTrigger("Normal");
                LiveViewButton.GetComponent<Image>().color = Color.white;
            }
        }
        if (rbPulsing)
        {
            RB_Ani.SetTrigger("Normal");
            RB_Ani = RB_Prompt.GetComponent<Animator>();
            rbPulsing = false;
        }

        if (lbPulsing)
        {
            LB_Ani.SetTrigger("Normal");
            LB_Ani = LB_Prompt.GetComponent<Animator>();
            lbPulsing = false;
        }

    }

    /// <summary>
    /// Clears the tint on all five buttons. It is called before tinting one, so after an ordinary
    /// highlight at most one button stays coloured.
    /// </summary>
    private void AllButtonsWhite()
    {
        LiveViewButton.GetComponent<Image>().color = Color.white;
        StaffButton.GetComponent<Image>().color = Color.white;
        MemoryButton.GetComponent<Image>().color = Color.white;
        ActivityButton.GetComponent<Image>().color = Color.white;
        DiagButton.GetComponent<Image>().color = Color.white;
    }

    /// <summary>
    /// The click handlers play the Click animation, drop any tutorial hold and set
    /// PreventNormalTrigger. A later Normal call then leaves the clicked button's animation and
    /// tint alone until the next Highlight clears the flag.
    /// </summary>
    public void ClickDiag()
    {
        DiagButtonAni.SetTrigger("Click");
         TutorialHighlighted = false;
        PreventNormalTrigger = true;
    }

    public void ClickActivty()
    {
        ActivityButtonAni.SetTrigger("Click");
        TutorialHighlighted = false;
        PreventNormalTrigger = true;
    }

    public void ClickMemory()
    {
        MemoryButtonAni.SetTrigger("Click");
        TutorialHighlighted = false;
        PreventNormalTrigger = true;
    }

    public void ClickStaff()
    {
        StaffButtonAni.SetTrigger("Click");
        TutorialHighlighted = false;
        PreventNormalTrigger = true;
    }

    public void ClickLiveView()
    {
        LiveViewButtonAni.SetTrigger("Click");
        TutorialHighlighted = false;
        PreventNormalTrigger = true;
    }

    /// <summary>
    /// Turning off interactable also silences the ordinary Highlight methods, which check it first.
    /// The Tut steps and AfterTutorial methods still run.
    /// </summary>
    public void LockAllButtons()
    {
        DiagButton.interactable = false;
        ActivityButton.interactable = false;
        MemoryButton.interactable = false;
        StaffButton.interactable = false;
        LiveViewButton.interactable = false;
    }

    /// <summary>
    /// Makes all five buttons interactable again, so ordinary highlights work once more.
    /// </summary>
    public void UnlockAllButtons()
    {
        DiagButton.interactable = true;
        ActivityButton.interactable = true;
        MemoryButton.interactable = true;
        StaffButton.interactable = true;
        LiveViewButton.interactable = true;
    }

}
