using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DrabeLia.Save;
using DrabeLia.Core;
using DrabeLia.UI;
using DrabeLia.Achievements;
using Resources2DDL;

/// <summary>
/// Drives the in-game store monitor, with tabs for rooms, decor and staff. Click handlers check GM
/// and raise pending flags, YesClicked applies the purchase, and Start rebuilds the buttons from
/// the saved flags in RennovationManager, StatManager, TieManager and JobManager.
/// </summary>
public class StoreManager : MonoBehaviour {
    [HideInInspector]
    public EventSystem eventSystem;
    public GameObject EventSystem;
    public GameObject StorePanel;
    public GameObject Rooms;
    public GameObject LockedRooms;
    public GameObject Decor;
    public GameObject DecorRow1Locked;
    public GameObject DecorRow2Locked;
    public GameObject DecorLocked;
    public GameObject Staff;
    CanvasGroup _RoomsCanvasGroup;
    CanvasGroup _DecorCanvasGroup;
    CanvasGroup _StaffCanvasGroup;
    Animator MonitorScreenAni;
    Animator StoreBlackOverlayAni;

    [Header("Store Buttons")]
    public GameObject MemoryBankButton;
    public GameObject RandDButton;
    public Text RandDPrice;
    public GameObject StaffRoomButton;
    public Text StaffRoomPrice;
    public GameObject ReverieBarButton;
    public Text ReverieBarPrice;
    public GameObject DreamTheatreButton;
    public Text DreamTheatrePrice;
    public GameObject ImaginariumButton;
    public Text ImaginariumPrice;
    public GameObject RestroomsLocked;
    public Text RestroomsPrice;
    public GameObject RestroomsButton;
    public GameObject AtriumTopButton;
    public Text BridgePrice;
    public GameObject AtriumBottomButton;
    public Text AtriumPrice;
    public GameObject RightHemTopButton;
    public Text RightHemPrice;
    public GameObject RightHemBottomButton;
    public GameObject LeftHemTopButton;
    public Text LeftHemPrice;
    public GameObject LeftHemBottomButton;
    public Text LivingQuartersPrice;

    [Space(10)]
    [Header("Decor Buttons")]
    public GameObject AlarmClockButton;
    public GameObject AlarmClockPurchasedText;
    public Text AlarmPrice;
    public GameObject ComicButton;
    public GameObject ComicPurchasedText;
    public Text ComicPrice;
    public GameObject CleanerButton;
    public GameObject CleanerPurchasedText;
    public Text CleanerPrice;
    public GameObject CoffeeButton;
    public GameObject CoffeeLockedImage;
    public GameObject CoffeePurchasedText;
    public LocalizedText CoffeeText;
    public Text CoffeePrice;
    public GameObject PosterButton;
    public GameObject PosterPurchasedText;
    public LocalizedText PosterText;
    public Text PosterPrice;
    public GameObject PoolTableButton;
    public LocalizedText PoolTableTitleText;
    public GameObject PoolTablePurchasedText;
    public Text PoolTablePrice;
    public GameObject BowTieButton;
    public LocalizedText BowTieTitleText;
    public GameObject BowTiePurchasedText;
    public Text BowTiePrice;
    public GameObject BowTie2Button;
    public LocalizedText BowTie2TitleText;
    public GameObject BowTie2PurchasedText;
    public Text Bowtie2Price;
    public GameObject OfficeCatButton;
    public LocalizedText OfficeCatTitleText;
    public GameObject OfficeCatPurchasedText;
    public Text CatPrice;
    public GameObject ComicBook2Button;
    public GameObject ComicBook2Locked;
    public GameObject ComicBook2PurchasedText;
    public LocalizedText ComicBook2Text;
    public Text Comic2Price;
    public GameObject StaffPurchaseButton;
    public GameObject BonusButton;
    public GameObject BlackOverlay;

    [Header("Store Room Images")]
    public GameObject MemoryBank_notPurchased;
    public GameObject MemoryBank_Purchased;
    public LocalizedText MemoryBankStatus;
    public GameObject RandD_notPurchased;
    public GameObject RandD_Purchased;
    public LocalizedText RandDStatus;
    public GameObject StaffRoom_notPurchased;
    public GameObject StaffRoom_Purchased;
    public LocalizedText StaffRoomStatus;
    public GameObject Restrooms_notPurchased;
    public GameObject Restrooms_Purchased;
    public LocalizedText RestroomsStatus;
    public GameObject Imaginarium_notPurchased;
    public GameObject Imaginarium_Purchased;
    public LocalizedText ImaginariumStatus;
    public GameObject ReverieBar_notPurchased;
    public GameObject ReverieBar_Purchased;
    public LocalizedText ReverieBarStatus;
    public GameObject DreamTheatre_notPurchased;
    public GameObject DreamTheatre_purchased;
    public LocalizedText DreamTheatreStatus;
    public GameObject AtriumTop_notPurchased;
    public GameObject AtriumTop_Purchased;
    public LocalizedText AtriumTopStatus;
    public GameObject AtriumBottom_notPurchased;
    public GameObject AtriumBottom_Purchased;
    public LocalizedText AtriumBottomStatus;
    public GameObject RightHemTop_notPurchased;
    public GameObject RightHemTop_Purchased;
    public LocalizedText RightHemTopStatus;
    public GameObject RightHemBottom_notPurchased;
    public GameObject RightHemBottom_Purchased;
    public LocalizedText RightHemBottomStatus;
    public GameObject LeftHemTop_notPurchased;
    public GameObject LeftHemTop_Purchased;
    public LocalizedText LeftHemTopStatus;
    public GameObject LeftHemBottom_notPurchased;
    public GameObject LeftHemBottom_Purchased;
    public LocalizedText LeftHemBottomStatus;


    [Header("Staff Profile Images")]
    public GameObject StaffCardHolder;
    public GameObject CoverLetterHolder;
    public Image StaffCardBG;
    public GameObject Staff_Card1;
    public GameObject Staff_Card2;
    public GameObject Staff_Card3;
    public GameObject Staff_Card4;
    public GameObject Staff_Card5;
    public GameObject Staff_Card6;
    public GameObject Staff_Card7;
    public GameObject Staff_Card8;
    public GameObject Staff_Card9;
    public GameObject Staff_Card10;
    public LocalizedText StaffName;
    public LocalizedText StaffCoverLetter;
    public LocalizedText CoverOrEmployment;
    string staffStatus;
    public GameObject OfferStaffBonus;
    public GameObject Divider2;
    public LocalizedText BonusGiven;
    bool bonusOffered;
    public Text StaffRank;
    public ButtonControl HireButton;
    public Button StaffNextButton;
    public Button StaffBackButton;
    public LocalizedText StaffStatus;
    public string UserStaffName;
    /// <summary>
    /// Static, so it is shared by every StoreManager instance and keeps its value across scene
    /// reloads until AllBoolClear resets it.
    /// </summary>
    public static bool staffNextTrigger;
    bool PlaceholderUserStaffName;
    public GameObject DialogueCanvas;
    public Text DialogueText;
    public Text SP_Display;
    public Text StaffBrainPowerText;
    public Text StaffRepairSpeedText;
    public LocalizedText StaffCostText;

    AudioSource PurchaseAudio;

    //Store Booleans
    public bool RenovateServerRoom;
    public bool RenovateRandD;
    public bool RenovateStaffRoom;
    public bool RenovateRestrooms;
    public bool RenovateBar;
    public bool RenovateDreamTheatre;
    public bool RenovateImaginarium;
    public bool RennovateLivingQuarters;
    public bool RennovateAtriumTop;
    public bool RennovateAtriumBottom;
    public bool RennovateRightHemTop;
    public bool RennovateRightHemBottom;
    public bool RennovateLeftHemTop;
    public bool RennovateLeftHemBottom;


    /// <summary>
    /// Pending decor purchases raised by the click handlers and consumed by YesClicked.
    /// </summary>
    public bool PurchaseCoffeeMachine;
    public bool PurchasePosters;
    public bool PurchaseBowTie;
    public bool PurchaseCleaner;
    public bool PurchaseAlarmClock;
    public bool PurchaseComic;
    public bool PurchaseCat;
    public bool PurchaseBowTie2;
    public bool PurchasePoolTable;
    public bool PurchaseComic2;
    public bool HireStaff;
    public bool ConfirmStaffHire;
    /// <summary>
    /// Static hire-result flags that other scripts read. HireStaffClicked sets them, and YesClicked
    /// and AllBoolClear clear them.
    /// </summary>
    public static bool NotEnoughGM;
    public static bool EnoughToHire;
    bool no;

    /// <summary>
    /// Staff carousel position, kept in 1..staffCarouselCounterMax-1. It picks both the card shown
    /// and the staff member hired.
    /// </summary>
    private int StaffCarouselCounter;
    private int staffCarouselCounterMax;

    bool isFadeTiming;
    float fadeTimer;

    /// <summary>
    /// These are looked up by scene object name in Start. EVENT_MANAGER is set in Awake.
    /// </summary>
    public RennovationManager RENNOVATION_MANAGER;
    public JobManager JOB_MANAGER;
    public SPDisplay SP_DISPLAY;
    public SetCurrentEventObject EVENT_MANAGER;

    ButtonControl _HireStaff;
    ButtonControl _StaffBonus;
    ButtonControl _DefaultSelectable;

    void Awake() {
        // Cached in Awake, before any Start, so the click handlers and coroutines can use these
        // components as soon as the store is live.
        eventSystem = WI_HUD.Instance.EventSystem;
        EVENT_MANAGER = WI_HUD.Instance.EventSystem.GetComponent<SetCurrentEventObject>();

        _RoomsCanvasGroup = Rooms.GetComponent<CanvasGroup>();
        _DecorCanvasGroup = Decor.GetComponent<CanvasGroup>();
        _StaffCanvasGroup = Staff.GetComponent<CanvasGroup>();

        // The hire button, bonus button and default-focus button are cached once for the
        // controller-selection calls made later.
        _HireStaff = StaffPurchaseButton.GetComponent<ButtonControl>();
        _StaffBonus = BonusButton.GetComponent<ButtonControl>();
        _DefaultSelectable = MemoryBankButton.GetComponent<ButtonControl>();
    }

