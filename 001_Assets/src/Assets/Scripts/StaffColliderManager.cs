/*
 * Removes the Teddy-specific collider at start if CharacterDialogueManager.TeddyInDaHouse is
 * already set.
 */
using UnityEngine;

public class StaffColliderManager : MonoBehaviour {

	public GameObject ColliderWithTeddy;
	// Use this for initialization
	void Start () {
		if (CharacterDialogueManager.TeddyInDaHouse) {
			Destroy(ColliderWithTeddy);
		}
	}
}
