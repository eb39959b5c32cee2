/*
 * Builds the overworld rooms and the main office (R&D) as scene objects. Each room method first
 * calls Overworld, or OverworldTed for R&D, to lay down Ted, the following camera, the dialogue
 * canvas, the staff spawner and the shared room kit. It then places doors, passages and triggers
 * at x positions along one horizontal line and adds the room's managers, filling their fields in
 * initializer lambdas. Where field names are numbered or listed, reflection assigns them by name,
 * so those strings must match public fields exactly. Every room method ends with LinkManagers,
 * which fills manager references that are still empty by finding matching objects in the scene.
 */
using System;
using System.Reflection;
using DrabeLia.UI;
using Resources2DDL;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

namespace Host
{
    /// <summary>The overworld rooms that Ted walks through, and R&amp;D, where he walks too.</summary>
    public static partial class SceneTable
    {
        /// <summary>The staff that the overworld spawns: prefab name part, tag (the name OverworldDialogue tells), sex.</summary>
        static readonly (string name, string tag, bool male)[] StaffPrefabs =
        {
            ("roger", "Roger", true), ("dennis", "Dennis", true), ("frank", "Frank", true), ("rosie", "Rosie", false),
            ("charlie", "Charlie", false), ("hugo", "Hugo", true), ("harriet", "Harriet", false), ("dougie", "Dougie", true),
            ("jess", "Jess", false), ("felix", "Felix", true),
        };

        // Upper atrium: HR and the control room; the staircases to both hemispheres.
        static void Bridge()
        {
            // Index 0 of the spawn array is where Ted starts, because OverworldTed places him at
            // spawns[0]. Each index also becomes a SpawnPoint child at that x; for example,
            // SpawnPoint2 sits at 6, the x of the control room door below. The camera is held
            // between -15 and 15.
            Overworld(-15, 15, new[] { 0f, 0f, 6f, 0f, 0f, -12f, -18f, 4f, 18f });
            // The passages at ±23 lie beyond the camera limits of ±15 and beyond the DestroyStaff
            // triggers that Overworld puts at left - 6 = -21 and right + 6 = 21.
            PassageAt("LeftHemisphereTop", -23);
            DoorAt("HR Door", "HumanResources", -12);
            var control = DoorAt("Control Room Door", "ControlRoom", 6);
            control.Add<Animator>();
            // DoorCentre is a SpriteRenderer child of the control room door, handed to the manager
            // as its GameObject.
            control.Add<ControlRoomDoorManager>(d => d.DoorCentre = With<SpriteRenderer>("DoorCentre", control).gameObject);
            PassageAt("ToRightHemisphereTop", 23);

            var background = Obj("OverworldBackground");
            // The ruins start active and the fixed elements are requested inactive.
            // Debris_Collider is a full door with icons, tagged "Debris", at x 0.
            background.Add<AtriumTopManager>(a =>
            {
                a.ruins = Obj("Ruins", background);
                a.fixedElements = Obj("FixedElements", background, active: false);
                a.Debris1 = Obj("Debris1", background);
                a.Debris2 = Obj("Debris2", background);
                a.Debris_Collider = DoorAt("Debris", "Debris", 0);
                a.CoffeeMachine = Obj("CoffeeMachine", background, active: false);
                // DestroyDebris receives the same Debris1 object as the atrium manager, so
                // a.Debris1 must be assigned on the line before this one.
                Obj("DestroyDebris").Add<DestroyDebris>(d => d.Debris = a.Debris1);
            });
            // This places DeadStaff_AtriumBottom at local x -6 and DeadStaff_AtriumTopLeft at -2
            // under the OverworldStaff object.
            DeadStaff(-6, -2);
            Pests(10);
            // The walker starts at -14, two units inside the left turning point, and turns at -16
            // and 16.
            Walker(-16, 16);
            Obj("IntroCredits4").Add<IntroCredits4>(c => c.WrittenBy = Obj("WrittenBy", c.gameObject, active: false));
            // This runs last so that every manager added above is already present when empty
            // references are filled.
            LinkManagers();
        }

        // Lower atrium: the Reverie bar and the Dream Theatre.
        static void Atrium()
        {
            // Spawn index 2 (-8) matches the bar door and index 3 (6) matches the theatre door.
            Overworld(-15, 15, new[] { 0f, 0f, -8f, 6f, -18f, 18f, 0f, 0f, 0f });
            PassageAt("ToLeftHemLower", -23);
            var bar = DoorAt("Reverie Bar Door", "ReverieBar", -8);
            // The out arguments write the five light objects straight into the manager's fields;
            // DoorLights requests each of them inactive.
            bar.Add<ReverieBarDoorManager>(d => DoorLights(bar, out d.Light_Construction, out d.ConstructionSign, out d.Light_Off, out d.Light_On, out d.PowerLights));
            // The tag "Dream Theatre" contains a space, unlike most other tags here.
            var theatre = DoorAt("Dream Theatre Door", "Dream Theatre", 6);
            theatre.Add<Animator>();
            theatre.Add<DreamTheatreDoorManager>(d =>
            {
                DoorLights(theatre, out d.Light_Construction, out d.ConstructionSign, out d.Light_Off, out d.Light_On, out d.PowerLights);
                d.MainDoorLight = FlickeringLight("MainDoorLight", theatre);
            });
            // The plaque is kept in a local so PropManagerAtriumBottom can receive the same object
            // further down.
            var plaque = DoorAt("Plaque", "Plaque", 0);
            DoorAt("MouseHole", "MouseHole", 12);
            PassageAt("ToRightHemLower", 23);

            var background = Obj("Background");
            background.Add<AtriumBottomManager>(a =>
            {
                a.ruins = Obj("Ruins", background);
                a.fixedElements = Obj("FixedElements", background, active: false);
            });
            // A second manager on the same background object, alongside AtriumBottomManager.
            background.Add<PropManagerAtriumBottom>(p =>
            {
                p.Plaque = plaque;
                p.StargazePoster = Obj("StargazePoster", background, active: false);
                p.BarSign = Obj("BarSign", background, active: false);
            });
            // Both corpse places share local x -3.
            DeadStaff(-3, -3);
            Pests(14);
            Obj("IntroCredits2").Add<IntroCredits2>(c =>
            {
                c.ActorName1 = Obj("ActorName1", c.gameObject, active: false);
                c.ActorName2 = Obj("ActorName2", c.gameObject, active: false);
            });
            LinkManagers();
        }

