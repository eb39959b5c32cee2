using UnityEngine;

/// <summary>
/// The activities screen of the control room (on "ACTIVITIES"): which activity Theo is doing, starting and
/// stopping it. MovieManager plays the activity's video; StressManager drains patience while the activity is
/// in progress and ends it when patience runs out.
/// </summary>
public class ActivityManager : MonoBehaviour
{
    // What the life screen shows: 0 nothing chosen, 2 reading, 3 and 13 nap, 6 crossword, 7 exercise, 8 sudoku,
    // 10 meditation; live events 14 food, 16 dad's card, 17 waking up.
    public static int ActivityCounter;
    public static bool ActivityInProgress;
    public static bool ActivityComplete;
    public static bool AllowActivity = true;    // false while patience refills
    public static bool IdleBonus;
    public static bool StaffBonus;
    public static string CurrentActivityType = "";
    public static bool WakeUp;

    public static ActivityManager Instance { get; private set; }

    [HideInInspector]
    public bool PlayMovie;
    [HideInInspector]
    public bool PlayLiveView;

    public MovieManager MOVIE_MANAGER;

    [Header("Minigames")]
    public GameObject ConcentrateGame;      // reading
    public GameObject CrosswordGame;
    public GameObject DexterityGame;        // exercise
    public GameObject SudokuGame;
    public GameObject NapGame;
    public GameObject MeditationGame;

    public GameObject MeditationLocked;     // the lock over the meditate button

    bool _DadCardPrepared;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        MOVIE_MANAGER = GameObject.Find("LifeScreen").GetComponent<MovieManager>();

        if (MeditationLocked)
        {
            MeditationLocked.SetActive(!StatManager.MeditationAvailable);
        }
    }

    // Starts the activity chosen on the screen (DialogueManager_Hub.ActivityChoice, until its question closes),
    // unless patience is still refilling.
    public void ActivityClicked()
    {
        if (!AllowActivity || DialogueManager_Hub.ActivityChoice == 0)
        {
            return;
        }
        ChooseActivity(DialogueManager_Hub.ActivityChoice);

        PlayMovie = true;
        if (IsActivity(ActivityCounter))
        {
            ActivityInProgress = true;
            ActivityComplete = false;
            ShowMinigame(0);    // the minigame opens afresh
            ShowMinigame(ActivityCounter);
        }
        MOVIE_MANAGER.PlayActivity();
        if (ActivityCounter == 3 || ActivityCounter == 13)
        {
            MOVIE_MANAGER.LaunchNap();
        }
    }

    public void ResetActivityType()
    {
        CurrentActivityType = "";
    }

    // Clears the chosen activity when its question closes (DialogueManager_Hub.Clear) or the screen is left;
    // an activity that has started runs on until patience runs out.
    public void CancelActivity()
    {
        DialogueManager_Hub.ActivityChoice = 0;
        if (ActivityInProgress)
        {
            return;
        }
        PlayMovie = false;
        ShowMinigame(0);
    }

    // A main screen (activities, staff, finance, diagnostics) was chosen: the live view is left.
    public void MainScreenButtonClicked()
    {
        PlayLiveView = false;
    }

    public void LiveViewClicked()
    {
        PlayLiveView = true;
        if (_DadCardPrepared)
        {
            _DadCardPrepared = false;
            MOVIE_MANAGER.PlayDadCard();
        }
    }

    // Leaving the activities screen for the diagnostics.
    public void ActivtyScreenNotOpenDiagnosticsVersion()
    {
        PlayLiveView = false;
        ShowMinigame(0);
    }

    // The dad's card scene of the tutorial plays the next time the live view opens.
    public void PrepareDadCard()
    {
        MOVIE_MANAGER.PrepareDadCard();
        _DadCardPrepared = true;
    }

    public void UnlockMeditation()
    {
        StatManager.MeditationAvailable = true;
        if (MeditationLocked)
        {
            MeditationLocked.SetActive(false);
        }
    }

    static void ChooseActivity(int choice)
    {
        switch (choice)
        {
            case 2:
                ActivityCounter = Random.Range(0, 2) == 0 ? 3 : 13;
                CurrentActivityType = "Nap";
                break;
            case 3:
                ActivityCounter = 2;
                CurrentActivityType = "Reading";
                break;
            case 4:
                ActivityCounter = 6;
                CurrentActivityType = "Crossword";
                break;
            case 5:
                ActivityCounter = 7;
                CurrentActivityType = "Excercise";
                break;
            case 6:
                ActivityCounter = 8;
                CurrentActivityType = "Sudoku";
                break;
            case 7:
                ActivityCounter = 10;
                CurrentActivityType = "Meditation";
                break;
        }
    }

    static bool IsActivity(int counter)
    {
        return counter == 2 || counter == 3 || counter == 13 || counter == 6 || counter == 7 || counter == 8
            || counter == 10;
    }

    // Shows the minigame of the activity, hides the others.
    void ShowMinigame(int counter)
    {
        SetActive(ConcentrateGame, counter == 2);
        SetActive(CrosswordGame, counter == 6);
        SetActive(DexterityGame, counter == 7);
        SetActive(SudokuGame, counter == 8);
        SetActive(NapGame, counter == 3 || counter == 13);
        SetActive(MeditationGame, counter == 10);
    }

    static void SetActive(GameObject go, bool state)
    {
        if (go)
        {
            go.SetActive(state);
        }
    }
}
