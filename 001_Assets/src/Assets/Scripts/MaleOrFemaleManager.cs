/*
 * At Start, keeps one of six character objects and destroys the rest, based on a static dialogue
 * flag and Ted's facing. For male talk it keeps Male when facing left and MaleRight when facing
 * right; female talk does the same with Female and FemaleRight. For Teddy talk it keeps TeddyRight
 * when facing right and Teddy otherwise. If no flag is set, all six objects remain.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MaleOrFemaleManager : MonoBehaviour {

	public GameObject Male;
	public GameObject Female;

	public GameObject MaleRight;
	public GameObject FemaleRight;
	public GameObject TeddyRight;
	public GameObject Teddy;

	// Use this for initialization
	void Start () {
		if (OverworldDialogue.TalkWithMale == true) {
			if (TedWalking.FacingRight == false) {
				
				Destroy (Female);
				Destroy (MaleRight);
				Destroy (FemaleRight);
				Destroy (TeddyRight);
				Destroy (Teddy);

			}

			if (TedWalking.FacingRight == true) {
				Destroy (Male);
				Destroy (Female);
				Destroy (FemaleRight);
				Destroy (TeddyRight);
				Destroy (Teddy);

			}



		}
		if (OverworldDialogue.TalkWithFemale == true) {
			if (TedWalking.FacingRight == false) {
				
				Destroy (Male);
				Destroy (MaleRight);
				Destroy (FemaleRight);
				Destroy (TeddyRight);
				Destroy (Teddy);

			}

			if (TedWalking.FacingRight == true) {
				Destroy (Male);
				Destroy (Female);
				Destroy (MaleRight);
				Destroy (TeddyRight);
				Destroy (Teddy);
			}



		}

		if (DialogueManagerOverworld.talkToTeddy == true) {
			Destroy (Male);
			Destroy (Female);
			Destroy (FemaleRight);
			Destroy (MaleRight);
			if (TedWalking.FacingRight == true) {
				
				Destroy (Teddy);

			}

			if (TedWalking.FacingRight == false) {
				Destroy (TeddyRight);

			}





		}
	}
}
