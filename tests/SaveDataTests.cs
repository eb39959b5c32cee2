/*
 * Round-trips HS_SaveManager's options and story data: the values are set and saved, the system is
 * reset, and both loads run before the values are read back.
 */
using Xunit;

namespace Tests
{
    /// <summary>HS_SaveManager's options and game data through the save system.</summary>
    public class SaveDataTests
    {
        [Fact]
        public void OptionsAndGameData_AreWrittenAndReadBack()
        {
            using (var boot = new Boot())
            {
                var saves = HS_SaveManager.Instance;
                saves.StartCoroutine(saves.LoadOptionsData());
                saves.Options.Language = "fr";
                saves.Options.Volume = 20;
                saves.SaveOptionsData();
                saves.GameData = new HS_SaveData();
                saves.GameData.SetInt("Day", 3);
                saves.GameData.SetBool("Scene1Played", true);
                saves.GameData.SetString("Location", "Location_Bar");
                saves.SaveStoryDataNow();

                // After ResetSystem, the values read below come from the two loads, which one
                // frame lets finish.
                saves.ResetSystem();
                saves.StartCoroutine(saves.LoadOptionsData());
                saves.StartCoroutine(saves.LoadGameData());
                boot.Player.Frames(1);

                Assert.Equal("fr", saves.Options.Language);
                Assert.Equal(20, saves.Options.Volume);
                Assert.Equal(3, saves.GameData.GetInt("Day"));
                Assert.True(saves.GameData.GetBool("Scene1Played"));
                Assert.Equal("Location_Bar", saves.GameData.GetString("Location"));
                // GetInt with a default gives 7 for a key that was never set.
                Assert.Equal(7, saves.GameData.GetInt("Missing", 7));
            }
        }
    }
}
