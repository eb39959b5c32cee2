/*
 * Sets up the top atrium once at scene start from saved progress flags. These flags choose the
 * ruined or fixed geometry, which debris objects are already cleared, and whether the coffee
 * machine appears. Flags changed later in the scene are not read again. Only DeleteCollision acts
 * after Start, by destroying the second debris object.
 */
using UnityEngine;
using UnityEngine.UI;
using DrabeLia.UI;

public class AtriumTopManager : MonoBehaviour
{
    public GameObject ruins;
    public GameObject fixedElements;
    public GameObject Debris1;
    public GameObject Debris2;
    public GameObject Debris_Collider;
    public GameObject CoffeeMachine;

	void Start ()
    {
		if(RennovationManager.AtriumTopFixed)
        {
            ruins.SetActive(false);
            fixedElements.SetActive(true);
        }
        else
        {
            ruins.SetActive(true);
            fixedElements.SetActive(false);

        }

        if(JobManager.t012_ClearedButNotComplete == true)
        {
            Debris1.SetActive(false);
        }

        if(JobManager.t012_ClearTheClots_complete == true)
        {
            Debris2.SetActive(false);
            Debris_Collider.SetActive(false);
        }

        if(RennovationManager.CoffeMachinesInstalled)
        {
            CoffeeMachine.SetActive(true);
        }
	}

    public void DeleteCollision()
    {
        Destroy(Debris2);
    }


}