        // The living quarters: Ted's room, the staff quarters, the lift up.
        static void LeftHemisphereBottom()
        {
            // Spawn index 0 (18) is the start, and index 7 (-16) matches the lift.
            Overworld(-15, 15, new[] { 18f, 0f, -10f, 0f, 0f, 4f, 0f, -16f, 0f });
            DoorAt("Lift Up", "Elevator_to_HemLeftTop", -16);
            DoorAt("Teds Room Door", "TheosRoom", -10);
            // TriggerAt gives a plain 2×4 trigger with no icons; DoorAt is what adds the Enter,
            // Examine and task icons.
            TriggerAt("DialogueTrigger", "DialogueTrigger", -5);
            var quarters = DoorAt("Staff Quarters Door", "StaffQuarters", 4);
            quarters.Add<Animator>();
            // The staff quarters reuse DreamTheatreDoorManager and add a broken light, which
            // starts active, and a fixed light, which is requested inactive.
            quarters.Add<DreamTheatreDoorManager>(d =>
            {
                DoorLights(quarters, out d.Light_Construction, out d.ConstructionSign, out d.Light_Off, out d.Light_On, out d.PowerLights);
                d.MainDoorLight = FlickeringLight("MainDoorLight", quarters);
                d.QuartersDoorLightBroken = Obj("QuartersDoorLightBroken", quarters);
                d.QuartersDoorLightFixed = Obj("QuartersDoorLightFixed", quarters, active: false);
            });
            DoorAt("Notice Board", "TeddyNoticeBoard", 10);
            PassageAt("ToAtriumBottom", 23);

            var background = Obj("Background");
            background.Add<LivingQuartersManager>(l =>
            {
                l.Destruction = Obj("Destruction", background);
                l.Rennovations = Obj("Rennovations", background, active: false);
                l.NoticeBoard = Obj("NoticeBoard", background);
                // Each string must name a public instance field of LivingQuartersManager. If it
                // does not, GetField returns null and the SetValue call throws a
                // NullReferenceException. All four objects are requested inactive.
                foreach (var name in new[] { "NoticeBoard_Stargaze", "CoffeeMachine", "VendingMachine", "Poster" })
                {
                    typeof(LivingQuartersManager).GetField(name).SetValue(l, Obj(name, background, active: false));
                }
                l.BurningVendingMachine = Obj("BurningVendingMachine", background);
                l.BrokenPrinter = Obj("BrokenPrinter", background);
                l.Papers = Obj("Papers", background);
            });
            Obj("IntroCredits").Add<IntroCredits>(c =>
            {
                c.ZalreZoGames = Obj("ZalreZoGames", c.gameObject, active: false);
                c.DorterelMedia = Obj("DorterelMedia", c.gameObject, active: false);
            });
            LinkManagers();
        }

        // The upper left hemisphere: the restrooms, the way into the main office, the lift down.
        static void LeftHemisphereTop()
        {
            // Spawn index 2 (10) matches the main office door, index 5 (-4) the restroom and index
            // 8 (-10) the lift.
            Overworld(-15, 15, new[] { 0f, 0f, 10f, 0f, 0f, -4f, 18f, 0f, -10f });
            // The tie is a door-style trigger tagged "CollectTie" that also carries DeleteTie6.
            DoorAt("Tie", "CollectTie", -14).Add<DeleteTie6>();
            DoorAt("Lift Down", "L_Hem+Top_Elevator", -10);
            DoorAt("Restroom Door", "ToToiletRight", -4);
            DoorAt("Poster", "poster", 4);
            DoorAt("Main Office Door", "EnterMainOfficeLeft", 10);
            // The staff block gets only an ExamineIcon with its own Animator child, not the full
            // EnterRoomIcon set that DoorAt adds.
            var block = TriggerAt("Staff Block", "LeftHemBlock", 16);
            block.Add<ExamineIcon>(e => e.ExamineIconObj = With<Animator>("ExamineIcon", block).gameObject);
            PassageAt("ToAtriumFromLeftHemTop", 23);

            var background = Obj("Background");
            // HemisphereProps gives every GameObject field declared on LeftHemTopBG_Manager a
            // child of the background.
            background.Add<LeftHemTopBG_Manager>(m => HemisphereProps(m, background));
            LinkManagers();
        }

        // The lower right hemisphere: Teddy's room, the Imaginarium, the lift up.
        static void RightHemisphereBottom()
        {
            // Spawn index 2 (-6) matches Teddy's room and index 5 (14) the lift.
            Overworld(-15, 15, new[] { 0f, 0f, -6f, 0f, -18f, 14f, 0f, 6f, 0f });
            PassageAt("ToAtriumLowerFromRight", -23);
            DoorAt("Teddys Room Door", "TeddysRoom", -6);
            DoorAt("Imaginarium Door", "Imaginarium", 6);
            DoorAt("Lift Up", "RightBottomElevator", 14);

            // Only StargazePoster is assigned on this PropManagerAtriumBottom.
            Obj("Background").Add<PropManagerAtriumBottom>(p =>
            {
                p.StargazePoster = Obj("StargazePoster", p.gameObject, active: false);
            });
            DeadStaff(0, 0);
            Pests(10);
            Obj("IntroCredits5").Add<IntroCredits5>(c =>
            {
                c.Myles = Obj("Myles", c.gameObject, active: false);
                c.Helena = Obj("Helena", c.gameObject, active: false);
                c.Tom = Obj("Tom", c.gameObject, active: false);
            });
            LinkManagers();
        }

