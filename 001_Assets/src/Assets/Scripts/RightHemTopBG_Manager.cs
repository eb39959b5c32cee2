/*
 * Configures the right-hemisphere background once in Start from RennovationManager and JobManager
 * static flags. It activates or destroys scene objects to match the corpse, R&D lab, room repair
 * and purchase state. Because this runs at scene start, flag changes made later show only when the
 * scene is entered again.
 */
using UnityEngine;

public class RightHemTopBG_Manager : MonoBehaviour
{


    public GameObject windowBroken;
    public GameObject windowFixed;
    public GameObject ruins;
    public GameObject Corpse;
    public GameObject ExamineCorpseIcon;
    public GameObject TaskCorpseIcon;

    public GameObject CoffeeMachine;
    public GameObject VendingMachine;
    public GameObject PrinterFixed;
    public GameObject Poster;
    public GameObject SparksFixed;

    public GameObject RandD_OnLight;
    public GameObject RandD_ConstructionLight;
    public GameObject RandD_DoorChannelLights;
    public GameObject OfficeFire;
    public GameObject SmokeToggle;

    public GameObject MainOfficeBG_BeforeFix;
    public GameObject MainOfficeBG_AfterFix;

    void Start()
    {


        // JobManager's flag is set by RennovationManager when the corpse timer reaches zero. The
        // icons are destroyed rather than hidden, so nothing later in this scene can use them.
        if (JobManager.t003_ClearedButNotComplete == true)
        {
            Corpse.SetActive(false);
            Destroy(ExamineCorpseIcon);
            Destroy(TaskCorpseIcon);
        }


        // Destroyed objects cannot be reactivated in this scene, so once the lab is fixed the
        // fire, smoke and before-fix background are gone for good.
        if (RennovationManager.RandDFixed == true)
        {
            windowFixed.SetActive(true);
            windowBroken.SetActive(false);

            Destroy(OfficeFire);
            Destroy(SmokeToggle);
            Destroy(MainOfficeBG_BeforeFix);

            MainOfficeBG_AfterFix.SetActive(true);

            RandD_OnLight.SetActive(true);
            RandD_ConstructionLight.SetActive(false);
            RandD_DoorChannelLights.SetActive(true);
        }
        else
        {
            windowBroken.SetActive(true);
            windowFixed.SetActive(false);
        }

        if (RennovationManager.RightHemTopFixed == true)
        {
            ruins.SetActive(false);
            SparksFixed.SetActive(true);
            PrinterFixed.SetActive(true);
            VendingMachine.SetActive(true);

        }
        else
        {
            ruins.SetActive(true);
        }

        // Runs after the fixed check, so if both flags are set the construction lighting overrides
        // the on-light and door lights.
        if(RennovationManager.RandDConstruction == true)
        {
            RandD_OnLight.SetActive(false);
            RandD_ConstructionLight.SetActive(true);
            RandD_DoorChannelLights.SetActive(false);
        }

        if (RennovationManager.CoffeMachinesInstalled == true)
        {
            CoffeeMachine.SetActive(true);
        }

        if (RennovationManager.PostersInstalled == true)
        {
            Poster.SetActive(true);
        }

    }
}
