/*
 * Shows either the ruined or the repaired atrium-bottom objects once at scene start, depending on
 * RennovationManager.AtriumBottomFixed.
 */
using UnityEngine;

public class AtriumBottomManager : MonoBehaviour
{
    public GameObject ruins;
    public GameObject fixedElements;

    void Start()
    {
        if(RennovationManager.AtriumBottomFixed)
        {
            ruins.SetActive(false);
            fixedElements.SetActive(true);
        }
        else
        {
            ruins.SetActive(true);
            fixedElements.SetActive(false);
        }
    }
}