    void Start() {
        // GameObject.Find only returns active objects. "Renovation Manager", "SCORE DISPLAY",
        // "JobList" and "Rennovation" must exist and be active under exactly these names when
        // Start runs.
        GameObject RENNOVATION_TASK = GameObject.Find("Renovation Manager");
        RENNOVATION_MANAGER = RENNOVATION_TASK.GetComponent<RennovationManager>();

        GameObject SCORE_DISPLAY = GameObject.Find("SCORE DISPLAY");
        SP_DISPLAY = SCORE_DISPLAY.GetComponent<SPDisplay>();

        MonitorScreenAni = GetComponent<Animator>();

        StoreBlackOverlayAni = BlackOverlay.GetComponent<Animator>();

        GameObject Task_Manager = GameObject.Find("JobList");
        JOB_MANAGER = Task_Manager.GetComponent<JobManager>();

        // Every confirmed purchase plays this one shared source.
        PurchaseAudio = GameObject.Find("Rennovation").GetComponent<AudioSource>();

        // The bonus offer is only shown up front once the bonus scheme is available.
        // UpdateStaffElements then hides or shows it per card.
        if (StatManager.BonusSchemeAvailable) {
            OfferStaffBonus.SetActive(true);
        }

        // The carousel starts at counter 1 before the first redraw, so a card is always shown when
        // the store opens.
        StaffCarouselCounter = 1;

        UpdateStaffElements();

        // staffCarouselCounterMax is one past the last reachable card. A value of 11 exposes cards
        // 1–10, and 6 exposes cards 1–5. It is only assigned here in Start, so the staff room
        // becoming fixed later does not widen the carousel until Start runs again.
        if (RennovationManager.StaffRoomFixed) {
            staffCarouselCounterMax = 11;
        }
        else {
            staffCarouselCounterMax = 6;
        }

        // Expanding R&D replaces the locked overlay with the six wing buttons.
        if (StatManager.RandDExpanded) {
            LockedRooms.SetActive(false);
            AtriumBottomButton.SetActive(true);
            AtriumTopButton.SetActive(true);
            LeftHemBottomButton.SetActive(true);
            RightHemBottomButton.SetActive(true);
            LeftHemTopButton.SetActive(true);
            RightHemTopButton.SetActive(true);
        }

        // Unlocking the new decor relabels the placeholders and shows their buttons. Each item
        // that is already owned hides its button and shows the purchased label instead.
        if (StatManager.NewDecorItems) {
            CoffeeText.LocalizationId = "Shop_Decor4";
            CoffeeLockedImage.SetActive(false);
            CoffeeButton.SetActive(true);

            if (RennovationManager.CoffeMachinesInstalled) {
                CoffeePurchasedText.SetActive(true);
                CoffeePrice.text = "";
            }

            DecorRow2Locked.SetActive(false);

            PosterButton.SetActive(true);
            PosterText.LocalizationId = "Shop_Decor5";

            if (RennovationManager.PostersInstalled) {
                PosterPurchasedText.SetActive(true);
                PosterButton.SetActive(false);
                PosterPrice.text = "";
            }

            BowTie2TitleText.LocalizationId = "Shop_Decor8";
            BowTie2Button.SetActive(true);

            if (TieManager.bowtie2_collected) {
                BowTie2PurchasedText.SetActive(true);
                BowTie2Button.SetActive(false);
            }

            BowTieTitleText.LocalizationId = "Shop_Decor7";
            BowTieButton.SetActive(true);

            if (TieManager.bowtie_collected) {
                BowTiePurchasedText.SetActive(true);
                BowTieButton.SetActive(false);
            }

            OfficeCatButton.SetActive(true);
            OfficeCatTitleText.LocalizationId = "Shop_Decor9";

            if (RennovationManager.CatBought) {
                OfficeCatButton.SetActive(false);
                OfficeCatPurchasedText.SetActive(true);
            }

            PoolTableTitleText.LocalizationId = "Shop_Decor6";
            PoolTableButton.SetActive(true);

            if (RennovationManager.PoolTableBought) {
                PoolTableButton.SetActive(false);
                PoolTablePurchasedText.SetActive(true);
            }
        }

        // The second comic book's button and locked overlay are always set to opposite states.
        if (StatManager.NewComicBookAvailable) {
            ComicBook2Locked.SetActive(false);
            ComicBook2Button.SetActive(true);
            ComicBook2Text.LocalizationId = "Shop_Decor10";
        }
        else {
            ComicBook2Button.SetActive(false);
            ComicBook2Locked.SetActive(true);
        }

        //Set Price Text
        if (StatManager.tieOption == 5) {
            // Rooms             
            RandDPrice.text = "1575";
            StaffRoomPrice.text = "900";
            ReverieBarPrice.text = "1350";
            DreamTheatrePrice.text = "1350";
            ImaginariumPrice.text = "1800";
            // The restroom price is only shown once the restroom repair job exists. Until then the
            // locked placeholder stays up (see the RepairRestrooms check further down).
            if (JobManager.RepairRestrooms) {
                RestroomsPrice.text = "1800";
            }

            // The expanded-wing prices are only written when R&D has been expanded, which is the
            // same condition that reveals their buttons above.
            if (StatManager.RandDExpanded) {
                BridgePrice.text = "2700";
                AtriumPrice.text = "2700";
                RightHemPrice.text = "1800";
                LeftHemPrice.text = "1800";
                LivingQuartersPrice.text = "1800";
            }

            if (StatManager.NewDecorItems) {
                CoffeePrice.text = "900";
                PosterPrice.text = "900";
                BowTiePrice.text = "2700";
                Bowtie2Price.text = "2700";
                CatPrice.text = "4500";
            }
            AlarmPrice.text = "675";
            ComicPrice.text = "675";
            CleanerPrice.text = "900";

            if (StatManager.NewDecorItems) {
                PoolTablePrice.text = "1350";
            }

            if (StatManager.NewDecorItems) {
                Comic2Price.text = "4500";
            }
        }
        else {
            // Rooms             
            RandDPrice.text = "1750";
            StaffRoomPrice.text = "1000";
            ReverieBarPrice.text = "1500";
            DreamTheatrePrice.text = "1500";
            ImaginariumPrice.text = "2000";
            if (JobManager.RepairRestrooms) {
                RestroomsPrice.text = "2000";
            }

            if (StatManager.RandDExpanded) {
                BridgePrice.text = "3000";
                AtriumPrice.text = "3000";
                RightHemPrice.text = "2000";
                LeftHemPrice.text = "2000";
                LivingQuartersPrice.text = "2000";
            }

            if (StatManager.NewDecorItems) {
                CoffeePrice.text = "1000";
                PosterPrice.text = "1000";
                BowTiePrice.text = "3000";
                Bowtie2Price.text = "3000";
                CatPrice.text = "5000";
            }
            AlarmPrice.text = "750";
            ComicPrice.text = "750";
            CleanerPrice.text = "1000";

            if (StatManager.NewDecorItems) {
                PoolTablePrice.text = "1500";
            }

            if (StatManager.NewDecorItems) {
                Comic2Price.text = "5000";
            }
        }

        // Every owned room gets the same treatment: its button image is hidden, it stops being
        // interactable, and the purchased art is shown. The status reads Operational (teal) once
        // the room is fixed, and Commissioned before that.
        if (RennovationManager.MemoryBankPurchased) {
            MemoryBankButton.GetComponent<Image>().enabled = false;
            MemoryBankButton.GetComponent<ButtonControl>().interactable = false;
            MemoryBank_notPurchased.SetActive(false);
            MemoryBank_Purchased.SetActive(true);
            if (RennovationManager.MemoryBankFixed) {
                MemoryBankStatus.LocalizationId = "Shop_Operational";
                // This teal is the Operational colour used for every room status.
                MemoryBankStatus.color = new Color(0.15416667f, 0.9411765f, 0.7764706f);
            }
            else {
                MemoryBankStatus.LocalizationId = "Shop_Commissioned";
            }
        }

        if (RennovationManager.RandDPurchased) {
            RandDButton.GetComponent<Image>().enabled = false;
            RandDButton.GetComponent<ButtonControl>().interactable = false;
            RandD_Purchased.SetActive(true);
            RandD_notPurchased.SetActive(false);
            if (RennovationManager.RandDFixed) {
                RandDStatus.LocalizationId = "Shop_Operational";
                RandDStatus.color = new Color(0.15416667f, 0.9411765f, 0.7764706f);
            }
            else {
                RandDStatus.LocalizationId = "Shop_Commissioned";
            }
        }

        if (RennovationManager.ReverieBarPurchased) {
            ReverieBarButton.GetComponent<Image>().enabled = false;
            ReverieBarButton.GetComponent<ButtonControl>().interactable = false;
            ReverieBar_Purchased.SetActive(true);
            ReverieBar_notPurchased.SetActive(false);
            if (RennovationManager.ReverieBarFixed) {
                ReverieBarStatus.LocalizationId = "Shop_Operational";
                ReverieBarStatus.color = new Color(0.15416667f, 0.9411765f, 0.7764706f);
            }
            else {
                ReverieBarStatus.LocalizationId = "Shop_Commissioned";
            }
        }

        if (RennovationManager.DreamTheatrePurchased) {
            DreamTheatreButton.GetComponent<Image>().enabled = false;
            DreamTheatreButton.GetComponent<ButtonControl>().interactable = false;
            DreamTheatre_purchased.SetActive(true);
            DreamTheatre_notPurchased.SetActive(false);
            if (RennovationManager.DreamTheatreFixed) {
                DreamTheatreStatus.LocalizationId = "Shop_Operational";
                DreamTheatreStatus.color = new Color(0.15416667f, 0.9411765f, 0.7764706f);
            }
            else {
                DreamTheatreStatus.LocalizationId = "Shop_Commissioned";
            }
        }

        if (RennovationManager.ImaginariumPurchased) {
            ImaginariumButton.GetComponent<Image>().enabled = false;
            ImaginariumButton.GetComponent<ButtonControl>().interactable = false;
            Imaginarium_Purchased.SetActive(true);
            Imaginarium_notPurchased.SetActive(false);
            if (RennovationManager.ImaginariumFixed) {
                ImaginariumStatus.LocalizationId = "Shop_Operational";
                ImaginariumStatus.color = new Color(0.15416667f, 0.9411765f, 0.7764706f);
            }
            else {
                ImaginariumStatus.LocalizationId = "Shop_Commissioned";
            }
        }

        if (RennovationManager.StaffRoomPurchased) {
            StaffRoomButton.GetComponent<Image>().enabled = false;
            StaffRoomButton.GetComponent<ButtonControl>().interactable = false;
            StaffRoom_Purchased.SetActive(true);
            StaffRoom_notPurchased.SetActive(false);
            if (RennovationManager.StaffRoomReady) {
                StaffRoomStatus.LocalizationId = "Shop_Operational";
                StaffRoomStatus.color = new Color(0.15416667f, 0.9411765f, 0.7764706f);
            }
            else {
                StaffRoomStatus.LocalizationId = "Shop_Commissioned";
            }
        }

        // The restroom button only replaces its locked placeholder once the restroom repair job
        // has been raised.
        if (JobManager.RepairRestrooms) {
            RestroomsLocked.SetActive(false);
            RestroomsButton.SetActive(true);
        }

        if (RennovationManager.RestroomsPurchased) {
            RestroomsButton.GetComponent<Image>().enabled = false;
            RestroomsButton.GetComponent<ButtonControl>().interactable = false;
            Restrooms_Purchased.SetActive(true);
            Restrooms_notPurchased.SetActive(false);
            if (RennovationManager.RestroomsFixed) {
                RestroomsStatus.LocalizationId = "Shop_Operational";
                RestroomsStatus.color = new Color(0.15416667f, 0.9411765f, 0.7764706f);
            }
            else {
                RestroomsStatus.LocalizationId = "Shop_Commissioned";
            }
        }

        if (RennovationManager.AtriumTopPurchased) {
            AtriumTopButton.GetComponent<Image>().enabled = false;
            AtriumTopButton.GetComponent<ButtonControl>().interactable = false;
            AtriumTop_Purchased.SetActive(true);
            AtriumTop_notPurchased.SetActive(false);
            if (RennovationManager.AtriumTopFixed) {
                AtriumTopStatus.LocalizationId = "Shop_Operational";
                AtriumTopStatus.color = new Color(0.15416667f, 0.9411765f, 0.7764706f);
            }
            else {
                AtriumTopStatus.LocalizationId = "Shop_Commissioned";
            }
        }

        if (RennovationManager.AtriumBottomPurchased) {
            AtriumBottomButton.GetComponent<Image>().enabled = false;
            AtriumBottomButton.GetComponent<ButtonControl>().interactable = false;
            AtriumBottom_Purchased.SetActive(true);
            AtriumBottom_notPurchased.SetActive(false);
            if (RennovationManager.AtriumBottomFixed) {
                AtriumBottomStatus.LocalizationId = "Shop_Operational";
                AtriumBottomStatus.color = new Color(0.15416667f, 0.9411765f, 0.7764706f);
            }
            else {
                AtriumBottomStatus.LocalizationId = "Shop_Commissioned";
            }
        }

        if (RennovationManager.RightHemTopPurchased) {
            RightHemTopButton.GetComponent<Image>().enabled = false;
            RightHemTopButton.GetComponent<ButtonControl>().interactable = false;
            RightHemTop_Purchased.SetActive(true);
            RightHemTop_notPurchased.SetActive(false);
            if (RennovationManager.RightHemTopFixed) {
                RightHemTopStatus.LocalizationId = "Shop_Operational";
                RightHemTopStatus.color = new Color(0.15416667f, 0.9411765f, 0.7764706f);
            }
            else {
                RightHemTopStatus.LocalizationId = "Shop_Commissioned";
            }
        }

        if (RennovationManager.LeftHemTopPurchased) {
            LeftHemTopButton.GetComponent<Image>().enabled = false;
            LeftHemTopButton.GetComponent<ButtonControl>().interactable = false;
            LeftHemTop_Purchased.SetActive(true);
            LeftHemTop_notPurchased.SetActive(false);
            if (RennovationManager.LeftHemTopFixed) {
                LeftHemTopStatus.LocalizationId = "Shop_Operational";
                LeftHemTopStatus.color = new Color(0.15416667f, 0.9411765f, 0.7764706f);
            }
            else {
                LeftHemTopStatus.LocalizationId = "Shop_Commissioned";
            }
        }

        // Living quarters occupy the left-hemisphere bottom slot. Their purchased state drives the
        // LeftHemBottom button, images and status, and no separate living-quarters widgets exist.
        if (RennovationManager.LivingQuartersPurchased) {
            LeftHemBottomButton.GetComponent<Image>().enabled = false;
            LeftHemBottomButton.GetComponent<ButtonControl>().interactable = false;
            LeftHemBottom_Purchased.SetActive(true);
            LeftHemBottom_notPurchased.SetActive(false);
            if (RennovationManager.LivingQuartersFixed) {
                LeftHemBottomStatus.LocalizationId = "Shop_Operational";
                LeftHemBottomStatus.color = new Color(0.15416667f, 0.9411765f, 0.7764706f);
            }
            else {
                LeftHemBottomStatus.LocalizationId = "Shop_Commissioned";
            }
        }

        // Owned decor keeps its slot but loses its button image and interaction, shows the
        // purchased label, and has its price blanked.
        if (RennovationManager.AlarmClockBought) {
            AlarmClockButton.GetComponent<Image>().enabled = false;
            AlarmClockButton.GetComponent<ButtonControl>().interactable = false;
            AlarmClockPurchasedText.SetActive(true);
            AlarmPrice.text = "";
        }

        if (RennovationManager.ComicBought) {
            ComicButton.GetComponent<Image>().enabled = false;
            ComicButton.GetComponent<ButtonControl>().interactable = false;
            ComicPurchasedText.SetActive(true);
            ComicPrice.text = "";
        }

        if (RennovationManager.CoffeMachinesInstalled) {
            CoffeeButton.GetComponent<Image>().enabled = false;
            CoffeeButton.GetComponent<ButtonControl>().interactable = false;
            CoffeePurchasedText.SetActive(true);
            CoffeePrice.text = "";
            CoffeePrice.gameObject.SetActive(false);
        }

        if (RennovationManager.CleanerPurchased) {
            CleanerButton.GetComponent<Image>().enabled = false;
            CleanerButton.GetComponent<ButtonControl>().interactable = false;
            CleanerPurchasedText.SetActive(true);
            CleanerPrice.text = "";
            CleanerPrice.gameObject.SetActive(false);
        }

        if (RennovationManager.PoolTableBought) {
            PoolTableButton.GetComponent<Image>().enabled = false;
            PoolTableButton.GetComponent<ButtonControl>().interactable = false;
            PoolTablePurchasedText.SetActive(true);
            PoolTablePrice.text = "";
            PoolTablePrice.gameObject.SetActive(false);
        }

        if (RennovationManager.Comic2Bought) {
            ComicBook2Button.GetComponent<Image>().enabled = false;
            ComicBook2Button.GetComponent<ButtonControl>().interactable = false;
            ComicBook2PurchasedText.SetActive(true);
            Comic2Price.text = "";
            Comic2Price.gameObject.SetActive(false);
        }

        // Bow tie ownership comes from TieManager, not RennovationManager.
        if (TieManager.bowtie_collected) {
            BowTieButton.GetComponent<Image>().enabled = false;
            BowTieButton.GetComponent<ButtonControl>().interactable = false;
            BowTiePurchasedText.SetActive(true);
            BowTiePrice.text = "";
            BowTiePrice.gameObject.SetActive(false);
        }

        if (TieManager.bowtie2_collected) {
            BowTie2Button.GetComponent<Image>().enabled = false;
            BowTie2Button.GetComponent<ButtonControl>().interactable = false;
            BowTie2PurchasedText.SetActive(true);
            Bowtie2Price.text = "";
            Bowtie2Price.gameObject.SetActive(false);
        }
    }