        // The upper right hemisphere: the memory bank, the way into the main office, the lift down.
        static void RightHemisphereTop()
        {
            // Spawn index 0 (-8) matches the memory bank, index 2 (4) the main office door and
            // index 6 (14) the lift.
            Overworld(-15, 15, new[] { -8f, 0f, 4f, 0f, -18f, 0f, 14f, 0f, 0f });
            PassageAt("To AtriumFromRightHemTop", -23);
            var bank = DoorAt("Memory Bank Door", "ServerRoom", -8);
            bank.Add<MemoryBankOverworldManager>(d => DoorLights(bank, out d.Light_Construction, out d.ConstructionSign, out d.Light_Off, out d.Light_On, out d.PowerLights));
            // The out-of-order tape is a child of the memory bank door.
            Obj("OutOfOrderTape", bank).Add<OutOfOrderTape_MemoryBank>();
            var office = DoorAt("Main Office Door", "EnterMainOfficeRight", 4);
            // The broken door starts active, while both halves of the working door are requested
            // inactive.
            office.Add<RandD_DoorManager>(d =>
            {
                DoorLights(office, out d.Light_Construction, out d.ConstructionSign, out d.Light_Off, out d.Light_On, out d.PowerLights);
                d.DoorBroken = Obj("DoorBroken", office);
                d.DoorRight = Obj("DoorRight", office, active: false);
                d.DoorLeft = Obj("DoorLeft", office, active: false);
                d.BlinkingLight = FlickeringLight("BlinkingLight", office);
            });
            // Only one trigger here is tagged "ToggleSmoke".
            var smoke = TriggerAt("Smoke", "ToggleSmoke", 8);
            // This replaces the 2×4 box that TriggerAt set, widening the smoke trigger to 6×4.
            smoke.GetComponent<Collider2D>().size = new Vector2(6, 4);
            // The particle object OfficeSmoke is a child of SmokeOnOff and is requested inactive.
            Obj("SmokeOnOff").Add<SmokeOnOff>(s => s.ParticleSystem = Obj("OfficeSmoke", s.gameObject, active: false));
            DoorAt("Lift Down", "RightTopElevator", 14);

            var background = Obj("Background");
            // HemisphereProps runs first because it assigns every declared GameObject field.
            // SmokeToggle, Corpse and the corpse icons are set afterwards, so those later
            // assignments replace whatever HemisphereProps put in them.
            background.Add<RightHemTopBG_Manager>(m =>
            {
                HemisphereProps(m, background);
                m.SmokeToggle = smoke;
                m.Corpse = TriggerAt("Corpse", "DeadBody", -2);
                m.Corpse.Add<DeadStaffManager>(d =>
                {
                    // The chained assignment makes the background manager and the corpse's
                    // DeadStaffManager hold the same icon objects.
                    m.ExamineCorpseIcon = d.ExamineIconObj = With<Animator>("ExamineIcon", m.Corpse).gameObject;
                    m.TaskCorpseIcon = d.TaskCollectIconObj = With<Animator>("TaskIcon", m.Corpse).gameObject;
                });
            });
            // Pests tags its rat "Untagged", and only this room retags it as "Rat2".
            Pests(12).tag = "Rat2";
            Obj("IntroCredits3").Add<IntroCredits3>(c =>
            {
                // The ActorName1 and ActorName2 fields receive objects named SoundDesign and
                // OriginalScore.
                c.ActorName1 = Obj("SoundDesign", c.gameObject, active: false);
                c.ActorName2 = Obj("OriginalScore", c.gameObject, active: false);
            });
            LinkManagers();
        }

        static void ToiletLeft()
        {
            // Nine zeros put every spawn point, and Ted's start, at x 0. The camera range is -10
            // to 10, so the DestroyStaff triggers land at -16 and 16.
            Overworld(-10, 10, new float[9]);
            LinkManagers();
        }

        /// <summary>
        /// Same bare kit as ToiletLeft, with all spawns at 0 and the camera held between -10 and
        /// 10.
        /// </summary>
        static void LowerCortexOverworld()
        {
            Overworld(-10, 10, new float[9]);
            LinkManagers();
        }

