/*
 * Builds Ted's room, Teddy's room and the HR office with its store. Each scene method starts from
 * Gameplay's shared setup, adds its own objects by name, then hands the scene's dialogue manager
 * the objects it works with. RoomButton gives every button an Image, an Animator and its listeners
 * through Wire; StoreButton adds whether the button starts shown; Spine makes a character body;
 * and LeaveDisplay makes the room's leave display. Found needs its named object to exist already,
 * so Gameplay runs before any Found. In the HR office the store and Thea's manager are added
 * before the buttons bound to their methods, and their references are filled in once those buttons
 * exist.
 */
using Resources2DDL;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    /// <summary>Ted's room, Teddy's room and the HR office with its store.</summary>
    public static partial class SceneTable
    {
        static void TedsRoom()
        {
            // Comes first, so "TIME DISPLAY" and "SCORE DISPLAY" from the shared setup exist when
            // Found looks them up below.
            Gameplay();
            // GameObject.Find returns only an active object, so the camera must be active here;
            // the dialogue manager keeps it as its Camera.
            var camera = GameObject.Find("Main Camera");
            camera.Add<UnityStandardAssets.ImageEffects.MotionBlurDrunk>(m => m.enabled = false);
            Sound("Music", null, "Music").loop = true;
            Obj("Stop", tag: "Stop").Add<Collider2D>();
            var wardrobe = With<WardrobeManager>("WARDROBE");
            // Only this scene hands TedManager the wardrobe; the other two scenes add TedManager
            // bare.
            var ted = Spine("TED_Spine").gameObject.Add<TedManager>(t => t.WARDROBE_MANAGER = wardrobe);
            var leave = LeaveDisplay();

            Obj("TedsRoomManager").Add<TedsRoomManager>(m =>
            {
                // The cat and the alarm clocks are children of the manager's object and start
                // inactive.
                m.Cat = Obj("Cat", m.gameObject, active: false);
                m.AlarmClock = Obj("AlarmClock9pm", m.gameObject, active: false);
                m.AlarmClock7am = Obj("AlarmClock7am", m.gameObject, active: false);
                m.AlarmClock8am = Obj("AlarmClock8am", m.gameObject, active: false);
                m.AlarmClock10pm = Obj("AlarmClock10pm", m.gameObject, active: false);
                m.AlarmClock11pm = Obj("AlarmClock11pm", m.gameObject, active: false);
            });
            Obj("NewDayDisplay").Add<NewDayDisplay>(d =>
            {
                d.Day = With<Text>("Day", d.gameObject);
                d.Time = With<Text>("Time", d.gameObject);
            });

            var manager = Obj("DialogueManager_TedsRoom");
            // The AudioSource is on the object before the dialogue manager is added, and the
            // typing sounds below become its children.
            manager.Add<AudioSource>();
            manager.Add<DialogueManagerTedsRoom>(d =>
            {
                d.Ted = ted.gameObject;
                d.TED_CONTROL = ted;
                d.LEAVE_ROOM = leave;
                // Each Found needs its named object to exist: for a missing one Commands.Find
                // gives null, and GetComponent on it throws.
                d.LOCATION_MANAGER = Found<LocationManager>("LocationManager");
                d.CHAR_DIAG_MANAGER = Found<CharacterDialogueManager>("Character Dialogue Manager");
                d.RENNOVATION_MANAGER = Found<RennovationManager>("Renovation Manager");
                d.TIME_DISPLAY_MANAGER = Found<TimeDisplayManager>("TIME DISPLAY");
                d.Camera = camera;
                d.DialogueBoxes = With<Animator>("DialogueBoxes").gameObject;
                // The dialogue text is looked up under "DialogueBoxes", the animated box that
                // holds it.
                d.DialogueLoc = With<DrabeLia.UI.LocalizedText>("TedText", d.DialogueBoxes);
                d.SceneTransition = With<Animator>("SceneTransition").gameObject;
                d.LeaveDisplay = leave.gameObject;
                d.ButtonGuide = With<Animator>("ButtonGuide").gameObject;
                d.Typing2 = Sound("Typing2", manager).gameObject;
                d.Typing3 = Sound("Typing3", manager).gameObject;
                // YesNoButtons starts inactive, so the yes and no buttons made under it stay
                // hidden until it is switched on.
                d.YesNoButtons = Obj("YesNoButtons", active: false);
                // Method groups such as d.YesClicked are bound to this dialogue manager instance
                // when RoomButton is called.
                var yes = RoomButton("YesButton", d.YesNoButtons, d.YesClicked);
                d.YesButtonObject = yes.gameObject;
                RoomButton("NoButton", d.YesNoButtons, d.NoClicked);
                // The exit button sits under LEAVE DISPLAY, beside the leave button and icon that
                // LeaveRoom holds.
                d.exitButton = RoomButton("ExitButton", leave.gameObject, d.ExploreClicked);
                d.BedButton = RoomButton("BedButton", null, d.GoToBed);
                // This button and the next get no listeners here: their params array is empty.
                d.WardrobeButton = RoomButton("WardrobeButton", null);
                d.InteractWithTedButton = RoomButton("InteractWithTedButton", null);
            });
        }

        static void TeddysRoom()
        {
            Gameplay();
            Sound("Music", null, "Music").loop = true;
            Obj("Stop", tag: "Stop").Add<Collider2D>();
            var ted = Spine("TED_Spine");
            ted.transform.position = new Vector3(6, 0, 0);
            ted.gameObject.Add<TedManager>();
            var teddy = Spine("TEDDY_Spine").gameObject.Add<TeddyAnimations>();
            var leave = LeaveDisplay();
            // The scene manager and the dialogue manager share Teddy's Spine object.
            Obj("TeddysRoomSceneManager").Add<TeddysRoomSceneManager>(m => m.TeddySpine = teddy.gameObject);

            var manager = Obj("DialogueManager_TeddysRoom");
            manager.Add<AudioSource>();
            manager.Add<DialogueManagerTeddysRoom>(d =>
            {
                d.Teddy = teddy.gameObject;
                d.TEDDY_CONTROL = teddy;
                d.LEAVE_ROOM = leave;
                d.LOCATION_MANAGER = Found<LocationManager>("LocationManager");
                d.CHAR_DIAG_MANAGER = Found<CharacterDialogueManager>("Character Dialogue Manager");
                d.RENNOVATION_MANAGER = Found<RennovationManager>("Renovation Manager");
                d.DialogueBoxes = With<Animator>("DialogueBoxes").gameObject;
                // Ted's and Teddy's lines get separate boxes under DialogueBoxes: DialogueLoc is
                // Ted's text and DialogueChar2Loc is Teddy's.
                d.TedDialogue = Obj("TedDialogue", d.DialogueBoxes);
                d.DialogueLoc = With<DrabeLia.UI.LocalizedText>("TedText", d.TedDialogue);
                d.TeddyDialogue = Obj("TeddyDialogue", d.DialogueBoxes);
                d.DialogueChar2Loc = With<DrabeLia.UI.LocalizedText>("TeddyText", d.TeddyDialogue);
                d.SceneTransition = With<Animator>("SceneTransition").gameObject;
                d.LeaveDisplay = leave.gameObject;
                d.ButtonGuide = With<Animator>("ButtonGuide").gameObject;
                d.Typing2 = Sound("Typing2", manager).gameObject;
                d.Typing3 = Sound("Typing3", manager).gameObject;
                d.YesNoButtons = Obj("YesNoButtons", active: false);
                d.YesButtonObject = RoomButton("YesButton", d.YesNoButtons, d.YesClicked).gameObject;
                RoomButton("NoButton", d.YesNoButtons, d.NoClicked);
                d.exitButton = RoomButton("ExitButton", leave.gameObject, d.ExploreClicked);
                // Ted's tie is a button with no parent that calls TedsTieDialogue.
                d.TedsTie = RoomButton("TedsTie", null, d.TedsTieDialogue).gameObject;
            });
        }

        static void HrOffice()
        {
            Gameplay();
            // Read early: StoreNav and the button-state manager both get this one event system.
            var events = Found<EventSystem>("EventSystem");
            // Kept in a variable because Thea's dialogue manager takes it as HR_Music.
            var music = Sound("Music", null, "Music");
            music.loop = true;
            Obj("Stop", tag: "Stop").Add<Collider2D>();
            var ted = Spine("TED_Spine");
            ted.transform.position = new Vector3(-6, 0, 0);
            ted.gameObject.Add<TedManager>();
            var leave = LeaveDisplay();

            var monitor = Obj("STORE MONITOR");
            monitor.Add<Animator>();
            // The store and Thea's dialogue manager exist before any store button, since each
            // purchase button is bound to a method of both.
            var store = monitor.Add<StoreManager>();
            var hrObject = Obj("DialogueManager_HR");
            hrObject.Add<AudioSource>();
            var hr = hrObject.Add<DialogueManager_HR>();
            // The black overlay is a child of the monitor and goes to both the store and Thea's
            // manager.
            var overlay = With<Animator>("StoreBlackOverlay", monitor).gameObject;

            // Rooms
            var rooms = Obj("Rooms", monitor);
            // Rooms is the only one of the three pages built active.
            rooms.Add<CanvasGroup>();
            store.LockedRooms = Obj("LockedRooms", rooms);
            // Each store button passes the store's click handler, then Thea's purchase method;
            // true shows the button at once, false leaves it inactive. The first six rooms are
            // shown, and the seven after them start hidden.
            store.MemoryBankButton = StoreButton("MemoryBankButton", rooms, true, store.ServerRoomClicked, hr.Purchase_MemoryBank);
            store.RandDButton = StoreButton("RandDButton", rooms, true, store.RandDClicked, hr.Purchase_RandD);
            store.StaffRoomButton = StoreButton("StaffRoomButton", rooms, true, store.StaffRoomClicked, hr.Purchase_LivingQuarters);
            store.ReverieBarButton = StoreButton("ReverieBarButton", rooms, true, store.ReveriBarClicked, hr.Purchase_ReverieBar);
            store.DreamTheatreButton = StoreButton("DreamTheatreButton", rooms, true, store.DreamTheatreClicked, hr.Purchase_DreamTheatre);
            store.ImaginariumButton = StoreButton("ImaginariumButton", rooms, true, store.ImaginariumrClicked, hr.Purchase_Imaginarium);
            store.RestroomsButton = StoreButton("RestroomsButton", rooms, false, store.RestroomClicked, hr.Purchase_Restrooms);
            store.AtriumTopButton = StoreButton("AtriumTopButton", rooms, false, store.AtriumTopClicked, hr.Purchase_Bridge);
            store.AtriumBottomButton = StoreButton("AtriumBottomButton", rooms, false, store.AtriumBottomClicked, hr.Purchase_Atrium);
            store.RightHemTopButton = StoreButton("RightHemTopButton", rooms, false, store.RightHemTopClicked, hr.Purchase_RightHemTop);
            store.RightHemBottomButton = StoreButton("RightHemBottomButton", rooms, false, store.RightHemBottomClicked, hr.Purchase_RightHemBottom);
            store.LeftHemTopButton = StoreButton("LeftHemTopButton", rooms, false, store.LeftHemToplicked, hr.Purchase_LeftHemTop);
            store.LeftHemBottomButton = StoreButton("LeftHemBottomButton", rooms, false, store.LivingQuartersClicked, hr.Purchase_LeftHemBottom);

            // Decor
            var decor = Obj("Decor", monitor, active: false);
            // Decor starts inactive, so even its three buttons marked true (alarm clock, comic,
            // cleaner) are unseen until Decor is active; the other seven stay hidden after that.
            decor.Add<CanvasGroup>();
            // DecorLocked hangs from the monitor, not from Decor, so it is shown or hidden on its
            // own.
            store.DecorLocked = Obj("DecorLocked", monitor, active: false);
            store.AlarmClockButton = StoreButton("AlarmClockButton", decor, true, store.AlarmClockClicked, hr.Purchase_AlarmClock);
            store.ComicButton = StoreButton("ComicButton", decor, true, store.ComicClicked, hr.Purchase_Comic);
            store.CleanerButton = StoreButton("CleanerButton", decor, true, store.CleanerClicked, hr.Purchase_Cleaner);
            store.CoffeeButton = StoreButton("CoffeeButton", decor, false, store.CoffeeMachineClicked, hr.Purchase_CoffeeMachine);
            store.PosterButton = StoreButton("PosterButton", decor, false, store.PostersClicked, hr.Purchase_Posters);
            store.PoolTableButton = StoreButton("PoolTableButton", decor, false, store.PoolTableClicked, hr.Purchase_PoolTable);
            store.BowTieButton = StoreButton("BowTieButton", decor, false, store.BowTieClicked, hr.Purchase_BowTie);
            store.BowTie2Button = StoreButton("BowTie2Button", decor, false, store.BowTie2Clicked, hr.Purchase_BowTie2);
            store.OfficeCatButton = StoreButton("OfficeCatButton", decor, false, store.CatClicked, hr.Purchase_Cat);
            store.ComicBook2Button = StoreButton("ComicBook2Button", decor, false, store.Comic2Clicked, hr.Purchase_Comic2);

            // Staff: the card carousel, hire and bonus
            var staff = Obj("Staff", monitor, active: false);
            // Staff starts inactive like Decor; inside it the hire button is active, and the bonus
            // button is active under the inactive OfferStaffBonus.
            staff.Add<CanvasGroup>();
            store.StaffCardHolder = Obj("StaffCardHolder", staff);
            store.StaffCardHolder.Add<StaffCardHolderManager>();
            var hire = StoreButton("StaffPurchaseButton", staff, true, store.HireStaffClicked, hr.HireStaff);
            store.StaffPurchaseButton = hire;
            // HireButton and tabs.StaffPurchaseButton are the same component: RoomButton adds a
            // ButtonControl and returns it as a Button, so GetComponent of either type finds it.
            store.HireButton = hire.GetComponent<DrabeLia.UI.ButtonControl>();
            store.OfferStaffBonus = Obj("OfferStaffBonus", staff, active: false);
            store.BonusButton = StoreButton("BonusButton", store.OfferStaffBonus, true, store.OfferBonusClicked, hr.OfferStaffBonus);
            // Next and back each call AnimateStaffCard first, then StaffNextClicked or
            // StaffBackClicked.
            var next = RoomButton("StaffNextButton", staff, store.AnimateStaffCard, store.StaffNextClicked);
            var back = RoomButton("StaffBackButton", staff, store.AnimateStaffCard, store.StaffBackClicked);

            // The tabs, and the yes/no of a purchase
            var tabs = Obj("Tabs", monitor).Add<BUttonAniManagerStore>();
            // Each tab calls the store's page handler, then the tab animator's handler; the same
            // three buttons also go to StoreNav and to Thea's manager.
            var roomsTab = RoomButton("RoomsTab", tabs.gameObject, store.RoomButtonClicked, tabs.ClickRooms);
            var staffTab = RoomButton("StaffTab", tabs.gameObject, store.StaffButtonClicked, tabs.ClickStaff);
            var decorTab = RoomButton("DecorTab", tabs.gameObject, store.DecorButtonClicked, tabs.ClickDecor);
            var close = RoomButton("CloseButton", tabs.gameObject, hr.MonitorSlideOut);
            tabs.RoomsButton = roomsTab;
            tabs.StaffButton = staffTab;
            tabs.DecorButton = decorTab;
            tabs.StaffPurchaseButton = hire.GetComponent<Button>();
            // The scene's one yes/no pair has no parent, so it lies outside the monitor; each
            // button calls Thea's handler first and the store's second.
            var yesNo = Obj("YesNoButtons", active: false);
            var yes = RoomButton("YesButton", yesNo, hr.YesClicked, store.YesClicked);
            RoomButton("NoButton", yesNo, hr.Clear, store.NoClicked);

            store.Rooms = rooms;
            store.Decor = decor;
            store.Staff = staff;
            store.BlackOverlay = overlay;
            store.StaffNextButton = next;
            store.StaffBackButton = back;
            // "EventSystem" here is the same object as events above, read this time for its
            // SetCurrentEventObject.
            store.RENNOVATION_MANAGER = Found<RennovationManager>("Renovation Manager");
            store.JOB_MANAGER = Found<JobManager>("JobList");
            store.SP_DISPLAY = Found<SPDisplay>("SCORE DISPLAY");
            store.EVENT_MANAGER = Found<SetCurrentEventObject>("EventSystem");

            Obj("StoreNav", monitor).Add<StoreNavManager>(n =>
            {
                n.eventSystem = events;
                n.StoreAnim = tabs;
                n.MemoryBankButton = store.MemoryBankButton;
                // StoreNav gets one button from each page: the memory bank, the hire button and
                // the alarm clock.
                n.Staff1Button = hire;
                n.Decor1Button = store.AlarmClockButton;
                n.RoomsButton = roomsTab;
                n.StaffButton = staffTab;
                n.DecorButton = decorTab;
                n.StoreManagerObject = monitor;
            });
            // The monitor itself carries the button manager with next, back and close, and the
            // state manager with the event system.
            monitor.Add<StoreButtonManager>(b =>
            {
                b.StaffNextButton = next;
                b.StaffPreviousButton = back;
                b.CloseButton = close;
            });
            monitor.Add<StoreButtoNStatesManager>(b => b.eventSystem = events);

            // Thea, and her dialogue
            hr.StoreMonitor = monitor;
            hr.StoreBlackOverlay = overlay;
            hr.HR_Music = music;
            hr.STORE_MANAGER = store;
            hr.LEAVE_ROOM = leave;
            hr.LOCATION_MANAGER = Found<LocationManager>("LocationManager");
            hr.CHAR_DIAG_MANAGER = Found<CharacterDialogueManager>("Character Dialogue Manager");
            hr.STAFF_MANAGER = Found<StaffManager>("StaffManager");
            // Thea's manager shares the store's job manager and event object instead of looking
            // them up again.
            hr.JOB_MANAGER = store.JOB_MANAGER;
            hr.EVENT_MANAGER = store.EVENT_MANAGER;
            hr.DialogueBoxes = With<Animator>("DialogueBoxes").gameObject;
            hr.TedDialogue = Obj("TedDialogue", hr.DialogueBoxes);
            hr.DialogueLoc = With<DrabeLia.UI.LocalizedText>("TedText", hr.TedDialogue);
            // Thea's lines go in EngineerDialogue, which has its own Animator, and Ted's go in
            // TedDialogue; both sit under DialogueBoxes.
            hr.EngineerDialogue = With<Animator>("EngineerDialogue", hr.DialogueBoxes).gameObject;
            hr.DialogueChar2Loc = With<DrabeLia.UI.LocalizedText>("TheaText", hr.EngineerDialogue);
            hr.SceneTransition = With<Animator>("SceneTransition").gameObject;
            hr.LeaveDisplay = leave.gameObject;
            hr.CortexCat = Obj("CortexCat", active: false);
            hr.Typing2 = Sound("Typing2", hrObject).gameObject;
            hr.Typing3 = Sound("Typing3", hrObject).gameObject;
            hr.YesNoButtons = yesNo;
            hr.YesButtonObject = yes.gameObject;
            hr.exitButton = RoomButton("ExitButton", leave.gameObject, hr.LeaveEngineering);
            // Clicking Thea calls MonitorSlideIn, the counterpart of CloseButton's
            // MonitorSlideOut; the notice button below is wired but kept by no field.
            hr.interactTheaButton = RoomButton("Thea", null, hr.MonitorSlideIn);
            RoomButton("NoticeButton", null, hr.NoticeButtonClicked);
            // These are the same tab, next and back buttons that the store and its helpers hold.
            hr.RoomsButton = roomsTab;
            hr.StaffButton = staffTab;
            hr.DecorButton = decorTab;
            hr.StaffNextButton = next;
            hr.StaffBackButton = back;
        }

        /// <summary>A store item: its button (shown or not yet) with its image, calling the store and Thea.</summary>
        static GameObject StoreButton(string name, GameObject parent, bool active, params UnityEngine.Events.UnityAction[] calls)
        {
            // Active is set after the listeners are wired, so an inactive store button keeps them
            // for when it is shown.
            var button = RoomButton(name, parent, calls).gameObject;
            button.SetActive(active);
            return button;
        }

        /// <summary>A character's Spine with the animator its script switches off, and a box that meets the "Stop" marker.</summary>
        static SkeletonAnimation Spine(string name)
        {
            // Animator, Collider2D and SkeletonAnimation go on the named object in that order;
            // callers reach the object through the returned SkeletonAnimation's gameObject.
            var go = Obj(name);
            go.Add<Animator>();
            go.Add<Collider2D>();
            return go.Add<SkeletonAnimation>();
        }

        /// <summary>"LEAVE DISPLAY": the room's leave button and its console icon, both animated.</summary>
        static LeaveRoom LeaveDisplay()
        {
            // The display and both of its children get an Animator, and LeaveRoom is handed the
            // two children.
            var display = Obj("LEAVE DISPLAY");
            display.Add<Animator>();
            return display.Add<LeaveRoom>(l =>
            {
                l.LeaveButton = With<Animator>("LeaveButton", display).gameObject;
                l.XboxLeaveIcon = With<Animator>("XboxLeaveIcon", display).gameObject;
            });
        }

        static Button RoomButton(string name, GameObject parent, params UnityEngine.Events.UnityAction[] calls)
        {
            // Every room button is a ButtonControl; assigning image also makes that Image the
            // button's target graphic.
            var button = Obj(name, parent).Add<DrabeLia.UI.ButtonControl>();
            button.image = button.gameObject.Add<Image>();
            button.gameObject.Add<Animator>();
            // Wire gets the calls in the order given; with none there is nothing to add.
            Wire(button.onClick, calls);
            return button;
        }
    }
}
