/*
 * Exercises SaveManager's file storage and HS_AchievementManager through the Steamworks API,
 * checking the results through callbacks, the boot's log and files in the steam_remote folder
 * under the persistent path.
 */
using System.Collections.Generic;
using System.IO;
using DrabeLia.Save;
using Steamworks;
using Xunit;

namespace Tests
{
    /// <summary>Save storage over the Steam stand-in, achievements and stats.</summary>
    public class PlatformTests
    {
        [Fact]
        public void SaveStorage_SavesListsLoadsAndDeletes()
        {
            using (var boot = new Boot())
            {
                var saves = SaveManager.Instance;
                saves.SaveToFile("Slot1", "Game", "{\"a\":1}");
                List<string> files = null;
                string loaded = "", missing = "";
                // The list and the first load are started before DeleteFile, and the expected
                // values show they still got Slot1 and its data; the load started after the delete
                // gets null.
                saves.StartCoroutine(saves.GetFileList(list => files = list));
                saves.StartCoroutine(saves.LoadFromFile("Slot1", data => loaded = data));
                saves.DeleteFile("Slot1");
                saves.StartCoroutine(saves.LoadFromFile("Slot1", data => missing = data));
                // Two frames let the started coroutines finish before the checks.
                boot.Player.Frames(2);

                Assert.Equal(new[] { "Slot1" }, files);
                Assert.Equal("{\"a\":1}", loaded);
                Assert.Null(missing);
                Assert.False(File.Exists(Path.Combine(boot.Persistent, "steam_remote", "Slot1")));
            }
        }

        [Fact]
        public void Achievement_IsRecordedUnderItsSteamName()
        {
            using (var boot = new Boot())
            {
                HS_AchievementManager.Instance.UnlockAchievement(1);

                // Id 1 is logged under its Steam name and written as a line of stats.txt.
                Assert.Contains("[Steam] SetAchievement H01_RISE_AND_SHINE", boot.Log);
                Assert.Contains("achievement H01_RISE_AND_SHINE", File.ReadAllLines(Path.Combine(boot.Persistent, "steam_remote", "stats.txt")));
            }
        }

        [Fact]
        public void UnknownAchievement_IsLoggedAndNotRecorded()
        {
            using (var boot = new Boot())
            {
                HS_AchievementManager.Instance.UnlockAchievement(99);

                Assert.Contains("Error: [AchievementManager] Name not found for achievement 99", boot.Log);
                Assert.DoesNotContain(boot.Log, line => line.StartsWith("[Steam] SetAchievement"));
            }
        }

        [Fact]
        public void StatProgress_IsNewBestOnlyWhenHigher()
        {
            using (var boot = new Boot())
            {
                var achievements = HS_AchievementManager.Instance;

                // The return value reports a new best: 5 beats the starting value and 3 does not,
                // yet the stored stat then reads 3, so the value is written either way.
                Assert.True(achievements.SteamUpdateStatProgress("STAT_CP", 5));
                Assert.False(achievements.SteamUpdateStatProgress("STAT_CP", 3));
                SteamUserStats.GetStat("STAT_CP", out int value);
                Assert.Equal(3, value);
            }
        }
    }
}
