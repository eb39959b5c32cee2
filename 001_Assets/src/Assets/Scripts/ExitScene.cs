/*
 * Handles leaving a room through a yes/no prompt. ExploreClicked shows Ted's dialogue box and the
 * yes/no buttons and sets WaitingForAnswer; YesClicked starts a fade-out and a 2-second exit
 * timer; NoClicked hides the buttons. After the timer, Update moves the location flags on the
 * scene's LocationManager: from InTheosRoom it only switches to the left-hemisphere flag, while
 * from the server room it also sets the spawn door and loads the top of the right hemisphere.
 * WaitingForAnswer and LeaveRoom are static, so other scripts can see whether a choice is pending
 * or the player is leaving.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DrabeLia.Core;

public class ExitScene : MonoBehaviour
{
    public LocationManager LOCATION_MANAGER;
    public RennovationManager RENNOVATION_MANAGER;

    public GameObject Ted, TedDialogueBox, BlackOverlay, YesNoButtons;
    public Text DialogueText;
    public GameObject SceneTransition;


    bool isTiming;
    public static bool WaitingForAnswer;
    bool isExitTiming;
    /// <summary>
    /// Ensures the server-room scene load is requested only once per instance.
    /// </summary>
    bool _Once = true;
    bool serverRoomScenePlayed;
    public static bool LeaveRoom;
    
    float timer, exitTimer;

    Animator SceneFadeAni;


    // Start is called before the first frame update
    void Start()
    {
        GameObject LocationManagerObj = GameObject.Find("LocationManager");
        LOCATION_MANAGER = LocationManagerObj.GetComponent<LocationManager>();
        GameObject RENNOVATION_MANAGERObj = GameObject.Find("Renovation Manager");
        RENNOVATION_MANAGER = RENNOVATION_MANAGERObj.GetComponent<RennovationManager>();

        SceneFadeAni = SceneTransition.GetComponent<Animator>();

        WaitingForAnswer = false;
        timer = 3f;
        isTiming = false;
    }

    // Update is called once per frame
    void Update()
    {
        //Countdown before able to get vhs from boss after sleep
        if (isTiming == true)
        {
            // Counts down from the 3 seconds set in Start and then clears TimeManager.Sleeping.
            // isTiming starts false in Start.
            timer -= Time.deltaTime;
            if (timer <= 0f)
            {
                isTiming = false;
                TimeManager.Sleeping = false;
            }
        }

        if (isExitTiming == true)
        {
            exitTimer += Time.deltaTime;

            // exitTimer rises from the 0 set in YesClicked. The 2-second wait gives the FadeOut
            // animation time to play before the location changes.
            if (exitTimer >= 2f && _Once == true)
            {
                //from theos room to left hem
                if (LOCATION_MANAGER.InTheosRoom)
                {
                    // This branch stops the timer but loads no scene here, and it leaves _Once
                    // true.
                    isExitTiming = false;
                    LOCATION_MANAGER.InTheosRoom = false;
                    LOCATION_MANAGER.InLeftHemisphereBottom = true;
                    LeaveRoom = false;
                }

                //from serverroom to right hem bookshelf
                if (LOCATION_MANAGER.InServerRoom)
                {
                    LOCATION_MANAGER.InServerRoom = false;
                    LOCATION_MANAGER.InRightHemTopFromServerRoom = true;
                    LocationManager.LastDoorLeft = 18;// spawn in the correct area
                    LeaveRoom = false;
                    _Once = false;

                    // isExitTiming stays true on this path, so _Once is what stops the load from
                    // being requested every frame until the scene changes.
                    MonoSingleton<HS_SceneManager>.Instance.LoadScene("6_RightHemisphereTop");//go to 1st room of right hem
                }
            }
        }
    }

    //Exploring Rooms
    //---------------
    public void ExploreClicked()
    {
        if (GameObject.Find("LocationManager").GetComponent<LocationManager>().InTheosRoom)
        {
            DialogueText.text = "It's late. Still got business to take care of?";
        }
        WaitingForAnswer = true;
        Ted.SetActive(true);
        TedDialogueBox.SetActive(true);
        YesNoButtons.SetActive(true);
    }

    //Choosing Yes
    //------------
    public void YesClicked()
    {
        // Yes has no effect unless ExploreClicked has set WaitingForAnswer.
        if (WaitingForAnswer)//go back to left hem
        {
            isExitTiming = true;
            WaitingForAnswer = false;
            SceneFadeAni = SceneTransition.GetComponent<Animator>();
            SceneFadeAni.SetTrigger("FadeOut");
            exitTimer = 0f;
            LeaveRoom = true;
        }
    }

    //Choosing No
    //-----------
    public void NoClicked()
    {
        if (WaitingForAnswer)
        {
            GameObject.Find("Confirm").GetComponent<AudioSource>().Play();
            YesNoButtons.SetActive(false);
            BlackOverlay.SetActive(false);
            WaitingForAnswer = false;
        }
    }
}
