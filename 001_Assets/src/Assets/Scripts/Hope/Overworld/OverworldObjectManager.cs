using System;
using System.Collections.Generic;
using UnityEngine;

public class OverworldObjectManager : MonoBehaviour
{

    [Serializable]
    public class DecorData
    {
        public string Name;
        public int Number;
        public string Description;
    }

    /// <summary>
    /// Static, so shared by every instance; OutOfOrderTape_MemoryBank indexes it by its Type value.
    /// </summary>
    public static List<DecorData> Decor = new List<DecorData>();
    public static List<string> StaffList = new List<string>(); //new System list of strings that can be changed

    public GameObject Cleaner;
    public GameObject OutOfOrderTape_MemoryBank;
    public static int NumberOfPlants;

    private int randomChance;

    public GameObject Staff1;


    public RennovationManager RENNOVATION_MANAGER;

    void Start()
    {
        // Integer Random.Range excludes the upper bound, so this yields 1, 2 or 3.
        randomChance = UnityEngine.Random.Range(1, 4);

        //If you have purchased the cleaner and the random chance is 2 (one in three chance), set the cleaner to active.
        if (RennovationManager.CleanerPurchased && randomChance == 2)
        {
            Cleaner.SetActive(true);
        }
    }
}
