/*
 * Applies the living quarters' renovation state once at scene start, using flags from
 * RennovationManager and StatManager.
 */
using UnityEngine;

public class LivingQuartersManager : MonoBehaviour
{
    public GameObject Destruction;
    public GameObject Rennovations;
    public GameObject NoticeBoard;
    public GameObject NoticeBoard_Stargaze;
    public GameObject CoffeeMachine;
    public GameObject VendingMachine;
    public GameObject BurningVendingMachine;
    public GameObject BrokenPrinter;
    public GameObject Papers;
    public GameObject Poster;

    // Start is called before the first frame update
    void Start()
    {

        if (RennovationManager.LivingQuartersFixed == true)
        {
            // The wreckage object is destroyed rather than deactivated, so it is gone for the rest
            // of this scene load.
            Destroy(Destruction);
            Rennovations.SetActive(true);
        }

        if (StatManager.Scene4Played == true)
        {
            NoticeBoard_Stargaze.SetActive(true);
            NoticeBoard.SetActive(false);
        }

        if(RennovationManager.CoffeMachinesInstalled == true)
        {
            // Installing the coffee machines also hides the burning vending machine, broken
            // printer and papers, whatever LivingQuartersFixed is.
            CoffeeMachine.SetActive(true);
            BurningVendingMachine.SetActive(false);
            BrokenPrinter.SetActive(false);
            Papers.SetActive(false);
        }

        if(RennovationManager.LivingQuartersFixed == true)
        {
            VendingMachine.SetActive(true);
        }

        if(RennovationManager.PostersInstalled == true)
        {
            Poster.SetActive(true);
        }
    }
   

}
