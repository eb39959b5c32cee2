/*
 * Shows or hides a particle-system GameObject to match the static ParticlesOn. Start sets it true
 * only in the "LeftHemisphereBottom" scene, and other code may change it at any time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SmokeOnOff : MonoBehaviour {

    public GameObject ParticleSystem;
  
    public static bool ParticlesOn;
    bool ParticleTrigger;

    // Use this for initialization
    void Start ()
    {

       if (SceneManager.GetActiveScene().name == "LeftHemisphereBottom")
        {
            ParticlesOn = true;
        }

       else
        {
            ParticlesOn = false;
        }

        ParticleTrigger = true;

	}
	
	// Update is called once per frame
	void Update ()
    {
		// ParticleTrigger is re-armed every frame, so SetActive runs each frame with the current
		// flag, and a change made elsewhere shows on the next Update.
		if(ParticlesOn == true)
        {
            ParticleTrigger = true;
            TurnOnParticles();
        }

        if (ParticlesOn == false)
        {
            ParticleTrigger = true;
            TurnOffParticles();
        }
	}

    void TurnOnParticles()
    {
        if(ParticleTrigger && ParticlesOn == true)
        {
            ParticleSystem.SetActive(true);
            ParticleTrigger = false;
        }
    }
    void TurnOffParticles()
    {
        if (ParticleTrigger && ParticlesOn == false)
        {
            ParticleSystem.SetActive(false);
            ParticleTrigger = false;
        }
    }

}