        // The main office (R&D): Ted walks through it, uses the research monitor; the staff given research sit at their desks.
        static void RandD()
        {
            // R&D calls OverworldTed directly, so it gets none of Overworld's extras: no music,
            // light controls, cleaner, ColliderFix, DialogueBoxFlip or edge DestroyStaff triggers.
            // It places its own DestroyStaff triggers at ±21 below, beyond the passages at ±17.
            // Spawn index 0 is -13 and index 1 is 13.
            var ted = OverworldTed(-10, 10, new[] { -13f, 13f, 0f, 0f, 0f, 0f, 0f, 0f, 0f });
            PassageAt("EnterLeftHemFromMainOffice", -17);
            TriggerAt("DestroyStaff", "DestroyStaff", -21);
            TriggerAt("Research Monitor", "interactMonitor", 0);
            TriggerAt("DialogueTrigger", "DialogueTrigger", 8);
            PassageAt("EnterRightHemFromMainOffice", 17);
            TriggerAt("DestroyStaff", "DestroyStaff", 21);

            var board = Obj("MemoBoard");
            var canvas = Obj("MemoBoardCanvas", board);
            var research = Obj("ChooseResearchOptions", canvas, active: false);
            // The board's fields are filled after Add returns here, not in an initializer, because
            // the button wiring below needs memo's methods as delegates.
            var memo = board.Add<MemoDisplayManager>();
            memo.MemoBoardCanvas = canvas;
            memo.ChooseResearchOptions = research;
            memo.eventSystem = Found<UnityEngine.EventSystems.EventSystem>("EventSystem");
            // Each research button is wired to its own ChooseResearch method, numbered 1 to 5 in
            // this order, with each delegate bound to this memo instance.
            memo.MeditationButtonObj = ResearchButton(research, "MeditationButton", memo.ChooseResearch1);
            memo.ComicButtonObject = ResearchButton(research, "ComicButton", memo.ChooseResearch2);
            memo.GenerateButton = ResearchButton(research, "GenerateButton", memo.ChooseResearch3);
            memo.PurchaseCPButton = ResearchButton(research, "PurchaseCPButton", memo.ChooseResearch4);
            memo.ExpandStore2Object = ResearchButton(research, "ExpandStoreButton", memo.ChooseResearch5);
            // This adds four sprites named Research1 to Research4, since i + 1 runs from 1 to 4,
            // to the existing ResearchSprites list.
            for (int i = 0; i < 4; i++) memo.ResearchSprites.Add(new Sprite { name = "Research" + (i + 1) });
            memo.TedResearchTextOptions = Obj("TedResearchTextOptions", canvas, active: false);
            memo.TedResearchText = With<LocalizedText>("TedResearchText", memo.TedResearchTextOptions);
            // The yes button sits under the inactive Ted research text options rather than under
            // the research choices.
            memo.YesButtonObj = ResearchButton(memo.TedResearchTextOptions, "ResearchYesButton", memo.YesClicked);

            ted.Add<RandD_InteractManager>(r =>
            {
                r.Ted = ted;
                r.MeditateButton = memo.MeditationButtonObj;
                // The CanvasGroup lands on the memo board canvas and starts non-interactable.
                r.CanvasGroup = canvas.Add<CanvasGroup>(g => g.interactable = false);
            });

            var seats = Obj("RandD_Seats");
            seats.Add<RandD_StaffManager>(s =>
            {
                // The male and female seated staff are built once and kept as prefabs for
                // RandD_StaffManager to place in seats.
                s.StaffMale = KeepAsPrefab(SeatedStaff(true));
                s.StaffFemale = KeepAsPrefab(SeatedStaff(false));
                for (int i = 1; i <= 8; i++)
                {
                    var seat = Obj("RandD_Seat" + i, seats).transform;
                    // Local x = -7 + 2i - 2 = 2i - 9, so seat 1 sits at -7, seat 8 at 7, and the
                    // seats are spaced 2 apart.
                    seat.localPosition = new Vector3(-7 + 2 * i - 2, 0, 0);
                    // This needs public fields RandD_Seat1 to RandD_Seat8 on RandD_StaffManager;
                    // GetField returns null for any other name and SetValue then throws.
                    typeof(RandD_StaffManager).GetField("RandD_Seat" + i).SetValue(s, seat);
                }
            });
            var office = Obj("Office");
            office.Add<Rand_Manager>(r => r.Plants = Obj("Plants", office, active: false));
            office.Add<MainOfficeDestruction>(m =>
            {
                // Both office lights are created with a null parent and requested inactive.
                m.OfficeLight = Obj("OfficeLight", null, active: false);
                m.OfficeLight2 = Obj("OfficeLight2", null, active: false);
            });
            LinkManagers();
        }

        // ---------------------------------------------------------------- the kit of every overworld room

        /// <summary>
        /// What every 6_* room holds beside its doors: Ted with the camera that follows him between left and right,
        /// the dialogue box that follows Ted, the carried-over music, the light, the cleaner, the ends where walking
        /// staff leave. spawns: the x of each spawn point, by the index that OverworldManager picks for the door Ted
        /// came through (LastDoorLeft).
        /// </summary>
        static GameObject Overworld(float left, float right, float[] spawns)
        {
            // Ted here is the object that OverworldTed built and tagged Player.
            var ted = OverworldTed(left, right, spawns);
            ted.Add<ColliderFix>();
            // DialogueCanvas was set by OverworldManager's initializer in OverworldTed. Its parent
            // is the OverworldDialogueBox object, which receives DialogueBoxFlip.
            var dialogue = ted.GetComponent<OverworldManager>().DialogueCanvas;
            dialogue.transform.parent.gameObject.Add<DialogueBoxFlip>(b => b.OverworldText = dialogue);

            var theme = Sound("Overworld Theme", null, "Music");
            theme.loop = true;
            // The night theme is created under the day theme's object, so both travel together
            // under DoNotDestroy and DontDestroyMusic.
            var night = Sound("Overworld Theme Night", theme.gameObject, "Music");
            theme.gameObject.Add<DoNotDestroy>();
            theme.gameObject.Add<DontDestroyMusic>(m => m.overWorldMusic_Night = night.gameObject);
            With<MusicManager>("MusicManager");
            // The OverworldLight Light is a child of LightControls.
            With<LightControls>("LightControls", null, l => l.OverworldLight = With<Light>("OverworldLight", l.gameObject));

            var objects = Obj("OverworldObjects");
            objects.Add<OverworldObjectManager>(o =>
            {
                // The cleaner is requested inactive and carries CleaningRobotManager and a
                // collider.
                o.Cleaner = Obj("Cleaner", objects, active: false);
                o.Cleaner.Add<CleaningRobotManager>();
                o.Cleaner.Add<Collider2D>();
            });
            // The DestroyStaff triggers sit six units beyond each camera limit; for -15 and 15
            // that gives -21 and 21.
            TriggerAt("DestroyStaff", "DestroyStaff", left - 6);
            TriggerAt("DestroyStaff", "DestroyStaff", right + 6);
            return ted;
        }

