using UnityEngine;

public class LightControls : MonoBehaviour
{
    public Light OverworldLight;

	// Start is called before the first frame update
	void Start()
    {

        // The light is a little dimmer while sleeping, 0.4 against 0.45. It is set once, in Start.
        if(TimeManager.Sleeping == true)
        {
            OverworldLight.intensity = 0.4f;
        }

        else
        {
            OverworldLight.intensity = 0.45f;
        }
    }
  

}
