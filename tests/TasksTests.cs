/*
 * Drives the game headless through Boot, one xUnit fact per scenario. Each test seeds static
 * manager state through a helper, loads a gameplay scene via Enter, then feeds input and waits as
 * script lines. It checks the results through static flags, task and staff lists and the text of
 * UI objects. The scene must load only after the helper has run, so that scene startup reads the
 * seeded values. The scenarios cover the task tablet and fast travel, construction countdowns, the
 * task-complete screen, play time, the clock and achievement thresholds.
 */
using System;
using DrabeLia.Core;
using Host;
using Xunit;

namespace Tests
{
    /// <summary>Tasks, construction and the tablet, stats and the clock, run as a player would.</summary>
    public class TasksTests
    {
        /// <summary>
        /// Shorthand for Commands.Text; assertions compare the raw values it returns, such as
        /// Task_Title_RepairRnD, rather than any displayed translation.
        /// </summary>
        static string Text(string name)
        {
            return Commands.Text(name);
        }

        /// <summary>Boots, gives the game the state that a saved game would have (the tablet's tutorial seen), and walks into the scene.</summary>
        static Boot Enter(string scene, Action state)
        {
            // The boot starts from the save-info screen. The flags below are set before state() so
            // that a scenario helper can override any of them. taskScreenActive, AddTasksValue and
            // Department_CP_Value are cleared here so each test starts from the same values
            // whatever an earlier test left in these statics.
            var boot = new Boot("2_SaveInfoScreen");
            CharacterDialogueManager.CortexTabletTutorial = true;
            CharacterDialogueManager.CortexTabletTutorialTrigger = true;
            TaskDisplayManager.taskScreenActive = false;
            StatManager.AddTasksValue = 0;
            StatManager.Department_CP_Value = 0;
            state();
            // Loading comes after state() so the scene's startup reads the seeded values; Until
            // waits for the scene and its result is returned for the using block.
            MonoSingleton<HS_SceneManager>.Instance.LoadScene(scene);
            return boot.Until(scene);
        }

        static void NoException(Boot boot)
        {
            // Any logged line beginning with Exception fails the test, catching errors that the
            // game logs rather than throws.
            Assert.DoesNotContain(boot.Log, l => l.StartsWith("Exception"));
        }

        /// <summary>Day 3, mid-shift: Thea assigned to the bridge two scenes ago (its task code and timer as the assignment left them).</summary>
        static void BridgeUnderRepair()
        {
            TutorialManager.CortexOverviewTut = true;
            TutorialManager.CortexStaffTut = true;
            RennovationManager.MemoryBankFixed = true;
            StatManager.SceneNumber = 4;
            TimeManager.timeCounter = 12;
            TimeManager.DaysPassedStat = 2;
            CharacterDialogueManager.Task0_MainQuest_Started_Trigger = true;
            CharacterDialogueManager.EndOfDay2_Monologue = true;
            JobManager.RepairAtriumTop = true;
            JobManager.RepairAtriumTopTrigger = true;
            JobManager.Tasks.Add(new JobManager.TaskData { Name = "Task_Title_RepairBridge", Delegate = true, Assigned = true });
            // The task code the assignment leaves; the first test checks it goes back to
            // Staff_Job_Available once the construction ends.
            StaffManager.Staff[0].Task = "Staff_Job_Repairing5";
            StaffManager.Staff[0].OnJob = true;
            RennovationManager.AtriumTopConstruction = true;
            // Twice Thea's BuildSpeed, so the timer lasts two countdowns; the first test expects
            // the bridge fixed once the fast travel to Ted's room has loaded.
            RennovationManager.AtriumTopConstructionTimer = 2 * StaffManager.Staff[0].BuildSpeed;
        }

        // ---------------------------------------------------------------- tasks, construction and the tablet

