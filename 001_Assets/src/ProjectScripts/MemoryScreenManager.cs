/*
 * Sets up the memory screen from saved progress. Until RennovationManager.MemoryBankFixed is set,
 * it shows the BeforeMBUnlock overlay and disables the text input and search button; once the flag
 * is set, it hides the overlay and enables both. The first memory entry is shown only when
 * StatManager.Memory1 is set. PlayMemory raises playMemoryFile and hides the screen elements.
 * DisplayMemoryScreen brings them back on the overview, with the file-found panel hidden and the
 * response text cleared.
 */
using UnityEngine;
using UnityEngine.UI;

using DrabeLia.UI;

public class MemoryScreenManager : MonoBehaviour
{
    public GameObject BeforeMBUnlock;

    /// <summary>
    /// REFERECE TO THE UI ELEMENTS .
    /// </summary>
    public GameObject MemoryScreenElements;
    public GameObject MemoryFileFoundScreen;
    public GameObject MemoryOverviewScreen;

    public GameObject Memory1;

    public GameObject MemoryFileImage;

    public Text MemoryFileDetails;

    public Text NumberOfMemoriesUnlocked;

    /// <summary>
    /// INPUT FIELDS .
    /// </summary>
   
    public InputField TextInput;
    public Button SearchButton;

    /// <summary>
    /// TEXT STUFF .
    /// </summary>
    public Text userText;
    public Text responseText;

    private string MemoryID;

    public bool playMemoryFile;

    /// <summary>
    /// RENOVATION MANAGER
    /// </summary>
    public RennovationManager RENNOVATION_MANAGER;


    // Start is called before the first frame update
    void Start()
    {
        GameObject rennovationM = GameObject.Find("Renovation Manager");
        RENNOVATION_MANAGER = rennovationM.GetComponent<RennovationManager>();

        

        if (RennovationManager.MemoryBankFixed == false)
        {
            BeforeMBUnlock.SetActive(true);
            // Only the components are disabled and their objects stay active, so the field and
            // button stay visible but stop responding.
            TextInput.enabled = false;
            SearchButton.enabled = false;
        }

        if (RennovationManager.MemoryBankFixed == true)
        {
            BeforeMBUnlock.SetActive(false);
            TextInput.enabled = true;
            SearchButton.enabled = true;
        }

        if (StatManager.Memory1 == true)
        {
            Memory1.SetActive(true);
        }
    }


    public void PlayMemory()
    {
        playMemoryFile = true;

        MemoryScreenElements.SetActive(false);
    }

    public void DisplayMemoryScreen()
    {
        
        MemoryScreenElements.SetActive(true);
        MemoryFileFoundScreen.SetActive(false);
        MemoryOverviewScreen.SetActive(true);
        responseText.text = "";
    }

    
}
