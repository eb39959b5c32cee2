using Resources2DDL;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>Ted's room, Teddy's room and the HR office with its store.</summary>
    public static partial class SceneTable
    {
        static void TedsRoom()
        {
            Gameplay();
            RoomKit();
            var camera = GameObject.Find("Main Camera");
            camera.Add<UnityStandardAssets.ImageEffects.MotionBlurDrunk>(m => m.enabled = false);
            Sound("Music", null, "Music").loop = true;
            Obj("Stop", tag: "Stop").Add<Collider2D>();
            var wardrobe = With<WardrobeManager>("WARDROBE");
            var ted = Spine("TED_Spine").gameObject.Add<TedManager>(t => t.WARDROBE_MANAGER = wardrobe);
            var leave = LeaveDisplay();

            Obj("TedsRoomManager").Add<TedsRoomManager>(m =>
            {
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
            manager.Add<AudioSource>();
            manager.Add<DialogueManagerTedsRoom>(d =>
            {
                d.Ted = ted.gameObject;
                d.TED_CONTROL = ted;
                d.LEAVE_ROOM = leave;
                d.LOCATION_MANAGER = Kept<LocationManager>("LocationManager");
                d.CHAR_DIAG_MANAGER = Kept<CharacterDialogueManager>("Character Dialogue Manager");
                d.RENNOVATION_MANAGER = Kept<RennovationManager>("Renovation Manager");
                d.TIME_DISPLAY_MANAGER = Kept<TimeDisplayManager>("TIME DISPLAY");
                d.Camera = camera;
                d.DialogueBoxes = With<Animator>("DialogueBoxes").gameObject;
                d.DialogueLoc = With<DrabeLia.UI.LocalizedText>("TedText", d.DialogueBoxes);
                d.SceneTransition = With<Animator>("SceneTransition").gameObject;
                d.LeaveDisplay = leave.gameObject;
                d.ButtonGuide = With<Animator>("ButtonGuide").gameObject;
                d.Typing2 = Sound("Typing2", manager).gameObject;
                d.Typing3 = Sound("Typing3", manager).gameObject;
                d.YesNoButtons = Obj("YesNoButtons", active: false);
                var yes = RoomButton("YesButton", d.YesNoButtons, d.YesClicked);
                d.YesButtonObject = yes.gameObject;
                RoomButton("NoButton", d.YesNoButtons, d.NoClicked);
                d.exitButton = RoomButton("ExitButton", leave.gameObject, d.ExploreClicked);
                d.BedButton = RoomButton("BedButton", null, d.GoToBed);
                d.WardrobeButton = RoomButton("WardrobeButton", null);
                d.InteractWithTedButton = RoomButton("InteractWithTedButton", null);
            });
        }

        static void TeddysRoom()
        {
            Gameplay();
            RoomKit();
            Sound("Music", null, "Music").loop = true;
            Obj("Stop", tag: "Stop").Add<Collider2D>();
            var ted = Spine("TED_Spine");
            ted.transform.position = new Vector3(6, 0, 0);
            ted.gameObject.Add<TedManager>();
            var teddy = Spine("TEDDY_Spine").gameObject.Add<TeddyAnimations>();
            var leave = LeaveDisplay();
            Obj("TeddysRoomSceneManager").Add<TeddysRoomSceneManager>(m => m.TeddySpine = teddy.gameObject);

            var manager = Obj("DialogueManager_TeddysRoom");
            manager.Add<AudioSource>();
            manager.Add<DialogueManagerTeddysRoom>(d =>
            {
                d.Teddy = teddy.gameObject;
                d.TEDDY_CONTROL = teddy;
                d.LEAVE_ROOM = leave;
                d.LOCATION_MANAGER = Kept<LocationManager>("LocationManager");
                d.CHAR_DIAG_MANAGER = Kept<CharacterDialogueManager>("Character Dialogue Manager");
                d.RENNOVATION_MANAGER = Kept<RennovationManager>("Renovation Manager");
                d.DialogueBoxes = With<Animator>("DialogueBoxes").gameObject;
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
                d.TedsTie = RoomButton("TedsTie", null, d.TedsTieDialogue).gameObject;
            });
        }

        static void HrOffice()
        {
            Gameplay();
        }

        /// <summary>What the rooms find that every gameplay scene shows (the HUD clock, the score), where the gameplay kit doesn't build it yet.</summary>
        static void RoomKit()
        {
            if (GameObject.Find("TIME DISPLAY") == null) With<TimeDisplayManager>("TIME DISPLAY", null, t => t.TimeText = With<Text>("TimeText", t.gameObject));
            if (GameObject.Find("SCORE DISPLAY") == null) With<SPDisplay>("SCORE DISPLAY");
        }

        /// <summary>A manager that the scene finds by name (the HUD's, or the clock).</summary>
        static T Kept<T>(string name) where T : Component
        {
            return GameObject.Find(name).GetComponent<T>();
        }

        /// <summary>A character's Spine with the animator its script switches off, and a box that meets the "Stop" marker.</summary>
        static SkeletonAnimation Spine(string name)
        {
            var go = Obj(name);
            go.Add<Animator>();
            go.Add<Collider2D>();
            return go.Add<SkeletonAnimation>();
        }

        /// <summary>"LEAVE DISPLAY": the room's leave button and its console icon, both animated.</summary>
        static LeaveRoom LeaveDisplay()
        {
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
            var button = Obj(name, parent).Add<DrabeLia.UI.ButtonControl>();
            button.gameObject.Add<Image>();
            button.gameObject.Add<Animator>();
            Wire(button.onClick, calls);
            return button;
        }
    }
}
