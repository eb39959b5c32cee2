/*
 * Keeps a confirm and cancel pair of job-assignment buttons in step with the input mode, and plays
 * their highlight animations. Start, and then Update every frameInterval frames, show either the
 * mouse or the controller navigation hints, depending on OptionManager.CursorVisible. Each
 * Highlight method fires its Animator trigger once and then sets a flag. The matching Normal
 * method only clears that flag, so the next highlight can fire again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DrabeLia.UI;
using Resources2DDL;
public class AssignJobButtoManager : MonoBehaviour
{
    [SerializeField]
    private int frameInterval = 30;
	// Use this for initialization
	void Start ()
    {
        ConfirmAni = ConfirmButton.GetComponent<Animator>();
        CancelAni = CancelButton.GetComponent<Animator>();
        if (OptionManager.CursorVisible == false)
        {
            MouseNavButtons.SetActive(false);
            ControllerNavButtons.SetActive(true);
        }
        else
        {
            MouseNavButtons.SetActive(true);
            ControllerNavButtons.SetActive(false);
        }

    }
    // Update is called once per frame
    void Update()
	{
        // With the default interval of 30, the check runs on frames 30, 60, 90 and so on. A change
        // of input mode therefore shows up within at most 29 frames, without polling on every
        // frame.
        if (Time.frameCount % frameInterval == 0)
        {
            if (OptionManager.CursorVisible == false)
            {
                MouseNavButtons.SetActive(false);
                ControllerNavButtons.SetActive(true);
            }
            else
            {
                MouseNavButtons.SetActive(true);
                ControllerNavButtons.SetActive(false);
            }
        }
	}

    public GameObject ConfirmButton;
    public GameObject CancelButton;

    public GameObject MouseNavButtons;
    public GameObject ControllerNavButtons;
    private Animator ConfirmAni;
    private Animator CancelAni;

    private bool confirmTrigger = false;
    private bool cancelTrigger = false;

    public void HighlightConfirm()
    {
        if (!confirmTrigger)
        {
            ConfirmAni = ConfirmButton.GetComponent<Animator>();
            ConfirmAni.SetTrigger("Highlighted");
            confirmTrigger = true;
        }
    }

    public void NormalConfirm()
    {
        confirmTrigger = false;

    }

    public void HighlightCancel()
    {
        if (!cancelTrigger)
        {
            CancelAni = CancelButton.GetComponent<Animator>();
            CancelAni.SetTrigger("Highlighted");
            cancelTrigger = true;
        }
    }

    public void NormalCancel()
    {
        cancelTrigger = false;
    }

}
