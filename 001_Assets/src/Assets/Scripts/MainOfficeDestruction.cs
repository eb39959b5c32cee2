/*
 * Once RandD is fixed, turns on both office lights at Start and destroys this object; otherwise it
 * changes nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainOfficeDestruction : MonoBehaviour {
	public GameObject OfficeLight;
	public GameObject OfficeLight2;
	// Use this for initialization
	void Start () {

		if (RennovationManager.RandDFixed == true) {
			OfficeLight2.SetActive (true);
			OfficeLight.SetActive (true);

			Destroy (this.gameObject);
		}
		
	}
}
