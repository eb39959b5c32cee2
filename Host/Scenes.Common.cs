using DrabeLia.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    /// <summary>What every gameplay scene holds beside its own objects: the score display, the task notifications and the tablet.</summary>
    public static partial class SceneTable
    {
        /// <summary>
        /// The camera, "SCORE DISPLAY", the clock ("TIME DISPLAY"), the location banner, "NOTIFICATIONS" (TaskManager with its pop-up and
        /// task-complete screen) and the tablet (TaskDisplayManager on the Task key, "The Tablet" buttons, its pages).
        /// An overworld scene sets the returned TaskManager's Ted to its "Ted_Spine".
        /// </summary>
        static TaskManager Gameplay()
        {
            Scene();
            string scene = SceneManager.GetActiveScene().name;

            var score = With<SPDisplay>("SCORE DISPLAY", null, d =>
            {
                d.GM_Display = With<Text>("GM_Display", d.gameObject);
                d.RestorationDisplay = With<Text>("RestorationDisplay", d.gameObject);
            });
            With<TimeDisplayManager>("TIME DISPLAY", null, t => t.TimeText = With<Text>("TimeText", t.gameObject));
            With<LocationDisplay>("LOCATION DISPLAY", null, l => l.LOCATION_MANAGER = Found<LocationManager>("LocationManager"));
            // TaskManager looks the task prompt up outside the story scene and the hub.
            if (scene != "5_ControlMainStory2" && scene != "5_ControlRoomHub") With<InteractIconManager>("Button Prompt Task");

            var notifications = Obj("NOTIFICATIONS");
            notifications.Add<AudioSource>();
            var complete = With<Animator>("TaskCompleteScreen", notifications).gameObject;
            // Shown at the second phase of the task-complete screen; it counts the CP up and hands the task's CP on.
            var cpValue = Obj("CPValue", complete, active: false);
            cpValue.Add<CP_Value_CountUp>(c => c.CP_Value = With<Text>("CP_Value", cpValue));
            cpValue.GetComponent<CP_Value_CountUp>().SP_DISPLAY = score;
            cpValue.GetComponent<CP_Value_CountUp>().STAFF_MANAGER = Found<StaffManager>("StaffManager");
            // TaskManager finds the hub's staff screen and activities there ("STAFF", "ACTIVITIES"); its references
            // hold inactive ones until then, so that a construction or research ending elsewhere has them to call.
            var hubOnly = Obj("NOTIFICATIONS.HubScreens", notifications, active: false);
            var tasks = notifications.Add<TaskManager>(t =>
            {
                t.TaskDisplay = With<Animator>("TaskDisplay", notifications).gameObject;
                t.TaskTitle = With<LocalizedText>("TaskTitle", t.TaskDisplay);
                t.NewTaskorTaskCompleted = With<LocalizedText>("NewTaskorTaskCompleted", t.TaskDisplay);
                t.TaskTitleComplete = With<LocalizedText>("TaskTitleComplete", complete);
                t.TaskTitle_complete = With<LocalizedText>("TaskTitle_complete", complete);
                t.TaskCompleteScreen = complete;
                t.CPValue = cpValue;
                t.CHAR_DIAG_MANAGER = Found<CharacterDialogueManager>("Character Dialogue Manager");
                t.SP_DISPLAY = score;
                t.STAFF_DISPLAY = hubOnly.Add<StaffDisplayManager>(s => s.StaffProfileSprites.AddRange(new Sprite[15]));
                t.ACTIVITY_MANAGER = hubOnly.AddComponent<ActivityManager>();     // its own references stay empty
            });

            Tablet(notifications);
            return tasks;
        }

        /// <summary>The tablet: its buttons on "The Tablet", the task screen with the pages that its PanelManager shows.</summary>
        static void Tablet(GameObject notifications)
        {
            var tablet = Obj("The Tablet");
            var buttons = tablet.Add<TaskScreenButtonManager>(b =>
            {
                b.TasksButton = AnimatedButton("TasksButton", tablet);
                b.CompletedTaskButton = AnimatedButton("CompletedTaskButton", tablet);
                b.StaffButton = AnimatedButton("TabletStaffButton", tablet);
                b.StatsButton = AnimatedButton("StatsButton", tablet);
                b.MapButton = AnimatedButton("MapButton", tablet);
            });
            tablet.Add<ButtonManager>();

            var screen = Obj("TaskScreenElements", tablet, active: false);
            var panels = Obj("TaskPanels", screen);
            var manager = panels.Add<PanelManager>();
            var active = Obj("ActiveTaskScrollRect", panels).Add<TaskPanel>();
            var completed = Obj("CompletedTaskScrollRect", panels).Add<TaskPanel>();
            var staff = Obj("StaffScrollRect", panels).Add<TaskPanel>();
            var scrollBar = With<Scrollbar>("TaskScrollBar", screen).gameObject;
            // The tablet's own event system, kept off (TaskDisplayManager switches it off every frame): the HUD's stays current.
            var customEvents = Obj("EventSystemCustom", tablet, active: false);
            customEvents.Add<UnityEngine.EventSystems.EventSystem>();
            tablet.Add<TaskScrollManager>(s =>
            {
                s.ScrollBar = scrollBar;
                s.EventSystemCustom = customEvents;
                s.eventSystemCustom = customEvents.GetComponent<UnityEngine.EventSystems.EventSystem>();
            });

            tablet.Add<TaskDisplayManager>(d =>
            {
                d.PanelManager = manager;
                d.TaskScreen = screen;
                d.ScrollBar = scrollBar;
                d.EventSystemCustom = customEvents;
                d.TASK_MANAGER = notifications.GetComponent<TaskManager>();
                d.CHAR_DIAG_MANAGER = Found<CharacterDialogueManager>("Character Dialogue Manager");
                d.STAFF_MANAGER = Found<StaffManager>("StaffManager");
                d.LOCATION_MANAGER = Found<LocationManager>("LocationManager");
                d.BUTTON_MANAGER = tablet.GetComponent<TaskScreenButtonManager>();
                d.PageTitle = With<LocalizedText>("PageTitle", screen);
                d.TaskName_Box = With<LocalizedText>("TaskName_Box", screen);
                d.TaskStatus = With<LocalizedText>("TaskStatus", screen);
                d.TaskDescription = With<LocalizedText>("TaskDescription", screen);
                d.SceneTransitionOverlay = With<Animator>("SceneTransitionOverlay", tablet).gameObject;
                d.MapElements = Obj("MapElements", screen);
                d.ControlRoomFastTravel = With<ButtonControl>("ControlRoomFastTravel", d.MapElements).gameObject;
                d.FastTravelButton = buttons.MapButton;
                d.MemoryBankFastTravelButton = With<ButtonControl>("MemoryBankFastTravel", d.MapElements).gameObject;
                d.RandDFastTravelButton = With<ButtonControl>("RandDFastTravel", d.MapElements).gameObject;
                Wire(d.ControlRoomFastTravel.GetComponent<Button>().onClick, d.ControlRoomClicked);
                Wire(With<ButtonControl>("TedsRoomFastTravel", d.MapElements).onClick, d.TedsRoomClicked);
                Wire(d.MemoryBankFastTravelButton.GetComponent<Button>().onClick, d.MemoryBankClicked);
                Wire(d.RandDFastTravelButton.GetComponent<Button>().onClick, d.RandDClicked);
                Wire(buttons.TasksButton.onClick, buttons.ClickTask, d.DisplayAllActiveQuests);
                Wire(buttons.CompletedTaskButton.onClick, buttons.ClickCompletedTask, d.DisplayAllCompletedQuests);
                Wire(buttons.StaffButton.onClick, buttons.ClickStaff, d.DisplayStaffScreen);
                Wire(buttons.StatsButton.onClick, buttons.ClickStats, d.DisplayStats);
                Wire(buttons.MapButton.onClick, buttons.ClickMap, d.DisplayMapScreen);

                var rows = new[] { "Task1", "Task2", "Task3", "Task4", "Task5", "Task6", "Task7", "Task8", "Task9", "Task10", "Task11", "Task12", "Task13", "Task14", "Task15", "Task16", "Task17" };
                var t = typeof(TaskDisplayManager);
                foreach (var row in rows)
                {
                    var bg = With<ButtonControl>(row + "_BG", active.gameObject);
                    Wire(bg.onClick, Method(d, "Display" + row));
                    active.ControlList.Add(bg);
                    t.GetField(row + "_BG").SetValue(d, bg.gameObject);
                    t.GetField(row + "_delegate").SetValue(d, Obj(row + "_delegate", bg.gameObject));
                    t.GetField(row + "_Name").SetValue(d, With<LocalizedText>(row + "_Name", bg.gameObject));
                }
                d.FirstActiveTask = d.Task1_BG;
                d.CompletedButtons = new ButtonControl[30];
                for (int i = 0; i < 30; i++)
                {
                    d.CompletedButtons[i] = With<ButtonControl>("CompletedTask" + (i + 1) + "_BG", completed.gameObject);
                    Wire(d.CompletedButtons[i].onClick, Method(d, "DisplayCompleteTask" + (i + 1)));
                    completed.ControlList.Add(d.CompletedButtons[i]);
                    t.GetField("CompletedTask" + (i + 1)).SetValue(d, With<LocalizedText>("CompletedTask" + (i + 1), d.CompletedButtons[i].gameObject));
                }
                d.FirstCompletedTask = d.CompletedButtons[0].gameObject;
                for (int i = 1; i <= 12; i++)
                {
                    var button = With<ButtonControl>("StaffButton" + i, staff.gameObject);
                    Wire(button.onClick, Method(d, "DisplayStaff" + i));
                    staff.ControlList.Add(button);
                    t.GetField("StaffButton" + i).SetValue(d, button.gameObject);
                    t.GetField("Staff" + i + "_Name").SetValue(d, With<LocalizedText>("Staff" + i + "_Name", button.gameObject));
                }
                d.FirstStaff = d.StaffButton1;
            });
        }

        /// <summary>A script of the scene or of the HUD that a reference points at (the one that scripts find by name).</summary>
        static T Found<T>(string name) where T : Component
        {
            return Commands.Find(name).GetComponent<T>();
        }

        static UnityAction Method(Object target, string method)
        {
            return (UnityAction)System.Delegate.CreateDelegate(typeof(UnityAction), target, method);
        }

        /// <summary>A button with its image and animator (the tablet's tabs, the hub's screen buttons).</summary>
        static Button AnimatedButton(string name, GameObject parent)
        {
            var button = With<Button>(name, parent);
            button.gameObject.Add<Image>();
            button.gameObject.Add<Animator>();
            return button;
        }
    }
}