        /// <summary>
        /// Ted as the overworld rooms and R&amp;D have him ("Ted_Spine", tag Player, walking, doors and talk) in the
        /// gameplay kit, the camera that follows him within the room, the dialogue canvas and fade his scripts drive,
        /// the staff spawner with its prefabs and the conversation prefab.
        /// </summary>
        static GameObject OverworldTed(float left, float right, float[] spawns)
        {
            // The gameplay kit's Ted field is pointed at the new Ted object.
            var tasks = Gameplay();
            var ted = Obj("Ted_Spine", tag: "Player");
            tasks.Ted = ted;
            // The spawn array must hold at least one element, or this index throws.
            ted.transform.position = new Vector3(spawns[0], 0, 0);
            var skeleton = ted.Add<SkeletonAnimation>();
            ted.Add<AudioSource>();
            ted.Add<Collider2D>();

            // GameObject.Find returns null when no active object is named "Main Camera", and the
            // next line would then throw.
            var camera = GameObject.Find("Main Camera");
            camera.transform.position = new Vector3(0, 0, -10);
            // MotionBlurDrunk is added to the camera but disabled.
            camera.Add<MotionBlurDrunk>(b => b.enabled = false);
            var follow = camera.Add<Camera2DFollow>(c =>
            {
                c.target = ted.transform;
                c.CameraHolder = With<Animator>("CameraHolder").gameObject;
                // These limits are the same left and right values later passed to StaffSpawner and
                // used for Overworld's DestroyStaff triggers.
                c.xPosRestrictionLeft = left;
                c.xPosRestrictionRight = right;
            });

            // The dialogue canvas is a child of OverworldDialogueBox, which Overworld relies on
            // when it flips that box.
            var dialogue = Obj("OverworldDialogueCanvas", Obj("OverworldDialogueBox"));
            dialogue.Add<Animator>();
            var yesNo = Obj("OverworldYesNoButtons", dialogue, active: false);
            var points = Obj("SpawnPoints");
            ted.Add<TedWalking>(t => t.skeletonAnimation = skeleton);
            var manager = ted.Add<OverworldManager>(m =>
            {
                m.eventSystem = Found<UnityEngine.EventSystems.EventSystem>("EventSystem");
                m.CAMERA = follow;
                m.Theo = ted;
                m.DialogueCanvas = dialogue;
                m.DialogueLoc = With<LocalizedText>("DialogueText", dialogue);
                m.OverworldYesNoButtons = yesNo;
                m.YesButton = With<ButtonControl>("YesButton", yesNo);
                m.OverworldYesButton = m.YesButton.gameObject;
                m.SceneTransition = With<Animator>("SceneTransition").gameObject;
                m.MouseClickIcon = With<Animator>("MouseClickIcon").gameObject;
                m.DoorsLeft = With<Animator>("DoorsLeft").gameObject;
                m.DoorsRight = With<Animator>("DoorsRight").gameObject;
                // One Transform per spawn entry, named SpawnPoint0 upward, each placed at its
                // spawns value in local x under SpawnPoints. For example, Bridge's index 8 gives
                // SpawnPoint8 at 18.
                m.spawnPoint = new Transform[spawns.Length];
                for (int i = 0; i < spawns.Length; i++)
                {
                    m.spawnPoint[i] = Obj("SpawnPoint" + i, points).transform;
                    m.spawnPoint[i].localPosition = new Vector3(spawns[i], 0, 0);
                }
            });
            // This reads manager.YesButton, so it comes after the Add whose initializer sets it.
            // Yes calls TriggerScene10 and No calls CancelScene10.
            Wire(manager.YesButton.onClick, manager.TriggerScene10);
            Wire(With<ButtonControl>("NoButton", yesNo).onClick, manager.CancelScene10);
            ted.Add<OverworldDialogue>(o =>
            {
                o.Ted = ted;
                o.TedTransform = ted.transform;
                o.cameraPosition = camera.transform;
                // The conversation object is built once here and kept as a prefab for
                // OverworldDialogue to place.
                o.ConvoPrefab = KeepAsPrefab(ConvoPrefab());
                o.JOB_WINDOW_MANAGER = With<JobWindowDisplay>("JobWindow", null, j => j.gameObject.Add<Animator>());
            });

            // This runs after Ted_Spine exists, which matters because the staff prefabs look Ted
            // up by that name.
            StaffSpawner(left, right);
            return ted;
        }

