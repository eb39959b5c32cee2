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
    }
}
