/*
 * Drives the hover and click visuals of four store buttons: Staff, Rooms and Decor act as tabs,
 * and StaffPurchase only animates. Start caches each button's Animator and then highlights the
 * Rooms tab. A Highlight method fires the "Highlight" trigger and, for a tab, tints that tab and
 * whitens the other two. A Click method sets one shared flag. While that flag is set, every Normal
 * method does nothing, until the next successful Highlight clears it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BUttonAniManagerStore : MonoBehaviour
{
    private Animator StaffButtonAni;
    private Animator RoomsButtonAni;
    private Animator DecorButtonAni;
    private Animator StaffPurchaseButtonAni;

    public Button StaffButton;
    public Button RoomsButton;
    public Button StaffPurchaseButton;
    public Button DecorButton;
    /// <summary>
    /// One flag for all four buttons, so a click on any button blocks the Normal reset on every
    /// button, not just the one clicked.
    /// </summary>
    private bool PreventNormalTrigger;

    void Start()
    {
        StaffButtonAni = StaffButton.GetComponent<Animator>();
        RoomsButtonAni = RoomsButton.GetComponent<Animator>();
        DecorButtonAni = DecorButton.GetComponent<Animator>();
        StaffPurchaseButtonAni = StaffPurchaseButton.GetComponent<Animator>();

        // Rooms is the default tab, but only if RoomsButton is interactable at Start; otherwise
        // every button keeps its original colour.
        HighlightRoom();
    }

    public void HighlightStaff()
    {
        // A non-interactable button gets no animation or tint, and the shared flag stays as it is.
        if (StaffButton.interactable == true)
        {
            StaffButtonAni.SetTrigger("Highlight");
            // Only the chosen tab gets this tint, and the other two are set to white, so at most
            // one tab is tinted after any Highlight call.
            StaffButton.GetComponent<Image>().color = new Color32(56,162,198,255);
            DecorButton.GetComponent<Image>().color = Color.white;
            RoomsButton.GetComponent<Image>().color = Color.white;
            PreventNormalTrigger = false;
        }
    }
    public void HighlightRoom()
    {
        if (RoomsButton.interactable == true)
        {
            RoomsButtonAni.SetTrigger("Highlight");
            RoomsButton.GetComponent<Image>().color = new Color32(56, 162, 198, 255);
            StaffButton.GetComponent<Image>().color = Color.white;
            DecorButton.GetComponent<Image>().color = Color.white;
            PreventNormalTrigger = false;
        }
    }
    public void HighlightDecor()
    {
        if (DecorButton.interactable == true)
        {
            DecorButtonAni.SetTrigger("Highlight");
            DecorButton.GetComponent<Image>().color = new Color32(56, 162, 198, 255);
            StaffButton.GetComponent<Image>().color = Color.white;
            RoomsButton.GetComponent<Image>().color = Color.white;
            PreventNormalTrigger = false;
        }
    }

    /// <summary>
    /// StaffPurchase is not one of the tabs, so it only animates and leaves every Image colour
    /// alone.
    /// </summary>
    public void HighlightStaffPurchase()
    {
        if (StaffPurchaseButton.interactable == true)
        {
            StaffPurchaseButtonAni.SetTrigger("Highlight");
            PreventNormalTrigger = false;
        }
    }

    /// <summary>
    /// Skipped entirely after any Click until a Highlight clears the flag, so a clicked tab keeps
    /// its tint.
    /// </summary>
    public void NormalStaff()
    {
        if (PreventNormalTrigger == false)
        {
            StaffButtonAni.SetTrigger("Normal");
            StaffButton.GetComponent<Image>().color = Color.white;
        }
    }
    public void NormalRooms()
    {
        if (PreventNormalTrigger == false)
        {
            RoomsButtonAni.SetTrigger("Normal");
            RoomsButton.GetComponent<Image>().color = Color.white;
        }
    }
    public void NormalDecor()
    {
        if (PreventNormalTrigger == false)
        {
            DecorButtonAni.SetTrigger("Normal");
            DecorButton.GetComponent<Image>().color = Color.white;
        }
    }

    public void NormalStaffPurchase()
    {
        if (PreventNormalTrigger == false)
        {
            StaffPurchaseButtonAni.SetTrigger("Normal");
        }
    }


    /// <summary>
    /// Click does not check interactable, unlike Highlight.
    /// </summary>
    public void ClickStaff()
    {
        StaffButtonAni.SetTrigger("Click");
        PreventNormalTrigger = true;
    }
    public void ClickRooms()
    {
        RoomsButtonAni.SetTrigger("Click");
        PreventNormalTrigger = true;
    }
    public void ClickDecor()
    {
        DecorButtonAni.SetTrigger("Click");
        PreventNormalTrigger = true;
    }
    public void ClickStaffPurchase()
    {
        StaffPurchaseButtonAni.SetTrigger("Click");
        PreventNormalTrigger = true;
    }
}
