/*
 * Sets up and pages the job-assignment window. Start caches the animator, looks up the renovation
 * manager and the overworld dialogue, and reads the shared JobManager.StaffJobList to set the job
 * count and decide whether paging buttons appear. NextJob and PreviousJob move a page counter that
 * starts at 1.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using InControl;

public class JobWindowDisplay : MonoBehaviour
{
    public UnityEngine.UI.Text JobAvailableText;

    public UnityEngine.UI.Text GiveAJobTo;

    public GameObject Ted;

    int JobDisplayCounter;

    int MaxNumberOfJobs;

    string Job1String;

    string Job2String;

    string Job3String;

    string AssignedJobText;

    bool JobsActive;
    public GameObject JobWindowElements;

    public GameObject NavigationButtons;

    public UnityEngine.UI.Button NextButton;

    public UnityEngine.UI.Button PreviousButton;

    Animator JobWindowAnim;

    bool isTurnOffTiming;
    float turnOffTimer;

    public RennovationManager RENNOVATION_MANAGER;
    public OverworldDialogue OVER_DIAG_MANAGER;

    void Start()
    {
        JobWindowAnim = GetComponent<Animator>();

        GameObject rennovHand = GameObject.Find("Renovation Manager");
        RENNOVATION_MANAGER = rennovHand.GetComponent<RennovationManager>();

        GameObject TedOver = GameObject.Find("Ted_Spine");
        OVER_DIAG_MANAGER = TedOver.GetComponent<OverworldDialogue>();
        JobDisplayCounter = 1;

        JobsActive = false;

        if (JobManager.StaffJobList != null)
        {
            MaxNumberOfJobs = JobManager.StaffJobList.Count;
            GiveAJobTo.text = "ASSIGN THIS EMPLOYEE A JOB!";

            // Paging is offered only with two or more jobs; with 0 or 1 the buttons are hidden.
            if (JobManager.StaffJobList.Count >= 2)
            {
                NavigationButtons.SetActive(true);
            }

            else
            {
                NavigationButtons.SetActive(false);
            }

        }

    }


    public void DisplayJobElements()
    {
        JobWindowElements.SetActive(true);
        JobsActive = true;

    }


    public void NextJob()
    {
        // Neither NextJob nor PreviousJob clamps the counter to the range 1 to MaxNumberOfJobs.
        JobDisplayCounter = JobDisplayCounter + 1;

    }


    public void PreviousJob()
    {
        JobDisplayCounter = JobDisplayCounter - 1;

    }





}
