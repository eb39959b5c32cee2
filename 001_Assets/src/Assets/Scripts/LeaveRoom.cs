/*
 * Fires the leave button's animator triggers for highlight, exit, click and console press; the
 * pointer methods use the animator cached in Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using InControl;

public class LeaveRoom : MonoBehaviour
{
    public GameObject LeaveButton;
    public GameObject XboxLeaveIcon;

    Animator LeaveButtonAni;
    Animator ConsoleLeaveButtonAni;

    // Start is called before the first frame update
    void Start()
    {

        LeaveButtonAni = LeaveButton.GetComponent<Animator>();
        

    }

    public void LeaveButtonHighlighted()
    {
        LeaveButtonAni.SetTrigger("Highlight");

    }

    public void LeaveButtonExit()
    {
        LeaveButtonAni.SetTrigger("Normal");

    }

    public void LeaveButtonClick()
    {
        LeaveButtonAni.SetTrigger("Click");

    }

    public void LeaveButtonPressed()
    {
        // The console icon's animator is looked up again on every press rather than cached in
        // Start.
        ConsoleLeaveButtonAni = XboxLeaveIcon.GetComponent<Animator>();
        ConsoleLeaveButtonAni.SetTrigger("Pressed");

    }


}
