/*
 * Sets the memory bank's overworld lights and construction sign from RennovationManager's static
 * flags when the scene starts. The lights are off when neither flag is set. The construction light
 * and sign show while MemoryBankConstruction is set, and the power lights come on once
 * MemoryBankFixed is set. The fixed check runs last, so it wins if both flags are true.
 */
using UnityEngine;

public class MemoryBankOverworldManager : MonoBehaviour
{
    public GameObject Light_Construction;
    public GameObject ConstructionSign;
    public GameObject Light_Off;

    public GameObject Light_On;
    public GameObject PowerLights;

    // Start is called before the first frame update
    void Start()
    {
        if (RennovationManager.MemoryBankConstruction == false && RennovationManager.MemoryBankFixed == false)
        {
            Light_Off.SetActive(true);
        }

        if (RennovationManager.MemoryBankConstruction == true)
        {
            Light_Construction.SetActive(true);
            ConstructionSign.SetActive(true);

            Light_Off.SetActive(false);
        }

        if (RennovationManager.MemoryBankFixed == true)
        {
            Light_Construction.SetActive(false);
            ConstructionSign.SetActive(false);

            Light_Off.SetActive(false);

            Light_On.SetActive(true);
            PowerLights.SetActive(true);
        }

        

    }
}
