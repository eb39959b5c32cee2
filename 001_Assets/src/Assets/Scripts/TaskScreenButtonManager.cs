/*
 * Keeps five navigation buttons in a single-selection style. Each Highlight method fires that
 * button's "Highlight" animator trigger, resets all five images to white, tints the chosen one and
 * plays a shared sound. The Normal methods fire "Normal" triggers only while no Click method has
 * set PreventNormalTrigger, and the next Highlight call clears that flag again. Start caches the
 * animators and sound, then selects the task button. The staff button is interactable only while
 * StaffManager.NumberOfStaff is at least 1, and AllButtonsWhite checks this again on every
 * highlight.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaskScreenButtonManager : MonoBehaviour
{
	Animator TasksButtonAni;
	Animator CompletedTaskButtonAni;
	Animator StaffButtonAni;
	Animator StatsButtonAni;
	Animator MapButtonAni;

	public Button TasksButton;
	public Button CompletedTaskButton;
	public Button StaffButton;
	public Button StatsButton;
	public Button MapButton;

	public GameObject ButtonPrompts;

	/// <summary>
	/// One flag is shared by all five buttons, so a click on any button blocks the Normal trigger
	/// on every button until the next Highlight call.
	/// </summary>
	bool PreventNormalTrigger = false;

	bool TutorialHighlighted = false;
	bool preventClick;
	bool HighlightTrigger = false;

	AudioSource buttonSound;

	// Use this for initialization
	void Start ()
	{
		TasksButtonAni = TasksButton.GetComponent<Animator> ();
		CompletedTaskButtonAni = CompletedTaskButton.GetComponent<Animator> ();
		StaffButtonAni = StaffButton.GetComponent<Animator> ();
		StatsButtonAni = StatsButton.GetComponent<Animator> ();
		MapButtonAni = MapButton.GetComponent<Animator> ();

		// GameObject.Find returns null when no active object has this name, and GetComponent then
		// throws.
		buttonSound = GameObject.Find ("TypingS3").GetComponent<AudioSource> ();

		preventClick = false;

		AllButtonsWhite ();
        // The task button starts as the selected one, so the sound also plays once on start.
        HighlightTaskButton ();

        //can only see staff if you own any
        if (StaffManager.NumberOfStaff < 1)
        {
            StaffButton.interactable = false;
        }
        else
        {
            StaffButton.interactable = true;
        }
		

	}

	public void HighlightTaskButton()
	{

		// The animator and sound source are fetched again here, so this method works even before
		// Start has cached them. The other Highlight methods depend on that cache.
		TasksButtonAni = TasksButton.GetComponent<Animator> ();
		TasksButtonAni.SetTrigger ("Highlight");
		PreventNormalTrigger = false;

		// The reset must come before the tint, or the white reset would overwrite the selected
		// colour.
		AllButtonsWhite();
		// This opaque colour marks the selected button. The other Highlight methods use the same
		// value.
		TasksButton.GetComponent<Image> ().color = new Color32 (56, 162, 198, 255);


		buttonSound = GameObject.Find ("TypingS3").GetComponent<AudioSource> ();
		buttonSound.Play ();

	}
    
	public void HighlightCompletedTaskButton()
	{

		CompletedTaskButtonAni.SetTrigger ("Highlight");
		PreventNormalTrigger = false;

		AllButtonsWhite();
		CompletedTaskButton.GetComponent<Image> ().color = new Color32(56,162,198,255);


		buttonSound.Play ();

	}

	public void HighlightStaffButton()
	{

		StaffButtonAni.SetTrigger ("Highlight");
		PreventNormalTrigger = false;

		AllButtonsWhite();
		StaffButton.GetComponent<Image> ().color =new Color32 (56, 162, 198, 255);


		buttonSound.Play ();

	}

	public void HighlightStatsButton()
	{

		StatsButtonAni.SetTrigger ("Highlight");
		PreventNormalTrigger = false;

		AllButtonsWhite();
		StatsButton.GetComponent<Image> ().color = new Color32 (56, 162, 198, 255);


		buttonSound.Play ();

	}

	public void HighlightMapButton()
	{

		MapButtonAni.SetTrigger ("Highlight");
		PreventNormalTrigger = false;

		AllButtonsWhite();
		MapButton.GetComponent<Image> ().color =new Color32 (56, 162, 198, 255);


		buttonSound.Play ();

	}

	/// <summary>
	/// Every Highlight call goes through here, so the staff button's interactable state is
	/// refreshed each time the selection changes.
	/// </summary>
	public void AllButtonsWhite()
	{

		TasksButton.GetComponent<Image> ().color = Color.white;
		CompletedTaskButton.GetComponent<Image> ().color = Color.white;
		StaffButton.GetComponent<Image> ().color = Color.white;
		StatsButton.GetComponent<Image> ().color = Color.white;
		MapButton.GetComponent<Image> ().color = Color.white;

        //can only see staff if you own any
        if (StaffManager.NumberOfStaff < 1)
        {
            StaffButton.interactable = false;
        }
        else
        {
            StaffButton.interactable = true;
        }


	}
	
	/// <summary>
	/// This is skipped after any Click call, so the button keeps its clicked animation and is not
	/// reset.
	/// </summary>
	public void NormalTask()
	{
		if (PreventNormalTrigger == false) 
		{

			TasksButtonAni.SetTrigger ("Normal");

		}

	}
    
	public void NormalCompletedTask()
	{
		if (PreventNormalTrigger == false) 
		{
			CompletedTaskButtonAni.SetTrigger ("Normal");
		}

	}
	public void NormalStaff()
	{
		if (PreventNormalTrigger == false) 
		{
			StaffButtonAni.SetTrigger ("Normal");
		}

	}
	public void NormalMap()
	{
		if (PreventNormalTrigger == false) 
		{
			MapButtonAni.SetTrigger ("Normal");
		}
	}
	public void NormalStats()
	{
		if (PreventNormalTrigger == false) 
		{
			StatsButtonAni.SetTrigger ("Normal");
		}
	}

	/// <summary>
	/// Setting the flag stops the Normal methods from overriding the Click animation until a
	/// Highlight call clears it.
	/// </summary>
	public void ClickTask()
	{
		TasksButtonAni.SetTrigger ("Click");
		PreventNormalTrigger = true;
	}

	public void ClickCompletedTask()
	{
		CompletedTaskButtonAni.SetTrigger ("Click");
		PreventNormalTrigger = true;
	}

	public void ClickStaff()
	{
		StaffButtonAni.SetTrigger ("Click");
		PreventNormalTrigger = true;
	}

	public void ClickMap()
	{
		MapButtonAni.SetTrigger ("Click");
		PreventNormalTrigger = true;
	}

	public void ClickStats()
	{
		StatsButtonAni.SetTrigger ("Click");
		PreventNormalTrigger = true;
	}
}
