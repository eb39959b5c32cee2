/*
 * Lets a controller move between the store's three tabs (rooms, staff, decor) with the shoulder
 * buttons, in a fixed left-to-right order. Three flags track which tab is open. On each move the
 * code swaps the tab highlight through StoreAnim, tells StoreManager to switch pages, selects that
 * page's default button and plays a typing sound. Moving right is gated: staff needs the memory
 * bank bought, and decor needs at least two staff. Moving left is not gated. Every move waits for
 * the static AllowNav and is blocked while the task screen is shown.
 */
using InControl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DrabeLia.UI;
using Resources2DDL;

public class StoreNavManager : MonoBehaviour
{
    public EventSystem eventSystem;
    public BUttonAniManagerStore StoreAnim;

    public GameObject MemoryBankButton;
    public GameObject Staff1Button;
    public GameObject Decor1Button;
    public GameObject ControllerButtonPrompt;

    public Button RoomsButton;
    public Button StaffButton;
    public Button DecorButton;

    /// <summary>
    /// Only one of these three is meant to be true at a time; Start sets rooms, and each move
    /// clears the old tab's flag and sets the new one.
    /// </summary>
    bool roomsActive;
    bool staffActive;
    bool decorActive;
    /// <summary>
    /// Set once a move has happened during the current press, so a later check in the same block
    /// can't chain a second move.
    /// </summary>
    bool buttonTrigger;

    public static bool AllowNav;

    public GameObject StoreManagerObject;
    StoreManager STORE_MANAGER;

    ButtonControl _DefaultMemoryButton;
    ButtonControl _DefaultDecorButton;
    ButtonControl _DefaultStaffButton;

    /// <summary>
    /// The ButtonControl lookups happen in Awake so they already exist when Start selects the
    /// memory bank button.
    /// </summary>
    void Awake()
    {
        _DefaultMemoryButton = MemoryBankButton.GetComponent<ButtonControl>();
        _DefaultDecorButton = Decor1Button.GetComponent<ButtonControl>();
        _DefaultStaffButton = Staff1Button.GetComponent<ButtonControl>();       
    }

    // Use this for initialization
    void Start()
    {
        STORE_MANAGER = StoreManagerObject.GetComponent<StoreManager>();
        StoreAnim.HighlightRoom();
        _DefaultMemoryButton.Select();
        roomsActive = true;
        staffActive = false;
        decorActive = false;

        // Without the memory bank, the staff and decor tabs can't be clicked, which matches the
        // right-shoulder gate in Update.
        if(RennovationManager.MemoryBankPurchased == false)
        {
            StaffButton.interactable = false;
            DecorButton.interactable = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Shows the shoulder-button prompt only while OptionManager reports the cursor as hidden.
        if (OptionManager.CursorVisible == false)
        {
            ControllerButtonPrompt.SetActive(true);
        }
        else
        {
            ControllerButtonPrompt.SetActive(false);
        }

        if (HS_InputSystem.ShoulderRight.WasPressed && AllowNav && !TaskDisplayManager.taskScreenActive)
        {
            // Example: on rooms with the bank bought, the first branch moves to staff and sets
            // buttonTrigger. Without that flag, the staff branch would also run in the same frame
            // and, with two staff, land straight on decor.
            buttonTrigger = false;

            if (roomsActive == true && buttonTrigger == false && RennovationManager.MemoryBankPurchased == true)
            {
                StoreAnim.NormalRooms();
                StoreAnim.HighlightStaff();

                STORE_MANAGER.StaffButtonClicked();
                _DefaultStaffButton.Select();                

                GameObject.Find("TypingS2").GetComponent<AudioSource>().Play();

                roomsActive = false;
                staffActive = true;
                buttonTrigger = true;
            }

            if(staffActive == true && buttonTrigger == false && StaffManager.Staff.Count >= 2)
            {
                StoreAnim.NormalStaff();
                StoreAnim.HighlightDecor();

                STORE_MANAGER.DecorButtonClicked();
                _DefaultDecorButton.Select();

                GameObject.Find("TypingS1").GetComponent<AudioSource>().Play();

                staffActive = false;
                decorActive = true;
                buttonTrigger = true;
            }
        }

        if (HS_InputSystem.ShoulderLeft.WasPressed && AllowNav && !TaskDisplayManager.taskScreenActive)
        {
            buttonTrigger = false;

            if (staffActive == true && buttonTrigger == false)
            {
                StoreAnim.HighlightRoom();
                StoreAnim.NormalStaff();
                STORE_MANAGER.RoomButtonClicked();
                _DefaultMemoryButton.Select();

                GameObject.Find("TypingS1").GetComponent<AudioSource>().Play();

                roomsActive = true;
                staffActive = false;
                buttonTrigger = true;
            }

            if (decorActive == true && buttonTrigger == false)
            {
                StoreAnim.NormalDecor();
                StoreAnim.HighlightStaff();

                STORE_MANAGER.StaffButtonClicked();
                _DefaultStaffButton.Select();

                GameObject.Find("TypingS2").GetComponent<AudioSource>().Play();

                staffActive = true;
                decorActive = false;
                buttonTrigger = true;
            }
        }
    }
}