        /// <summary>The staff spawner with the named staff and Teddy as its prefabs, and the places they appear at.</summary>
        static void StaffSpawner(float left, float right)
        {
            // Each entry of StaffPrefabs yields one prefab. For example, ("roger", "Roger", true)
            // becomes Staff_roger_prefab, tagged Roger, with the male look, stored in the field
            // RogerPrefab.
            var spawner = Obj("OverworldStaffSpawner").Add<OverworldStaffSpawner>();
            foreach (var (name, tag, male) in StaffPrefabs)
            {
                var staff = StaffSpine("Staff_" + name + "_prefab", tag, male);
                staff.Add<Collider2D>(c => c.size = new Vector2(2, 4));
                staff.Add<Renderer>();
                staff.Add<InteractStaff>(i =>
                {
                    i.SpeechIcon = With<Animator>("SpeechIcon", staff).gameObject;
                    // This finds the Ted_Spine object that OverworldTed created before calling
                    // StaffSpawner.
                    i.Ted = GameObject.Find("Ted_Spine");
                });
                staff.Add<Shadow>();
                // OverworldStaffSpawner needs a public field named after each tag plus "Prefab";
                // otherwise GetField returns null and SetValue throws.
                typeof(OverworldStaffSpawner).GetField(tag + "Prefab").SetValue(spawner, KeepAsPrefab(staff));
            }
            var teddy = Obj("TEDDY_Spine", null, "Teddy");
            teddy.Add<SkeletonAnimation>();
            teddy.Add<Collider2D>(c => c.size = new Vector2(2, 4));
            var teddyManager = teddy.Add<TeddyOverworldManager>(t => t.TeddySpeechIcon = With<Animator>("TeddySpeechIcon", teddy).gameObject);
            var swear = Obj("SwearTrigger", teddy);
            // The swear trigger is 4×4, wider than the 2×4 box on Teddy himself.
            swear.Add<Collider2D>(c => c.size = new Vector2(4, 4));
            // OverworldSwear receives the same TeddyOverworldManager that was created on the line
            // above.
            swear.Add<OverworldSwear>(s => s.TEDDY_ANIMATIONS = teddyManager);
            spawner.TeddyPrefab = KeepAsPrefab(teddy);
            // The screen places sit 4 inside each limit and the off-screen places 1 beyond it. For
            // -15 and 15 that gives -11, 11, -16 and 16; for R&D's -10 and 10 it gives -6, 6, -11
            // and 11.
            spawner.LeftScreenTransform = PlaceAt("LeftScreen", spawner.gameObject, left + 4);
            spawner.RightScreenTransform = PlaceAt("RightScreen", spawner.gameObject, right - 4);
            spawner.OffScreenLeftTransform = PlaceAt("OffScreenLeft", spawner.gameObject, left - 1);
            spawner.OffScreenRightTransform = PlaceAt("OffScreenRight", spawner.gameObject, right + 1);
            // These three places are fixed in local x whatever the room's limits: staff at -3,
            // Teddy at 2, and the memory bank door at 0.
            spawner.staffSpawnLowerLeftHemSpawn = PlaceAt("StaffSpawn", spawner.gameObject, -3);
            spawner.TeddyTransform = PlaceAt("TeddySpawn", spawner.gameObject, 2);
            spawner.MemoryBankTransform = PlaceAt("StaffAtDoor", spawner.gameObject, 0);
        }

        /// <summary>A staff member's Spine with its footsteps and the male or female look (slots and attachments named as in the skeleton).</summary>
        static GameObject StaffSpine(string name, string tag, bool male)
        {
            // The strings set below are the skeleton's slot and attachment names. Male staff
            // choose from four heads and four hairs; female staff choose from two of each.
            var staff = Obj(name, null, tag);
            staff.Add<SkeletonAnimation>();
            staff.Add<AudioSource>();
            if (male)
            {
                staff.Add<Staff_Male_Manager>(m =>
                {
                    m.headSlot = "head";
                    m.maleHead1 = "head1";
                    m.maleHead2 = "head2";
                    m.maleHead3 = "head3";
                    m.maleHead4 = "head4";
                    m.hairSlot = "hair";
                    m.hairAttachment1 = "hair1";
                    m.hairAttachment2 = "hair2";
                    m.hairAttachment3 = "hair3";
                    m.hairAttachment4 = "hair4";
                });
            }
            else
            {
                staff.Add<Staff_Female_Manager>(f =>
                {
                    f.headSlot = "head";
                    f.femaleHead1 = "head1";
                    f.femaleHead2 = "head2";
                    f.hairSlot = "hair";
                    f.hairAttachment1 = "hair1";
                    f.hairAttachment2 = "hair2";
                });
            }
            return staff;
        }

        /// <summary>R&amp;D's seated staff member, whose look comes from the staff number set before it is seated.</summary>
        static GameObject SeatedStaff(bool male)
        {
            // Seated staff are tagged "StaffSat" and get a speech icon, but unlike the spawner's
            // staff they get no collider, renderer or shadow.
            var staff = StaffSpine(male ? "RandD_StaffMale" : "RandD_StaffFemale", "StaffSat", male);
            staff.Add<InteractStaff>(i =>
            {
                i.SpeechIcon = With<Animator>("SpeechIcon", staff).gameObject;
                i.Ted = GameObject.Find("Ted_Spine");
            });
            return staff;
        }