        [Fact]
        public void Tasks_TabletPagesFastTravelConstructionEndsAndTheCompleteScreenCountsTheCP()
        {
            using (var boot = Enter("5_ControlRoomHub", BridgeUnderRepair))
            {
                // The first wait lets the scene settle; the R&D flag is then set mid-scene, and
                // two waits later the HUD's current-task title must show it.
                boot.Run("wait 60");
                JobManager.RepairRandD = true;       // the HR store sold the R&D repair
                boot.Run("wait 2");
                Assert.Equal("Task_Title_RepairRnD", Text("TaskTitle"));

                // T opens the tablet and each E steps to the next page, in the order
                // Tablet_Screen1, Tablet_Screen2, Cortex_Staff, Tablet_Screen3; both open tasks
                // are listed on the first page.
                boot.Run("press T", "wait 5");
                Assert.Equal("Tablet_Screen1", Text("PageTitle"));
                Assert.Equal("Task_Title_RepairBridge", Text("Task1_Name"));
                Assert.Equal("Task_Title_RepairRnD", Text("Task2_Name"));
                boot.Run("press E", "wait 5");
                Assert.Equal("Tablet_Screen2", Text("PageTitle"));
                boot.Run("press E", "wait 5");
                Assert.Equal("Cortex_Staff", Text("PageTitle"));
                boot.Run("press E", "wait 5");
                Assert.Equal("Tablet_Screen3", Text("PageTitle"));

                // Fast travel: the room loads, and the bridge's construction ends on the way.
                boot.Run("call The Tablet.TedsRoomClicked").Until("5_TedsRoom", 300);
                Assert.True(RennovationManager.AtriumTopFixed);
                Assert.Equal("Staff_Job_Available", StaffManager.Staff[0].Task);
                Assert.False(StaffManager.Staff[0].OnJob);
                Assert.DoesNotContain(JobManager.Tasks, t => t.Name == "Task_Title_RepairBridge");
                // Ending the bridge construction leaves CortexPower at 5.5; the R&D completion
                // below is expected to raise it to 8.5, a step of 3.
                Assert.Equal(5.5f, StatManager.CortexPower);

                JobManager.RepairRandDComplete = true;      // what the R&D door's dialogue leaves
                boot.Run("wait 2");
                // Setting the completion flag alone is enough to raise the complete screen within
                // two waits.
                Assert.True(TaskManager.TaskCompleteScreenActive);
                Assert.Equal("Task_Title_RepairRnD", Text("TaskTitleComplete"));
                // The first Return reveals the CP value. After 120 more frames a second Return
                // closes the screen, by which point the CP is added and the task has moved from
                // Tasks to CompletedTasks.
                boot.Run("press Return", "wait 5");
                Assert.True(Commands.Find("CPValue").activeSelf);
                boot.Run("wait 120", "press Return", "wait 5");
                Assert.False(TaskManager.TaskCompleteScreenActive);
                Assert.Equal(8.5f, StatManager.CortexPower);
                Assert.Contains(JobManager.CompletedTasks, t => t.Name == "Task_Title_RepairRnD");
                Assert.DoesNotContain(JobManager.Tasks, t => t.Name == "Task_Title_RepairRnD");
                NoException(boot);
            }
        }
    
        // ---------------------------------------------------------------- stats and the clock

        /// <summary>Day 3 at 7am in the control room, nearly 1000 GM and 50 CP, the achievements for them not yet won.</summary>
        static void MorningNearTheThresholds()
        {
            TutorialManager.CortexOverviewTut = true;
            TutorialManager.CortexStaffTut = true;
            RennovationManager.MemoryBankFixed = true;
            StatManager.SceneNumber = 4;
            TimeManager.timeCounter = 7;
            TimeManager.DaysPassedStat = 2;
            CharacterDialogueManager.Task0_MainQuest_Started_Trigger = true;
            CharacterDialogueManager.EndOfDay2_Monologue = true;
            // 950 GM plus the 60 added later gives the 1010 the GM display must show. A task CP
            // total of 46 reads 49.5 in the restoration display, and one more CP makes CortexPower
            // 50.5.
            StatManager.GM = 950;
            StatManager.Task_CP_Total = 46;
            StatManager.Achievement_H13 = true;
            StatManager.Achievement_H11 = false;
        }

