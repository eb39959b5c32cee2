/*
 * Fires Animator triggers named Highlight, Normal and Click on the store's Next, Previous and
 * Close buttons. A flag set by clicking Next or Previous stops NormalNext from playing Normal over
 * the click until a Highlight clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StoreButtonManager : MonoBehaviour
{
    public Button StaffNextButton; // Assign in inspector
    public Button StaffPreviousButton; // Assign in inspector
    public Button CloseButton; // Assign in inspector

    Animator NextButtonAni;
    Animator BackButtonAni;
    Animator CloseButtonAni;

    /// <summary>
    /// Set by ClickNext and ClickBack, cleared by every Highlight method, and read only by
    /// NormalNext.
    /// </summary>
    bool PreventNormalTrigger;
    void Start()
    {
        // The Next and Previous animators are fetched only in the scene named 5_HR_Office.
        // Elsewhere they stay null, and only the Close methods can run.
        if (SceneManager.GetActiveScene().name == "5_HR_Office")
        {
            NextButtonAni = StaffNextButton.GetComponent<Animator>();
            BackButtonAni = StaffPreviousButton.GetComponent<Animator>();
        }

        CloseButtonAni = CloseButton.GetComponent<Animator>();
    }

    public void HighlightNext()
    {
        NextButtonAni.SetTrigger("Highlight");
        PreventNormalTrigger = false;
    }

    public void HighlightBack()
    {
        // This mirrors the Previous button: its scale becomes this manager's own scale with x
        // negated, so a manager at (1,1,1) gives (-1,1,1).
        StaffPreviousButton.transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
        BackButtonAni.SetTrigger("Highlight");
        PreventNormalTrigger = false;
    }

    public void HighlightClose()
    {
        CloseButtonAni.SetTrigger("Highlight");
        PreventNormalTrigger = false;
    }




    public void NormalNext()
    {
        if (!PreventNormalTrigger)
            NextButtonAni.SetTrigger("Normal");
    }

    public void NormalBack()
    {
        BackButtonAni.SetTrigger("Normal");
    }

    public void NormalClose()
    {
        CloseButtonAni.SetTrigger("Normal");
    }





    public void ClickNext()
    {
        NextButtonAni.SetTrigger("Click");
        PreventNormalTrigger = true;
    }

    public void ClickBack()
    {
        BackButtonAni.SetTrigger("Click");
        PreventNormalTrigger = true;
    }

    public void ClickClose()
    {
        CloseButtonAni.SetTrigger("Click");
    }
}
