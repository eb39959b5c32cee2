/*
 * Drives the memory bank monitor, which has a list of memory entries and a detail view. The detail
 * view shows one memory's title, image and text while its music fades in. Each DisplayMemory
 * method checks its StatManager unlock flag, fills the detail fields with its number's
 * localization ids and sprite, and calls DoForAll to switch views and start the music. Leaving the
 * detail view goes through DisplayMainScreen, which fades the music out and may start an Axiom
 * outro. A Cancel press also holds Dialogue_MemoryBank.allowSlideOut false for 0.3 seconds.
 * CloseStore slides the monitor out and disables the list one frame later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DrabeLia.UI;
using UnityEngine.EventSystems;

public class MemoryBankManager : MonoBehaviour
{
    public EventSystem eventSystem;

    /// <summary>
    /// REFERENCE TO UI ELEMENTS .
    /// </summary>
    public GameObject FileElements;
    public GameObject MemoryDetailView;


    public GameObject Memory1Obj;
    public Image MemoryDetailImage;

    public LocalizedText MemoryDetailsText;
    public LocalizedText MemoryTitle;

    public Text MemoriesRegained;

    public GameObject CloseButton;
    public GameObject BackButton;

    public Image SearchMemoryImage;

    public Text memoryDescription;

    public Button MemoryButton1;
    public Button MemoryButton2;
    public Button MemoryButton3;

    /// <summary>
    /// Indexed by memory number minus one, so DisplayMemory15 needs at least 15 sprites.
    /// </summary>
    public List<Sprite> MemorySprite = new List<Sprite>();

    /// <summary>
    /// The Animator on this object; CloseStore fires its SlideOut trigger.
    /// </summary>
    private Animator MonitorScreenAni;


    /// <summary>
    /// Fade-in state: while FadeTiming is set, Update raises memoryMusic's volume, for 2 seconds.
    /// </summary>
    private bool FadeTiming;
    private float fadeTimer;

    private bool FadeOutTiming;
    private float fadeOutTimer;

    /// <summary>
    /// Static and reset to false in Start. It is true only while a memory's detail view is open,
    /// and that is what lets Cancel return to the list.
    /// </summary>
    public static bool detailView;

    /// <summary>
    /// Delays restoring Dialogue_MemoryBank.allowSlideOut for 0.3 seconds after Cancel closes the
    /// detail view.
    /// </summary>
    private bool waitTiming;
    private float waitTimer;

    private AudioSource memoryMusic;
  
    // CHARACTER DIALOGUE MANAGER
    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    public Dialogue_MemoryBank DIAG_MEMORY_BANK;

    private CanvasGroup _MemoryListGroup;
    private ButtonControl _DefaultSelectable;

    private void Awake()
    {
        // SetInteractable uses the list's CanvasGroup and the first memory's ButtonControl.
        _MemoryListGroup = FileElements.GetComponent<CanvasGroup>();
        _DefaultSelectable = Memory1Obj.GetComponent<ButtonControl>();
    }

    private void Start()
    {
        MonitorScreenAni = GetComponent<Animator>();

        GameObject charDiagMang = GameObject.Find("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = charDiagMang.GetComponent<CharacterDialogueManager>();

        GameObject diagMem = GameObject.Find("DialogueManager_MemoryBank");
        DIAG_MEMORY_BANK = diagMem.GetComponent<Dialogue_MemoryBank>();

        memoryMusic = GameObject.Find("MemoryMusic").GetComponent<AudioSource>();

        // Start always opens on the list, with the detail view hidden.
        MemoryDetailView.SetActive(false);
        FileElements.SetActive(true);

        detailView = false;
    }

    private void Update()
    {
        if (FadeTiming == true)
        {
            // 0.05 per second for 2 seconds adds about 0.1, so a fade that starts from 0 ends near
            // volume 0.1.
            memoryMusic.volume += 0.05f * Time.deltaTime;

            fadeTimer += Time.deltaTime;

            if (fadeTimer >= 2)
            {
                FadeTiming = false;
                fadeTimer = 0;
            }
        }

        if (FadeOutTiming == true)
        {
            // Mirrors the fade-in. After 2 seconds the volume is forced to 0, whatever it had
            // reached.
            memoryMusic.volume -= 0.05f * Time.deltaTime;

            fadeOutTimer += Time.deltaTime;

            if (fadeOutTimer >= 2)
            {
                FadeOutTiming = false;
                fadeTimer = 0;

                memoryMusic.volume = 0f;
            }
        }

        if (waitTiming == true)
        {
            waitTimer += Time.deltaTime;

            // Once 0.3 s have passed, allowSlideOut is set back to true.
            if (waitTimer >= 0.3f)
            {
                Dialogue_MemoryBank.allowSlideOut = true;

                waitTimer = 0;
                waitTiming = false;
            }
        }

        // Cancel in the detail view acts as Back, and blocks the slide-out until the wait ends.
        if (HS_InputSystem.Cancel.WasPressed && detailView == true)
        {
            DisplayMainScreen();

            waitTiming = true;

            Dialogue_MemoryBank.allowSlideOut = false;

            GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
        }
    }

    public void SelectFirstMemory()
    {
        eventSystem.SetSelectedGameObject(Memory1Obj);
    }

    /// <summary>
    /// Coroutine that waits one frame before setting the list's interactable state. When enabling,
    /// it also selects the first memory.
    /// </summary>
    public IEnumerator SetInteractable(bool state)
    {
        yield return null;
        _MemoryListGroup.interactable = state;

        if (state)
        {
            _DefaultSelectable.Select();
        }
        
        yield return null;
    }

    public void DisplaySearch()
    {
        memoryDescription.text = "";

        FileElements.SetActive(false);

        
        MemoryDetailView.SetActive(false);

    }

    public void DisplayMainScreen()
    {
        FileElements.SetActive(true);

        MemoryTitle.text = "";
       

        MemoryDetailView.SetActive(false);

        FadeOutTiming = true;
        fadeOutTimer = 0f;

        detailView = false;

        BackButton.SetActive(false);
        CloseButton.SetActive(true);

        // AXIOM DIALOGUE
        if (StatManager.NumberOfMemoriesRegained == 3 && CharacterDialogueManager.ReturnToControlRoom == false ||
            StatManager.Memory13 == true && CharacterDialogueManager.AxiomMemory12Outro == false 
            || StatManager.NumberOfMemoriesRegained == 15 && JobManager.t015_MemoryLane_complete == false)
        {
            // Because && binds tighter than ||, any one of three cases starts the outro: 3
            // memories regained before ReturnToControlRoom, Memory13 before AxiomMemory12Outro, or
            // 15 memories before t015_MemoryLane_complete.
            DIAG_MEMORY_BANK.AxiomOutro();
        }

    }

    public void CloseStore()
    {
        MonitorScreenAni.SetTrigger("SlideOut");

        // The SlideOut animation starts first; SetInteractable(false) then disables the list one
        // frame later.
        StartCoroutine(SetInteractable(false));
    }

    /// <summary>
    /// DisplayMemory1 to 3 need no unlock flag. The rest are gated: 4–6 by AllowMemory4, 7–9 by
    /// AllowMemory6, 10–12 by AllowMemory10, 13 by AllowMemory12, and 14–15 by AllowMemory14.
    /// Calling a locked memory does nothing.
    /// </summary>
    public void DisplayMemory1()
    {
        MemoryTitle.LocalizationId = "Memory_Unlocked1";
        MemoryDetailImage.sprite = MemorySprite[0];
        MemoryDetailsText.LocalizationId = "Memory_UnlockedDesc1";

        DoForAll();
    }

    public void DisplayMemory2()
    {
        MemoryTitle.LocalizationId = "Memory_Unlocked2";
        MemoryDetailImage.sprite = MemorySprite[1];
        MemoryDetailsText.LocalizationId = "Memory_UnlockedDesc2";


        DoForAll();
    }

    public void DisplayMemory3()
    {
        MemoryTitle.LocalizationId = "Memory_Unlocked3";
        MemoryDetailImage.sprite = MemorySprite[2];
        MemoryDetailsText.LocalizationId = "Memory_UnlockedDesc3";

        DoForAll();
    }

    public void DisplayMemory4()
    {
        if (StatManager.AllowMemory4 == true)
        {
            MemoryTitle.LocalizationId = "Memory_Unlocked4";
            MemoryDetailImage.sprite = MemorySprite[3];
            MemoryDetailsText.LocalizationId = "Memory_UnlockedDesc4";

            DoForAll();
        }
    }

    public void DisplayMemory5()
    {
        if (StatManager.AllowMemory4 == true)
        {
            MemoryTitle.LocalizationId = "Memory_Unlocked5";
            MemoryDetailImage.sprite = MemorySprite[4];
            MemoryDetailsText.LocalizationId = "Memory_UnlockedDesc5";

            DoForAll();
        }
    }

    public void DisplayMemory6()
    {
        if (StatManager.AllowMemory4 == true)
        {
            MemoryTitle.LocalizationId = "Memory_Unlocked6";
            MemoryDetailImage.sprite = MemorySprite[5];
            MemoryDetailsText.LocalizationId = "Memory_UnlockedDesc6";

            DoForAll();
        }
    }

    public void DisplayMemory7()
    {
        if (StatManager.AllowMemory6 == true)
        {
            MemoryTitle.LocalizationId = "Memory_Unlocked7";
            MemoryDetailImage.sprite = MemorySprite[6];
            MemoryDetailsText.LocalizationId = "Memory_UnlockedDesc7";

            DoForAll();
        }
    }

    public void DisplayMemory8()
    {
        if (StatManager.AllowMemory6 == true)
        {
            MemoryTitle.LocalizationId = "Memory_Unlocked8";
            MemoryDetailImage.sprite = MemorySprite[7];
            MemoryDetailsText.LocalizationId = "Memory_UnlockedDesc8";

            DoForAll();
        }
    }

    public void DisplayMemory9()
    {
        if (StatManager.AllowMemory6 == true)
        {
            MemoryTitle.LocalizationId = "Memory_Unlocked9";
            MemoryDetailImage.sprite = MemorySprite[8];
            MemoryDetailsText.LocalizationId = "Memory_UnlockedDesc9";

            DoForAll();
        }
    }

    public void DisplayMemory10()
    {
        if (StatManager.AllowMemory10 == true)
        {
            MemoryTitle.LocalizationId = "Memory_Unlocked10";
            MemoryDetailImage.sprite = MemorySprite[9];
            MemoryDetailsText.LocalizationId = "Memory_UnlockedDesc10";

            DoForAll();
        }
    }

    public void DisplayMemory11()
    {
        if (StatManager.AllowMemory10 == true)
        {
            MemoryTitle.LocalizationId = "Memory_Unlocked11";
            MemoryDetailImage.sprite = MemorySprite[10];
            MemoryDetailsText.LocalizationId = "Memory_UnlockedDesc11";

            DoForAll();
        }
    }

    public void DisplayMemory12()
    {
        if (StatManager.AllowMemory10 == true)
        {
            MemoryTitle.LocalizationId = "Memory_Unlocked12";
            MemoryDetailImage.sprite = MemorySprite[11];
            MemoryDetailsText.LocalizationId = "Memory_UnlockedDesc12";

            DoForAll();
        }
    }

    public void DisplayMemory13()
    {
        if (StatManager.AllowMemory12 == true)
        {
            MemoryTitle.LocalizationId = "Memory_Unlocked13";
            MemoryDetailImage.sprite = MemorySprite[12];
            MemoryDetailsText.LocalizationId = "Memory_UnlockedDesc13";

            DoForAll();
        }
    }

    public void DisplayMemory14()
    {
        if (StatManager.AllowMemory14 == true)
        {
            MemoryTitle.LocalizationId = "Memory_Unlocked14";
            MemoryDetailImage.sprite = MemorySprite[13];
            MemoryDetailsText.LocalizationId = "Memory_UnlockedDesc14";

            DoForAll();
        }
    }

    public void DisplayMemory15()
    {
        if (StatManager.AllowMemory14 == true)
        {
            MemoryTitle.LocalizationId = "Memory_Unlocked15";
            MemoryDetailImage.sprite = MemorySprite[14];
            MemoryDetailsText.LocalizationId = "Memory_UnlockedDesc15";

            DoForAll();
        }
    }

    /// <summary>
    /// The shared tail of every DisplayMemory call. It switches from the list to the detail view
    /// and restarts the music from volume 0 with a 2 second fade-in. It also plays Confirm and
    /// swaps Close for an interactable Back button. Setting detailView here is what lets Cancel in
    /// Update return to the list.
    /// </summary>
    private void DoForAll()
    {
        SearchMemoryImage.GetComponent<Image>().enabled = true;

        MemoriesRegained.text = "";
        FileElements.SetActive(false);
        MemoryDetailView.SetActive(true);

        // The volume is zeroed before Play so the fade-in in Update starts from silence.
        memoryMusic.volume = 0f;
        memoryMusic.Play();

        detailView = true;

        FadeTiming = true;
        fadeTimer = 0f;


        GameObject.Find("Confirm").GetComponent<AudioSource>().Play();
        CloseButton.SetActive(false);
        BackButton.SetActive(true);
        BackButton.GetComponent<Button>().interactable = true;

    }

}