        [Fact]
        public void Stats_PlayTimeCPAndTheClockAdvance_AchievementsAtTheirThresholds()
        {
            using (var boot = Enter("5_ControlRoomHub", MorningNearTheThresholds))
            {
                boot.Run("wait 60");
                // The sixty-frame wait lets the HUD fill its texts before they are read.
                Assert.Equal("7am", Text("TimeText"));
                Assert.Equal("49.5", Text("RestorationDisplay"));
                float played = StatManager.gameTimer;
                boot.Run("wait 120");
                // Play time is compared to one decimal place: the 120-frame wait is expected to
                // add two seconds.
                Assert.Equal(played + 2f, StatManager.gameTimer, 1);
                // Below both thresholds neither achievement may be logged yet.
                Assert.DoesNotContain(boot.Log, l => l.Contains("H06_POCKET_CHANGE") || l.Contains("H07_HALFWAY_THERE"));

                boot.Run("press R", "wait 250");           // the shift starts: an hour on
                Assert.Equal(8, TimeManager.timeCounter);
                StatManager.GM += 60;                      // what an activity pays
                StatManager.Task_CP_Total += 1;            // what a completed task hands on
                boot.Run("wait 2");
                // Two waits after the stat changes, both achievements are expected in the log as
                // Steam SetAchievement lines.
                Assert.Equal(50.5f, StatManager.CortexPower);
                Assert.Contains("[Steam] SetAchievement H06_POCKET_CHANGE", boot.Log);
                Assert.Contains("[Steam] SetAchievement H07_HALFWAY_THERE", boot.Log);

                // The clock and GM carry over into the next scene, so Ted's room must still show
                // 8am and 1010.
                boot.Run("press T", "wait 5", "call The Tablet.TedsRoomClicked").Until("5_TedsRoom", 300);
                Assert.Equal("8am", Text("TimeText"));
                Assert.Equal("1010", Text("GM_Display"));
                NoException(boot);
            }
        }
    
        // ---------------------------------------------------------------- rules

        static void Hire(string name)
        {
            // Each hire is free (Staff_Job_Available) with BuildSpeed 12, so it can take a
            // delegated task; every hire gets the same name.
            StaffManager.Staff.Add(new StaffManager.StaffData { Name = name, sex = "male", Number = 1, BuildSpeed = 12, Task = "Staff_Job_Available", CP = 0.5f });
        }

        [Fact]
        public void Assigning_GivesTheCodesThatConstructionCountsDownAndEnds()
        {
            // Four delegated repair tasks get one hire each; since a staff member already sits at
            // index 0, the hires take indices 1 to 4.
            string[] rooms = { "Task_Title_RepairRnD", "Task_Title_RepairStaffRm", "Task_Title_RepairRestroom", "Task_Title_RepairRHemi" };
            using (var boot = Enter("5_ControlRoomHub", () =>
            {
                MorningNearTheThresholds();
                // The reverie bar gets a running timer with nobody assigned to it; the assertion
                // further down expects it still at 100 after the assignments and a construction
                // update.
                RennovationManager.MemoryBankJobAssigned = true;
                RennovationManager.ReverieBarConstruction = true;
                RennovationManager.ReverieBarConstructionTimer = 100;
                foreach (var room in rooms)
                {
                    JobManager.Tasks.Add(new JobManager.TaskData { Name = room, Delegate = true });
                    Hire("Staff_Name10");
                }
            }))
            {
                boot.Run("wait 30");
                for (int i = 1; i <= rooms.Length; i++)
                {
                    // Highlight hire i, then run the summon-staff dialogue's assign and confirm
                    // calls, with short waits between them.
                    StaffManager.StaffMemberHighlighted = i;
                    boot.Run("call Summon Staff Dialogue.AssignTask2", "wait 2", "call Summon Staff Dialogue.ConfirmTaskGiven", "wait 2");
                }
                var renovation = WI_HUD.Instance.RennovationManager;
                // One direct UpdateConstruction after the assignments; the expected timers are
                // 168, 228, 228 and 508 for R&D, staff room, restrooms and right hemisphere.
                renovation.UpdateConstruction();
                Assert.Equal(new[] { 168f, 228f, 228f, 508f }, new[] { RennovationManager.RandDConstructionTimer, RennovationManager.StaffRoomConstructionTimer, RennovationManager.RestroomsConstructionTimer, RennovationManager.RightHemTopConstructionTimer });
                Assert.Equal(100f, RennovationManager.ReverieBarConstructionTimer);

                // 43 more updates at BuildSpeed 12 amount to 516, more than the 508 left on the
                // longest timer, so all four rooms end and every staff member must be free and off
                // the job.
                for (int i = 0; i < 43; i++) renovation.UpdateConstruction();
                boot.Run("wait 5");
                Assert.True(RennovationManager.RandDFixed && RennovationManager.StaffRoomReady && RennovationManager.RestroomsReady && RennovationManager.RightHemTopFixed);
                Assert.All(StaffManager.Staff, m => Assert.Equal("Staff_Job_Available", m.Task));
                Assert.All(StaffManager.Staff, m => Assert.False(m.OnJob));
            }
        }
    