    void Update() {
        // GM is redrawn every frame, so the shown total follows deductions made anywhere.
        SP_Display.text = StatManager.GM + "";

        //Staff Carousel Inputs
        if (!WI_HUD.Instance.MenuActive && !TaskDisplayManager.taskScreenActive) {

            // staffNextTrigger latches after one step, so holding the stick moves the carousel
            // only once. It is static and is cleared in AllBoolClear, and HireStaffClicked sets it
            // to freeze stick navigation while a hire is pending.
            if (HS_InputSystem.MoveX.Value > 0.5f && Staff.activeSelf && !staffNextTrigger && DialogueManager_HR.monitorOnScreen && StoreNavManager.AllowNav) {
                staffNextTrigger = true;
                AnimateStaffCard();
                StaffNextClicked();
                GameObject.Find("TypingS4").GetComponent<AudioSource>().Play();
            }

            if (HS_InputSystem.MoveX.Value < -0.5f && Staff.activeSelf && !staffNextTrigger && DialogueManager_HR.monitorOnScreen && StoreNavManager.AllowNav) {
                staffNextTrigger = true;
                AnimateStaffCard();
                StaffBackClicked();
                GameObject.Find("TypingS4").GetComponent<AudioSource>().Play();
            }

            // While the monitor is off screen, the store panels are forced non-interactable every
            // frame.
            if (!DialogueManager_HR.monitorOnScreen) {
                DisableInteractable();
            }

            // With a hire awaiting confirmation, Cancel puts controller focus back on the hire
            // button. The panels are re-enabled one frame later.
            if (HS_InputSystem.Cancel.WasPressed) {
                if (HireStaff && DialogueManager_HR.monitorOnScreen) {
                    _HireStaff.Select();
                    StartCoroutine(ResetInteractables());
                }
            }
        }
    }

