/*
 * Destroys this object at start unless the cat was bought and pest control is still incomplete.
 */
using UnityEngine;

public class CatManager : MonoBehaviour
{
    void Start()
    {
        if (RennovationManager.CatBought == false || JobManager.t006_PestControl_complete == true)
        {
            Destroy(this.gameObject);
        }
           
    }

}
