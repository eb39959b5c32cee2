using UnityEngine;
using UnityEngine.SceneManagement;

public class ScreenManager : MonoBehaviour
{
    public GameObject SleepIcon;
    public GameObject ScreenItems;
    public GameObject ScreenCover;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // This only switches into the sleep view; nothing here restores ScreenItems when Sleeping
        // turns false.
        if (TimeManager.Sleeping == true)
        {
           ScreenItems.SetActive(false);
           SleepIcon.SetActive(true);
           ScreenCover.SetActive(true);
        }

    }
}