    /// <summary>
    /// Redraws the staff card for the current counter. Each card block first sets the shared fields
    /// (name, card image, stats, cost, CV). It then applies either the available state or the hired
    /// state. The hired state replaces the cost with a "hired" label, or blanks it while a bonus
    /// offer is open.
    /// </summary>
    public void UpdateStaffElements() {
        if (StaffCarouselCounter == 2) {
            StaffName.LocalizationId = "Staff_Name10";
            AllStaffCardsOff();
            Staff_Card1.SetActive(true);
            StaffBrainPowerText.text = "0.2";
            StaffRepairSpeedText.text = "10";
            StaffCostText.text = "200";
            StaffCoverLetter.LocalizationId = "Staff_Hire_CV_Roger";
        }

        if (StaffCarouselCounter == 2 && !StaffManager.Roger_Hired) {
            StaffRank.text = "Staff - Rank C";
            CoverOrEmployment.LocalizationId = "Staff_Hire_CoverLetter";
            Divider2.SetActive(false);
            HireButton.interactable = true;
            HireButton.image.enabled = true;
            StaffCardBG.color = new Color32(255, 255, 255, 255);
            StaffStatus.LocalizationId = "Staff_Hire_Available";
            OfferStaffBonus.SetActive(false);
        }

        if (StaffCarouselCounter == 2 && StaffManager.Roger_Hired) {
            HireButton.interactable = false;
            HireButton.image.enabled = false;
            // Hired cards get a translucent teal background (alpha 155). Available cards use
            // opaque white.
            StaffCardBG.color = new Color32(180, 255, 230, 155);
            Divider2.SetActive(true);
            CoverOrEmployment.LocalizationId = "Staff_Hire_Record";
            for (int i = 0; i < StaffManager.Staff.Count; i++) {
                // Staff entries may carry either the uppercase name or the localization id as
                // Name. Hires made in YesClicked store the id, for example "Staff_Name10". Both
                // forms are matched so entries of either kind are found. When several entries
                // match, the last one wins.
                if (StaffManager.Staff[i].Name == "ROGER" || StaffManager.Staff[i].Name == "Staff_Name10") {
                    staffStatus = StaffManager.Staff[i].Task;
                }
            }
            StaffCoverLetter.LocalizationId = "Staff_Hired_Roger";

            if ((StatManager.BonusSchemeAvailable)) {
                if (StaffManager.RogerGivenBonus) {
                    OfferStaffBonus.SetActive(false);
                    StaffCostText.LocalizationId = "Staff_Hire_Hired";
                    BonusGiven.LocalizationId = "Staff_Hire_Bonus";
                }
                else if (!StaffManager.RogerGivenBonus) {
                    OfferStaffBonus.SetActive(true);
                    // The bonus button only takes focus when the cursor is hidden, so mouse users
                    // do not have their selection moved.
                    if (!OptionManager.CursorVisible) {
                        _StaffBonus.Select();
                    }
                    StaffCostText.text = "";
                    BonusGiven.text = "";
                    BonusGiven.LocalizationId = "";
                }
            }
            else if (!StatManager.BonusSchemeAvailable) {
                StaffCostText.LocalizationId = "Staff_Hire_Hired";
                BonusGiven.text = "";
                BonusGiven.LocalizationId = "";
            }
        }

        // Counter 1 shows Staff_Card2 and counter 2 shows Staff_Card1. From counter 3 onward the
        // card number equals the counter.
        if (StaffCarouselCounter == 1) {
            StaffName.LocalizationId = "Staff_Name6";
            AllStaffCardsOff();
            Staff_Card2.SetActive(true);
            StaffBrainPowerText.text = "0.2";
            StaffRepairSpeedText.text = "8";
            StaffCostText.text = "50";
            StaffCoverLetter.LocalizationId = "Staff_Hire_CV_Frank";
        }

        if (StaffCarouselCounter == 1 && !StaffManager.Frank_Hired) {
            StaffRank.text = "Staff - Rank C";
            HireButton.interactable = true;
            HireButton.image.enabled = true;
            StaffCardBG.color = new Color32(255, 255, 255, 255);
            Divider2.SetActive(false);
            StaffStatus.LocalizationId = "Staff_Hire_Available";
            CoverOrEmployment.LocalizationId = "Staff_Hire_CoverLetter";
            OfferStaffBonus.SetActive(false);
        }

        if (StaffCarouselCounter == 1 && StaffManager.Frank_Hired) {
            for (int i = 0; i < StaffManager.Staff.Count; i++) {
                if (StaffManager.Staff[i].Name == "FRANK" || StaffManager.Staff[i].Name == "Staff_Name6") {
                    staffStatus = StaffManager.Staff[i].Task;
                }
            }
            HireButton.interactable = false;
            HireButton.image.enabled = false;
            StaffCardBG.color = new Color32(180, 255, 230, 155);
            Divider2.SetActive(true);
            CoverOrEmployment.LocalizationId = "Staff_Hire_Record";
            StaffCoverLetter.LocalizationId = "Staff_Hired_Frank";

            if ((StatManager.BonusSchemeAvailable)) {
                if (StaffManager.FrankGivenBonus) {
                    OfferStaffBonus.SetActive(false);
                    StaffCostText.LocalizationId = "Staff_Hire_Hired";
                    BonusGiven.LocalizationId = "Staff_Hire_Bonus";
                }
                else if (!StaffManager.FrankGivenBonus) {
                    OfferStaffBonus.SetActive(true);
                    if (!OptionManager.CursorVisible) {
                        _StaffBonus.Select();
                    }
                    StaffCostText.text = "";
                    StaffCostText.LocalizationId = "";
                    BonusGiven.text = "";
                    BonusGiven.LocalizationId = "";
                }
            }
            else if (!StatManager.BonusSchemeAvailable) {
                StaffCostText.LocalizationId = "Staff_Hire_Hired";
                BonusGiven.text = "";
                BonusGiven.LocalizationId = "";
            }
        }

        if (StaffCarouselCounter == 3) {
            StaffName.LocalizationId = "Staff_Name3";
            AllStaffCardsOff();
            Staff_Card3.SetActive(true);
            StaffBrainPowerText.text = "0.5";
            StaffRepairSpeedText.text = "12";
            StaffCostText.text = "250";
            StaffCoverLetter.LocalizationId = "Staff_Hire_CV_Dennis";
        }

        if (StaffCarouselCounter == 3 && !StaffManager.Dennis_Hired) {
            StaffRank.text = "Staff - Rank B";
            HireButton.interactable = true;
            HireButton.image.enabled = true;
            StaffCardBG.color = new Color32(255, 255, 255, 255);
            Divider2.SetActive(false);
            StaffStatus.LocalizationId = "Staff_Hire_Available";
            CoverOrEmployment.LocalizationId = "Staff_Hire_CoverLetter";
            OfferStaffBonus.SetActive(false);
        }
        if (StaffCarouselCounter == 3 && StaffManager.Dennis_Hired) {
            for (int i = 0; i < StaffManager.Staff.Count; i++) {
                if (StaffManager.Staff[i].Name == "DENNIS" || StaffManager.Staff[i].Name == "Staff_Name3") {
                    staffStatus = StaffManager.Staff[i].Task;
                }
            }
            HireButton.interactable = false;
            HireButton.image.enabled = false;
            StaffCardBG.color = new Color32(180, 255, 230, 155);
            Divider2.SetActive(true);
            CoverOrEmployment.LocalizationId = "Staff_Hire_Record";
            StaffCoverLetter.LocalizationId = "Staff_Hired_Dennis";

            if ((StatManager.BonusSchemeAvailable)) {
                if (StaffManager.DennisGivenBonus) {
                    OfferStaffBonus.SetActive(false);
                    StaffCostText.LocalizationId = "Staff_Hire_Hired";
                    BonusGiven.LocalizationId = "Staff_Hire_Bonus";
                }
                else if (!StaffManager.DennisGivenBonus) {
                    OfferStaffBonus.SetActive(true);
                    if (!OptionManager.CursorVisible) {
                        _StaffBonus.Select();
                    }
                    StaffCostText.text = "";
                    StaffCostText.LocalizationId = "";
                    BonusGiven.text = "";
                    BonusGiven.LocalizationId = "";
                }
            }
            else if (!StatManager.BonusSchemeAvailable) {
                StaffCostText.LocalizationId = "Staff_Hire_Hired";
                BonusGiven.text = "";
                BonusGiven.LocalizationId = "";
            }
        }

        if (StaffCarouselCounter == 4) {
            StaffName.LocalizationId = "Staff_Name11";
            AllStaffCardsOff();
            Staff_Card4.SetActive(true);
            StaffBrainPowerText.text = "0.2";
            StaffRepairSpeedText.text = "12";
            StaffCostText.text = "250";
            StaffCoverLetter.LocalizationId = "Staff_Hire_CV_Rosie";
        }

        if (StaffCarouselCounter == 4 && !StaffManager.Rosie_Hired) {
            StaffRank.text = "Staff - Rank B";
            HireButton.interactable = true;
            HireButton.image.enabled = true;
            StaffCardBG.color = new Color32(255, 255, 255, 255);
            Divider2.SetActive(false);
            StaffStatus.LocalizationId = "Staff_Hire_Available";
            CoverOrEmployment.LocalizationId = "Staff_Hire_CoverLetter";
            OfferStaffBonus.SetActive(false);
        }

        if (StaffCarouselCounter == 4 && StaffManager.Rosie_Hired) {
            for (int i = 0; i < StaffManager.Staff.Count; i++) {
                if (StaffManager.Staff[i].Name == "ROSIE" || StaffManager.Staff[i].Name == "Staff_Name11") {
                    staffStatus = StaffManager.Staff[i].Task;
                }
            }
            HireButton.interactable = false;
            HireButton.image.enabled = false;
            StaffCardBG.color = new Color32(180, 255, 230, 155);
            Divider2.SetActive(true);
            StaffCostText.LocalizationId = "Staff_Hire_Hired";
            CoverOrEmployment.LocalizationId = "Staff_Hire_Record";
            StaffCoverLetter.LocalizationId = "Staff_Hired_Rosie";

            if ((StatManager.BonusSchemeAvailable)) {
                if (StaffManager.RosieGivenBonus) {
                    OfferStaffBonus.SetActive(false);
                    StaffCostText.LocalizationId = "Staff_Hire_Hired";
                    BonusGiven.LocalizationId = "Staff_Hire_Bonus";
                }
                else if (!StaffManager.RosieGivenBonus) {
                    OfferStaffBonus.SetActive(true);
                    if (!OptionManager.CursorVisible) {
                        _StaffBonus.Select();
                    }
                    StaffCostText.text = "";
                    StaffCostText.LocalizationId = "";
                    BonusGiven.text = "";
                    BonusGiven.LocalizationId = "";
                }
            }
            else if (!StatManager.BonusSchemeAvailable) {
                StaffCostText.LocalizationId = "Staff_Hire_Hired";
                BonusGiven.text = "";
                BonusGiven.LocalizationId = "";
            }
        }

        if (StaffCarouselCounter == 5) {
            StaffName.LocalizationId = "Staff_Name2";
            AllStaffCardsOff();
            Staff_Card5.SetActive(true);
            StaffBrainPowerText.text = "0.5";
            StaffRepairSpeedText.text = "18";
            StaffCostText.text = "350";
            StaffCoverLetter.LocalizationId = "Staff_Hire_CV_Charlie";

            if (!StaffManager.CHARLIE_Hired) {
                HireButton.interactable = true;
                HireButton.image.enabled = true;
                StaffCardBG.color = new Color32(255, 255, 255, 255);
                Divider2.SetActive(false);
                StaffStatus.LocalizationId = "Staff_Hire_Available";
                CoverOrEmployment.LocalizationId = "Staff_Hire_CoverLetter";
                OfferStaffBonus.SetActive(false);
            }

            if (StaffManager.CHARLIE_Hired) {
                for (int i = 0; i < StaffManager.Staff.Count; i++) {
                    if (StaffManager.Staff[i].Name == "CHARLIE" || StaffManager.Staff[i].Name == "Staff_Name2") {
                        staffStatus = StaffManager.Staff[i].Task;
                    }
                }
                HireButton.interactable = false;
                HireButton.image.enabled = false;
                StaffCardBG.color = new Color32(180, 255, 230, 155);
                Divider2.SetActive(true);
                CoverOrEmployment.LocalizationId = "Staff_Hire_Record";
                StaffCoverLetter.LocalizationId = "Staff_Hired_Charlie";

                if ((StatManager.BonusSchemeAvailable)) {
                    if (StaffManager.CharlieGivenBonus) {
                        OfferStaffBonus.SetActive(false);
                        StaffCostText.LocalizationId = "Staff_Hire_Hired";
                        BonusGiven.LocalizationId = "Staff_Hire_Bonus";
                    }
                    else if (!StaffManager.CharlieGivenBonus) {
                        OfferStaffBonus.SetActive(true);
                        if (!OptionManager.CursorVisible) {
                            _StaffBonus.Select();
                        }
                        StaffCostText.text = "";
                        StaffCostText.LocalizationId = "";
                        BonusGiven.text = "";
                        BonusGiven.LocalizationId = "";
                    }
                }
                else if (!StatManager.BonusSchemeAvailable) {
                    StaffCostText.LocalizationId = "Staff_Hire_Hired";
                    BonusGiven.text = "";
                    BonusGiven.LocalizationId = "";
                }
            }
        }

        if (StaffCarouselCounter == 6) {
            StaffName.LocalizationId = "Staff_Name8";
            AllStaffCardsOff();
            Staff_Card6.SetActive(true);
            StaffBrainPowerText.text = "1";
            StaffRepairSpeedText.text = "22";
            StaffCostText.text = "1200";
            StaffCoverLetter.LocalizationId = "Staff_Hire_CV_Hugo";

            if (!StaffManager.Hugo_Hired) {
                HireButton.interactable = true;
                HireButton.image.enabled = true;
                StaffCardBG.color = new Color32(255, 255, 255, 255);
                Divider2.SetActive(false);
                StaffStatus.LocalizationId = "Staff_Hire_Available";
                CoverOrEmployment.LocalizationId = "Staff_Hire_CoverLetter";
                OfferStaffBonus.SetActive(false);
            }

            if (StaffManager.Hugo_Hired) {
                for (int i = 0; i < StaffManager.Staff.Count; i++) {
                    if (StaffManager.Staff[i].Name == "HUGO" || StaffManager.Staff[i].Name == "Staff_Name8") {
                        staffStatus = StaffManager.Staff[i].Task;
                    }
                }
                HireButton.interactable = false;
                HireButton.image.enabled = false;
                StaffCardBG.color = new Color32(180, 255, 230, 155);
                Divider2.SetActive(true);
                CoverOrEmployment.LocalizationId = "Staff_Hire_Record";
                StaffCoverLetter.LocalizationId = "Staff_Hired_Hugo";

                if ((StatManager.BonusSchemeAvailable)) {
                    if (StaffManager.HugoGivenBonus) {
                        OfferStaffBonus.SetActive(false);
                        StaffCostText.LocalizationId = "Staff_Hire_Hired";
                        BonusGiven.LocalizationId = "Staff_Hire_Bonus";
                    }
                    else if (!StaffManager.HugoGivenBonus) {
                        OfferStaffBonus.SetActive(true);
                        if (!OptionManager.CursorVisible) {
                            _StaffBonus.Select();
                        }
                        StaffCostText.text = "";
                        StaffCostText.LocalizationId = "";
                        BonusGiven.text = "";
                        BonusGiven.LocalizationId = "";
                    }
                }
                else if (!StatManager.BonusSchemeAvailable) {
                    StaffCostText.LocalizationId = "Staff_Hire_Hired";
                    BonusGiven.text = "";
                    BonusGiven.LocalizationId = "";
                }
            }
        }

        if (StaffCarouselCounter == 7) {
            StaffName.LocalizationId = "Staff_Name4";
            AllStaffCardsOff();
            Staff_Card7.SetActive(true);
            StaffBrainPowerText.text = "1.5";
            StaffRepairSpeedText.text = "5";
            StaffCostText.text = "1200";
            StaffCoverLetter.LocalizationId = "Staff_Hire_CV_Dougie";

            if (!StaffManager.Dougie_Hired) {
                HireButton.interactable = true;
                HireButton.image.enabled = true;
                StaffCardBG.color = new Color32(255, 255, 255, 255);
                Divider2.SetActive(false);
                StaffStatus.LocalizationId = "Staff_Hire_Available";
                CoverOrEmployment.LocalizationId = "Staff_Hire_CoverLetter";
                OfferStaffBonus.SetActive(false);
            }

            if (StaffManager.Dougie_Hired) {
                for (int i = 0; i < StaffManager.Staff.Count; i++) {
                    if (StaffManager.Staff[i].Name == "DOUGIE" || StaffManager.Staff[i].Name == "Staff_Name4") {
                        staffStatus = StaffManager.Staff[i].Task;
                    }
                }
                HireButton.interactable = false;
                HireButton.image.enabled = false;
                StaffCardBG.color = new Color32(180, 255, 230, 155);
                Divider2.SetActive(true);
                CoverOrEmployment.LocalizationId = "Staff_Hire_Record";
                StaffCoverLetter.LocalizationId = "Staff_Hired_Dougie";

                if ((StatManager.BonusSchemeAvailable)) {
                    if (StaffManager.DougieGivenBonus) {
                        OfferStaffBonus.SetActive(false);
                        StaffCostText.LocalizationId = "Staff_Hire_Hired";
                        BonusGiven.LocalizationId = "Staff_Hire_Bonus";
                    }
                    else if (!StaffManager.DougieGivenBonus) {
                        OfferStaffBonus.SetActive(true);
                        if (!OptionManager.CursorVisible) {
                            _StaffBonus.Select();
                        }
                        StaffCostText.text = "";
                        StaffCostText.LocalizationId = "";
                        BonusGiven.text = "";
                        BonusGiven.LocalizationId = "";
                    }
                }
                else if (!StatManager.BonusSchemeAvailable) {
                    StaffCostText.LocalizationId = "Staff_Hire_Hired";
                    BonusGiven.text = "";
                    BonusGiven.LocalizationId = "";
                }
            }
        }

        if (StaffCarouselCounter == 8) {
            StaffName.LocalizationId = "Staff_Name7";
            AllStaffCardsOff();
            Staff_Card8.SetActive(true);
            StaffBrainPowerText.text = "1.5";
            StaffRepairSpeedText.text = "5";
            StaffCostText.text = "1600";
            StaffCoverLetter.LocalizationId = "Staff_Hire_CV_Harriet";

            if (!StaffManager.Harriet_Hired) {
                HireButton.interactable = true;
                HireButton.image.enabled = true;
                StaffCardBG.color = new Color32(255, 255, 255, 255);
                Divider2.SetActive(false);
                StaffStatus.LocalizationId = "Staff_Hire_Available";
                CoverOrEmployment.LocalizationId = "Staff_Hire_CoverLetter";
                OfferStaffBonus.SetActive(false);
            }

            if (StaffManager.Harriet_Hired) {
                for (int i = 0; i < StaffManager.Staff.Count; i++) {
                    if (StaffManager.Staff[i].Name == "HARRIET" || StaffManager.Staff[i].Name == "Staff_Name7") {
                        staffStatus = StaffManager.Staff[i].Task;
                    }
                }
                HireButton.interactable = false;
                HireButton.image.enabled = false;
                StaffCardBG.color = new Color32(180, 255, 230, 155);
                Divider2.SetActive(true);
                CoverOrEmployment.LocalizationId = "Staff_Hire_Record";
                StaffCoverLetter.LocalizationId = "Staff_Hired_Harriet";

                if ((StatManager.BonusSchemeAvailable)) {
                    if (StaffManager.HarrietGivenBonus) {
                        OfferStaffBonus.SetActive(false);
                        StaffCostText.LocalizationId = "Staff_Hire_Hired";
                        BonusGiven.LocalizationId = "Staff_Hire_Bonus";
                    }
                    else if (!StaffManager.HarrietGivenBonus) {
                        OfferStaffBonus.SetActive(true);
                        if (!OptionManager.CursorVisible) {
                            _StaffBonus.Select();
                        }
                        StaffCostText.text = "";
                        StaffCostText.LocalizationId = "";
                        BonusGiven.text = "";
                        BonusGiven.LocalizationId = "";
                    }
                }
                else if (!StatManager.BonusSchemeAvailable) {
                    StaffCostText.LocalizationId = "Staff_Hire_Hired";
                    BonusGiven.text = "";
                    BonusGiven.LocalizationId = "";
                }
            }
        }

        if (StaffCarouselCounter == 9) {
            StaffName.LocalizationId = "Staff_Name9";
            AllStaffCardsOff();
            Staff_Card9.SetActive(true);
            StaffBrainPowerText.text = "1";
            StaffRepairSpeedText.text = "5";
            StaffCostText.text = "1600";
            StaffCoverLetter.LocalizationId = "Staff_Hire_CV_Jess";

            if (!StaffManager.Jess_Hired) {
                HireButton.interactable = true;
                HireButton.image.enabled = true;
                StaffCardBG.color = new Color32(255, 255, 255, 255);
                Divider2.SetActive(false);
                StaffStatus.LocalizationId = "Staff_Hire_Available";
                CoverOrEmployment.LocalizationId = "Staff_Hire_CoverLetter";
                OfferStaffBonus.SetActive(false);
            }

            if (StaffManager.Jess_Hired) {
                for (int i = 0; i < StaffManager.Staff.Count; i++) {
                    if (StaffManager.Staff[i].Name == "JESS" || StaffManager.Staff[i].Name == "Staff_Name9") {
                        staffStatus = StaffManager.Staff[i].Task;
                    }
                }
                HireButton.interactable = false;
                HireButton.image.enabled = false;
                StaffCardBG.color = new Color32(180, 255, 230, 155);
                Divider2.SetActive(true);
                CoverOrEmployment.LocalizationId = "Staff_Hire_Record";
                StaffCoverLetter.LocalizationId = "Staff_Hired_Jess";

                if ((StatManager.BonusSchemeAvailable)) {
                    if (StaffManager.JessGivenBonus) {
                        OfferStaffBonus.SetActive(false);
                        StaffCostText.LocalizationId = "Staff_Hire_Hired";
                        BonusGiven.LocalizationId = "Staff_Hire_Bonus";
                    }
                    else if (!StaffManager.JessGivenBonus) {
                        OfferStaffBonus.SetActive(true);
                        if (!OptionManager.CursorVisible) {
                            _StaffBonus.Select();
                        }
                        StaffCostText.text = "";
                        StaffCostText.LocalizationId = "";
                        BonusGiven.text = "";
                        BonusGiven.LocalizationId = "";
                    }
                }
                else if (!StatManager.BonusSchemeAvailable) {
                    StaffCostText.LocalizationId = "Staff_Hire_Hired";
                    BonusGiven.text = "";
                    BonusGiven.LocalizationId = "";
                }
            }
        }

        if (StaffCarouselCounter == 10) {
            StaffName.LocalizationId = "Staff_Name5";
            AllStaffCardsOff();
            Staff_Card10.SetActive(true);
            StaffBrainPowerText.text = "2";
            StaffRepairSpeedText.text = "5";
            StaffCostText.text = "2000";
            StaffCoverLetter.LocalizationId = "Staff_Hire_CV_Felix";

            if (!StaffManager.Felix_Hired) {
                HireButton.interactable = true;
                HireButton.image.enabled = true;
                StaffCardBG.color = new Color32(255, 255, 255, 255);
                Divider2.SetActive(false);
                StaffStatus.LocalizationId = "Staff_Hire_Available";
                CoverOrEmployment.LocalizationId = "Staff_Hire_CoverLetter";
                OfferStaffBonus.SetActive(false);
            }

            if (StaffManager.Felix_Hired) {
                for (int i = 0; i < StaffManager.Staff.Count; i++) {
                    if (StaffManager.Staff[i].Name == "FELIX" || StaffManager.Staff[i].Name == "Staff_Name5") {
                        staffStatus = StaffManager.Staff[i].Task;
                    }
                }
                HireButton.interactable = false;
                HireButton.image.enabled = false;
                StaffCardBG.color = new Color32(180, 255, 230, 155);
                Divider2.SetActive(true);
                CoverOrEmployment.LocalizationId = "Staff_Hire_Record";
                StaffCoverLetter.LocalizationId = "Staff_Hired_Felix";

                if ((StatManager.BonusSchemeAvailable)) {
                    if (StaffManager.FelixGivenBonus) {
                        OfferStaffBonus.SetActive(false);
                        StaffCostText.LocalizationId = "Staff_Hire_Hired";
                        BonusGiven.LocalizationId = "Staff_Hire_Bonus";
                    }
                    else if (!StaffManager.FelixGivenBonus) {
                        OfferStaffBonus.SetActive(true);
                        if (!OptionManager.CursorVisible) {
                            _StaffBonus.Select();
                        }
                        StaffCostText.text = "";
                        StaffCostText.LocalizationId = "";
                        BonusGiven.text = "";
                        BonusGiven.LocalizationId = "";
                    }
                }
                else if (!StatManager.BonusSchemeAvailable) {
                    StaffCostText.LocalizationId = "Staff_Hire_Hired";
                    BonusGiven.text = "";
                    BonusGiven.LocalizationId = "";
                }
            }
        }
    }