        [Fact]
        public void Construction_CountsDownOncePerGameplaySceneAndNotInTheMenus()
        {
            // Entering Ted's room from 320 leaves 308, one countdown of 12 for the scene load;
            // leaving for the main menu must not count down again.
            using (var boot = Enter("5_TedsRoom", () =>
            {
                BridgeUnderRepair();
                RennovationManager.AtriumTopConstructionTimer = 320;
            }))
            {
                Assert.Equal(308f, RennovationManager.AtriumTopConstructionTimer);

                boot.Run("wait 60", "press Escape", "call PauseMenu.ExitGame").Until("1_MainMenu");
                Assert.Equal(308f, RennovationManager.AtriumTopConstructionTimer);
            }
        }

        [Fact]
        public void Tasks_PickMeUpIsListedThenMovedToTheCompletedOnes()
        {
            using (var boot = Enter("5_ControlRoomHub", MorningNearTheThresholds))
            {
                // Starting the pick-up flag adds the task to JobManager.Tasks and to the HUD
                // title; setting the complete flag then opens the complete screen.
                JobManager.t007_PickMeUp_started = true;
                boot.Run("wait 2");
                Assert.Equal("Task_Title_PickUp", Text("TaskTitle"));
                Assert.Contains(JobManager.Tasks, t => t.Name == "Task_Title_PickUp");

                JobManager.t007_PickMeUp_complete = true;
                boot.Run("wait 2");
                Assert.True(TaskManager.TaskCompleteScreenActive);
                Assert.DoesNotContain(JobManager.Tasks, t => t.Name == "Task_Title_PickUp");
                // The completed entry is expected under Task_Title_APickUp, not under the name the
                // active task had.
                Assert.Contains(JobManager.CompletedTasks, t => t.Name == "Task_Title_APickUp");
            }
        }

        [Fact]
        public void Tablet_CompletedRowsShowTheirOwnTaskOnceDone()
        {
            using (var boot = Enter("5_ControlRoomHub", () =>
            {
                MorningNearTheThresholds();
                JobManager.RepairAtriumTop = true;
                JobManager.RepairAtriumTopTrigger = true;
                RennovationManager.AtriumTopFixed = true;
                MemoDisplayManager.ExpandStore2_started = true;
                StatManager.NewDecorItems = true;
            }))
            {
                // The waits let the scene settle; T opens the tablet and E moves to its second
                // page, where the completed rows are read.
                boot.Run("wait 30", "press T", "wait 5", "press E", "wait 5");
                // Row 19 shows the bridge task because AtriumTopFixed is set; clicking a row fills
                // TaskName_Box and TaskStatus with that row's own task.
                Assert.Equal("Task_Title_RepairBridge", Text("CompletedTask19"));
                boot.Run("call The Tablet.DisplayCompleteTask19");
                Assert.Equal("Task_Title_RepairBridge", Text("TaskName_Box"));
                Assert.Equal("Task_Completed", Text("TaskStatus"));
                Assert.Equal("Research_Task2", Text("CompletedTask29"));
                boot.Run("call The Tablet.DisplayCompleteTask29");
                Assert.Equal("Research_Task2", Text("TaskName_Box"));
                // Row 20's task is not done in this state, so its detail reads ???.
                boot.Run("call The Tablet.DisplayCompleteTask20");
                Assert.Equal("???", Text("TaskName_Box"));
                // Backspace closes the tablet and clears taskScreenActive.
                boot.Run("press Backspace", "wait 5");
                Assert.False(TaskDisplayManager.taskScreenActive);
            }
        }
    }
}
