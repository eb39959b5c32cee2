using UnityEngine;

/// <summary>
/// Drives the "Highlighted" trigger on three staff option buttons. Each Normal method clears the
/// flag that gates the next highlight of its button.
/// </summary>
public class StaffButtonAnimations : MonoBehaviour {

	
	//Adjust preferences via inspector
	public GameObject TalkButton;
	public GameObject AssignJobButton;
	public GameObject DismissButton;
	
	//The Animator component
	private Animator TalkAni;
	private bool talkTrigger;
	private Animator JobAni;
	private bool jobTrigger;
	private Animator DismissAni;
	private bool dismissTrigger;

	//Called when started
	void Start()
	{
		//Set the animator component
		TalkAni = TalkButton.GetComponent<Animator>();
		JobAni = AssignJobButton.GetComponent<Animator>();
		DismissAni = DismissButton.GetComponent<Animator>();
	}

	// Starts and stops animation for Talk button
	public void HighlightTalk()
	{
		// The trigger fires only while talkTrigger is false, and NormalTalk resets it to false.
		if (!talkTrigger) {
			TalkAni = TalkButton.GetComponent<Animator> ();
			TalkAni.SetTrigger ("Highlighted");
		}

	}

	public void NormalTalk()
	{
		talkTrigger = false;
	}

	// Starts and stops animation for Job button
	public void HighlightJob()
	{
		// Same gate as the Talk button, using jobTrigger.
		if (!jobTrigger) {
			JobAni = AssignJobButton.GetComponent<Animator> ();
			JobAni.SetTrigger ("Highlighted");
		}

	}

	public void NormalJob()
	{
		jobTrigger = false;
	}

	// Starts and stops animation for Dismiss button
	public void HighlightDismiss()
	{
		if (!dismissTrigger) {
			DismissAni.SetTrigger ("Highlighted");
		}
	}

	public void NormalDismiss()
	{
		dismissTrigger = false;
	}

	// Deactivate staff options
	public void TurnOffStaffOptions () {
		// Deactivates the GameObject this component sits on, not the individual buttons.
		gameObject.SetActive(false);
	}

}