    /// <summary>
    /// Exactly one of the ten card objects should be active at a time. Each card block calls this
    /// before enabling its own.
    /// </summary>
    public void AllStaffCardsOff() {
        Staff_Card1.SetActive(false);
        Staff_Card2.SetActive(false);
        Staff_Card3.SetActive(false);
        Staff_Card4.SetActive(false);
        Staff_Card5.SetActive(false);
        Staff_Card6.SetActive(false);
        Staff_Card7.SetActive(false);
        Staff_Card8.SetActive(false);
        Staff_Card9.SetActive(false);
        Staff_Card10.SetActive(false);
    }

    /// <summary>
    /// Switching to the Rooms or Staff tab also hides the locked-decor overlay. Switching to Decor
    /// leaves that overlay as it was.
    /// </summary>
    public void RoomButtonClicked() {
        Decor.SetActive(false);
        DecorLocked.SetActive(false);
        Rooms.SetActive(true);
        Staff.SetActive(false);
    }

    public void DecorButtonClicked() {
        Decor.SetActive(true);
        Rooms.SetActive(false);
        Staff.SetActive(false);
    }

    public void StaffButtonClicked() {
        Staff.SetActive(true);
        Decor.SetActive(false);
        DecorLocked.SetActive(false);
        Rooms.SetActive(false);
    }

    /// <summary>
    /// Advances the staff carousel. The counter stays in 1..staffCarouselCounterMax-1. With a max
    /// of 6, moving on from card 5 gives 6, which wraps to 1. With a max of 11, moving on from 10
    /// gives 11, which wraps to 1.
    /// </summary>
    public void StaffNextClicked() {
        StaffCarouselCounter++;

        if (StaffCarouselCounter == staffCarouselCounterMax) {
            StaffCarouselCounter = 1;
        }

        // Both wrap checks run in both directions, so the counter returns to range whichever bound
        // it crosses. Moving forward, only the upper check can fire from a value in range.
        if (StaffCarouselCounter == 0) {
            StaffCarouselCounter = staffCarouselCounterMax - 1;
        }

        if (!OptionManager.CursorVisible) {
            _HireStaff.Select();
        }

        UpdateStaffElements();
    }

    /// <summary>
    /// Steps the staff carousel back. With a max of 6, going back from card 1 gives 0, which wraps
    /// to 5. With a max of 11, it wraps to 10.
    /// </summary>
    public void StaffBackClicked() {
        StaffCarouselCounter--;

        if (StaffCarouselCounter == staffCarouselCounterMax) {
            StaffCarouselCounter = 1;
        }

        if (StaffCarouselCounter == 0) {
            StaffCarouselCounter = staffCarouselCounterMax - 1;
        }

        if (!OptionManager.CursorVisible) {
            _HireStaff.Select();
        }

        UpdateStaffElements();
    }

    /// <summary>
    /// Turning each holder off and on in the same call re-runs their enable-time behaviour, such as
    /// restarting animations, without a frame in between.
    /// </summary>
    public void AnimateStaffCard() {
        StaffCardHolder.SetActive(false);
        StaffCardHolder.SetActive(true);
        CoverLetterHolder.SetActive(false);
        CoverLetterHolder.SetActive(true);
    }

    /// <summary>
    /// The memory bank's affordability check uses a flat 300, with no tieOption discount. A Cancel
    /// sound plays when short, otherwise a Click sound plays and the pending flag is raised for
    /// YesClicked.
    /// </summary>
    public void ServerRoomClicked() {
        DisableInteractable();

        if (StatManager.GM < 300) {
            GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
        }

        if (StatManager.GM >= 300) {
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
            RenovateServerRoom = true;
        }
    }

