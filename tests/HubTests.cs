using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The control room hub's jobs J35–J37 and its minigames J47–J52, run in 5_ControlRoomHub as a player would.</summary>
    public class HubTests
    {
        /// <summary>Boots the hub with the saved game's state (set before the scene wakes and again after the boot's reset).</summary>
        static Boot Hub(Action state)
        {
            state();
            var boot = new Boot("5_ControlRoomHub");
            state();
            return boot;
        }

        static string Text(string name)
        {
            return Commands.Text(name);
        }

        static bool Playing(string sound)
        {
            return Commands.Find(sound).GetComponent<AudioSource>().isPlaying;
        }

        static void DayStarts()
        {
            TutorialManager.CortexOverviewTut = true;
            TutorialManager.CortexStaffTut = true;
            RennovationManager.MemoryBankFixed = true;
            StatManager.SceneNumber = 4;
            TimeManager.timeCounter = 7;
        }

        [Fact]
        public void Day_TeddyAsksAndRestoreStartsTheShift_SavedAndArrivalRecorded()
        {
            using (var boot = Hub(DayStarts))
            {
                boot.Run("wait 120");
                Assert.Matches("^Dialogue_ControlHub7[45]$", Text("TeddyText"));
                Assert.True(File.Exists(Path.Combine(boot.Persistent, "steam_remote", "SaveData")));
                Assert.Contains("[Steam] SetAchievement H03_ROAD_TO_RECOVERY", boot.Log);

                boot.Run("press R", "wait 250");
                Assert.Equal("Shift_Notifier_Begin", Text("ShiftText"));
                Assert.True(Playing("BeginShift"));
                Assert.True(StatManager.ShiftInProgress);
                Assert.Equal(8, TimeManager.timeCounter);
            }
        }
    }
}
