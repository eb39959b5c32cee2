/*
 * Makes a light blink with a sound at random intervals, in two scenes, until the matching room is
 * repaired. Awake disables the component when repair flags are already set, which keeps Unity from
 * calling Start. Start then launches the endless Flashing coroutine when its own scene and flag
 * checks pass.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LightFlicker : MonoBehaviour {

	Light alcoveLight;
    public GameObject LightObject;
	public float minWaitTime;
	public float maxWaitTime;

    private bool toggleBool = true;

    AudioSource lightFlickerAud;

    private void Awake()
    {

        if (SceneManager.GetActiveScene().name == "6_Atrium" && RennovationManager.DreamTheatreFixed == true)
        {
            this.GetComponent<LightFlicker>().enabled = false;
        }

        if (SceneManager.GetActiveScene().name == "RightHemisphereTop" && (RennovationManager.RandDReady == true || RennovationManager.RandDFixed == true))
        {
            this.GetComponent<LightFlicker>().enabled = false;
        }



    }

    void Start () {


        if (SceneManager.GetActiveScene().name == "6_Atrium" && RennovationManager.DreamTheatreFixed == false)
        {
            alcoveLight = GetComponent<Light>();
            StartCoroutine (Flashing ());
            // The AudioSource is fetched after the coroutine starts; this works because Flashing
            // yields before it first plays the sound.
            lightFlickerAud = GetComponent<AudioSource>();
        }

        if (SceneManager.GetActiveScene().name == "6_RightHemisphereTop" && (RennovationManager.RandDReady == false && RennovationManager.RandDFixed == false))
        {
            alcoveLight = GetComponent<Light>();
            StartCoroutine(Flashing());
            lightFlickerAud = GetComponent<AudioSource>();
        }
    }

    IEnumerator Flashing () {

		while(true) {
			// The float Random.Range returns a wait between minWaitTime and maxWaitTime inclusive;
			// for example, 0.1 and 0.5 give waits from 0.1 to 0.5 seconds.
			yield return new WaitForSeconds (Random.Range (minWaitTime, maxWaitTime));
			alcoveLight.enabled = !alcoveLight.enabled;

            // toggleBool starts true, so the first toggle hides LightObject; it flips separately
            // from the Light's own enabled state.
            toggleBool = !toggleBool;
            LightObject.SetActive(toggleBool);

            lightFlickerAud.Play();
		}
	}
}