    /// <summary>
    /// The threshold follows the tieOption price table. If GM is enough but the memory bank is not
    /// bought, no flag is raised and no sound plays.
    /// </summary>
    public void RandDClicked() {
        DisableInteractable();

        if (StatManager.tieOption == 5) {
            if (StatManager.GM < 1575) {
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }

            if (StatManager.GM >= 1575 && RennovationManager.MemoryBankPurchased) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                RenovateRandD = true;
            }
        }
        else {
            if (StatManager.GM < 1750) {
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }

            if (StatManager.GM >= 1750 && RennovationManager.MemoryBankPurchased) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                RenovateRandD = true;
            }
        }
    }

    public void StaffRoomClicked() {
        DisableInteractable();

        if (StatManager.tieOption == 5) {
            if (StatManager.GM < 900) {
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }

            if (StatManager.GM >= 900 && RennovationManager.MemoryBankPurchased) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                RenovateStaffRoom = true;
            }
        }
        else {
            if (StatManager.GM < 1000) {
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }

            if (StatManager.GM >= 1000 && RennovationManager.MemoryBankPurchased) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                RenovateStaffRoom = true;
            }
        }
    }

    /// <summary>
    /// Unlike the wing rooms, the imaginarium, dream theatre and reverie bar do not require the
    /// memory bank to have been bought.
    /// </summary>
    public void ImaginariumrClicked() {
        DisableInteractable();

        if (StatManager.tieOption == 5) {
            if (StatManager.GM < 1800) {
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }

            if (StatManager.GM >= 1800) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                RenovateImaginarium = true;
            }
        }
        else {
            if (StatManager.GM < 2000) {
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }

            if (StatManager.GM >= 2000) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                RenovateImaginarium = true;
            }
        }
    }

    public void RestroomClicked() {
        DisableInteractable();

        if (StatManager.tieOption == 5) {
            if (StatManager.GM < 1800) {
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }

            if (StatManager.GM >= 1800 && RennovationManager.MemoryBankPurchased) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                RenovateRestrooms = true;
            }
        }
        else {
            if (StatManager.GM < 2000) {
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }

            if (StatManager.GM >= 2000 && RennovationManager.MemoryBankPurchased) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                RenovateRestrooms = true;
            }
        }
    }

    public void DreamTheatreClicked() {
        DisableInteractable();

        if (StatManager.tieOption == 5) {
            if (StatManager.GM < 1350) {
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }

            if (StatManager.GM >= 1350) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                RenovateDreamTheatre = true;
            }
        }
        else {
            if (StatManager.GM < 1500) {
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }

            if (StatManager.GM >= 1500) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                RenovateDreamTheatre = true;
            }
        }
    }

    public void ReveriBarClicked() {
        DisableInteractable();

        if (StatManager.tieOption == 5) {
            if (StatManager.GM < 1350) {
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }

            if (StatManager.GM >= 1350) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                RenovateBar = true;
            }
        }
        else {
            if (StatManager.GM < 1500) {
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }

            if (StatManager.GM >= 1500) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                RenovateBar = true;
            }
        }
    }

    public void AtriumTopClicked() {
        DisableInteractable();

        if (StatManager.tieOption == 5) {
            if (StatManager.GM < 2700) {
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }

            if (StatManager.GM >= 2700 && RennovationManager.MemoryBankPurchased) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                RennovateAtriumTop = true;
            }
        }
        else {
            if (StatManager.GM < 3000) {
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }

            if (StatManager.GM >= 3000 && RennovationManager.MemoryBankPurchased) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                RennovateAtriumTop = true;
            }
        }
    }

    public void AtriumBottomClicked() {
        DisableInteractable();

        if (StatManager.tieOption == 5) {
            if (StatManager.GM < 2700) {
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }

            if (StatManager.GM >= 2700 && RennovationManager.MemoryBankPurchased) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                RennovateAtriumBottom = true;
            }
        }
        else {
            if (StatManager.GM < 3000) {
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }

            if (StatManager.GM >= 3000 && RennovationManager.MemoryBankPurchased) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                RennovateAtriumBottom = true;
            }
        }
    }

    public void LivingQuartersClicked() {
        DisableInteractable();

        if (StatManager.tieOption == 5) {
            if (StatManager.GM < 1800) {
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }

            if (StatManager.GM >= 1800 && RennovationManager.MemoryBankPurchased) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                RennovateLivingQuarters = true;
            }
        }
        else {
            if (StatManager.GM < 2000) {
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }

            if (StatManager.GM >= 2000 && RennovationManager.MemoryBankPurchased) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                RennovateLivingQuarters = true;
            }
        }
    }

    public void RightHemTopClicked() {
        DisableInteractable();

        if (StatManager.tieOption == 5) {
            if (StatManager.GM < 1800) {
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }


            if (StatManager.GM >= 1800 && RennovationManager.MemoryBankPurchased) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                RennovateRightHemTop = true;
            }
        }
        else {
            if (StatManager.GM < 2000) {
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }

            if (StatManager.GM >= 2000 && RennovationManager.MemoryBankPurchased) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                RennovateRightHemTop = true;
            }
        }
    }

    public void RightHemBottomClicked() {
        DisableInteractable();

        if (StatManager.tieOption == 5) {
            if (StatManager.GM < 1800) {
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }

            if (StatManager.GM >= 1800 && RennovationManager.MemoryBankPurchased) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                RennovateRightHemBottom = true;
            }
        }
        else {
            if (StatManager.GM < 2000) {
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }

            if (StatManager.GM >= 2000 && RennovationManager.MemoryBankPurchased) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                RennovateRightHemBottom = true;
            }
        }
    }

    public void LeftHemToplicked() {
        DisableInteractable();

        if (StatManager.tieOption == 5) {
            if (StatManager.GM < 1800) {
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }

            if (StatManager.GM >= 1800 && RennovationManager.MemoryBankPurchased) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                RennovateLeftHemTop = true;
            }
        }
        else {
            if (StatManager.GM < 2000) {
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }

            if (StatManager.GM >= 2000 && RennovationManager.MemoryBankPurchased) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                RennovateLeftHemTop = true;
            }
        }
    }

    /// <summary>
    /// Only raises the flag when the new decor items are unlocked and GM covers the tieOption
    /// price. Locked items give the Cancel sound.
    /// </summary>
    public void CoffeeMachineClicked() {
        DisableInteractable();

        if (StatManager.NewDecorItems) {

            if (StatManager.tieOption == 5) {
                if (StatManager.GM >= 900) {
                    PurchaseCoffeeMachine = true;
                    GameObject.Find("Click").GetComponent<AudioSource>().Play();
                }
            }
            else {
                if (StatManager.GM >= 1000) {
                    PurchaseCoffeeMachine = true;
                    GameObject.Find("Click").GetComponent<AudioSource>().Play();
                }
            }
        }
        else {
            GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
        }
    }

    public void PostersClicked() {
        DisableInteractable();

        if (StatManager.NewDecorItems) {

            if (StatManager.tieOption == 5) {
                if (StatManager.GM >= 900) {
                    PurchasePosters = true;
                    GameObject.Find("Click").GetComponent<AudioSource>().Play();
                }
            }
            else {
                if (StatManager.GM >= 1000) {
                    PurchasePosters = true;
                    GameObject.Find("Click").GetComponent<AudioSource>().Play();
                }
            }
        }
        else {
            GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
        }
    }

    public void BowTie2Clicked() {
        DisableInteractable();

        if (StatManager.NewDecorItems) {

            if (StatManager.tieOption == 5) {
                if (StatManager.GM >= 2700) {
                    PurchaseBowTie2 = true;
                    GameObject.Find("Click").GetComponent<AudioSource>().Play();
                }
            }
            else {
                if (StatManager.GM >= 3000) {
                    PurchaseBowTie2 = true;
                    GameObject.Find("Click").GetComponent<AudioSource>().Play();
                }
            }
        }
        else {
            GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// The threshold follows the tieOption price table. The flag is consumed by the Decor branch of
    /// YesClicked.
    /// </summary>
    public void AlarmClockClicked() {
        DisableInteractable();
        if (StatManager.tieOption == 5) {
            if (StatManager.GM >= 675) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                PurchaseAlarmClock = true;
            }
        }
        else if (StatManager.GM >= 750) {
            PurchaseAlarmClock = true;
        }
        GameObject.Find("Click").GetComponent<AudioSource>().Play();
    }

    public void ComicClicked() {
        DisableInteractable();

        if (StatManager.tieOption == 5) {
            if (StatManager.GM >= 675) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                PurchaseComic = true;
            }
        }
        else if (StatManager.GM >= 750) {
            PurchaseComic = true;
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Comic book 2 is gated on NewComicBookAvailable, not on NewDecorItems like the other new
    /// decor.
    /// </summary>
    public void Comic2Clicked() {
        DisableInteractable();

        if (StatManager.NewComicBookAvailable) {
            if (StatManager.tieOption == 5) {
                if (StatManager.GM >= 4500) {
                    PurchaseComic2 = true;
                    GameObject.Find("Click").GetComponent<AudioSource>().Play();
                }
            }
            else if (StatManager.GM >= 5000) {
                PurchaseComic2 = true;
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
            }
        }
        else {
            GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// The threshold follows the tieOption price table. The cleaner is not gated on the new decor
    /// unlock.
    /// </summary>
    public void CleanerClicked() {
        DisableInteractable();

        if (StatManager.tieOption == 5) {
            if (StatManager.GM >= 900) {
                PurchaseCleaner = true;
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
            }
        }
        else if (StatManager.GM >= 1000) {
            PurchaseCleaner = true;
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
        }
    }

    public void BowTieClicked() {
        DisableInteractable();

        if (StatManager.NewDecorItems) {

            if (StatManager.tieOption == 5) {
                if (StatManager.GM >= 2700) {
                    GameObject.Find("Click").GetComponent<AudioSource>().Play();
                    PurchaseBowTie = true;
                }
            }
            else if (StatManager.GM >= 3000) {
                PurchaseBowTie = true;
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
            }
        }
        else {
            GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
        }
    }

    public void CatClicked() {
        DisableInteractable();

        if (StatManager.NewDecorItems) {

            if (StatManager.tieOption == 5) {
                if (StatManager.GM >= 4500) {
                    GameObject.Find("Click").GetComponent<AudioSource>().Play();
                    PurchaseCat = true;
                }
            }
            else if (StatManager.GM >= 5000) {
                PurchaseCat = true;
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
            }
        }
        else {
            GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
        }
    }

    public void PoolTableClicked() {
        DisableInteractable();

        if (StatManager.NewDecorItems) {

            if (StatManager.tieOption == 5) {
                if (StatManager.GM >= 1350) {
                    GameObject.Find("Click").GetComponent<AudioSource>().Play();
                    PurchasePoolTable = true;
                }
            }
            else if (StatManager.GM >= 1500) {
                PurchasePoolTable = true;
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
            }
        }
        else {
            GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Only decides whether the current card can be afforded. It sets either NotEnoughGM, or both
    /// EnoughToHire and HireStaff, and these static flags are read by the dialogue side. The staff
    /// entry and the GM deduction are only made in YesClicked.
    /// </summary>
    public void HireStaffClicked() {
        if (StaffCarouselCounter == 1) {
            UserStaffName = "ROGER";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
            if (StatManager.GM < 50) {
                NotEnoughGM = true;
            }
            if (StatManager.GM >= 50) {
                EnoughToHire = true;
                HireStaff = true;
            }
        }

        if (StaffCarouselCounter == 2) {
            UserStaffName = "FRANK";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
            if (StatManager.GM < 200) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                NotEnoughGM = true;
            }
            if (StatManager.GM >= 200) {
                EnoughToHire = true;
                HireStaff = true;
            }
        }

        if (StaffCarouselCounter == 3) {
            UserStaffName = "DENNIS";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
            if (StatManager.GM < 250) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                NotEnoughGM = true;
            }
            if (StatManager.GM >= 250) {
                EnoughToHire = true;
                HireStaff = true;
            }
        }

        if (StaffCarouselCounter == 4) {
            UserStaffName = "ROSIE";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
            if (StatManager.GM < 250) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                NotEnoughGM = true;
            }
            if (StatManager.GM >= 250) {
                EnoughToHire = true;
                HireStaff = true;
            }
        }

        if (StaffCarouselCounter == 5) {
            UserStaffName = "CHARLIE";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
            if (StatManager.GM < 350) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                NotEnoughGM = true;
            }
            if (StatManager.GM >= 350) {
                EnoughToHire = true;
                HireStaff = true;
            }
        }

        if (StaffCarouselCounter == 6) {
            UserStaffName = "HUGO";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
            if (StatManager.GM < 1200) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                NotEnoughGM = true;
            }
            if (StatManager.GM >= 1200) {
                EnoughToHire = true;
                HireStaff = true;
            }
        }

        if (StaffCarouselCounter == 7) {
            UserStaffName = "HARRIET";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
            if (StatManager.GM < 1200) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                NotEnoughGM = true;
            }
            if (StatManager.GM >= 1200) {
                EnoughToHire = true;
                HireStaff = true;
            }
        }

        if (StaffCarouselCounter == 8) {
            UserStaffName = "DOUGIE";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
            if (StatManager.GM < 1600) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                NotEnoughGM = true;
            }
            if (StatManager.GM >= 1600) {
                EnoughToHire = true;
                HireStaff = true;
            }
        }

        if (StaffCarouselCounter == 9) {
            UserStaffName = "JESS";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
            if (StatManager.GM < 1600) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                NotEnoughGM = true;
            }
            if (StatManager.GM >= 1600) {
                EnoughToHire = true;
                HireStaff = true;
            }
        }

        if (StaffCarouselCounter == 10) {
            UserStaffName = "FELIX";
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
            if (StatManager.GM < 2000) {
                GameObject.Find("Click").GetComponent<AudioSource>().Play();
                NotEnoughGM = true;
            }
            if (StatManager.GM >= 2000) {
                EnoughToHire = true;
                HireStaff = true;
            }
        }

        DisableInteractable();
        StaffNextButton.interactable = false;
        StaffBackButton.interactable = false;
        // Locks the carousel buttons and stick navigation while the hire confirmation is open.
        // YesClicked and NoClicked unlock the buttons again.
        staffNextTrigger = true;
    }

    /// <summary>
    /// Only marks the bonus as pending and locks the carousel buttons. The bonus is applied and
    /// paid for in YesClicked while the Staff tab is active.
    /// </summary>
    public void OfferBonusClicked() {
        bonusOffered = true;
        StaffNextButton.interactable = false;
        StaffBackButton.interactable = false;
    }

    /// <summary>
    /// Confirms whatever the active tab has pending. The *Clicked handlers only check affordability
    /// and raise a flag. The actual GM deduction, unlock flags and UI changes all happen here, and
    /// each flag is cleared once it is consumed.
    /// </summary>
    public void YesClicked() {
        if (Rooms.activeSelf) {

            // Each room block needs both its pending flag and the item not yet being purchased. A
            // repeated confirm therefore cannot charge twice for the same room.
            if (RenovateServerRoom && !RennovationManager.MemoryBankPurchased) {
                JobManager.RepairServerRoom = true;
                // The display string goes to JobList and the full TaskData goes to Tasks. The task
                // can be delegated, takes a repair time of 1, and rewards "+3".
                JobManager.JobList.Add("REPAIR MEMORY BANK");

                MemoryBank_notPurchased.SetActive(false);
                MemoryBank_Purchased.SetActive(true);

                // The repair task is added to JobManager.Tasks, and its assign name is also added
                // to JobList just above. Both lists get an entry for the same job, and TaskNumber
                // is bumped to match.
                JobManager.TaskData newTask = new JobManager.TaskData {
                    Name = "Task_Title_RepairMB",
                    AssignName = "REPAIR MEMORY BANK",
                    Number = 1,
                    Description = "Task_Description_RepairMemory",
                    Delegate = true,
                    RepairTime = 1,
                    Rewards = "+3"
                };
                JobManager.Tasks.Add(newTask);
                MemoryBankButton.GetComponent<Image>().enabled = false;
                MemoryBankButton.GetComponent<ButtonControl>().interactable = false;
                MemoryBank_Purchased.SetActive(true);
                MemoryBankStatus.LocalizationId = "Shop_Commissioned";
                // The memory bank costs a flat 300 whatever the tieOption. This must stay equal to
                // the threshold in ServerRoomClicked.
                StatManager.GM -= 300;
                // Every room purchase bumps TaskNumber once.
                StatManager.TaskNumber++;
                PurchaseAudio.Play();
                RenovateServerRoom = false;
                // MemoryBankPurchased gates the R&D, staff room, restroom, atrium, hemisphere and
                // living quarters click handlers. Until it is set, those handlers never raise
                // their purchase flags.
                RennovationManager.MemoryBankPurchased = true;
                // Buying the memory bank is what moves the character dialogue to game stage 2.
                CharacterDialogueManager.GameStage = 2;
            }

            if (RenovateRandD && !RennovationManager.RandDPurchased) {
                JobManager.RepairRandD = true;
                RandD_notPurchased.SetActive(false);
                RandDStatus.LocalizationId = "Shop_Commissioned";
                RandD_Purchased.SetActive(true);
                RandDButton.GetComponent<Image>().enabled = false;
                RandDButton.GetComponent<ButtonControl>().interactable = false;
                RandD_Purchased.SetActive(true);

                // tieOption 5 charges 90% of the normal price, for example 1750 × 0.9 = 1575. Each
                // deduction here must match the price text set in Start and the threshold in the
                // matching click handler.
                if (StatManager.tieOption == 5) {
                    StatManager.GM -= 1575;
                }
                else {
                    StatManager.GM -= 1750;
                }

                StatManager.TaskNumber++;
                RenovateRandD = false;
                RennovationManager.RandDPurchased = true;
            }

            if (RenovateBar && !RennovationManager.ReverieBarPurchased) {
                JobManager.RepairReverieBar = true;
                ReverieBarButton.GetComponent<Image>().enabled = false;
                ReverieBarButton.GetComponent<ButtonControl>().interactable = false;
                ReverieBarStatus.LocalizationId = "Shop_Commissioned";
                ReverieBar_notPurchased.SetActive(false);
                ReverieBar_Purchased.SetActive(true);

                if (StatManager.tieOption == 5) {
                    StatManager.GM -= 1350;
                }
                else {
                    StatManager.GM -= 1500;
                }

                StatManager.TaskNumber++;
                RenovateBar = false;
                RennovationManager.ReverieBarPurchased = true;
            }

            if (RenovateDreamTheatre && !RennovationManager.DreamTheatrePurchased) {
                JobManager.RepairDreamTheatre = true;
                DreamTheatreButton.GetComponent<Image>().enabled = false;
                DreamTheatreButton.GetComponent<ButtonControl>().interactable = false;
                DreamTheatreStatus.LocalizationId = "Shop_Commissioned";
                DreamTheatre_notPurchased.SetActive(false);
                DreamTheatre_purchased.SetActive(true);

                if (StatManager.tieOption == 5) {
                    StatManager.GM -= 1350;
                }
                else {
                    StatManager.GM -= 1500;
                }

                StatManager.TaskNumber++;
                RenovateDreamTheatre = false;
                RennovationManager.DreamTheatrePurchased = true;
            }

            if (RenovateStaffRoom && !RennovationManager.StaffRoomPurchased) {
                JobManager.RepairStaffRoom = true;
                StaffRoomButton.GetComponent<Image>().enabled = false;
                StaffRoomButton.GetComponent<ButtonControl>().interactable = false;
                StaffRoom_Purchased.SetActive(true);
                StaffRoom_notPurchased.SetActive(false);
                StaffRoomStatus.LocalizationId = "Shop_Commissioned";

                if (StatManager.tieOption == 5) {
                    StatManager.GM -= 900;
                }
                else {
                    StatManager.GM -= 1000;
                }
                StatManager.TaskNumber++;
                RenovateStaffRoom = false;
                RennovationManager.StaffRoomPurchased = true;
            }

            if (RenovateRestrooms && !RennovationManager.RestroomsPurchased) {
                JobManager.RepairRestrooms = true;
                RestroomsButton.GetComponent<Image>().enabled = false;
                RestroomsButton.GetComponent<ButtonControl>().interactable = false;
                Restrooms_Purchased.SetActive(true);
                Restrooms_notPurchased.SetActive(false);
                RestroomsStatus.LocalizationId = "Shop_Commissioned";

                if (StatManager.tieOption == 5) {
                    StatManager.GM -= 1800;
                }
                else {
                    StatManager.GM -= 2000;
                }

                // Buying the restrooms makes any existing restroom repair task delegatable.
                for (int i = 0; i < JobManager.Tasks.Count; i++) {
                    if (JobManager.Tasks[i].Name == "Task_Title_RepairRestroom") {
                        JobManager.Tasks[i].Delegate = true;
                    }
                }

                StatManager.TaskNumber++;
                RenovateRestrooms = false;
                RennovationManager.RestroomsPurchased = true;
            }

            if (RenovateImaginarium && !RennovationManager.ImaginariumPurchased) {
                JobManager.RepairImaginarium = true;
                ImaginariumButton.GetComponent<Image>().enabled = false;
                ImaginariumButton.GetComponent<ButtonControl>().interactable = false;
                Imaginarium_Purchased.SetActive(true);
                Imaginarium_notPurchased.SetActive(false);
                ImaginariumStatus.LocalizationId = "Shop_Commissioned";

                if (StatManager.tieOption == 5) {
                    StatManager.GM -= 1800;
                }
                else {
                    StatManager.GM -= 2000;
                }

                StatManager.TaskNumber++;
                RenovateImaginarium = false;
                RennovationManager.ImaginariumPurchased = true;
            }

            if (RennovateAtriumTop && !RennovationManager.AtriumTopPurchased) {
                JobManager.RepairAtriumTop = true;
                AtriumTopButton.GetComponent<Image>().enabled = false;
                AtriumTopButton.GetComponent<ButtonControl>().interactable = false;
                AtriumTop_Purchased.SetActive(true);
                AtriumTop_notPurchased.SetActive(false);
                AtriumTopStatus.LocalizationId = "Shop_Commissioned";

                if (StatManager.tieOption == 5) {
                    StatManager.GM -= 2700;
                }
                else {
                    StatManager.GM -= 3000;
                }

                StatManager.TaskNumber++;
                RennovateAtriumTop = false;
                RennovationManager.AtriumTopPurchased = true;
                // Puts controller focus back on the slot that was just bought, so navigation does
                // not lose its place once the button becomes non-interactable.
                eventSystem.SetSelectedGameObject(AtriumTopButton);
            }

            if (RennovateAtriumBottom && !RennovationManager.AtriumBottomPurchased) {
                JobManager.RepairAtriumBottom = true;
                AtriumBottomButton.GetComponent<Image>().enabled = false;
                AtriumBottomButton.GetComponent<ButtonControl>().interactable = false;
                // Purchased and not-purchased art are toggled as a pair, so exactly one of them is
                // visible per slot.
                AtriumBottom_notPurchased.SetActive(false);
                AtriumBottom_Purchased.SetActive(true);
                AtriumBottomStatus.LocalizationId = "Shop_Commissioned";

                if (StatManager.tieOption == 5) {
                    StatManager.GM -= 2700;
                }
                else {
                    StatManager.GM -= 3000;
                }

                StatManager.TaskNumber++;
                RennovateAtriumBottom = false;
                RennovationManager.AtriumBottomPurchased = true;
            }

            if (RennovateRightHemTop && !RennovationManager.RightHemTopPurchased) {
                JobManager.RepairRightHemTop = true;
                RightHemTopButton.GetComponent<Image>().enabled = false;
                RightHemTopButton.GetComponent<ButtonControl>().interactable = false;
                RightHemTop_Purchased.SetActive(true);
                RightHemTop_notPurchased.SetActive(false);
                RightHemTopStatus.LocalizationId = "Shop_Commissioned";

                if (StatManager.tieOption == 5) {
                    StatManager.GM -= 1800;
                }
                else {
                    StatManager.GM -= 2000;
                }

                StatManager.TaskNumber++;
                RennovateRightHemTop = false;
                RennovationManager.RightHemTopPurchased = true;
            }

            if (RennovateRightHemBottom && !RennovationManager.RightHemBottomPurchased) {
                JobManager.RepairRightHemBottom = true;
                RightHemBottomButton.GetComponent<Image>().enabled = false;
                RightHemBottomButton.GetComponent<ButtonControl>().interactable = false;
                RightHemBottom_Purchased.SetActive(true);
                RightHemBottom_notPurchased.SetActive(false);
                RightHemBottomStatus.LocalizationId = "Shop_Commissioned";

                if (StatManager.tieOption == 5) {
                    StatManager.GM -= 1800;
                }
                else {
                    StatManager.GM -= 2000;
                }

                StatManager.TaskNumber++;
                RennovateRightHemBottom = false;
                RennovationManager.RightHemBottomPurchased = true;
                eventSystem.SetSelectedGameObject(RightHemBottomButton);
            }

            if (RennovateLeftHemTop && !RennovationManager.LeftHemTopPurchased) {
                JobManager.RepairLeftHemTop = true;
                LeftHemTopButton.GetComponent<Image>().enabled = false;
                LeftHemTopButton.GetComponent<ButtonControl>().interactable = false;
                LeftHemTop_Purchased.SetActive(true);
                LeftHemTop_notPurchased.SetActive(false);
                LeftHemTopStatus.LocalizationId = "Shop_Commissioned";

                if (StatManager.tieOption == 5) {
                    StatManager.GM -= 1800;
                }
                else {
                    StatManager.GM -= 2000;
                }

                StatManager.TaskNumber++;
                RennovateLeftHemTop = false;
                RennovationManager.LeftHemTopPurchased = true;
            }

            // This is the same mapping as in Start: living quarters use the LeftHemBottom widgets,
            // so the selection returns to LeftHemBottomButton.
            if (RennovateLivingQuarters && !RennovationManager.LivingQuartersPurchased) {
                JobManager.RepairLivingQuarters = true;
                LeftHemBottomButton.GetComponent<Image>().enabled = false;
                LeftHemBottomButton.GetComponent<ButtonControl>().interactable = false;
                LeftHemBottom_Purchased.SetActive(true);
                LeftHemBottom_notPurchased.SetActive(false);
                LeftHemBottomStatus.LocalizationId = "Shop_Commissioned";

                if (StatManager.tieOption == 5) {
                    StatManager.GM -= 1800;
                }
                else {
                    StatManager.GM -= 2000;
                }

                StatManager.TaskNumber++;
                RennovateLivingQuarters = false;
                RennovationManager.LivingQuartersPurchased = true;
                eventSystem.SetSelectedGameObject(LeftHemBottomButton);
            }
            // Undoes DisableInteractable for the rooms panel straight away. The other panels wait
            // for ResetInteractables.
            _RoomsCanvasGroup.interactable = true;
        }



        //**************** DECOR ****************************************************************************************
        if (Decor.activeSelf) {

            //Menu Confirmation
            if (PurchaseAlarmClock) {
                RennovationManager.AlarmClockBought = true;
                PurchaseAudio.Play();
                AlarmClockButton.GetComponent<Image>().enabled = false;
                AlarmClockButton.GetComponent<ButtonControl>().interactable = false;
                AlarmClockPurchasedText.SetActive(true);
                PurchaseAlarmClock = false;
                AlarmPrice.text = "";

                if (StatManager.tieOption == 5) {
                    StatManager.GM -= 675;
                }
                else {
                    StatManager.GM -= 750;
                }
            }

            if (PurchaseCleaner) {
                RennovationManager.CleanerPurchased = true;
                PurchaseAudio.Play();
                CleanerButton.GetComponent<Image>().enabled = false;
                CleanerButton.GetComponent<ButtonControl>().interactable = false;
                CleanerPurchasedText.SetActive(true);
                PurchaseCleaner = false;
                CleanerPrice.text = "";
                // The cleaner's price label is also deactivated here, matching what Start does for
                // an owned cleaner.
                CleanerPrice.gameObject.SetActive(false);

                if (StatManager.tieOption == 5) {
                    StatManager.GM -= 900;
                }
                else {
                    StatManager.GM -= 1000;
                }
            }

            if (PurchaseComic) {
                RennovationManager.ComicBought = true;
                PurchaseAudio.Play();
                ComicButton.GetComponent<Image>().enabled = false;
                ComicButton.GetComponent<ButtonControl>().interactable = false;
                ComicPurchasedText.SetActive(true);
                PurchaseComic = false;
                ComicPrice.text = "";

                if (StatManager.tieOption == 5) {
                    StatManager.GM -= 675;
                }
                else {
                    StatManager.GM -= 750;
                }
            }

            if (PurchaseCoffeeMachine) {

                if (StatManager.tieOption == 5) {
                    StatManager.GM -= 900;
                }
                else {
                    StatManager.GM -= 1000;
                }

                // Morale gains per item: coffee machine +20, posters +10, cat +30, pool table +20.
                RennovationManager.CoffeMachinesInstalled = true;
                StatManager.StaffMorale += 20;
                CoffeeButton.GetComponent<Image>().enabled = false;
                CoffeeButton.GetComponent<ButtonControl>().interactable = false;
                CoffeePurchasedText.SetActive(true);
                PurchaseAudio.Play();
                PurchaseCoffeeMachine = false;
                // Only the text is blanked here. Start also deactivates the label object on the
                // next load.
                CoffeePrice.text = "";
            }

            if (PurchasePosters) {

                if (StatManager.tieOption == 5) {
                    StatManager.GM -= 900;
                }
                else {
                    StatManager.GM -= 1000;
                }

                RennovationManager.PostersInstalled = true;
                StatManager.StaffMorale += 10;
                PurchaseAudio.Play();
                PurchasePosters = false;
                PosterButton.GetComponent<Image>().enabled = false;
                PosterButton.GetComponent<ButtonControl>().interactable = false;
                PosterPurchasedText.SetActive(true);
                PosterPrice.text = "";
            }

            if (PurchaseBowTie) {
                TieManager.bowtie_collected = true;
                // Each bow tie bought here also counts towards NumberOfTiesCollected.
                StatManager.NumberOfTiesCollected++;
                PurchaseAudio.Play();
                BowTiePurchasedText.SetActive(true);
                BowTieButton.GetComponent<Image>().enabled = false;
                BowTieButton.GetComponent<ButtonControl>().interactable = false;
                PurchaseBowTie = false;
                BowTiePrice.text = "";

                if (StatManager.tieOption == 5) {
                    StatManager.GM -= 2700;
                }
                else {
                    StatManager.GM -= 3000;
                }
            }

            if (PurchaseBowTie2) {
                PurchaseAudio.Play();
                TieManager.bowtie2_collected = true;
                StatManager.NumberOfTiesCollected++;
                PurchaseBowTie2 = false;
                BowTie2Button.GetComponent<Image>().enabled = false;
                BowTie2Button.GetComponent<ButtonControl>().interactable = false;
                BowTie2PurchasedText.SetActive(true);
                Bowtie2Price.text = "";

                if (StatManager.tieOption == 5) {
                    StatManager.GM -= 2700;
                }
                else {
                    StatManager.GM -= 3000;
                }
            }

            if (PurchaseCat) {

                if (StatManager.tieOption == 5) {
                    StatManager.GM -= 4500;
                }
                else {
                    StatManager.GM -= 5000;
                }

                RennovationManager.CatBought = true;
                StatManager.StaffMorale += 30;
                PurchaseAudio.Play();
                OfficeCatButton.GetComponent<Image>().enabled = false;
                OfficeCatButton.GetComponent<ButtonControl>().interactable = false;
                OfficeCatPurchasedText.SetActive(true);
                PurchaseCat = false;
                CatPrice.text = "";
            }

            if (PurchasePoolTable) {
                RennovationManager.PoolTableBought = true;

                if (StatManager.tieOption == 5) {
                    StatManager.GM -= 1350;
                }
                else {
                    StatManager.GM -= 1500;
                }

                StatManager.StaffMorale += 20;
                PurchaseAudio.Play();
                PurchasePoolTable = false;
                PoolTablePurchasedText.SetActive(true);
                PoolTableButton.GetComponent<Image>().enabled = false;
                PoolTableButton.GetComponent<ButtonControl>().interactable = false;
                PoolTablePrice.text = "";
            }

            if (PurchaseComic2) {
                RennovationManager.Comic2Bought = true;

                if (StatManager.tieOption == 5) {
                    StatManager.GM -= 4500;
                }
                else {
                    StatManager.GM -= 5000;
                }

                PurchaseAudio.Play();
                PurchaseComic2 = false;
                ComicBook2PurchasedText.SetActive(true);
                ComicBook2Button.GetComponent<Image>().enabled = false;
                ComicBook2Button.GetComponent<ButtonControl>().interactable = false;
                Comic2Price.text = "";
            }

            // Undoes DisableInteractable for the decor panel as soon as the purchase is applied.
            _DecorCanvasGroup.interactable = true;
        }

        if (Staff.activeSelf) {
            // Each hire appends a StaffData whose Name is the localization id and also appends the
            // uppercase name to StaffList. It sets the matching *_Hired flag that
            // UpdateStaffElements checks, and deducts the cost.
            if (HireStaff) {
                if (StaffCarouselCounter == 2) {
                    StaffManager.StaffData newStaff = new StaffManager.StaffData {
                        Name = "Staff_Name10",
                        sex = "male",
                        Number = 1,
                        BuildSpeed = 11,
                        Task = "Staff_Job_Available",
                        CP = 0.2f,
                        GenerateValue = 1
                    };
                    StaffManager.Staff.Add(newStaff);

                    StaffManager.StaffList.Add("ROGER");
                    StaffManager.Roger_Hired = true;
                    StaffManager.NumberOfStaff++;
                    PlaceholderUserStaffName = false;
                    StatManager.GM -= 200;
                    // Hiring raises GM_Outcome by 5 for this card and the card at counter 1, and
                    // by 7 for every other card.
                    StatManager.GM_Outcome += 5;
                }

                if (StaffCarouselCounter == 1) {
                    StaffManager.StaffData newStaff = new StaffManager.StaffData {
                        Name = "Staff_Name6",
                        sex = "male",
                        Task = "Staff_Job_Available",
                        Number = 2,
                        BuildSpeed = 12,
                        CP = 0.2f,
                        GenerateValue = 1
                    };
                    StaffManager.Staff.Add(newStaff);

                    StaffManager.StaffList.Add("FRANK");
                    StaffManager.Frank_Hired = true;
                    StaffManager.NumberOfStaff++;
                    PlaceholderUserStaffName = false;
                    StatManager.GM -= 50;
                    StatManager.GM_Outcome += 5;
                }

                if (StaffCarouselCounter == 3) {
                    StaffManager.StaffData newStaff = new StaffManager.StaffData {
                        Name = "Staff_Name3",
                        sex = "male",
                        Number = 3,
                        BuildSpeed = 12,
                        Task = "Staff_Job_Available",
                        CP = 0.5f,
                        GenerateValue = 2
                    };
                    StaffManager.Staff.Add(newStaff);

                    StaffManager.StaffList.Add("DENNIS");
                    StaffManager.Dennis_Hired = true;
                    StaffManager.NumberOfStaff++;
                    PlaceholderUserStaffName = false;
                    StatManager.GM -= 250;
                    StatManager.GM_Outcome += 7;
                }

                if (StaffCarouselCounter == 4) {
                    StaffManager.StaffData newStaff = new StaffManager.StaffData {
                        Name = "Staff_Name11",
                        sex = "female",
                        Number = 4,
                        BuildSpeed = 12,
                        Task = "Staff_Job_Available",
                        CP = 0.2f,
                        GenerateValue = 2
                    };
                    StaffManager.Staff.Add(newStaff);

                    StaffManager.StaffList.Add("ROSIE");
                    StaffManager.Rosie_Hired = true;
                    StaffManager.NumberOfStaff++;
                    PlaceholderUserStaffName = false;
                    StatManager.GM -= 250;
                    StatManager.GM_Outcome += 7;
                }

                if (StaffCarouselCounter == 5) {
                    StaffManager.StaffData newStaff = new StaffManager.StaffData {
                        Name = "Staff_Name2",
                        sex = "female",
                        Number = 9,
                        BuildSpeed = 13,
                        Task = "Staff_Job_Available",
                        CP = 0.5f,
                        GenerateValue = 2
                    };
                    StaffManager.Staff.Add(newStaff);

                    StaffManager.StaffList.Add("CHARLIE");
                    StaffManager.CHARLIE_Hired = true;
                    StaffManager.NumberOfStaff++;
                    PlaceholderUserStaffName = false;
                    StatManager.GM -= 350;
                    StatManager.GM_Outcome += 7;
                }

                if (StaffCarouselCounter == 6) {
                    StaffManager.StaffData newStaff = new StaffManager.StaffData {
                        Name = "Staff_Name8",
                        sex = "male",
                        Number = 7,
                        BuildSpeed = 18,
                        Task = "Staff_Job_Available",
                        CP = 1f,
                        GenerateValue = 3
                    };
                    StaffManager.Staff.Add(newStaff);

                    StaffManager.StaffList.Add("HUGO");
                    StaffManager.Hugo_Hired = true;
                    StaffManager.NumberOfStaff++;
                    PlaceholderUserStaffName = false;
                    StatManager.GM -= 1200;
                    StatManager.GM_Outcome += 7;
                }

                if (StaffCarouselCounter == 8) {
                    StaffManager.StaffData newStaff = new StaffManager.StaffData {
                        Name = "Staff_Name7",
                        sex = "female",
                        Number = 11,
                        BuildSpeed = 22,
                        Task = "Staff_Job_Available",
                        CP = 1.5f,
                        GenerateValue = 4
                    };
                    StaffManager.Staff.Add(newStaff);

                    StaffManager.StaffList.Add("HARRIET");
                    StaffManager.Harriet_Hired = true;
                    StaffManager.NumberOfStaff++;
                    PlaceholderUserStaffName = false;
                    StatManager.GM -= 1600;
                    StatManager.GM_Outcome += 7;
                }

                if (StaffCarouselCounter == 7) {
                    StaffManager.StaffData newStaff = new StaffManager.StaffData {
                        Name = "Staff_Name4",
                        sex = "male",
                        Number = 10,
                        BuildSpeed = 12,
                        Task = "Staff_Job_Available",
                        CP = 1.5f,
                        GenerateValue = 4
                    };
                    StaffManager.Staff.Add(newStaff);

                    StaffManager.StaffList.Add("DOUGIE");
                    StaffManager.Dougie_Hired = true;
                    StaffManager.NumberOfStaff++;
                    PlaceholderUserStaffName = false;
                    StatManager.GM -= 1200;
                    StatManager.GM_Outcome += 7;
                }

                if (StaffCarouselCounter == 9) {
                    StaffManager.StaffData newStaff = new StaffManager.StaffData {
                        Name = "Staff_Name9",
                        sex = "female",
                        Number = 13,
                        BuildSpeed = 20,
                        Task = "Staff_Job_Available",
                        CP = 1f,
                        GenerateValue = 3
                    };
                    StaffManager.Staff.Add(newStaff);

                    StaffManager.StaffList.Add("JESS");
                    StaffManager.Jess_Hired = true;
                    StaffManager.NumberOfStaff++;
                    PlaceholderUserStaffName = false;
                    StatManager.GM -= 1600;
                    StatManager.GM_Outcome += 7;
                }

                if (StaffCarouselCounter == 10) {
                    StaffManager.StaffData newStaff = new StaffManager.StaffData {
                        Name = "Staff_Name5",
                        sex = "male",
                        Number = 12,
                        BuildSpeed = 28,
                        Task = "Staff_Job_Available",
                        CP = 2f,
                        GenerateValue = 6
                    };
                    StaffManager.Staff.Add(newStaff);

                    StaffManager.StaffList.Add("FELIX");
                    StaffManager.Felix_Hired = true;
                    StaffManager.NumberOfStaff++;
                    PlaceholderUserStaffName = false;
                    StatManager.GM -= 2000;
                    StatManager.GM_Outcome += 7;
                }

                // Clears the pending hire, re-enables the carousel buttons and redraws the card.
                // The card now takes its hired state from the *_Hired flag that was just set.
                HireStaff = false;
                EnoughToHire = false;
                ConfirmStaffHire = false;

                StaffNextButton.interactable = true;
                StaffBackButton.interactable = true;
                UpdateStaffElements();
                PurchaseAudio.Play();

                // This is checked after every confirmed hire. Hires add one entry at a time, so
                // the count reaches 10 on a single confirm, and the completion flag is only set
                // once.
                if (StaffManager.Staff.Count == 10 && !JobManager.t013_RecruitmentDrive2_complete) {
                    JobManager.t013_RecruitmentDrive2_complete = true;
                }
            }

            // The bonus applies to whichever card the carousel shows at confirm time. The matching
            // *GivenBonus flag keeps the offer from reappearing for that staff member.
            if (bonusOffered) {
                if (StaffCarouselCounter == 2) {
                    StaffManager.RogerGivenBonus = true;
                    // The bonus adds 0.5 CP and 1 BuildSpeed to every matching staff entry. For
                    // example, a hire created with CP 0.2 and BuildSpeed 12 becomes 0.7 and 13.
                    for (int i = 0; i < StaffManager.Staff.Count; i++) {
                        if (StaffManager.Staff[i].Name == "ROGER" || StaffManager.Staff[i].Name == "Staff_Name10") {
                            StaffManager.Staff[i].CP += 0.5f;
                            StaffManager.Staff[i].BuildSpeed += 1;
                        }
                    }
                }
                if (StaffCarouselCounter == 1) {
                    StaffManager.FrankGivenBonus = true;
                    for (int i = 0; i < StaffManager.Staff.Count; i++) {
                        if (StaffManager.Staff[i].Name == "FRANK" || StaffManager.Staff[i].Name == "Staff_Name6") {
                            StaffManager.Staff[i].CP += 0.5f;
                            StaffManager.Staff[i].BuildSpeed += 1;
                        }
                    }
                }
                if (StaffCarouselCounter == 3) {
                    StaffManager.DennisGivenBonus = true;
                    for (int i = 0; i < StaffManager.Staff.Count; i++) {
                        if (StaffManager.Staff[i].Name == "DENNIS" || StaffManager.Staff[i].Name == "Staff_Name3") {
                            StaffManager.Staff[i].CP += 0.5f;
                            StaffManager.Staff[i].BuildSpeed += 1;
                        }
                    }
                }
                if (StaffCarouselCounter == 4) {
                    StaffManager.RosieGivenBonus = true;
                    for (int i = 0; i < StaffManager.Staff.Count; i++) {
                        if (StaffManager.Staff[i].Name == "ROSIE" || StaffManager.Staff[i].Name == "Staff_Name11") {
                            StaffManager.Staff[i].CP += 0.5f;
                            StaffManager.Staff[i].BuildSpeed += 1;
                        }
                    }
                }
                if (StaffCarouselCounter == 5) {
                    StaffManager.CharlieGivenBonus = true;
                    for (int i = 0; i < StaffManager.Staff.Count; i++) {
                        if (StaffManager.Staff[i].Name == "CHARLIE" || StaffManager.Staff[i].Name == "Staff_Name2") {
                            StaffManager.Staff[i].CP += 0.5f;
                            StaffManager.Staff[i].BuildSpeed += 1;
                        }
                    }
                }
                if (StaffCarouselCounter == 6) {
                    StaffManager.HugoGivenBonus = true;
                    for (int i = 0; i < StaffManager.Staff.Count; i++) {
                        if (StaffManager.Staff[i].Name == "HUGO" || StaffManager.Staff[i].Name == "Staff_Name8") {
                            StaffManager.Staff[i].CP += 0.5f;
                            StaffManager.Staff[i].BuildSpeed += 1;
                        }
                    }
                }
                if (StaffCarouselCounter == 8) {
                    StaffManager.HarrietGivenBonus = true;
                    for (int i = 0; i < StaffManager.Staff.Count; i++) {
                        if (StaffManager.Staff[i].Name == "HARRIET" || StaffManager.Staff[i].Name == "Staff_Name7") {
                            StaffManager.Staff[i].CP += 0.5f;
                            StaffManager.Staff[i].BuildSpeed += 1;
                        }
                    }
                }
                if (StaffCarouselCounter == 7) {
                    StaffManager.DougieGivenBonus = true;
                    for (int i = 0; i < StaffManager.Staff.Count; i++) {
                        if (StaffManager.Staff[i].Name == "DOUGIE" || StaffManager.Staff[i].Name == "Staff_Name4") {
                            StaffManager.Staff[i].CP += 0.5f;
                            StaffManager.Staff[i].BuildSpeed += 1;
                        }
                    }
                }
                if (StaffCarouselCounter == 9) {
                    StaffManager.JessGivenBonus = true;
                    for (int i = 0; i < StaffManager.Staff.Count; i++) {
                        if (StaffManager.Staff[i].Name == "JESS" || StaffManager.Staff[i].Name == "Staff_Name9") {
                            StaffManager.Staff[i].CP += 0.5f;
                            StaffManager.Staff[i].BuildSpeed += 1;
                        }
                    }
                }
                if (StaffCarouselCounter == 10) {
                    StaffManager.FelixGivenBonus = true;
                    for (int i = 0; i < StaffManager.Staff.Count; i++) {
                        if (StaffManager.Staff[i].Name == "FELIX" || StaffManager.Staff[i].Name == "Staff_Name5") {
                            StaffManager.Staff[i].CP += 0.5f;
                            StaffManager.Staff[i].BuildSpeed += 1;
                        }
                    }
                }
                // The offer is hidden and the flag cleared before refreshing the card.
                // UpdateStaffElements then sees the *GivenBonus flag and shows the bonus label
                // instead of the offer.
                OfferStaffBonus.SetActive(false);
                bonusOffered = false;
                // The bonus costs a flat 5000 for whichever card is showing. It is not reduced
                // when tieOption is 5.
                StatManager.GM -= 5000;
                PurchaseAudio.Play();
                UpdateStaffElements();
            }
        }
        // Refreshes the score display after any deduction made above.
        SP_DISPLAY.UpdateScoreDisplay();
        StartCoroutine(ResetInteractables());

        // Achievement thresholds are re-checked on every confirm, whichever tab is active. The
        // StatManager flags make each unlock call happen only once.
        if (!StatManager.Achievement_H06 && StaffManager.Staff.Count >= 6) {
            MonoSingleton<HS_AchievementManager>.Instance.UnlockAchievement(12);
            StatManager.Achievement_H06 = true;
        }

        if (!StatManager.Achievement_H07 && StaffManager.Staff.Count >= 13) {
            MonoSingleton<HS_AchievementManager>.Instance.UnlockAchievement(19);
            StatManager.Achievement_H07 = true;
        }
    }

    /// <summary>
    /// Every store click handler calls this first. All three panels then stay non-interactable
    /// while a confirm is pending, until YesClicked, NoClicked or Cancel re-enable them.
    /// </summary>
    public void DisableInteractable() {
        _StaffCanvasGroup.interactable = false;
        _DecorCanvasGroup.interactable = false;
        _RoomsCanvasGroup.interactable = false;
    }

    /// <summary>
    /// Re-enabling waits one frame. The groups therefore stay non-interactable for the rest of the
    /// frame in which the confirm or cancel happened, and the final yield simply ends the
    /// coroutine.
    /// </summary>
    public IEnumerator ResetInteractables() {
        yield return null;
        _RoomsCanvasGroup.interactable = true;
        _DecorCanvasGroup.interactable = true;
        _StaffCanvasGroup.interactable = true;
        yield return null;
    }

    /// <summary>
    /// Drops every pending store purchase and the carousel latch. HireStaff and ConfirmStaffHire
    /// are not cleared here, so NoClicked's hire branch still runs afterwards.
    /// </summary>
    public void AllBoolClear() {
        bonusOffered = false;
        NotEnoughGM = false;
        EnoughToHire = false;
        RenovateBar = false;
        RenovateDreamTheatre = false;
        RenovateStaffRoom = false;
        RenovateRestrooms = false;
        RenovateRandD = false;
        RenovateServerRoom = false;
        RenovateImaginarium = false;
        RennovateAtriumBottom = false;
        RennovateAtriumTop = false;
        RennovateLeftHemBottom = false;
        RennovateLivingQuarters = false;
        RennovateRightHemTop = false;
        RennovateRightHemBottom = false;
        RennovateLeftHemTop = false;
        PurchasePoolTable = false;
        PurchaseCleaner = false;
        PurchaseCat = false;
        PurchaseCoffeeMachine = false;
        PurchasePosters = false;
        PurchaseAlarmClock = false;
        PurchaseComic = false;
        PurchaseComic2 = false;
        PurchaseBowTie = false;
        PurchaseBowTie2 = false;
        // Releasing the latch lets the stick move the staff carousel again.
        staffNextTrigger = false;
    }

    /// <summary>
    /// Both branches restore the last selected object through the SetCurrentEventObject component,
    /// and the no-flag is reset after use.
    /// </summary>
    public void ReturnSelectedButton() {
        if (no) {
            EVENT_MANAGER.SetLastSelected();
            no = false;
        }
        else {
            EVENT_MANAGER.SetLastSelected();
        }
    }

    /// <summary>
    /// Cancels the confirmation. It clears the pending flags, restores the hire UI if a hire was
    /// open, re-enables the panels after a frame, and returns focus to the last selected control.
    /// </summary>
    public void NoClicked() {
        AllBoolClear();

        if (RenovateServerRoom) {
            GameObject.Find("Click").GetComponent<AudioSource>().Play();
            DialogueText.text = "We really need to get the Memory Bank back online.";
            RenovateServerRoom = false;
        }

        if (HireStaff) {
            PlaceholderUserStaffName = false;
            UserStaffName = "";
            HireStaff = false;
            ConfirmStaffHire = false;
            StaffNextButton.interactable = true;
            StaffBackButton.interactable = true;
            // Focus goes back to the hire button, so a controller user lands on the control they
            // came from.
            eventSystem.SetSelectedGameObject(StaffPurchaseButton);
        }
        no = true;
        StartCoroutine(ResetInteractables());
        ReturnSelectedButton();
    }

    /// <summary>
    /// Closing only fires the animator trigger on this object. Hiding the store is left to that
    /// animation.
    /// </summary>
    public void CloseStore() {
        MonitorScreenAni.SetTrigger("SlideOut");
    }

    /// <summary>
    /// The memory bank button is the store's default focus target.
    /// </summary>
    public void SetDefaultSelectable() {
        _DefaultSelectable.Select();
    }
}