        /// <summary>
        /// The conversation that OverworldDialogue puts beside Ted: DialogueManagerOverworld with the two speakers'
        /// boxes, names and portraits (MaleOrFemaleManager keeps the one that faces Ted), and the blur behind it.
        /// </summary>
        static GameObject ConvoPrefab()
        {
            var convo = Obj("OverworldConvo");
            convo.Add<AudioSource>();
            var blur = Obj("BlurOverlayObj", convo);
            blur.Add<FadeInBlur>(f => f.BlackOverlay = With<Animator>("BlackOverlay", blur).gameObject);
            convo.Add<DialogueManagerOverworld>(d =>
            {
                // The manager's ConvoPrefab field points back at the object it sits on.
                d.ConvoPrefab = convo;
                d.RightCharacterDialogueBox = ConvoBox("RightCharacterDialogueBox", convo);
                d.LeftCharacterDialogueBox = ConvoBox("LeftCharacterDialogueBox", convo);
                // The dialogue texts and speaker names are children of their boxes, so the boxes
                // must be assigned first.
                d.RightCharacterDialogueText = With<LocalizedText>("RightCharacterText", d.RightCharacterDialogueBox);
                d.LeftCharacterDialogueText = With<LocalizedText>("LeftCharacterText", d.LeftCharacterDialogueBox);
                d.RightCharacterNameText = With<Text>("RightCharacterName", d.RightCharacterDialogueBox);
                d.LeftCharacterNameText = With<Text>("LeftCharacterName", d.LeftCharacterDialogueBox);
                d.RightCharacter = With<Animator>("RightCharacter", convo).gameObject;
                d.LeftCharacter = With<Animator>("LeftCharacter", convo).gameObject;
                // Teddy's and the male staff's Spine objects are children of the left speaker.
                d.TeddySpine = Obj("TeddySpine", d.LeftCharacter);
                d.MaleStaffSpine = Obj("MaleStaffSpine", d.LeftCharacter);
                d.NextTransform2 = Obj("NextTransform2", convo).transform;
                // NextArrow is made without a parent and kept as a prefab of its own.
                d.NextArrow2 = KeepAsPrefab(Obj("NextArrow"));
            });
            convo.Add<MaleOrFemaleManager>(m =>
            {
                // There are four staff portraits: male and female, each with a left and a right
                // version.
                m.Male = ConvoPortrait("Male", convo, true);
                m.MaleRight = ConvoPortrait("MaleRight", convo, true);
                m.Female = ConvoPortrait("Female", convo, false);
                m.FemaleRight = ConvoPortrait("FemaleRight", convo, false);
                m.Teddy = Obj("Teddy", convo);
                m.TeddyRight = Obj("TeddyRight", convo);
            });
            var tedLeft = Obj("TedPortrait", convo);
            tedLeft.Add<SkeletonAnimation>();
            // Only the left Ted portrait has a skeleton; the right one gets only
            // ConvoCharacterDeleteRight.
            tedLeft.Add<ConvoCharacterDelete>();
            Obj("TedPortraitRight", convo).Add<ConvoCharacterDeleteRight>();
            return convo;
        }

        /// <summary>
        /// A speaker's dialogue box, drawn as a RawImage and driven by an Animator.
        /// </summary>
        static GameObject ConvoBox(string name, GameObject convo)
        {
            var box = Obj(name, convo);
            box.Add<Animator>();
            box.Add<RawImage>();
            return box;
        }

        /// <summary>
        /// StaffSpine creates the portrait with no parent. SetParent with worldPositionStays false
        /// then keeps its local transform values under the conversation.
        /// </summary>
        static GameObject ConvoPortrait(string name, GameObject convo, bool male)
        {
            var portrait = StaffSpine(name, "CharacterConvoPrefab", male);
            portrait.transform.SetParent(convo.transform, false);
            return portrait;
        }

        // ---------------------------------------------------------------- doors, passages, props

        /// <summary>A door or prop that OverworldManager tells by its tag, with the Enter/Examine/task icons that EnterRoomIcon shows.</summary>
        static GameObject DoorAt(string name, string tag, float x)
        {
            // A door is a TriggerAt trigger plus four Animator children: the enter icon, the
            // examine icon, the task icon and the door light.
            var door = TriggerAt(name, tag, x);
            door.Add<EnterRoomIcon>(i =>
            {
                i.EnterIconObj = With<Animator>("EnterIcon", door).gameObject;
                i.ExamineIconObj = With<Animator>("ExamineIcon", door).gameObject;
                i.CollectTaskIconObj = With<Animator>("TaskIcon", door).gameObject;
                i.DoorLight = With<Animator>("DoorLight", door).gameObject;
            });
            return door;
        }

        /// <summary>A passage at the room's edge: walking into it takes Ted to the next room.</summary>
        static GameObject PassageAt(string tag, float x)
        {
            // A passage uses its tag as its name too, and carries no icons.
            return TriggerAt(tag, tag, x);
        }

        /// <summary>
        /// The position is set in world space at y 0, and the collider box is 2 wide and 4 tall.
        /// PassageAt, DoorAt, Pests and Walker all build on this.
        /// </summary>
        static GameObject TriggerAt(string name, string tag, float x)
        {
            var trigger = Obj(name, null, tag);
            trigger.transform.position = new Vector3(x, 0, 0);
            trigger.Add<Collider2D>(c => c.size = new Vector2(2, 4));
            return trigger;
        }

        /// <summary>
        /// The x is local to the parent, so every place in this file moves along with its parent
        /// object.
        /// </summary>
        static Transform PlaceAt(string name, GameObject parent, float x)
        {
            var place = Obj(name, parent).transform;
            place.localPosition = new Vector3(x, 0, 0);
            return place;
        }

        /// <summary>The construction, off and on lights of a door, and the power lights of the room behind it.</summary>
        static void DoorLights(GameObject door, out GameObject construction, out GameObject sign, out GameObject off, out GameObject on, out GameObject power)
        {
            // All five objects are requested inactive.
            construction = Obj("Light_Construction", door, active: false);
            sign = Obj("ConstructionSign", door, active: false);
            off = Obj("Light_Off", door, active: false);
            on = Obj("Light_On", door, active: false);
            power = Obj("PowerLights", door, active: false);
        }

        /// <summary>
        /// LightFlicker receives a Glow child and waits between 0.5 and 2.
        /// </summary>
        static GameObject FlickeringLight(string name, GameObject door)
        {
            var light = Obj(name, door);
            light.Add<Animator>();
            light.Add<Light>();
            light.Add<AudioSource>();
            light.Add<LightFlicker>(f =>
            {
                f.LightObject = Obj("Glow", light);
                f.minWaitTime = 0.5f;
                f.maxWaitTime = 2f;
            });
            return light;
        }

