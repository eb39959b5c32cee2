/*
 * Builds the control-room hub scene in code. ControlRoomHub calls Gameplay, makes the
 * ButtonAnimatioNManager object, then runs the area builders in a fixed order, each storing what
 * it makes on one HubParts instance. Later builders read earlier results: HubFinance uses the
 * finance objects from HubScreens, and HubStaff uses the dialogue manager from HubDay and the
 * activity buttons from HubActivities. HubWire runs last: it cross-links the dialogue, screen,
 * activity and movie managers with the minigames and attaches the button listeners. Outside
 * objects are reached by name: "EventSystem", "SCORE DISPLAY", "LocationManager", "TimeManager",
 * "Renovation Manager" and "Character Dialogue Manager". GameObject.Find returns only active
 * objects, so these must exist and be active when the hub is built.
 */
using System.IO;
using DrabeLia.UI;
using DrabeLia.Video;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The control room hub: the day (dialogue, Ted and Teddy, music, door, shift banner), the control screens,
    /// the activities with the live view, the six minigames, the finance screen, and the staff screen with the
    /// summoned staff member's dialogue.
    /// </summary>
    public static partial class SceneTable
    {
        /// <summary>The hub's parts, handed from one area's builder to the next.</summary>
        class HubParts
        {
            /// <summary>
            /// Set by HubDay; HubScreens, HubStaff and HubWire read it.
            /// </summary>
            public DialogueManager_Hub Dialogue;
            /// <summary>
            /// Set by HubScreens; HubFinance reads its FINANCE_ACTIVE and FINANCE_BUTTONS objects,
            /// and HubWire reads MEMORIES.
            /// </summary>
            public ControlScreenManager Screens;
            public ButtonAniManager ButtonAnimations;
            public SliderAnimatorManager Sliders;
            public StressManager Stress;
            public DiagnosticsManager Diagnostics;
            public ActivityManager Activities;
            /// <summary>
            /// Set by HubActivities; HubStaff hands it to the summoned staff member's dialogue, and
            /// HubWire wires its activity buttons.
            /// </summary>
            public ControlScreenButtonManager ActivityButtons;
            public MovieManager Movies;
            /// <summary>
            /// The count-up component on "ScoreText" under the score display; finance, the dialogue
            /// manager and the scoring minigames all share it.
            /// </summary>
            public GM_CountUp_Animation GM;
            public StaffDisplayManager Staff;
            /// <summary>
            /// SummonStaff1Button is the first staff card's summon button; both the dialogue
            /// manager and the screen manager receive it.
            /// </summary>
            public GameObject SummonStaffDialogue, SummonStaff1Button, ConcentrateBonusButton, StaffScrollRect;
            public PanelManager StaffPanels;
            public Button NoButton;
            public Concentrate_miniGame ConcentrateGame;
            public NapCircleMinigame NapCircle;
            /// <summary>
            /// HubMinigames fills this with the meditation click circle first and then the four pad
            /// circles. HubWire reads entries 0 to 4 by index, so it needs these five.
            /// </summary>
            public readonly System.Collections.Generic.List<minigameClickCircle> MeditationCircles = new System.Collections.Generic.List<minigameClickCircle>();
            public GameObject Ted, DialogueBoxes, TedText, YesNoButtons, BlackOverlay;
            /// <summary>
            /// Filled by HubScreens. Monitor is the parent of the live screen, the staff screen and
            /// the screen blocks; ScreenItems is the parent of the navigation, the screens and the
            /// minigames.
            /// </summary>
            public GameObject Monitor, ScreenItems, ScreenCover, SleepIcon, RoomBackground, NavButtonsParent;
            public Button DiagButton, ActivitiesButton, MemoryButton, StaffButton, LiveButton;
            public GameObject Bonus;
            /// <summary>
            /// The minigames' root objects, all made inactive in HubMinigames and handed to the
            /// activity, dialogue, screen and movie managers.
            /// </summary>
            public GameObject Concentrate, Crossword, Dexterity, Sudoku, Nap, Meditation;
        }

        /// <summary>
        /// The order of the builders matters. HubScreens must precede HubFinance, HubActivities
        /// must precede HubStaff (for ActivityButtons), and HubDay must precede HubScreens, because
        /// each reads fields the earlier one set.
        /// </summary>
        static void ControlRoomHub()
        {
            Gameplay();
            // The HubParts itself is local to this call; only the scene objects it points to
            // remain.
            var hub = new HubParts();
            // The dialogue manager starts before the screens: it finds "ACTIVITIES" and "LifeScreen" while they show;
            // after the button manager, which its Clear calls once the first tutorial is over.
            Obj("ButtonAnimatioNManager");
            // The ButtonAnimatioNManager object made above gets its ButtonAniManager only in
            // HubScreens, which finds it by that exact name, capitals included.
            HubDay(hub);
            HubScreens(hub);
            HubActivities(hub);
            HubMinigames(hub);
            HubFinance(hub);
            HubStaff(hub);
            // Must come last, since it reads fields set by every builder above.
            HubWire(hub);
        }

        /// <summary>
        /// A hub button: a ButtonControl with an Image and an Animator on a new child of parent.
        /// </summary>
        static ButtonControl HubControl(string name, GameObject parent)
        {
            var button = Obj(name, parent).Add<ButtonControl>();
            button.gameObject.Add<Image>();
            button.gameObject.Add<Animator>();
            return button;
        }

        // ---------------------------------------------------------------- the day

        /// <summary>Dialogue manager, Ted and Teddy, the hub's music, the door (leave display), the shift banner.</summary>
        static void HubDay(HubParts hub)
        {
            var dialogue = Obj("DialogueManagerHub");
            dialogue.Add<AudioSource>();
            // hub.Dialogue is set first because the leave button and the rest of this method wire
            // into it.
            hub.Dialogue = dialogue.Add<DialogueManager_Hub>();

            var ted = Obj("Ted_Spine");
            ted.Add<SkeletonAnimation>();
            ted.Add<Animator>();
            ted.Add<TedManager>();
            ted.Add<TedManagerHub>();
            hub.Ted = ted;
            // Teddy starts inactive; the dialogue manager receives this object as Teddy.
            var teddy = Obj("TEDDY_Spine", null, "TeddyHubPrefab", active: false);
            teddy.Add<SkeletonAnimation>();
            teddy.Add<TeddyAnimations>();

            var music = Obj("HubMusic");
            var intro = Sound("Intro", music);
            // Only the loop goes to the music manager; the intro sound goes to the dialogue
            // manager as HubMusic further down.
            music.Add<ControlHubMusicManager>(m => m.Loop = Sound("Loop", music));

            // The dialogue boxes live under the dialogue manager's object; Ted's and Teddy's boxes
            // inside them start inactive.
            var boxes = hub.DialogueBoxes = With<Animator>("DialogueBoxes", dialogue).gameObject;
            var tedDialogue = Obj("TedDialogue", boxes, active: false);
            var teddyDialogue = Obj("TeddyDialogue", boxes, active: false);
            hub.TedText = With<LocalizedText>("TedText", tedDialogue).gameObject;
            hub.YesNoButtons = With<Animator>("YesNoButtons", dialogue).gameObject;
            // The Yes/No buttons are switched off right after they are made, so the hub starts
            // with no question up.
            hub.YesNoButtons.SetActive(false);
            hub.BlackOverlay = With<Animator>("BlackOverlay", dialogue).gameObject;

            var leave = Obj("LEAVE DISPLAY");
            leave.Add<Animator>();
            var leaveButton = AnimatedButton("LeaveButton", leave);
            leave.Add<LeaveRoom>(l =>
            {
                l.LeaveButton = leaveButton.gameObject;
                l.XboxLeaveIcon = With<Animator>("XboxLeaveIcon", leave).gameObject;
            });
            // The leave button runs the dialogue manager's Exit; the same button is stored as
            // exitButton and later shared with the staff dialogue and the movie manager.
            Wire(leaveButton.onClick, hub.Dialogue.Exit);

            var shift = Obj("ShiftNotifier");
            shift.Add<AudioSource>();
            var notifier = shift.Add<ShiftNotifier>(s =>
            {
                s.ShiftDisplay = With<Animator>("ShiftDisplay", shift).gameObject;
                s.ShiftText = With<LocalizedText>("ShiftText", s.ShiftDisplay);
                s.BedTimeBonuses = With<LocalizedText>("BedTimeBonuses", s.ShiftDisplay);
            });

            var d = hub.Dialogue;
            d.ShiftInProgressInspector = true;
            // DialogueLoc is the same LocalizedText as hub.TedText, so the dialogue manager and
            // the screen manager's DialogueText (set in HubScreens) write to one component.
            d.DialogueLoc = hub.TedText.GetComponent<LocalizedText>();
            d.DialogueChar2Loc = With<LocalizedText>("TeddyText", teddyDialogue);
            d.Ted = ted;
            d.Teddy = teddy;
            d.TedDialogue = tedDialogue;
            d.TeddyDialogue = teddyDialogue;
            d.StaffDialogue = Obj("StaffDialogue", boxes, active: false);
            d.DialogueBoxes = boxes;
            d.NextTransform = Obj("NextTransform", tedDialogue).transform;
            d.NextTransform2 = Obj("NextTransform2", teddyDialogue).transform;
            // The next arrows are kept as prefabs rather than placed in a box; the NextTransform
            // objects inside Ted's and Teddy's boxes are passed alongside them.
            d.NextArrow1 = KeepAsPrefab(Obj("NextArrow1"));
            d.NextArrow2 = KeepAsPrefab(Obj("NextArrow2"));
            d.YesNoButtons = hub.YesNoButtons;
            // Yes is stored on the dialogue manager and No only on HubParts; HubWire gives both
            // their listeners.
            d.YesButton = HubControl("YesButton", hub.YesNoButtons).gameObject;
            hub.NoButton = HubControl("NoButton", hub.YesNoButtons);
            d.BlackOverlay = hub.BlackOverlay;
            d.ButtonGuide = With<Animator>("ButtonGuide", dialogue).gameObject;
            d.SaveIcon = Obj("SaveIcon", dialogue, active: false);
            d.Typing2 = Sound("Typing2", dialogue).gameObject;
            d.Typing3 = Sound("Typing3", dialogue).gameObject;
            d.LeaveDisplay = leave;
            d.exitButton = leaveButton;
            d.ShiftNotifierObject = shift;
            d.SHIFT_NOTIFIER = notifier;
            // HubMusic is the intro sound, not the music manager's loop.
            d.HubMusic = intro;
            d.MUSIC_MANAGER = music.GetComponent<ControlHubMusicManager>();
            d.TED_CONTROL = ted.GetComponent<TedManager>();
            d.LEAVE_ROOM = leave.GetComponent<LeaveRoom>();
            d.InteractWithTeddy = AnimatedButton("InteractWithTeddy", dialogue);
            d.InteractWithTed = AnimatedButton("InteractWithTed", dialogue);
            // Needs an active object named "EventSystem" that carries SetCurrentEventObject, like
            // the HUD's event system. Otherwise the next line fails on a null reference.
            d.EventSystem = GameObject.Find("EventSystem");
            d.EVENT_MANAGER = d.EventSystem.GetComponent<SetCurrentEventObject>();
            // Found by name among the HUD's managers; HubStaff later copies this reference to the
            // summoned staff member's dialogue.
            d.CHAR_DIAG_MANAGER = GameObject.Find("Character Dialogue Manager").GetComponent<CharacterDialogueManager>();
        }

        // ---------------------------------------------------------------- the control screens

        /// <summary>The monitor with its screens, the navigation buttons (Q/E), the screen and button managers.</summary>
        static void HubScreens(HubParts hub)
        {
            var monitor = hub.Monitor = Obj("Monitor");
            hub.ScreenItems = With<Animator>("ScreenItems", monitor).gameObject;
            // The screen cover and the sleep icon start hidden; the same two objects go to
            // ScreenManager here and to the screen manager below.
            hub.ScreenCover = Obj("ScreenCover", monitor, active: false);
            hub.SleepIcon = Obj("SleepIcon", monitor, active: false);
            hub.RoomBackground = With<Animator>("RoomBackground", monitor).gameObject;
            // NavButtonsParent is given to every scoring minigame in HubMinigames.
            hub.NavButtonsParent = Obj("NavButtonsParent", hub.ScreenItems);
            monitor.Add<ScreenManager>(s =>
            {
                s.SleepIcon = hub.SleepIcon;
                s.ScreenItems = hub.ScreenItems;
                s.ScreenCover = hub.ScreenCover;
            });

            // The five navigation buttons share this parent; HubWire reaches it again through
            // DiagButton's parent for the dialogue manager's NavigationButtons.
            var nav = Obj("NavigationButtons", hub.ScreenItems);
            hub.DiagButton = AnimatedButton("DiagnosticsButton", nav);
            hub.ActivitiesButton = AnimatedButton("ActivitiesButton", nav);
            hub.MemoryButton = AnimatedButton("MemoryButton", nav);
            hub.StaffButton = AnimatedButton("StaffButton", nav);
            hub.LiveButton = AnimatedButton("LiveButton", nav);
            // Found by the name ControlRoomHub gave it. The ButtonAniManager is added only now,
            // once the buttons it animates exist.
            hub.ButtonAnimations = GameObject.Find("ButtonAnimatioNManager").Add<ButtonAniManager>(b =>
            {
                b.DiagButton = hub.DiagButton;
                b.ActivityButton = hub.ActivitiesButton;
                b.MemoryButton = hub.MemoryButton;
                b.StaffButton = hub.StaffButton;
                b.LiveViewButton = hub.LiveButton;
                b.RB_Prompt = With<Animator>("RB_Prompt", nav).gameObject;
                b.LB_Prompt = With<Animator>("LB_Prompt", nav).gameObject;
            });

            // DIAGNOSTICS_BRAIN both is the diagnostics screen and carries its manager; the screen
            // manager gets both.
            var brain = Obj("DIAGNOSTICS_BRAIN", hub.ScreenItems);
            hub.Diagnostics = brain.Add<DiagnosticsManager>(m =>
            {
                m.stressText = With<Text>("StressText", brain);
                m.CortexPowerText = With<Text>("CortexPowerText", brain);
            });

            // Found when the screens start, while the monitor's items may still be off: beside them.
            var sliders = Obj("Patience, Stress and Morale Sliders", monitor);
            hub.Sliders = sliders.Add<SliderAnimatorManager>(s =>
            {
                s.MoraleSliders = With<Animator>("MoraleSliders", sliders).gameObject;
                s.MoraleText = With<Animator>("MoraleText", sliders).gameObject;
                s.PatienceAndStressSliders = With<Animator>("PatienceAndStressSliders", sliders).gameObject;
            });
            // PatienceAndStressSliders was set in the initializer just above, so this reads the
            // object made there; the stress and patience bars below become its children.
            var bars = hub.Sliders.PatienceAndStressSliders;
            hub.Stress = sliders.Add<StressManager>(s =>
            {
                s.stressSliderLeft = With<Slider>("StressSliderLeft", bars);
                s.stressSliderRight = With<Slider>("StressSliderRight", bars);
                s.patienceSliderLeft = With<Slider>("PatienceSliderLeft", bars);
                s.patienceSliderRight = With<Slider>("PatienceSliderRight", bars);
                s.MultiplierLeft = With<Animator>("MultiplierLeft", bars).gameObject;
                s.MultiplierRight = With<Animator>("MultiplierRight", bars).gameObject;
                s.StressMultiplierLeft = With<Text>("StressMultiplierLeft", s.MultiplierLeft);
                s.StressMuiltiplierRight = With<Text>("StressMultiplierRight", s.MultiplierRight);
            });

            // The GM of the score display counts up ("ScoreText"); the sliders' manager fades it with the bars.
            var score = GameObject.Find("SCORE DISPLAY");
            var gm = Obj("ScoreText", score);
            gm.Add<Animator>();
            var gmText = gm.Add<Text>();
            hub.GM = gm.Add<GM_CountUp_Animation>();
            hub.Sliders.ScoreText = gm;
            // "SCORE DISPLAY" must carry an SPDisplay; the ScoreText Text becomes its GM_Display.
            // HubFinance and HubWire look the same component up again by name.
            score.GetComponent<SPDisplay>().GM_Display = gmText;

            var screens = Obj("SCREEN MANAGER");
            // The screen manager gets the objects made so far and creates its own. MEMORIES,
            // FINANCE_ACTIVE and FINANCE_BUTTONS start inactive under ScreenItems, while
            // EndOfTheDay and the scene transition sit on the monitor.
            hub.Screens = screens.Add<ControlScreenManager>(c =>
            {
                c.LOCATION_MANAGER = GameObject.Find("LocationManager").GetComponent<LocationManager>();
                c.DIAGNOSTICS_BRAIN = brain;
                c.DIAGNOSTICS = hub.Diagnostics;
                c.SLIDER_MANAGER = hub.Sliders;
                c.BUTTON_MANAGER = hub.ButtonAnimations;
                c.MEMORIES = Obj("MEMORIES", hub.ScreenItems, active: false);
                c.FINANCE_ACTIVE = Obj("FINANCE_ACTIVE", hub.ScreenItems, active: false);
                c.FINANCE_BUTTONS = Obj("FINANCE_BUTTONS", hub.ScreenItems, active: false);
                c.SleepIcon = hub.SleepIcon;
                c.ScreenCover = hub.ScreenCover;
                c.LiveSign = Obj("LiveSign", hub.ScreenItems);
                c.EndOfTheDay = Obj("EndOfTheDay", monitor, active: false);
                c.ScenTransition = With<Animator>("SceneTransition", monitor).gameObject;
                c.ControllerButtonPrompt = Obj("ControllerButtonPrompt", nav);
                // Theo is Ted's Spine object from HubDay, which therefore has to run first.
                c.Theo = hub.Ted;
                c.DialogueCanvas = hub.DialogueBoxes;
                c.DialogueText = hub.TedText.GetComponent<LocalizedText>();
                c.YesNoButtons = hub.YesNoButtons;
                c.blackOverlay = hub.BlackOverlay;
            });
            // MemoryScreenManager goes on the MEMORIES object made in the initializer; HubWire
            // fetches it from there twice.
            hub.Screens.MEMORIES.Add<MemoryScreenManager>();
            var bed = AnimatedButton("GoToBedButton", nav);
            // The go-to-bed button is one more child of the navigation, wired straight to the
            // screen manager.
            Wire(bed.onClick, hub.Screens.GoToBedClicked);
        }

        // ---------------------------------------------------------------- activities and the live view

        /// <summary>The live view (the VideoManager's screen, MovieManager on "LifeScreen") and the activities screen.</summary>
        static void HubActivities(HubParts hub)
        {
            // MovieManager takes the VideoManager in its Awake: this one wakes first.
            With<VideoManager>("VideoManager", null, v =>
            {
                v.ID = LevelID.ControlMainStory;
                v.FullScreenVideo = With<VideoTexture>("FullScreenVideo");
            });
            var life = Obj("LifeScreen", hub.Monitor);
            life.Add<AudioSource>();
            hub.Movies = life.Add<MovieManager>();
            // Fills 23 scene names: index i gives "5_ControlRoomHub_" plus i, so they run from
            // "5_ControlRoomHub_0" to "5_ControlRoomHub_22".
            hub.Movies.SceneQueue = new string[23];
            for (int i = 0; i < hub.Movies.SceneQueue.Length; i++) hub.Movies.SceneQueue[i] = "5_ControlRoomHub_" + i;

            var activities = Obj("ACTIVITIES", hub.ScreenItems);
            // ActivityManager sits on ACTIVITIES under ScreenItems; its fields are set in HubWire.
            hub.Activities = activities.Add<ActivityManager>();
            // Its Start must have run when a summoned staff member leaves, whether or not the activities were shown.
            hub.ActivityButtons = Obj("ActivityButtonManager", hub.Monitor).Add<ControlScreenButtonManager>(b =>
            {
                // The seven activity buttons are children of ACTIVITIES, although their manager is
                // on the monitor. IdleActivity goes to the screen manager in HubWire; the other
                // six get listeners there.
                b.IdleActivity = HubControl("IdleActivity", activities).gameObject;
                b.ReadActivity = HubControl("ReadActivity", activities).gameObject;
                b.NapActivity = HubControl("NapActivity", activities).gameObject;
                b.ExcerciseActivity = HubControl("ExcerciseActivity", activities).gameObject;
                b.CrosswordActivity = HubControl("CrosswordActivity", activities).gameObject;
                b.SudokuActivity = HubControl("SudokuActivity", activities).gameObject;
                b.MeditateActivity = HubControl("MeditateActivity", activities).gameObject;
            });
        }

        // ---------------------------------------------------------------- the minigames

        /// <summary>The six minigames that the activities start, on the monitor, hidden until their activity runs.</summary>
        static void HubMinigames(HubParts hub)
        {
            // One bonus-text prefab, with a Text and a timed-destroy component, shared by every
            // minigame below.
            var bonus = hub.Bonus = KeepAsPrefab(Obj("ConcentrateTextBonus"));
            bonus.Add<Text>();
            bonus.Add<DestroyAfterTimeConcentrateBonus>();

            // Reading: the slider runs between the turn-around marks; Submit while it is in the zone scores.
            var concentrate = hub.Concentrate = Obj("ConcentrateGame", hub.ScreenItems, active: false);
            var slider = Obj("ConcentrateSlider", concentrate);
            slider.Add<Collider2D>();
            // On the x axis the turn-around marks sit at -3 and 6 and the zone at 3, so the zone
            // lies inside the stretch the slider runs.
            Obj("ConcentrateZone", concentrate, "Concentrate").Add<Collider2D>().transform.localPosition = new Vector3(3f, 0f, 0f);
            Obj("TurnAroundRight", concentrate, "TurnAround").Add<Collider2D>().transform.localPosition = new Vector3(6f, 0f, 0f);
            Obj("TurnAroundLeft", concentrate, "TurnAround").Add<Collider2D>().transform.localPosition = new Vector3(-3f, 0f, 0f);
            // The game component sits on the slider object itself.
            hub.ConcentrateGame = slider.Add<Concentrate_miniGame>(c =>
            {
                c.ConcentrateSlider = slider;
                c.hotspot_BG = Obj("HotspotBG", concentrate, active: false);
                c.RoomBG = hub.RoomBackground;
                c.ConcentrateTextBonus = bonus;
                c.NavButtonsParent = hub.NavButtonsParent;
                c.ScoreText = With<Text>("ConcentrateScore", concentrate);
                // The high-score object hangs on ScreenItems, outside the inactive game object,
                // and starts inactive itself. Each minigame's high score below follows the same
                // pattern.
                c.HighScore = Obj("ConcentrateHighScore", hub.ScreenItems, active: false);
                c.HighScoreText = With<Text>("ConcentrateHighScoreText", c.HighScore);
            });

            var crossword = hub.Crossword = Obj("CrosswordGame", hub.ScreenItems, active: false);
            var answers = With<Animator>("AnswerButtons", crossword).gameObject;
            var game = crossword.Add<Crossword_Minigame>(c =>
            {
                c.eventSystem = Found<UnityEngine.EventSystems.EventSystem>("EventSystem");
                c.CrosswordShape1 = Obj("CrosswordShape1", crossword);
                c.CrosswordShape2 = Obj("CrosswordShape2", crossword);
                c.AcrossWord = With<Text>("AcrossWord", c.CrosswordShape1);
                c.DownWord = With<Text>("DownWord", c.CrosswordShape1);
                c.AcrossWord2 = With<Text>("AcrossWord2", c.CrosswordShape2);
                c.DownWord2 = With<Text>("DownWord2", c.CrosswordShape2);
                c.AnswerButtons = answers;
                c.AButton = HubControl("GuessA", answers).gameObject;
                c.HighScoreText = Obj("CrosswordHighScore", hub.ScreenItems, active: false);
                c.HighScore = With<Text>("CrosswordHighScoreText", c.HighScoreText);
                c.RoomBG = hub.RoomBackground;
                c.ConcentrateTextBonus = bonus;
                c.NavButtonsParent = hub.NavButtonsParent;
                // The word lists: Data/Crossword/<field>.txt, one word a line with the missing letter as "_".
                foreach (var f in typeof(Crossword_Minigame).GetFields())
                {
                    // Each public TextAsset field of Crossword_Minigame gets a new TextAsset named
                    // after the field, read from the Crossword folder under Application.dataPath;
                    // a field named X reads Crossword/X.txt. File.ReadAllText throws when the file
                    // is absent, so every such field needs its file.
                    if (f.FieldType != typeof(TextAsset)) continue;
                    var words = new TextAsset { name = f.Name };
                    words.text = File.ReadAllText(Path.Combine(Application.dataPath, "Crossword", f.Name + ".txt"));
                    f.SetValue(c, words);
                }
            });
            // The A button was made inside the initializer, so its Button is fetched from the
            // stored object; E, I, O and U are made and wired here.
            Wire(game.AButton.GetComponent<Button>().onClick, game.GuessA);
            Wire(HubControl("GuessE", answers).onClick, game.GuessE);
            Wire(HubControl("GuessI", answers).onClick, game.GuessI);
            Wire(HubControl("GuessO", answers).onClick, game.GuessO);
            Wire(HubControl("GuessU", answers).onClick, game.GuessU);
            var newWords = HubControl("NewWords", crossword);
            newWords.gameObject.Add<Crossword_NewWords>(n => n.CrossWordObject = crossword);
            // The Crossword_NewWords is added with the crossword root as its target, then fetched
            // back for the listener.
            Wire(newWords.onClick, newWords.GetComponent<Crossword_NewWords>().NewWords);

            var sudoku = hub.Sudoku = Obj("SudokuGame", hub.ScreenItems, active: false);
            var sums = sudoku.Add<Sudoku_minigame>(s =>
            {
                s.eventSystem = Found<UnityEngine.EventSystems.EventSystem>("EventSystem");
                s.HighScoreText = Obj("SudokuHighScore", hub.ScreenItems, active: false);
                s.HighScore = With<Text>("SudokuHighScoreText", s.HighScoreText);
                s.Number1 = With<Text>("Number1", sudoku);
                s.Number2 = With<Text>("Number2", sudoku);
                s.ObjectA = HubControl("OptionA", sudoku).gameObject;
                s.ObjectB = HubControl("OptionB", sudoku).gameObject;
                s.ObjectC = HubControl("OptionC", sudoku).gameObject;
                s.NumberAnswer1 = With<Text>("NumberAnswer1", s.ObjectA);
                s.NumberAnswer2 = With<Text>("NumberAnswer2", s.ObjectB);
                s.NumberAnswer3 = With<Text>("NumberAnswer3", s.ObjectC);
                s.RoomBG = hub.RoomBackground;
                s.ConcentrateTextBonus = bonus;
                s.NavButtonsParent = hub.NavButtonsParent;
            });
            // The three answer buttons were made in the initializer; each runs its own
            // OptionASelected, OptionBSelected or OptionCSelected.
            Wire(sums.ObjectA.GetComponent<Button>().onClick, sums.OptionASelected);
            Wire(sums.ObjectB.GetComponent<Button>().onClick, sums.OptionBSelected);
            Wire(sums.ObjectC.GetComponent<Button>().onClick, sums.OptionCSelected);

            // Nap: a circle is spawned on the target; Submit while it touches the target spawns the next.
            var nap = hub.Nap = Obj("NAP", hub.ScreenItems, active: false);
            // The target lives in the nap object; the circle below is a prefab at the root that
            // NapMinigame gets as TriggerCirclePrefab.
            Obj("TargetCircle", nap, "TargetCircle").Add<Collider2D>();
            var circle = KeepAsPrefab(Obj("NapCircle"));
            circle.Add<Animator>();
            circle.Add<RawImage>();
            circle.Add<Collider2D>();
            // hub.NapCircle is the prefab's component; HubWire links it to the NapMinigame.
            hub.NapCircle = circle.Add<NapCircleMinigame>();
            nap.Add<NapMinigame>(n =>
            {
                n.NapParent = nap;
                n.TriggerCirclePrefab = circle;
            });

            // Meditation: circles pop up; a click (or the pad button shown) on one scores.
            var meditate = hub.Meditation = Obj("MeditateElements", hub.ScreenItems, active: false);
            var clickCircle = KeepAsPrefab(Obj("ClickCircle"));
            clickCircle.Add<Animator>();
            var click = clickCircle.Add<Button>();
            var clicked = clickCircle.Add<minigameClickCircle>(m => m.RoomBG = hub.RoomBackground);
            // The click-circle prefab's component is the first entry of MeditationCircles; its
            // Button runs Disappear.
            hub.MeditationCircles.Add(clicked);
            Wire(click.onClick, clicked.Disappear);
            meditate.Add<minigameClickCircle_manager>(m =>
            {
                m.ClickCircleButton = clickCircle;
                // The four pad circles are prefabs made by MeditationCircle, which appends each to
                // MeditationCircles after the click circle.
                m.ClickCircle_Xbox_A = MeditationCircle(hub, "ClickCircle_Xbox_A");
                m.ClickCircle_Xbox_B = MeditationCircle(hub, "ClickCircle_Xbox_B");
                m.ClickCircle_Xbox_X = MeditationCircle(hub, "ClickCircle_Xbox_X");
                m.ClickCircle_Xbox_Y = MeditationCircle(hub, "ClickCircle_Xbox_Y");
                m.Canvas = meditate;
                m.HighScoreText = Obj("MeditateHighScore", hub.ScreenItems, active: false);
                m.MeditateHighScoreText = With<Text>("MeditateHighScoreText", m.HighScoreText);
                m.ConcentrateTextBonus = bonus;
                m.NavButtonsParent = hub.NavButtonsParent;
            });

            // Exercise: Restore fills the top bar, Submit the bottom one (or a click on the bar's button).
            var exercise = hub.Dexterity = Obj("DexterityGame", hub.ScreenItems, active: false);
            var excercise = exercise.Add<ExcerciseMinigame>(e =>
            {
                e.HighScoreText = Obj("ExerciseHighScore", hub.ScreenItems, active: false);
                e.HighScore = With<Text>("ExerciseHighScoreText", e.HighScoreText);
                e.ButtonTop = AnimatedButton("ButtonTop", exercise).gameObject;
                e.ButtonBottom = AnimatedButton("ButtonBottom", exercise).gameObject;
                e.SliderTop = With<Slider>("SliderTop", exercise);
                e.SliderBottom = With<Slider>("SliderBottom", exercise);
                e.RoomBG = hub.RoomBackground;
                e.ConcentrateTextBonus = bonus;
                e.NavButtonsParent = hub.NavButtonsParent;
            });
            // The top and bottom buttons, both made in the initializer, run the same Click.
            Wire(excercise.ButtonTop.GetComponent<Button>().onClick, excercise.Click);
            Wire(excercise.ButtonBottom.GetComponent<Button>().onClick, excercise.Click);
        }

        /// <summary>
        /// Makes a prefab with an Animator and a minigameClickCircle that shares the room
        /// background. It appends the component to hub.MeditationCircles and returns the object for
        /// the meditation manager's field.
        /// </summary>
        static GameObject MeditationCircle(HubParts hub, string name)
        {
            var circle = KeepAsPrefab(Obj(name));
            circle.Add<Animator>();
            hub.MeditationCircles.Add(circle.Add<minigameClickCircle>(m => m.RoomBG = hub.RoomBackground));
            return circle;
        }

        // ---------------------------------------------------------------- finance and staff

        /// <summary>
        /// The finance screen: AutosystemsManager on FINANCE_ACTIVE (its lock shown below 5 CP) with its texts, its
        /// buttons on FINANCE_BUTTONS (concentration bonus, hourly rate, stress relief, and the neuron purchase once
        /// the research allows it).
        /// </summary>
        static void HubFinance(HubParts hub)
        {
            // Both objects come from the screen manager built in HubScreens, which must run first.
            var screen = hub.Screens.FINANCE_ACTIVE;
            var buttons = hub.Screens.FINANCE_BUTTONS;
            var concentrate = HubControl("ConcentrateBonusPurchaseButton", buttons);
            hub.ConcentrateBonusButton = concentrate.gameObject;
            var hourly = HubControl("HourlyRateButton", buttons);
            var stress = HubControl("ReduceStressButton", buttons);
            // PurchaseCP starts inactive, with a CanvasGroup, and holds the neuron button.
            var purchaseCP = Obj("PurchaseCP", buttons, active: false);
            purchaseCP.Add<CanvasGroup>();
            var neuron = HubControl("AddNeuronButton", purchaseCP);
            var finance = screen.Add<AutosystemsManager>(a =>
            {
                // Each public Text field of AutosystemsManager gets a child of FINANCE_ACTIVE with
                // the field's name, so adding a Text field to that type adds a text object here.
                foreach (var f in typeof(AutosystemsManager).GetFields())
                {
                    if (f.FieldType == typeof(Text)) f.SetValue(a, With<Text>(f.Name, screen));
                }
                a.FinanceLocked = Obj("FinanceLocked", screen);
                a.ConcentrateButton = concentrate.gameObject;
                a.HourlyButton = hourly.gameObject;
                a.StressButton = stress.gameObject;
                // StressButton holds the button's object and StressButton2 the ButtonControl
                // itself; the neuron button is stored both ways too.
                a.StressButton2 = stress;
                a.PurchaseCPButton = purchaseCP;
                a.CPButton = neuron.gameObject;
                a.Purchase_CP_Button = neuron;
                a.SP_DISPLAY = Found<SPDisplay>("SCORE DISPLAY");
                a.GM_ANI = hub.GM;
            });
            // Four finance buttons, each wired to one AutosystemsManager action.
            Wire(concentrate.onClick, finance.Raise_NC_Bonus);
            Wire(hourly.onClick, finance.Raise_HourlyActivityRate);
            Wire(stress.onClick, finance.ReduceStress);
            Wire(neuron.onClick, finance.AddNeuron);
        }

        /// <summary>
        /// The staff screen ("STAFF": a card for each of 13 staff members in its scroll panel, the morale bars), the
        /// summon-staff manager with the staff prefabs that walk in and stop at the colliders, and the summoned staff
        /// member's dialogue with its options (talk, assign a job, dismiss) and the job list.
        /// </summary>
        static void HubStaff(HubParts hub)
        {
            // STAFF sits on the monitor with a PanelManager. The staff cards go in
            // StaffScrollRect, whose TaskPanel ControlList receives each card's summon button.
            var staff = Obj("STAFF", hub.Monitor);
            staff.Add<CanvasGroup>();
            hub.StaffPanels = staff.Add<PanelManager>();
            hub.StaffScrollRect = Obj("StaffScrollRect", staff);
            var cards = hub.StaffScrollRect.Add<TaskPanel>();

            // A hidden monitor child shared by the summon manager and the summoned staff dialogue.
            var screenLock = Obj("ScreenLock", hub.Monitor, active: false);
            var summon = Obj("Summon Staff");
            summon.Add<AudioSource>();
            // The entry is made before the SummonStaffManager is added on the next line, under a
            // key formed from the type and field name.
            ArrayLengths["SummonStaffManager.staffAnnouncementsClips"] = 15;
            var summonManager = summon.Add<SummonStaffManager>();
            var summonDialogue = hub.SummonStaffDialogue = Obj("Summon Staff Dialogue");
            summonDialogue.Add<AudioSource>();
            // Both the summon manager and the staff dialogue get this SetCurrentEventObject and
            // its object.
            var events = Found<UnityEngine.EventSystems.EventSystem>("EventSystem").GetComponent<SetCurrentEventObject>();
            var boxes = With<Animator>("StaffDialogueBoxes", summonDialogue).gameObject;
            var tedBox = Obj("StaffConvoTed", boxes, active: false);
            var staffBox = Obj("StaffConvoStaff", boxes, active: false);
            var options = With<Animator>("StaffOptionButtons", summonDialogue).gameObject;
            // The option buttons start off; their Animator object was made on the line above.
            options.SetActive(false);
            var talk = HubControl("TalkButton", options);
            var assign = HubControl("AssignJobButton", options);
            var dismiss = HubControl("DismissButton", options);
            var optionAnimations = options.Add<StaffButtonAnimations>(b =>
            {
                b.TalkButton = talk.gameObject;
                b.AssignJobButton = assign.gameObject;
                b.DismissButton = dismiss.gameObject;
            });
            // JobElements starts inactive. MouseNavButtons becomes the parent of the next and
            // previous job buttons made in the dialogue's initializer.
            var jobs = Obj("JobElements", summonDialogue, active: false);
            var jobNavigation = Obj("JobNavigation", jobs);
            var mouseNav = Obj("MouseNavButtons", jobNavigation);
            var confirm = HubControl("ConfirmTaskButton", jobs);
            var cancel = HubControl("CancelTaskButton", jobs);
            jobs.Add<AssignJobButtoManager>(j =>
            {
                j.ConfirmButton = confirm.gameObject;
                j.CancelButton = cancel.gameObject;
                j.MouseNavButtons = mouseNav;
                j.ControllerNavButtons = Obj("ControllerNavButtons", jobNavigation);
            });

            summonManager.DIAG_HUB = hub.Dialogue;
            summonManager.EVENT_MANAGER = events;
            summonManager.EventSystem = events.gameObject;
            summonManager.StaffDialogueManager = summonDialogue;
            summonManager.ScreenLock = screenLock;
            summonManager.StaffName = With<LocalizedText>("StaffNameText", staffBox);
            // The male and female staff are prefabs placed by HubStaffMember, each with its own
            // manager component.
            summonManager.MaleStaff = HubStaffMember(hub, "SummonedStaff").Add<Staff_Male_Manager>().gameObject;
            summonManager.FemaleStaff = HubStaffMember(hub, "Cortex_Staff_Female").Add<Staff_Female_Manager>().gameObject;
            // The summoned staff dialogue is stored on the summon manager as SUMMON_DIAG and kept
            // as talking for the listeners below.
            var talking = summonManager.SUMMON_DIAG = summonDialogue.Add<SummonStaffDialogueManager>(s =>
            {
                s.Typing2 = Sound("Typing2", summonDialogue).gameObject;
                s.Typing3 = Sound("Typing3", summonDialogue).gameObject;
                s.ButtonManager = hub.ActivityButtons;
                s.DIAG_HUB = hub.Dialogue;
                s.SUMMON_STAFF = summonManager;
                s.EVENT_MANAGER = events;
                s.EventSystem = events.gameObject;
                // Copied from the hub dialogue, which found it in HubDay.
                s.CHAR_DIAG_MANAGER = hub.Dialogue.CHAR_DIAG_MANAGER;
                s.ScreenLock = screenLock;
                s.Ted = hub.Ted;
                s.ScreenItems = hub.ScreenItems;
                s.BlackOverlay = hub.BlackOverlay;
                s.YesNoButtons = hub.YesNoButtons;
                // The hub's leave button, shared with the dialogue manager.
                s.exitButton = hub.Dialogue.exitButton;
                s.DialogueBoxes = boxes;
                s.TedDialogue = tedBox;
                s.StaffDialogue = staffBox;
                s.TeddyDialogue = hub.Dialogue.TeddyDialogue;
                s.Dialogue = With<LocalizedText>("StaffConvoTedText", tedBox);
                s.StaffDialogueText = With<LocalizedText>("StaffConvoStaffText", staffBox);
                s.NextTransform = Obj("StaffNextTransform", tedBox).transform;
                s.NextTransform2 = Obj("StaffNextTransform2", staffBox).transform;
                s.NextArrow1 = KeepAsPrefab(Obj("StaffNextArrow1"));
                s.NextArrow2 = KeepAsPrefab(Obj("StaffNextArrow2"));
                s.StaffOptionButtons = options;
                s.TalkButtonText = With<Text>("TalkButtonText", talk.gameObject);
                s.AssignStaffJobButton = assign;
                s.AssignStaffJobButtonObj = assign.gameObject;
                s.StaffDismissButton = dismiss;
                s.JobElements = jobs;
                s.NavigationButtons = jobNavigation;
                s.ConfirmTaskButtonObj = confirm.gameObject;
                s.CancelTaskButtonObj = cancel.gameObject;
                s.JobAvailableText = With<LocalizedText>("JobAvailableText", jobs);
                s.NumberOfJobsAvailable = With<Text>("NumberOfJobsAvailable", jobs);
                s.NextButton = HubControl("NextJobButton", mouseNav);
                s.PreviousButton = HubControl("PreviousJobButton", mouseNav);
            });
            // The options' fade-out ends by turning them off (its animation's event; the stand-in's animator plays no clip).
            Wire(talk.onClick, talking.RogerDialogue1, optionAnimations.TurnOffStaffOptions);
            Wire(assign.onClick, talking.AssignTask);
            // Dismiss runs three handlers: the summon manager's DismissStaff, the hub dialogue's
            // UnlockAllScreenButtons, then the staff dialogue's Clear.
            Wire(dismiss.onClick, summonManager.DismissStaff, hub.Dialogue.UnlockAllScreenButtons, talking.Clear);
            Wire(confirm.onClick, talking.ConfirmTaskGiven);
            Wire(cancel.onClick, talking.CancelAssignTask);
            // NextButton and PreviousButton were made inside the initializer under
            // MouseNavButtons.
            Wire(talking.NextButton.onClick, talking.NextTask);
            Wire(talking.PreviousButton.onClick, talking.PreviousTask);

            // The staff walk in from the right until a Stop collider (the farther one goes while Teddy is in),
            // and are gone at DestroyStaff when dismissed.
            var colliders = Obj("StaffColliders");
            var withTeddy = Obj("ColliderWithTeddy", colliders, "Stop");
            // All staff colliders share y = -5 with the staff prefabs. A member placed at x = 10
            // by HubStaffMember meets ColliderWithTeddy at x = 3 before StaffStop at x = 0 when
            // moving left. StaffExit at x = 14 lies right of that start.
            withTeddy.transform.localPosition = new Vector3(3f, -5f, 0f);
            withTeddy.Add<Collider2D>();
            var stop = Obj("StaffStop", colliders, "Stop");
            stop.transform.localPosition = new Vector3(0f, -5f, 0f);
            stop.Add<Collider2D>();
            var gone = Obj("StaffExit", colliders, "DestroyStaff");
            gone.transform.localPosition = new Vector3(14f, -5f, 0f);
            gone.Add<Collider2D>();
            // StaffColliderManager is given only the Teddy collider.
            colliders.Add<StaffColliderManager>(c => c.ColliderWithTeddy = withTeddy);

            hub.Staff = staff.Add<StaffDisplayManager>(s =>
            {
                s.eventSystem = Found<UnityEngine.EventSystems.EventSystem>("EventSystem");
                // Appends fourteen empty sprite slots.
                s.StaffProfileSprites.AddRange(new Sprite[14]);
                var t = typeof(StaffDisplayManager);
                // For staff 1 to 13, each card's fields are set by name through reflection. For i
                // = 4 these are Staff4_element, Staff4_Name, Staff4_Status,
                // Staff4_CP_Contribution, Staff4_image, Staff4_Summon and SummonStaff4_Text.
                // GetField returns null for an absent name and SetValue then throws, so all of
                // these must exist for all thirteen.
                for (int i = 1; i <= 13; i++)
                {
                    var card = Obj("Staff" + i + "_element", hub.StaffScrollRect, active: false);
                    t.GetField("Staff" + i + "_element").SetValue(s, card);
                    t.GetField("Staff" + i + "_Name").SetValue(s, With<LocalizedText>("Staff" + i + "_Name", card));
                    t.GetField("Staff" + i + "_Status").SetValue(s, With<LocalizedText>("Staff" + i + "_Status", card));
                    t.GetField("Staff" + i + "_CP_Contribution").SetValue(s, With<Text>("Staff" + i + "_CP_Contribution", card));
                    t.GetField("Staff" + i + "_image").SetValue(s, With<Image>("Staff" + i + "_image", card));
                    var button = HubControl("SummonStaff" + i + "Button", card);
                    t.GetField("Staff" + i + "_Summon").SetValue(s, button);
                    t.GetField("SummonStaff" + i + "_Text").SetValue(s, With<LocalizedText>("SummonStaff" + i + "_Text", button.gameObject));
                    cards.ControlList.Add(button);
                    // A summon click runs the display manager's ChooseStaff i, then the summon
                    // manager's Summon, then the staff dialogue's Hello, as listed; for card 4
                    // that is ChooseStaff4.
                    Wire(button.onClick, Method(s, "ChooseStaff" + i), summonManager.Summon, talking.Hello);
                }
                s.TotalStaffCPContributionText = With<Text>("TotalStaffCPContributionText", staff);
                s.TeamMoraleText = With<Text>("TeamMoraleText", staff);
                s.MoraleText = With<Text>("StaffMoraleText", staff);
                s.MoraleSliderLeft = With<Slider>("StaffMoraleSliderLeft", staff);
                s.MoraleSliderRight = With<Slider>("StaffMoraleSliderRight", staff);
                s.StaffScrollbar = With<Scrollbar>("StaffScrollbar", staff).gameObject;
            });
            // Staff1_Summon was set by reflection in the loop; its object is read back for the
            // dialogue and screen managers.
            hub.SummonStaff1Button = hub.Staff.Staff1_Summon.gameObject;
        }

        /// <summary>A staff prefab that walks in: placed right of the Stop colliders, on their line.</summary>
        static GameObject HubStaffMember(HubParts hub, string name)
        {
            var member = KeepAsPrefab(Obj(name));
            // x = 10 puts the member right of StaffStop (0) and ColliderWithTeddy (3) and left of
            // StaffExit (14).
            member.transform.localPosition = new Vector3(10f, -5f, 0f);
            member.Add<SkeletonAnimation>();
            member.Add<AudioSource>();
            member.Add<Collider2D>();
            return member;
        }

        // ---------------------------------------------------------------- what the inspector wires

        static void HubWire(HubParts hub)
        {
            // Cross-links the managers built by the earlier steps; every HubParts field read here
            // must already be set.
            var d = hub.Dialogue;
            var c = hub.Screens;
            var a = hub.Activities;
            var m = hub.Movies;
            var buttons = hub.ActivityButtons;

            // The dialogue manager holds the screen manager under two fields, ControlManager and
            // SCREEN_MANAGER.
            d.ControlManager = d.SCREEN_MANAGER = c;
            d.BUTTON_MANAGER = hub.ButtonAnimations;
            d.STAFF_DISPLAY = hub.Staff;
            d.ACTIVITY_MANAGER = a;
            d.MOVIE_MANAGER = m;
            d.GM_ANI = hub.GM;
            d.LifeScreen = m.gameObject;
            d.ScreenItems = hub.ScreenItems;
            d.ScreenCover = hub.ScreenCover;
            // NavigationButtons is the shared parent of the navigation buttons, reached through
            // DiagButton.
            d.NavigationButtons = hub.DiagButton.transform.parent.gameObject;
            d.BrainLoading = Obj("BrainLoading", hub.Monitor, active: false);
            d.CortexIconOff = Obj("CortexIconOff", hub.Monitor);
            d.ThalamusButton = AnimatedButton("ThalamusButton", hub.Monitor);
            // The Thalamus button on the monitor runs the dialogue manager's ClickStartShift.
            Wire(d.ThalamusButton.onClick, d.ClickStartShift);
            d.DiagnosticsButton = hub.DiagButton;
            d.ActivitiesButton = hub.ActivitiesButton;
            d.MemoryButton = hub.MemoryButton;
            d.StaffButton = hub.StaffButton;
            d.LiveButton = hub.LiveButton;
            d.screenBlock = Obj("ScreenBlock", hub.Monitor, active: false);
            d.ScreenBlockNavFree = Obj("ScreenBlockNavFree", hub.Monitor, active: false);
            d.StaffDialogueManager = hub.SummonStaffDialogue;
            d.SummonStaff1Button = hub.SummonStaff1Button;
            d.ConcentrateBonusButton = hub.ConcentrateBonusButton;
            d.ConcetnrateGame = hub.Concentrate;
            d.DexterityGame = hub.Dexterity;
            // BookButton and ReadButton both come from ReadActivity: one as its ButtonControl, the
            // other as its object.
            d.BookButton = buttons.ReadActivity.GetComponent<ButtonControl>();
            d.SleepButton = buttons.NapActivity;
            d.ReadButton = buttons.ReadActivity;
            d.CrosswordButtonObj = buttons.CrosswordActivity;
            d.CrosswordButton = buttons.CrosswordActivity.GetComponent<Button>();
            d.ExerciseButton = buttons.ExcerciseActivity;
            d.SudokuButton = buttons.SudokuActivity;
            d.MeditateButton = buttons.MeditateActivity;
            // Six activity buttons each start their activity through the dialogue manager;
            // IdleActivity gets no listener here.
            Wire(buttons.NapActivity.GetComponent<Button>().onClick, d.Activity_Nap);
            Wire(buttons.ReadActivity.GetComponent<Button>().onClick, d.Activity_Book);
            Wire(buttons.CrosswordActivity.GetComponent<Button>().onClick, d.Activity_Crossword);
            Wire(buttons.ExcerciseActivity.GetComponent<Button>().onClick, d.Activity_Excercise);
            Wire(buttons.SudokuActivity.GetComponent<Button>().onClick, d.Activity_Sudoku);
            Wire(buttons.MeditateActivity.GetComponent<Button>().onClick, d.Activity_Meditation);

            // Yes answers whichever question is up: start the shift, leave or go to bed, start the chosen activity.
            // Both fade the Yes/No out on its own Animator: DialogueManager_Hub.FadeYesNoOut has it only once the dialogue showed them.
            var fadeYesNo = hub.YesNoButtons.GetComponent<Animator>();
            // Yes runs ClickYes, YesClicked, ActivityClicked, Clear and then the fade trigger, in
            // that order. No runs NoClicked, Clear and the fade. The trigger goes to the Animator
            // on hub.YesNoButtons, fetched once above.
            Wire(d.YesButton.GetComponent<Button>().onClick, d.ClickYes, c.YesClicked, a.ActivityClicked, d.Clear, () => fadeYesNo.SetTrigger("FadeOut"));
            Wire(hub.NoButton.onClick, c.NoClicked, d.Clear, () => fadeYesNo.SetTrigger("FadeOut"));

            c.MOVIE_MANAGER = m;
            c.DIAG_HUB = d;
            c.ACTIVITY_MANAGER = a;
            c.STAFF_DISPLAY = hub.Staff;
            c.STAFF = hub.Staff.gameObject;
            c.StaffScrollRect = hub.StaffScrollRect;
            c.PanelManager = hub.StaffPanels;
            c.SummonStaff1Button = hub.SummonStaff1Button;
            c.ConcentrateBonusPurchaseButton = hub.ConcentrateBonusButton;
            c.ACTIVITIES = a.gameObject;
            c.IdleButton = buttons.IdleActivity;
            c.ConcentrateGame = hub.Concentrate;
            c.DexterityGame = hub.Dexterity;
            // The navigation buttons do what the shoulder buttons do.
            Wire(hub.DiagButton.onClick, c.DiagnosticsClicked, hub.Diagnostics.UpdateStats, m.StopLiveView, a.ActivtyScreenNotOpenDiagnosticsVersion, a.MainScreenButtonClicked, hub.Sliders.FadeAllOut, hub.ButtonAnimations.ClickDiag);
            Wire(hub.ActivitiesButton.onClick, c.ActivitiesClicked, m.StopLiveView, d.ContinueTutorial, a.MainScreenButtonClicked, hub.Sliders.ActivityScreenClicked, a.CancelActivity, hub.ButtonAnimations.ClickActivty);
            Wire(hub.MemoryButton.onClick, c.MemoriesClicked, m.StopLiveView, d.ContinueTutorial, a.MainScreenButtonClicked, hub.Sliders.ActivityScreenClicked, a.CancelActivity, hub.ButtonAnimations.ClickMemory);
            // Staff refreshes the staff screen details before the sliders switch to the staff
            // layout; Live goes through the activity manager first and fades all sliders out.
            Wire(hub.StaffButton.onClick, c.StaffClicked, m.StopLiveView, d.ContinueTutorial, hub.Staff.UpdateStaffScreenDetails, a.MainScreenButtonClicked, hub.Sliders.StaffScreenClicked, hub.ButtonAnimations.ClickStaff);
            Wire(hub.LiveButton.onClick, a.LiveViewClicked, c.LiveViewClicked, d.ContinueTutorial, hub.Sliders.FadeAllOut, hub.ButtonAnimations.ClickLiveView);

            a.MOVIE_MANAGER = m;
            a.ConcentrateGame = hub.Concentrate;
            a.CrosswordGame = hub.Crossword;
            a.DexterityGame = hub.Dexterity;
            a.SudokuGame = hub.Sudoku;
            a.NapGame = hub.Nap;
            a.MeditationGame = hub.Meditation;

            m.ACTIVITY_MANAGER = a;
            // The memory screen manager added in HubScreens, fetched back from MEMORIES.
            m.MEMORY_MANAGER = c.MEMORIES.GetComponent<MemoryScreenManager>();
            // Found by name among the HUD's managers.
            m.TIME_MANAGER = GameObject.Find("TimeManager").GetComponent<TimeManager>();
            m.CONCENTRATE_MANAGER = hub.ConcentrateGame;
            m.ScreenCover = hub.ScreenCover;
            m.ScreenItems = hub.ScreenItems;
            m.ActivityMenu = a.gameObject;
            m.RoomBG = hub.RoomBackground;
            m.blackOverlay = hub.BlackOverlay;
            m.ReadingMinigame = hub.Concentrate;
            m.CrosswordGame = hub.Crossword;
            m.DexterityGame = hub.Dexterity;
            m.ExitButton = d.exitButton;

            // The minigames' score display, GM counter and stress bars.
            var display = GameObject.Find("SCORE DISPLAY").GetComponent<SPDisplay>();
            // Eight behaviours: the reading game, sudoku, exercise, and the five meditation
            // circles at MeditationCircles indices 0 to 4.
            var games = new MonoBehaviour[]
            {
                hub.ConcentrateGame, hub.Sudoku.GetComponent<Sudoku_minigame>(), hub.Dexterity.GetComponent<ExcerciseMinigame>(),
                hub.MeditationCircles[0], hub.MeditationCircles[1], hub.MeditationCircles[2], hub.MeditationCircles[3], hub.MeditationCircles[4],
            };
            foreach (var game in games)
            {
                // Each type needs public fields named SP_DISPLAY, GM_ANI and STRESS_MANAGER;
                // GetField returns null otherwise and SetValue throws.
                game.GetType().GetField("SP_DISPLAY").SetValue(game, display);
                game.GetType().GetField("GM_ANI").SetValue(game, hub.GM);
                game.GetType().GetField("STRESS_MANAGER").SetValue(game, hub.Stress);
            }
            // Every meditation circle, the click circle and the four pad circles, points back to
            // the meditation manager.
            foreach (var circle in hub.MeditationCircles) circle.MEDITATE_MANAGER = hub.Meditation.GetComponent<minigameClickCircle_manager>();
            hub.NapCircle.NAP_MINIGAME = hub.Nap.GetComponent<NapMinigame>();
            // Found under its name "Renovation Manager", with the space.
            c.MEMORIES.GetComponent<MemoryScreenManager>().RENNOVATION_MANAGER = GameObject.Find("Renovation Manager").GetComponent<RennovationManager>();
        }
    }
}
