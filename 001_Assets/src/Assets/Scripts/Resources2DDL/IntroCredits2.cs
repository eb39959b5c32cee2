/*
 * Shows two actor-name objects, at 1 s and at 8 s while GameStage is 0. It marks each one on
 * CharacterDialogueManager so it shows only once, and it destroys itself at Start if the second
 * name was already shown.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Resources2DDL
{
    public class IntroCredits2 : MonoBehaviour {

	public CharacterDialogueManager CHAR_DIAG_MANAGER;

	public GameObject ActorName1;
	public GameObject ActorName2;

	private float timer;

	void Start ()
	{
		timer = 0;
		GameObject DialogueSystemManager = GameObject.Find("Character Dialogue Manager");

		CHAR_DIAG_MANAGER = DialogueSystemManager.GetComponent<CharacterDialogueManager>();

		if(CHAR_DIAG_MANAGER.ActorName2 == true)
		{
			Destroy (gameObject);
		}

	}
  
        
	void Update ()
	{
		timer += Time.deltaTime;
		// The ActorName1 flag keeps this activation from repeating on each frame after 1 s.
		if(CHAR_DIAG_MANAGER.ActorName1 == false && CharacterDialogueManager.GameStage == 0 && timer >= 1) 
		{
			ActorName1.SetActive(true);
			CHAR_DIAG_MANAGER.ActorName1 = true;
		}

		if(CHAR_DIAG_MANAGER.ActorName2 == false && CharacterDialogueManager.GameStage == 0 && timer >= 8)
		{
			ActorName2.SetActive(true);
			CHAR_DIAG_MANAGER.ActorName2 = true;
		}


    }

}
}
