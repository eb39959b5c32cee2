using System;
using System.IO;
using DrabeLia.Core;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Ted's room, Teddy's room and the HR office with its store (J27–J29), run as a player would.</summary>
    public class Rooms1Tests
    {
        static string Text(string name)
        {
            return Commands.Text(name);
        }

        /// <summary>Boots, gives the game the state that a saved game would have, and walks into the room.</summary>
        static Boot Enter(string scene, Action state = null)
        {
            var boot = new Boot("2_SaveInfoScreen");
            state?.Invoke();
            MonoSingleton<HS_SceneManager>.Instance.LoadScene(scene);
            return boot.Until(scene);
        }

        /// <summary>Presses Submit until the line shows whole (skipping the typing) and once more to go on.</summary>
        static void Next(Boot boot, int lines = 1)
        {
            for (int i = 0; i < lines; i++) boot.Run("press Return", "wait 15", "press Return", "wait 15");
        }

        // ---------------------------------------------------------------- J27 Ted's room

        [Fact]
        public void TedsRoom_Day0_PlaysTheChapter0IntroAndStartsTheMainQuest()
        {
            using (var boot = new Boot("2_SaveInfoScreen").Until("5_TedsRoom", 600))
            {
                boot.Run("wait 30");
                Assert.Equal("Dialogue_TedsRoom39", Text("TedText"));
                Next(boot, 6);
                Assert.Equal("Dialogue_TedsRoom45", Text("TedText"));
                boot.Run("press Return", "wait 40");

                Assert.True(CharacterDialogueManager.Task0_MainQuest_Started);
                Assert.True(DialogueManagerTedsRoom.AllowInteraction);
            }
        }

        [Fact]
        public void TedsRoom_NewDay_WakesTedUpAutosavesAndTypesHisMonologue()
        {
            using (var boot = Enter("5_TedsRoom", () =>
            {
                TimeManager.NewDay = true;
                TimeManager.timeCounter = 23;
                TimeManager.DaysPassedStat = 0;
                StatManager.stress = 60;
            }))
            {
                Assert.Equal(8, TimeManager.timeCounter);
                Assert.Equal(2, TimeManager.DayCounter);
                Assert.Equal("T U E S D A Y ", Text("Day"));
                Assert.Equal("8am", Text("TimeText"));
                Assert.Equal(35f, StatManager.stress);
                Assert.True(File.Exists(Path.Combine(boot.Persistent, "steam_remote", "SaveData")));
                Assert.False(TimeManager.NewDay);

                Assert.NotEqual("Dialogue_TedsRoom8", Text("TedText"));
                boot.Run("press Return");
                Assert.Equal("Dialogue_TedsRoom8", Text("TedText"));
                boot.Run("wait 15", "press Return", "wait 40");
                Assert.True(DialogueManagerTedsRoom.AllowInteraction);
            }
        }

        /// <summary>Back from work on day 1, the evening monologue already heard.</summary>
        static void Evening()
        {
            CharacterDialogueManager.Task0_MainQuest_Started_Trigger = true;
            CharacterDialogueManager.EndOfDay2_Monologue = true;
            JobManager.t001_RecruitmentDrive_complete = true;
            JobManager.MemoryBankVisited = true;
            TimeManager.DaysPassedStat = 1;
            TimeManager.DayCounter = 2;
            TimeManager.timeCounter = 22;
        }

        [Fact]
        public void TedsRoom_GoingToBed_LoadsTheNewDay()
        {
            using (var boot = Enter("5_TedsRoom", Evening))
            {
                Next(boot);
                boot.Run("wait 40", "press F", "wait 30");
                Assert.Equal("Dialogue_TedsRoom_Night1", Text("TedText"));

                boot.Run("call DialogueManager_TedsRoom.YesClicked").Until("7_NewDayTransition", 300);
            }
        }

        [Fact]
        public void TedsRoom_Leaving_WalksTedOutAndLoadsTheOverworld()
        {
            using (var boot = Enter("5_TedsRoom", Evening))
            {
                Next(boot);
                boot.Run("wait 120", "press Backspace", "wait 30");
                Assert.Equal("Dialogue_TedsRoom_Night2", Text("TedText"));
                float x = Commands.Find("TED_Spine").transform.position.x;

                boot.Run("call DialogueManager_TedsRoom.YesClicked", "wait 60");
                Assert.True(Commands.Find("TED_Spine").transform.position.x < x - 2);
                boot.Until("6_LeftHemisphereBottom", 120);
                Assert.True(Commands.Find("LocationManager").GetComponent<LocationManager>().InLeftHemisphereBottomFromTedsRoom);
            }
        }

        [Fact]
        public void TedsRoom_FastTravel_LoadsTheControlRoomAlone()
        {
            using (var boot = Enter("5_TedsRoom", Evening))
            {
                boot.Run("call DialogueManager_TedsRoom.FastTravelToControlRoom").Until("6_Bridge", 300);

                Assert.True(LocationManager.FastTravelControlRoom);
                Assert.DoesNotContain(boot.Log, l => l.Contains("Already loading"));
            }
        }

        [Fact]
        public void TedsRoom_WakeUpOnSunday_HasItsOwnLine()
        {
            using (var boot = Enter("5_TedsRoom", () =>
            {
                TimeManager.NewDay = true;
                TimeManager.DayCounter = 6;
                TimeManager.DaysPassedStat = 5;
            }))
            {
                boot.Run("press Return");
                Assert.Equal("S U N D A Y ", TimeManager.DayOfTheWeek);
                Assert.Equal("Dialogue_TedsRoom16", Text("TedText"));
            }
        }

        // ---------------------------------------------------------------- J28 Teddy's room

        /// <summary>Presses Submit through a conversation until it is done (at most some lines).</summary>
        static void Talk(Boot boot, Func<bool> done, int lines = 40)
        {
            for (int i = 0; i < lines && !done(); i++) Next(boot);
            Assert.True(done(), "the conversation did not end");
        }

        /// <summary>Teddy's room at night, from day 2 (Teddy is in).</summary>
        static void Night()
        {
            TimeManager.DaysPassedStat = 2;
            TimeManager.DayCounter = 3;
            TimeManager.timeCounter = 22;
        }

        [Fact]
        public void TeddysRoom_APresentForTeddy_RunsItsThreeStepsAndGivesTheBowTie()
        {
            using (var boot = Enter("5_TeddysRoom", Night))
            {
                Assert.True(Commands.Find("TEDDY_Spine").activeSelf);
                boot.Run("wait 40");
                Assert.Equal("Dialogue_TeddyRoom8", Text("TeddyText"));
                Talk(boot, () => JobManager.t014_APresentForTeddy_started);
                Assert.Equal("Dialogue_TeddyRoom33", Text("TedText"));
            }
            using (var boot = Enter("5_TeddysRoom", () => { Night(); RennovationManager.ComicBought = true; JobManager.t014_APresentForTeddy_started = true; CharacterDialogueManager.TeddyRoomScene1 = true; }))
            {
                Talk(boot, () => JobManager.t014_APresentForTeddyPhase2_started);
                Assert.Equal("Dialogue_TeddyRoom56", Text("TedText"));
            }
            TieManager.bowtie3_collected = false;
            using (var boot = Enter("5_TeddysRoom", () =>
            {
                Night();
                RennovationManager.Comic2Bought = true;
                JobManager.t014_APresentForTeddy_started = JobManager.t014_APresentForTeddyPhase2_started = true;
                CharacterDialogueManager.TeddyRoomScene1 = true;
            }))
            {
                Talk(boot, () => JobManager.t014_APresentForTeddy_complete);
                Assert.Equal("Dialogue_TeddyRoom71", Text("TedText"));
                Assert.True(TieManager.bowtie3_collected);
                Assert.Equal(1, StatManager.NumberOfTiesCollected);
            }
        }

        [Fact]
        public void TeddysRoom_TheTieAndLeaving()
        {
            TieManager.tie3_collected = false;
            using (var boot = Enter("5_TeddysRoom"))
            {
                Assert.False(Commands.Find("TEDDY_Spine").activeSelf);
                Talk(boot, () => DialogueManagerTeddysRoom.AllowInteractionTeddyRoom);
                boot.Run("wait 30", "call DialogueManager_TeddysRoom.TedsTieDialogue");
                Talk(boot, () => TieManager.tie3_collected);
                Assert.False(Commands.Find("TedsTie").activeSelf);

                boot.Run("wait 30", "press Backspace", "wait 30");
                Assert.Equal("Dialogue_TeddyRoom3", Text("TedText"));
                Assert.True(Commands.Find("YesNoButtons").activeSelf);
                boot.Run("call DialogueManager_TeddysRoom.YesClicked").Until("6_RightHemisphereBottom", 200);
                Assert.True(Commands.Find("LocationManager").GetComponent<LocationManager>().InRightHemisphereBottomFromTeddysRoom);
            }
        }

        // ---------------------------------------------------------------- J29 the HR office and its store

        /// <summary>Clicks a button of the scene: selects it and submits it, as its onClick is wired.</summary>
        static void Click(Boot boot, string button)
        {
            boot.Run("call " + button + ".Select", "press Return", "wait 40");
        }

        [Fact]
        public void HrOffice_TheaTalksOpensTheStoreAndSellsTheMemoryBank()
        {
            using (var boot = Enter("5_HR_Office"))
            {
                boot.Run("wait 40");
                Assert.Equal("Dialogue_HR0", Text("TedText"));
                Talk(boot, () => DialogueManager_HR.monitorOnScreen);
                Assert.True(StoreNavManager.AllowNav);
                Assert.True(CharacterDialogueManager.EngineerIntroDiag);

                Click(boot, "MemoryBankButton");
                Assert.Equal("Dialogue_HR25", Text("TheaText"));
                Click(boot, "YesButton");
                Assert.Equal("Dialogue_HR26", Text("TheaText"));
                Assert.Equal(50, StatManager.GM);
                Assert.True(RennovationManager.MemoryBankPurchased);
                Assert.Contains(JobManager.Tasks, t => t.Name == "Task_Title_RepairMB");
                Assert.Equal(2, CharacterDialogueManager.GameStage);

                boot.Run("press Return", "wait 30");
                Assert.True(Commands.Find("StaffButton").GetComponent<UnityEngine.UI.Button>().interactable);
                Click(boot, "CloseButton");
                Assert.False(DialogueManager_HR.monitorOnScreen);
                Click(boot, "Thea");
                Assert.True(DialogueManager_HR.monitorOnScreen);
            }
        }

        [Fact]
        public void HrOffice_HiringStaffThenLeavingLoadsTheBridge()
        {
            using (var boot = Enter("5_HR_Office", () =>
            {
                CharacterDialogueManager.EngineerIntroDiag = true;
                RennovationManager.MemoryBankPurchased = true;
            }))
            {
                Talk(boot, () => DialogueManager_HR.monitorOnScreen);
                boot.Run("press E", "wait 5");
                Assert.True(Commands.Find("Staff").activeSelf);

                Click(boot, "StaffPurchaseButton");
                Click(boot, "YesButton");
                Assert.Equal("Dialogue_HR62", Text("TheaText"));
                Assert.Equal(2, StaffManager.Staff.Count);
                Assert.Equal("Staff_Name6", StaffManager.Staff[1].Name);
                Assert.True(StaffManager.Frank_Hired);
                Assert.Equal(300, StatManager.GM);
                boot.Run("press Return", "wait 30");

                boot.Run("call DialogueManager_HR.LeaveEngineering");
                Talk(boot, () => CharacterDialogueManager.CortexTabletTutorial);
                boot.Run("wait 30", "call DialogueManager_HR.LeaveEngineering", "wait 40");
                Assert.Equal("Dialogue_HR67", Text("TedText"));
                Click(boot, "YesButton");
                boot.Until("6_Bridge", 200);
                Assert.Equal(5, LocationManager.LastDoorLeft);
            }
        }
    }
}
