/*
 * Sets the scene's background once at start by switching objects on or off from
 * RennovationManager's static progress flags for the R&D room, this hemisphere, coffee machines,
 * posters and restrooms.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LeftHemTopBG_Manager : MonoBehaviour
{
    public GameObject windowBroken;
    public GameObject windowFixed;

    public GameObject ruins;

    public GameObject RestroomsBG;
    public GameObject RestroomsBG_fixed;

    public GameObject backGroundRuins;

    public GameObject backgroundFixed;
    public GameObject FIXED;
    public GameObject DESTRUCTION;

    public GameObject Posters;
    public GameObject CoffeeMachine;

    public GameObject RandD_OnLight;
    public GameObject RandD_OffLight;
    public GameObject RandD_BeforeFixLight;
    public GameObject RandD_AfterFixLight;
    public GameObject RandD_ConstructionLight;
    public GameObject RandD_DoorChannelLights;
    public GameObject RandD_UnderConstruction;

    // Start is called before the first frame update
    void Start()
    {
        // The fixed R&D lighting is applied first. The construction block further down runs later
        // and turns those lights off again, so construction wins when both flags are true.
        if (RennovationManager.RandDFixed == true)
        {


            windowFixed.SetActive(true);
            windowBroken.SetActive(false);
            RandD_BeforeFixLight.SetActive(false);
            RandD_AfterFixLight.SetActive(true);
            RandD_OnLight.SetActive(true);
            RandD_OffLight.SetActive(false);
            RandD_ConstructionLight.SetActive(false);
            RandD_UnderConstruction.SetActive(false);
            RandD_DoorChannelLights.SetActive(true);
        }

        else
        {
            windowBroken.SetActive(true);
            windowFixed.SetActive(false);
        }

        if (RennovationManager.LeftHemTopFixed == true)
        {


            ruins.SetActive(false);
            backgroundFixed.SetActive(true);
            backGroundRuins.SetActive(false);
            FIXED.SetActive(true);
            DESTRUCTION.SetActive(false);
        }

        else
        {
            // When the hemisphere is unfixed, only the ruins are switched on; the other fixed and
            // destruction objects keep the state saved in the scene.
            ruins.SetActive(true);

        }

        // The coffee machine and posters are only ever switched on here, never off.
        if (RennovationManager.CoffeMachinesInstalled == true)
        {
            CoffeeMachine.SetActive(true);
        }

        if(RennovationManager.PostersInstalled == true)
        {
            Posters.SetActive(true);
        }
        
        if(RennovationManager.RandDConstruction == true)
        {
            RandD_OnLight.SetActive(false);
            RandD_OffLight.SetActive(false);
            RandD_ConstructionLight.SetActive(true);
            RandD_DoorChannelLights.SetActive(false);
            RandD_UnderConstruction.SetActive(true);
        }

        if (RennovationManager.RestroomsReady == true)
        {
            RestroomsBG.SetActive(false);
            RestroomsBG_fixed.SetActive(true);
        }


        
        
        
    }
   
}