        /// <summary>What a hemisphere's upper floor shows before its repairs (the rest is hidden until they are done).</summary>
        static readonly string[] BeforeRepairs =
        {
            "ruins", "windowBroken", "backGroundRuins", "DESTRUCTION", "RestroomsBG", "RandD_OffLight", "RandD_BeforeFixLight",
            "OfficeFire", "MainOfficeBG_BeforeFix",
        };

        /// <summary>The ruined and fixed dressing of a hemisphere's upper floor and the R&amp;D lights seen from it.</summary>
        static void HemisphereProps(MonoBehaviour manager, GameObject background)
        {
            // DeclaredOnly leaves out inherited fields, so only public instance fields written on
            // the manager's own class are filled.
            foreach (var f in manager.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                // Every GameObject field gets a child with the field's name, active only when that
                // name is listed in BeforeRepairs. A field named "ruins" starts active; a field
                // whose name is missing from the list starts inactive.
                if (f.FieldType == typeof(GameObject)) f.SetValue(manager, Obj(f.Name, background, active: Array.IndexOf(BeforeRepairs, f.Name) >= 0));
            }
        }

        /// <summary>The corpses of the corpse-clearing task (OverworldStaff spawns them) and the group DisableDeadBodies hides.</summary>
        static void DeadStaff(float bottom, float topLeft)
        {
            // The corpses here are prefabs kept for OverworldStaff to place.
            var dead = Obj("OverworldStaff").Add<OverworldStaff>();
            for (int i = 1; i <= 3; i++)
            {
                // All three corpses use the male look and the "DeadBody" tag.
                var corpse = StaffSpine("DeadStaff" + i, "DeadBody", true);
                corpse.Add<Collider2D>(c => c.size = new Vector2(2, 4));
                corpse.Add<DeadStaffManager>(d =>
                {
                    d.ExamineIconObj = With<Animator>("ExamineIcon", corpse).gameObject;
                    // The task icon is switched off as soon as it is made, while the examine icon
                    // stays active.
                    d.TaskCollectIconObj = With<Animator>("TaskIcon", corpse, a => a.gameObject.SetActive(false)).gameObject;
                });
                // OverworldStaff needs public fields DeadStaff1 to DeadStaff3; any other name
                // makes GetField return null and SetValue throw.
                typeof(OverworldStaff).GetField("DeadStaff" + i).SetValue(dead, KeepAsPrefab(corpse));
            }
            dead.DeadStaff_AtriumBottom = PlaceAt("DeadStaff_AtriumBottom", dead.gameObject, bottom);
            dead.DeadStaff_AtriumTopLeft = PlaceAt("DeadStaff_AtriumTopLeft", dead.gameObject, topLeft);
            // DisableDeadBodies receives a DeadBodies group that is a child of itself.
            With<DisableDeadBodies>("DisableDeadBodies", null, d => d.DeadBodies = Obj("DeadBodies", d.gameObject));
        }

        /// <summary>The rat that flees from Ted, and the cat bought against it.</summary>
        static GameObject Pests(float x)
        {
            // The rat is a 2×4 trigger tagged "Untagged", and it is returned so a room can retag
            // it.
            var rat = TriggerAt("Rat", "Untagged", x);
            rat.Add<SkeletonAnimation>();
            rat.Add<RatManager>();
            // The cat is created unparented at the default position, not at x.
            var cat = Obj("Cat");
            cat.Add<CatManager>();
            return rat;
        }

        /// <summary>A staff member walking to and fro between two turning points.</summary>
        static void Walker(float from, float to)
        {
            // The walker starts two units inside its left turning point; for Bridge that is -14
            // between -16 and 16.
            var walker = TriggerAt("Staff_Walker", "Staff", from + 2);
            walker.Add<SkeletonAnimation>();
            walker.Add<NPCWalk>();
            TriggerAt("TurnAround", "TurnAround", from);
            TriggerAt("TurnAround", "TurnAround", to);
        }

        static GameObject ResearchButton(GameObject parent, string name, UnityEngine.Events.UnityAction click)
        {
            // The button is given an Image, its click is wired to the given action, and its
            // GameObject is returned.
            var button = With<ButtonControl>(name, parent);
            button.gameObject.Add<Image>();
            Wire(button.onClick, click);
            return button.gameObject;
        }

        // ---------------------------------------------------------------- prefabs and links

        /// <summary>The managers that the scene's scripts have in their inspector: the one the HUD, the kit or Ted holds.</summary>
        static readonly Type[] LinkedManagers =
        {
            typeof(LocationManager), typeof(CharacterDialogueManager), typeof(RennovationManager), typeof(StaffManager),
            typeof(JobManager), typeof(StatManager), typeof(TaskManager), typeof(SPDisplay), typeof(OverworldDialogue),
            typeof(TedWalking), typeof(RandD_InteractManager), typeof(JobWindowDisplay),
        };

        static void LinkManagers()
        {
            // This walks every component in _Built and only fills fields that are still empty.
            foreach (var c in _Built)
            {
                // Without DeclaredOnly, inherited public instance fields are included too.
                foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    // Array.IndexOf matches the field's declared type exactly, so a field typed as
                    // a base class is skipped. A field that already holds a live Unity object is
                    // also skipped, because a null fails the pattern and a destroyed object tests
                    // false.
                    if (Array.IndexOf(LinkedManagers, f.FieldType) < 0 || f.GetValue(c) is UnityEngine.Object o && o) continue;
                    var found = UnityEngine.Object.FindObjectOfType(f.FieldType);
                    // FindObjectOfType searches the loaded scene for an active object of that
                    // type. When none is found, the field is left as it was.
                    if (found != null) f.SetValue(c, found);
                }
            }
        }
    }
}
