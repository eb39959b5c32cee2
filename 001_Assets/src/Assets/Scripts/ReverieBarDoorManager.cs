/*
 * Sets the bar door lights once in Start from RennovationManager's static flags. The off light
 * shows when the bar is neither under construction nor fixed, the construction light and sign show
 * while it is under construction, and the on and power lights show when it is fixed or ready.
 */
using UnityEngine;

public class ReverieBarDoorManager : MonoBehaviour
{
    public GameObject Light_Construction;
    public GameObject ConstructionSign;

    public GameObject Light_Off;
    public GameObject Light_On;

    public GameObject PowerLights;


    private void Start()
    {
        if (RennovationManager.ReverieBarConstruction == false && RennovationManager.ReverieBarFixed == false)
        {
            Light_Off.SetActive(true);
        }
        if(RennovationManager.ReverieBarConstruction == true)
        {
            Light_Construction.SetActive(true);
            ConstructionSign.SetActive(true);
            Light_Off.SetActive(false);
        }
        // Checked last, so a fixed or ready bar overrides the construction state set just above.
        if(RennovationManager.ReverieBarFixed == true || RennovationManager.BarReady == true)
        {
            Light_Construction.SetActive(false);
            ConstructionSign.SetActive(false);
            Light_Off.SetActive(false);
            Light_On.SetActive(true);
            PowerLights.SetActive(true);
        }

    }
}
