/*
 * Builds each talk room scene by creating its objects and components in code and filling their
 * fields, in place of values set by hand in the editor. Every scene method first calls Gameplay(),
 * then usually makes a TalkRooms.Room, which creates the pieces the rooms share. The method then
 * adds that room's dialogue manager to room.Manager and fills its fields from the room, from
 * objects looked up by name, and from new objects whose button clicks are wired to the manager's
 * methods. When two components must refer to each other, the one made first takes the other's
 * reference after both exist.
 */
using DrabeLia.UI;
using DrabeLia.Video;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    /// <summary>The staff room, restroom, Reverie bar, Dream Theatre, Imaginarium and memory bank.</summary>
    public static partial class SceneTable
    {
        static void StaffRoom()
        {
            // Each scene method here calls Gameplay() before it builds anything of its own.
            Gameplay();
            // The Room has to exist before the configuration below runs, because that
            // configuration reads the room's dialogue boxes, transition, typing sounds and leave
            // display.
            var room = new TalkRooms.Room("DialogueManager_StaffRoom");
            room.Manager.Add<DialogueManager_StaffRoom>(d =>
            {
                d.CHAR_DIAG_MANAGER = Found<CharacterDialogueManager>("Character Dialogue Manager");
                d.LOCATION_MANAGER = Found<LocationManager>("LocationManager");
                d.LEAVE_ROOM = room.LeaveRoom;
                d.DialogueBoxes = room.DialogueBoxes;
                d.SceneTransition = room.SceneTransition;
                d.LeaveDisplay = room.LeaveDisplay;
                d.Typing2 = room.Typing2;
                d.Typing3 = room.Typing3;
                d.CortexCat = Obj("CortexCat", active: false);
                // YesNo gives back the hidden button pair for YesNoButtons and fills
                // YesButtonObject through its out parameter; here No just clears the dialogue.
                d.YesNoButtons = room.YesNo(out d.YesButtonObject, d.YesClicked, d.Clear);
                // Exit returns the Button made on the leave display, and the manager keeps it as
                // exitButton.
                d.exitButton = room.Exit(d.LeaveStaffRoom);
            });
        }

        static void Restroom()
        {
            Gameplay();
            var room = new TalkRooms.Room("DialogueManager_Toilet");
            room.Manager.Add<DialogueManager_Toilet>(d =>
            {
                d.LOCATION_MANAGER = Found<LocationManager>("LocationManager");
                d.CHAR_DIAG_MANAGER = Found<CharacterDialogueManager>("Character Dialogue Manager");
                // The renovation manager is found by the name "Renovation Manager", not by how the
                // field is spelt.
                d.RENNOVATION_MANAGER = Found<RennovationManager>("Renovation Manager");
                d.LEAVE_ROOM = room.LeaveRoom;
                d.DialogueBoxes = room.DialogueBoxes;
                d.SceneTransition = room.SceneTransition;
                d.LeaveDisplay = room.LeaveDisplay;
                d.Typing2 = room.Typing2;
                d.Typing3 = room.Typing3;
                d.ButtonGuide = With<Animator>("ButtonGuide").gameObject;
                // The dirty background starts visible and the fixed one starts hidden, so the room
                // opens in its dirty state.
                d.ToiletBG_dirty = Obj("ToiletBG_dirty");
                d.ToiletBG_fixed = Obj("ToiletBG_fixed", active: false);
                var graffiti = With<Button>("GraffitiButton");
                // Clicking the graffiti calls ClickGraffiti; the manager also keeps the button's
                // GameObject so it can show or hide it.
                Wire(graffiti.onClick, d.ClickGraffiti);
                d.GraffitiButton = graffiti.gameObject;
                d.YesNoButtons = room.YesNo(out d.YesButtonObject, d.YesClicked, d.NoClicked);
                // Here the exit button runs ExploreClicked instead of a leave method.
                d.exitButton = room.Exit(d.ExploreClicked);
            });
        }

        static void ReverieBar()
        {
            Gameplay();
            // The score display is looked up once, before the room is built, and given to the
            // manager as SP_DISPLAY.
            var score = Found<SPDisplay>("SCORE DISPLAY");
            var room = new TalkRooms.Room("DialogueManager_Bar");
            room.Manager.Add<DialogueManager_Bar>(d =>
            {
                d.eventSystem = Found<EventSystem>("EventSystem");
                d.LOCATION_MANAGER = Found<LocationManager>("LocationManager");
                d.CHAR_DIAG_MANAGER = Found<CharacterDialogueManager>("Character Dialogue Manager");
                d.STAFF_MANAGER = Found<StaffManager>("StaffManager");
                d.JOB_MANAGER = Found<JobManager>("JobList");
                // The bar manager gets the TedManager the Room put on Ted's Spine object.
                d.TED_MANAGER = room.Ted;
                d.SP_DISPLAY = score;
                d.LEAVE_ROOM = room.LeaveRoom;
                d.DialogueBoxes = room.DialogueBoxes;
                d.SceneTransition = room.SceneTransition;
                d.LeaveDisplay = room.LeaveDisplay;
                d.Typing2 = room.Typing2;
                d.Typing3 = room.Typing3;
                // The barkeep's dialogue box is looked up with room.DialogueBoxes as its second
                // argument, unlike the other lookups in this method.
                d.BarkeepDialogue = With<Animator>("BarkeepDialogue", room.DialogueBoxes).gameObject;
                d.PoolTable = Obj("PoolTable", active: false);
                d.Cat = Obj("Cat", active: false);
                d.DennisAndRoger = Obj("DennisAndRoger", active: false);
                foreach (var name in new[] { "Dennis", "Roger" })
                {
                    // Each of the two staff objects takes its own name as its tag, so "Dennis" is
                    // tagged "Dennis" and "Roger" is tagged "Roger".
                    var staff = Obj(name, d.DennisAndRoger, tag: name);
                    staff.Add<SkeletonAnimation>();
                    staff.Add<AudioSource>();
                    staff.Add<Staff_Male_Manager>();
                }
                // Tess's menu: a drink, gossip, or done talking.
                d.TessBarOptions = Obj("TessBarOptions", active: false);
                d.TessBarOptions.Add<Animator>();
                d.DrinkButton = With<ButtonControl>("Drink", d.TessBarOptions);
                Wire(d.DrinkButton.onClick, d.OrderBeer);
                d.DrinkButtonObj = d.DrinkButton.gameObject;
                d.GossipButton = With<ButtonControl>("Gossip", d.TessBarOptions);
                Wire(d.GossipButton.onClick, d.BarkeepGossip);
                d.LeaveButton = With<ButtonControl>("Leave", d.TessBarOptions);
                // Leave only clears the dialogue and does not run a leave method.
                Wire(d.LeaveButton.onClick, d.Clear);
                d.InteractBarkeep = With<Button>("Barkeep");
                Wire(d.InteractBarkeep.onClick, d.ClickBarkeep);
                // In this room the Yes object goes into the field YesButton, not YesButtonObject.
                d.YesNoButtons = room.YesNo(out d.YesButton, d.YesClicked, d.Clear);
                d.exitButton = room.Exit(d.LeaveBar);
            });
        }

        static void DreamTheatre()
        {
            Gameplay();
            // The video manager is looked up with null as its second argument and is given the
            // main-story level ID and the full-screen video texture.
            With<VideoManager>("VideoManager", null, v =>
            {
                v.ID = LevelID.ControlMainStory;
                v.FullScreenVideo = With<VideoTexture>("FullScreenVideo");
            });
            var room = new TalkRooms.Room("DialogueManager_DreamTheatre");
            var scenes = Obj("SCENES");
            scenes.Add<AudioSource>();
            var movie = Obj("MovieManager").Add<MovieManager_DreamTheatre_new>(m =>
            {
                m.DreamTheatreDialogueManager = room.Manager;
                // The queue holds 26 scene names, from "5_DreamTheatre_0" up to
                // "5_DreamTheatre_25"; the name at index i ends in i.
                m.SceneQueue = new string[26];
                for (int i = 0; i < m.SceneQueue.Length; i++) m.SceneQueue[i] = "5_DreamTheatre_" + i;
            });
            // The exit is made once, before either dialogue manager, because both managers keep
            // this same Button; clicking it calls the movie manager's LeaveDreamTheatre.
            var exit = room.Exit(movie.LeaveDreamTheatre);
            // The movie manager holds the room's manager object (from
            // m.DreamTheatreDialogueManager) and also this dialogue component, which is added to
            // that same object.
            movie.DREAM_DIAG = room.Manager.Add<DialogueManager_DreamTheatre>(d =>
            {
                d.eventSystem = Found<EventSystem>("EventSystem");
                d.CHAR_DIAG_MANAGER = Found<CharacterDialogueManager>("Character Dialogue Manager");
                d.LOCATION_MANAGER = Found<LocationManager>("LocationManager");
                d.DialogueBoxes = room.DialogueBoxes;
                d.SceneTransition = room.SceneTransition;
                d.LeaveDisplay = room.LeaveDisplay;
                d.Typing2 = room.Typing2;
                d.Typing3 = room.Typing3;
                // The SCENES object, which already has an AudioSource, is given to this manager,
                // and the scene-9 dialogue component is added to it below.
                d.Scene9Dialogue_Manager = scenes;
                d.Thea = KeepAsPrefab(Obj("Thea"));
                d.Thea.Add<SkeletonAnimation>();
                d.Thea.Add<AudioSource>();
                d.Thea.Add<Staff_Female_Manager>();
                d.YesNoButtons = room.YesNo(out d.YesButtonObject, d.YesClicked, d.Clear);
                d.exitButton = exit;
            });
            movie.DIAG_MANAGER_SCENE9 = scenes.Add<DialogueManager_Scene9_DreamTheatre>(d =>
            {
                d.CHAR_DIAG_MANAGER = Found<CharacterDialogueManager>("Character Dialogue Manager");
                d.LOCATION_MANAGER = Found<LocationManager>("LocationManager");
                d.DreamTheatreDialogueManager = room.Manager;
                // Scene 9 has its own dialogue boxes; it shares only the room's transition, leave
                // display and typing sounds.
                d.DialogueBoxes = With<Animator>("Scene9DialogueBoxes").gameObject;
                d.SceneTransition = room.SceneTransition;
                d.LeaveDisplay = room.LeaveDisplay;
                d.Curtains = With<Animator>("Curtains").gameObject;
                d.Typing2 = room.Typing2;
                d.Typing3 = room.Typing3;
                d.URGES = Obj("URGES", scenes, active: false);
                d.URGES_BG = With<Animator>("URGES_BG", scenes).gameObject;
                // URGES_BG is looked up and then hidden at once, since With is not given an active
                // flag here.
                d.URGES_BG.SetActive(false);
                d.OptionA_Button = TalkRooms.Urge(d.URGES, "OptionA", out d.UrgeOptionAText, d.UrgeOptionA, movie.OptionA);
                d.OptionB_Button = TalkRooms.Urge(d.URGES, "OptionB", out d.UrgeOptionBText, d.UrgeOptionB, movie.OptionB);
                d.OptionC_Button = TalkRooms.Urge(d.URGES, "OptionC", out d.UrgeOptionCText, d.UrgeOptionC, movie.OptionC);
                // Option D passes no movie action, so its button runs only the dialogue branch;
                // options A to C also run the matching movie option.
                d.OptionD_Button = TalkRooms.Urge(d.URGES, "OptionD", out d.UrgeOptionDText, d.UrgeOptionD, null);
                // The scene-9 pair is built by hand with only a Yes button; no No button is made
                // here.
                d.YesNoButtons = Obj("Scene9YesNo", scenes, active: false);
                var yes = With<ButtonControl>("Yes", d.YesNoButtons);
                Wire(yes.onClick, d.YesClicked);
                d.YesButtonObject = yes.gameObject;
                d.exitButton = exit;
            });
        }

        static void Imaginarium()
        {
            Gameplay();
            var room = new TalkRooms.Room("DialogueManager_Imaginarium");
            room.Manager.Add<DialogueManager_Imaginarium>(d =>
            {
                d.CHAR_DIAG_MANAGER = Found<CharacterDialogueManager>("Character Dialogue Manager");
                d.LOCATION_MANAGER = Found<LocationManager>("LocationManager");
                d.DialogueBoxes = room.DialogueBoxes;
                d.SceneTransition = room.SceneTransition;
                d.LeaveDisplay = room.LeaveDisplay;
                // Teddy's Spine object gets a SkeletonAnimation and the TeddyAnimations component.
                d.Teddy = Obj("TEDDY_Spine");
                d.Teddy.Add<SkeletonAnimation>();
                d.Teddy.Add<TeddyAnimations>();
                d.YesNoButtons = room.YesNo(out d.YesButtonObject, d.YesClicked, d.NoClicked);
                // The Imaginarium's exit calls LeaveTheatre.
                d.exitButton = room.Exit(d.LeaveTheatre);
            });
        }

        static void MemoryBank()
        {
            Gameplay();
            var score = Found<SPDisplay>("SCORE DISPLAY");
            // MemoryMusic is played before the Room is built, and the Room then adds its own
            // looped "Music" sound.
            Sound("MemoryMusic");
            var room = new TalkRooms.Room("DialogueManager_MemoryBank");
            // Axiom is tagged "Axiom" and gets the same three components as the bar's staff.
            var axiom = Obj("Axiom", tag: "Axiom");
            axiom.Add<SkeletonAnimation>();
            axiom.Add<AudioSource>();
            axiom.Add<Staff_Male_Manager>();

            // The memory monitor: the list of memories, a memory's details, and the search list that unlocks them.
            var monitor = With<Animator>("MemoryMonitor").gameObject;
            var bank = monitor.Add<MemoryBankManager>(m =>
            {
                m.eventSystem = Found<EventSystem>("EventSystem");
                m.CHAR_DIAG_MANAGER = Found<CharacterDialogueManager>("Character Dialogue Manager");
                m.FileElements = Obj("FileElements", monitor);
                m.FileElements.Add<CanvasGroup>();
                m.MemoryDetailView = Obj("MemoryDetailView", monitor);
                m.MemoryTitle = With<LocalizedText>("MemoryTitle", m.MemoryDetailView);
                m.MemoryDetailsText = With<LocalizedText>("MemoryDetailsText", m.MemoryDetailView);
                m.BackButton = With<Button>("BackButton", m.MemoryDetailView).gameObject;
                // The back button on the detail view returns to the main memory list.
                Wire(m.BackButton.GetComponent<Button>().onClick, m.DisplayMainScreen);
                m.CloseButton = With<Button>("CloseButton", monitor).gameObject;
                var display = new UnityAction[]
                {
                    m.DisplayMemory1, m.DisplayMemory2, m.DisplayMemory3, m.DisplayMemory4, m.DisplayMemory5, m.DisplayMemory6, m.DisplayMemory7,
                    m.DisplayMemory8, m.DisplayMemory9, m.DisplayMemory10, m.DisplayMemory11, m.DisplayMemory12, m.DisplayMemory13,
                    m.DisplayMemory14, m.DisplayMemory15,
                };
                // One array drives all 15 memory buttons: button i is named "Memory" + (i + 1) and
                // runs display[i]. For example, i = 4 gives "Memory5", which runs DisplayMemory5.
                var buttons = new Button[display.Length];
                for (int i = 0; i < display.Length; i++)
                {
                    buttons[i] = With<ButtonControl>("Memory" + (i + 1), m.FileElements);
                    Wire(buttons[i].onClick, display[i]);
                    // A named Sprite is added for each memory in the same order as the buttons, so
                    // with an empty list, Sprite i belongs to memory i + 1.
                    m.MemorySprite.Add(new Sprite { name = "Memory" + (i + 1) });
                }
                // Only the first three buttons are kept in fields; Memory1Obj is the GameObject of
                // the same button as MemoryButton1.
                m.Memory1Obj = buttons[0].gameObject;
                m.MemoryButton1 = buttons[0];
                m.MemoryButton2 = buttons[1];
                m.MemoryButton3 = buttons[2];
            });
            // The search list opens over the memory list (and shuts on its own back button), as the inspector showed it.
            var searchPanel = Obj("MemorySearch", monitor, active: false);
            // The search button sits on bank.FileElements, so the bank's configuration above must
            // have set that field by this point.
            var searchButton = With<Button>("SearchButton", bank.FileElements);
            // One click calls the bank's DisplaySearch and shows the search panel; the back button
            // on the panel does the reverse.
            Wire(searchButton.onClick, bank.DisplaySearch, () => searchPanel.SetActive(true));
            var searchBack = With<Button>("SearchBack", searchPanel);
            Wire(searchBack.onClick, bank.DisplayMainScreen, () => searchPanel.SetActive(false));
            searchPanel.Add<MemorySearchManager>(m =>
            {
                m.SP_DISPLAY = score;
                m.MemoryUnlocked = new Sprite { name = "MemoryUnlocked" };
                var unlock = new UnityAction[]
                {
                    m.UnlockMemory1, m.UnlockMemory2, m.UnlockMemory3, m.UnlockMemory4, m.UnlockMemory5, m.UnlockMemory6, m.UnlockMemory7,
                    m.UnlockMemory8, m.UnlockMemory9, m.UnlockMemory10, m.UnlockMemory11, m.UnlockMemory12, m.UnlockMemory13,
                    m.UnlockMemory14, m.UnlockMemory15,
                };
                // Each memory's slot: its image, its "not found" cover and its button (fields m1_Image … m15_Button).
                var type = typeof(MemorySearchManager);
                // Slots run from 1 to 15, one for each unlock action. For i = 3 it makes "Search3"
                // with m3_Image (hidden), m3_NotFound (shown) and an "Unlock3" button that runs
                // unlock[2], which is UnlockMemory3.
                for (int i = 1; i <= unlock.Length; i++)
                {
                    var slot = Obj("Search" + i, m.gameObject);
                    // The Image and NotFound fields are looked up without a null check, so if
                    // either field name is missing, SetValue is called on null and throws.
                    type.GetField("m" + i + "_Image").SetValue(m, Obj("Image", slot, active: false));
                    type.GetField("m" + i + "_NotFound").SetValue(m, Obj("NotFound", slot));
                    var button = With<ButtonControl>("Unlock" + i, slot);
                    button.gameObject.Add<Image>();
                    Wire(button.onClick, unlock[i - 1]);
                    // The button field is set only if it exists; when a slot has no such field,
                    // the button is still made and wired.
                    type.GetField("m" + i + "_Button")?.SetValue(m, button.gameObject);
                }
            });

            // The ExitScene component is made before the dialogue so the Yes/No buttons below can
            // call its methods; its YesNoButtons, TedDialogueBox and BlackOverlay are set after
            // the dialogue exists.
            var exit = Obj("ExitScene").Add<ExitScene>(e =>
            {
                e.LOCATION_MANAGER = Found<LocationManager>("LocationManager");
                e.RENNOVATION_MANAGER = Found<RennovationManager>("Renovation Manager");
                e.SceneTransition = room.SceneTransition;
                // ExitScene is given the GameObject of the Room's TedManager, not the component.
                e.Ted = room.Ted.gameObject;
            });
            var talk = room.Manager.Add<Dialogue_MemoryBank>(d =>
            {
                d.MemBankManager = bank;
                d.eventSystem = Found<EventSystem>("EventSystem");
                d.CHAR_DIAG_MANAGER = Found<CharacterDialogueManager>("Character Dialogue Manager");
                d.LEAVE_ROOM = room.LeaveRoom;
                d.DialogueBoxes = room.DialogueBoxes;
                d.LeaveDisplay = room.LeaveDisplay;
                d.Typing2 = room.Typing2;
                d.Typing3 = room.Typing3;
                d.MemoryMonitor = monitor;
                d.ButtonGuide = With<Animator>("ButtonGuide").gameObject;
                d.BlackOverlay = With<Animator>("BlackOverlay").gameObject;
                // The black overlay is looked up and then hidden, so it starts off.
                d.BlackOverlay.SetActive(false);
                d.ScreenLock = Obj("ScreenLock", monitor, active: false);
                // This reads the bank's Memory1Obj, so the bank has to be configured before this
                // dialogue.
                d.Memory1Button = bank.Memory1Obj;
                // This pair is built by hand, not with room.YesNo, because each button runs two
                // actions: Yes runs the exit's YesClicked and ClearDialogueBox_Exit, and No runs
                // the exit's NoClicked and Clear.
                d.YesNoButtons = Obj("YesNoButtons", room.DialogueBoxes, active: false);
                var yes = With<ButtonControl>("Yes", d.YesNoButtons);
                Wire(yes.onClick, exit.YesClicked, d.ClearDialogueBox_Exit);
                Wire(With<ButtonControl>("No", d.YesNoButtons).onClick, exit.NoClicked, d.Clear);
                d.YesButtonObject = yes.gameObject;
                d.exitButton = room.Exit(d.Exit);
                // The monitor's close button, which the bank made, slides the monitor out.
                d.CloseScreenButton = bank.CloseButton.GetComponent<Button>();
                Wire(d.CloseScreenButton.onClick, d.SlideOutMemoryMonitor);
                // The Axiom interaction button is looked up with the axiom object as its second
                // argument and answers with GenericHello.
                d.interactAxiomButton = With<Button>("InteractAxiom", axiom);
                Wire(d.interactAxiomButton.onClick, d.GenericHello);
            });
            // These links close the loop: ExitScene and the bank both need the dialogue, which was
            // built after them.
            exit.YesNoButtons = talk.YesNoButtons;
            exit.TedDialogueBox = room.DialogueBoxes;
            exit.BlackOverlay = talk.BlackOverlay;
            bank.DIAG_MEMORY_BANK = talk;
        }

        static void MemoryBankRepaired()
        {
            Gameplay();
            // The repaired memory bank has no Room; it only looks up its manager after Gameplay().
            With<MemoryBankRepairedManager>("MemoryBankRepairedManager");
        }

        /// <summary>What these rooms share.</summary>
        static class TalkRooms
        {
            /// <summary>
            /// The pieces every room talk has: its manager's object (with its typing sounds), Ted walking in, the room's
            /// music, the dialogue boxes, the scene fade and the leave display.
            /// </summary>
            public class Room
            {
                /// <summary>
                /// Manager holds the room's dialogue component and the two typing sounds; the other
                /// objects are given to that component's fields.
                /// </summary>
                public readonly GameObject Manager, DialogueBoxes, SceneTransition, LeaveDisplay, Typing2, Typing3;
                public readonly TedManager Ted;
                public readonly LeaveRoom LeaveRoom;

                public Room(string manager)
                {
                    Manager = Obj(manager);
                    Manager.Add<AudioSource>();
                    // The typing sounds are created with Manager as their second argument, and
                    // only their GameObjects are kept.
                    Typing2 = Sound("Typing2", Manager).gameObject;
                    Typing3 = Sound("Typing3", Manager).gameObject;
                    // The room music is created with null and "Music" as its extra arguments and
                    // set to loop.
                    Sound("Music", null, "Music").loop = true;
                    // Ted walks in from the left and stops at the marker, which he takes away.
                    var ted = Spine("TED_Spine ");
                    // Ted starts at x = -4, to the left of the stop marker.
                    ted.transform.position = new Vector3(-4, 0, 0);
                    Ted = ted.gameObject.Add<TedManager>();
                    Obj("Stop", tag: "Stop").Add<Collider2D>();
                    DialogueBoxes = With<Animator>("DialogueBoxes").gameObject;
                    SceneTransition = With<Animator>("SceneTransition").gameObject;
                    // LeaveRoom is the component SceneTable.LeaveDisplay() returns, and
                    // LeaveDisplay is its GameObject, where Exit puts the leave button.
                    LeaveRoom = SceneTable.LeaveDisplay();
                    LeaveDisplay = LeaveRoom.gameObject;
                }

                /// <summary>The Yes/No pair (hidden until asked); Yes is a ButtonControl, as the managers select it.</summary>
                public GameObject YesNo(out GameObject yesObject, UnityAction yes, UnityAction no)
                {
                    // Each call makes a new "YesNoButtons" object with DialogueBoxes as its second
                    // argument, so a room calls this once.
                    var buttons = Obj("YesNoButtons", DialogueBoxes, active: false);
                    var yesButton = With<ButtonControl>("Yes", buttons);
                    Wire(yesButton.onClick, yes);
                    Wire(With<ButtonControl>("No", buttons).onClick, no);
                    yesObject = yesButton.gameObject;
                    return buttons;
                }

                /// <summary>The leave button on the leave display.</summary>
                public Button Exit(UnityAction leave)
                {
                    // Each call makes another "ExitButton" on the leave display, so a room that
                    // shares an exit (as the Dream Theatre does) calls this once and reuses the
                    // result.
                    var exit = With<Button>("ExitButton", LeaveDisplay);
                    Wire(exit.onClick, leave);
                    return exit;
                }
            }

            /// <summary>An urge choice: its button picks the dialogue branch and, where it has one, the video branch.</summary>
            public static GameObject Urge(GameObject urges, string name, out LocalizedText label, UnityAction dialogue, UnityAction movie)
            {
                var button = With<ButtonControl>(name, urges);
                Wire(button.onClick, dialogue);
                // With a null movie action, only the dialogue action is wired to the button.
                if (movie != null) Wire(button.onClick, movie);
                // The label is looked up as "Label" with the button's object as its second
                // argument, and is handed back through the out parameter.
                label = With<LocalizedText>("Label", button.gameObject);
                return button.gameObject;
            }
        }
    }
}
