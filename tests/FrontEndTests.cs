/*
 * Drives the front end as a player would. Most tests start with new Boot().ToMainMenu() and feed
 * commands through Run: waits, key presses, and calls to a method on a named object. They use
 * Until to wait for a scene by name, then check objects found by name, static manager fields, the
 * boot's Log and files under boot.Persistent. One test instead starts the Host as a separate
 * dotnet process, scripting it through standard input and reading its standard output. The
 * managers keep their state in static fields, so tests set those fields before acting, and some
 * clear or reset them before finishing.
 */
using System.Diagnostics;
using System.IO;
using DrabeLia.Localization;
using DrabeLia.UI;
using Host;
using Resources2DDL;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Tests
{
    /// <summary>The front-end jobs, run from the logo scene as a player would.</summary>
    public class FrontEndTests
    {
        static GameObject Find(string name)
        {
            return Commands.Find(name);
        }

        static string SaveFile(Boot boot)
        {
            // This is the save data file under the boot's persistent folder. The new-game, pause
            // and hub tests check that it exists or has been deleted.
            return Path.Combine(boot.Persistent, "steam_remote", "SaveData");
        }

        [Fact]
        public void Boot_QueuesTheSplashAndShowsTheMainMenu()
        {
            using (var boot = new Boot().ToMainMenu())
            {
                // Both splash videos must have been set in turn before the menu shows.
                Assert.Contains("[VideoManager] Current video ID: WI-Splash", boot.Log);
                Assert.Contains("[VideoManager] Current video ID: Seldavik-Splash", boot.Log);
                Assert.Contains("ShowMainMenu", boot.Log);
                Assert.True(Find("MAIN_ELEMENTS").activeInHierarchy);
                Assert.False(Find("Options").activeSelf);
                Assert.True(WI_HUD.Instance.FrontendMusic.isPlaying);
                // NewGameButton is expected to be selected even though the continue button comes
                // first in the control list.
                Assert.Equal("NewGameButton", EventSystem.current.currentSelectedGameObject.name);
            }
        }

        [Fact]
        public void NewGame_OnAFirstInstall_StartsTedsRoomAtANewGame()
        {
            // A fresh start of the Host, with no save: the managers stand as the program starts them.
            string host = typeof(Player).Assembly.Location;
            // The Host's persistent folder lies next to its assembly. Deleting it leaves no save
            // or options behind, which makes this a first install.
            string saves = Path.Combine(Path.GetDirectoryName(host), "Game", "Persistent");
            if (Directory.Exists(saves)) Directory.Delete(saves, true);
            var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
            start.ArgumentList.Add(host);
            using (var process = Process.Start(start))
            {
                // Each script line is one command for the Host, run in order. The final "quit"
                // ends the process, and closing the input afterwards ends the stream.
                process.StandardInput.Write("wait 1150\npress Return\nwait 700\ntext TedText\ntext TimeText\nquit\n");
                process.StandardInput.Close();
                // The output is read to the end before WaitForExit, so the child can't stall on a
                // full output pipe while the test waits for it to exit.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Contains("TedText: Dialogue_TedsRoom39", output);
                Assert.Contains("TimeText: 2pm", output);
            }
        }

        [Fact]
        public void NewGame_OverASave_AsksThenDeletesItAndResetsTheState()
        {
            using (var boot = new Boot().ToMainMenu())
            {
                StatManager.GM = 5000;
                // An earlier game repaired the memory bank, spoke to the corpse clearer and heard the first day's monologue.
                RennovationManager.MB_Trigger = false;
                JobManager.t003_StaffSpokenTo = true;
                CharacterDialogueManager.EndOfDay1_Monologue = true;
                // Saving here gives NewGame a save to find, so it opens the overwrite pop-up
                // instead of starting straight away.
                SaveLoad.saveload.Save();
                boot.Run("call MAIN_ELEMENTS.NewGame");
                Assert.True(Find("OverwritePopUp").activeSelf);
                Assert.Equal("OverwriteYes", EventSystem.current.currentSelectedGameObject.name);

                // Return confirms the overwrite. By the time the save info screen loads, the save
                // file and GameData are gone, and every changed static is back at its new-game
                // value, with GM at 350.
                boot.Run("press Return").Until("2_SaveInfoScreen");
                Assert.False(File.Exists(SaveFile(boot)));
                Assert.Null(SaveLoad.saveload.GameData);
                Assert.Equal(350, StatManager.GM);
                Assert.True(RennovationManager.MB_Trigger);
                Assert.False(JobManager.t003_StaffSpokenTo);
                Assert.False(CharacterDialogueManager.EndOfDay1_Monologue);
                // After the wait the scene must still be the save info screen. It only moves on to
                // Ted's room later, within the limit given to Until.
                boot.Run("wait 470");
                Assert.Equal("2_SaveInfoScreen", Boot.Scene);
                boot.Until("5_TedsRoom", 60);
            }
        }

        [Fact]
        public void Continue_ReadsTheSaveBackAndLoadsItsLocation()
        {
            using (var boot = new Boot().ToMainMenu())
            {
                StatManager.GM = 1234;
                StatManager.SceneNumber = 4;
                JobManager.Tasks.Add(new JobManager.TaskData { Name = "Task_Title_RepairMB", Number = 7 });
                LocationManager.LocationText = "Location_Cortex";
                LocationManager.InStoryScene = false;
                CharacterDialogueManager.Task1_ServerRoom_Started = CharacterDialogueManager.Task1_Started_Trigger = true;
                TaskManager.MainTaskTitle = "Task_Title_MemoryFiles";
                TaskManager.MainTaskDescription = null;
                RandD_StaffManager.RandD_StaffList.Add(new RandD_StaffManager.RandD_StaffData { Number = 15, sex = "male" });
                SaveLoad.saveload.Save();
                // The managers are reset and a few statics are cleared by hand. That way, every
                // value checked after loading can only have come back from the save file.
                WI_HUD.Instance.ResetManagers();
                LocationManager.LocationText = "";
                TaskManager.MainTaskTitle = null;
                RandD_StaffManager.RandD_StaffList.Clear();

                boot.Run("call LoadGame.Load").Until("5_ControlRoomHub");

                Assert.Equal(1234, StatManager.GM);
                Assert.Equal(4, StatManager.SceneNumber);
                Assert.Contains(JobManager.Tasks, t => t.Name == "Task_Title_RepairMB" && t.Number == 7);
                Assert.Equal("Task_Title_MemoryFiles", TaskManager.MainTaskTitle);
                // The description was saved as null and is expected to come back as an empty
                // string.
                Assert.Equal("", TaskManager.MainTaskDescription);
                Assert.Equal(15, Assert.Single(RandD_StaffManager.RandD_StaffList).Number);
                // The staff list is static, so it is cleared here to keep this test's entry out of
                // later tests.
                RandD_StaffManager.RandD_StaffList.Clear();
            }
        }

        [Fact]
        public void Options_AreSavedAppliedAndRestored()
        {
            using (var boot = new Boot().ToMainMenu())
            {
                boot.Run("call Options.ShowOptions");
                Assert.Equal("Volume", EventSystem.current.currentSelectedGameObject.name);
                // Right on Volume raises it, Down moves to Music, and two Lefts lower Music. The
                // assertions then expect 60 and 40.
                boot.Run("press RightArrow", "press DownArrow", "press LeftArrow", "press LeftArrow");
                for (int i = 0; i < 6; i++) boot.Run("press DownArrow");
                Assert.Equal("Subtitles", EventSystem.current.currentSelectedGameObject.name);
                // Right turns subtitles on, and Return leaves the options for the main menu. The
                // settings must be applied, stored in SaveLoad's options and written as JSON to
                // the options file.
                boot.Run("press RightArrow", "press Return");

                Assert.True(Find("MAIN_ELEMENTS").activeSelf);
                Assert.Equal(60, OptionManager.MasterVolumeLevel);
                Assert.Equal(40, OptionManager.MasterMusicLevel);
                Assert.True(SaveLoad.saveload.Options.Subtitles);
                Assert.Contains("\"MasterVolume\":60", File.ReadAllText(Path.Combine(boot.Persistent, "steam_remote", "Options")));

                // Reopening the options and pressing R must put the defaults back once Return
                // closes them: master volume at its default and subtitles off.
                boot.Run("call Options.ShowOptions", "press R", "press Return");
                Assert.Equal(OptionManager.DEFAULT_MASTER_VOLUME, OptionManager.MasterVolumeLevel);
                Assert.False(SaveLoad.saveload.Options.Subtitles);
            }
        }

        [Fact]
        public void Pause_StopsTimeResumesAndExitSaves()
        {
            using (var boot = new Boot("5_TedsRoom"))
            {
                // Escape opens the pause menu and sets the time scale to 0. The Return after that
                // hits Resume, which restores 1 and hides the menu screen.
                boot.Run("wait 5", "press Escape");
                Assert.Equal(0, Time.timeScale);
                Assert.True(Find("PauseMenu").activeInHierarchy);

                boot.Run("press Return");
                Assert.Equal(1, Time.timeScale);
                Assert.False(Find("MenuScreen").activeSelf);

                // Down moves to the options button. Returning from the options must land back in
                // the pause menu with time still stopped.
                boot.Run("wait 5", "press Escape", "press DownArrow", "press Return");
                Assert.True(Find("Options").activeInHierarchy);
                boot.Run("press Return");
                Assert.True(Find("PauseMenu").activeInHierarchy);
                Assert.Equal(0, Time.timeScale);

                // Two Downs reach save-and-exit. It must write the save, load the main menu and
                // leave the time scale at 1.
                boot.Run("press DownArrow", "press DownArrow", "press Return").Until("1_MainMenu");
                Assert.True(File.Exists(SaveFile(boot)));
                Assert.Equal(1, Time.timeScale);
            }
        }

        [Fact]
        public void Credits_ShowTheStatsAndGoBackToTheMenu()
        {
            using (var boot = new Boot().ToMainMenu())
            {
                StatManager.Scene10Played = true;
                StatManager.Achievement_H05 = false;
                // The recovery time shown in the credits is built from DaysPassedStat: 12 gives
                // "RECOVERY TIME: 12 DAYS".
                TimeManager.DaysPassedStat = 12;
                boot.Run("call MAIN_ELEMENTS.CreditsClicked").Until("8_Credits");

                Assert.Equal("RECOVERY TIME: 12 DAYS", Commands.Text("RecoveryTime"));
                Assert.Contains("[Steam] SetAchievement H16_RELEASE", boot.Log);
                // The credits must hand back to the main menu within 46 * 60 + 60 = 2820 of
                // Until's limit.
                boot.Until("1_MainMenu", 46 * 60 + 60);
            }
        }

        [Fact]
        public void Exit_EndsTheProgram()
        {
            using (var boot = new Boot().ToMainMenu())
            {
                boot.Run("call MAIN_ELEMENTS.ExitGame");

                Assert.True(boot.Player.Quit);
            }
        }

        [Fact]
        public void Newsletter_ReachesTheListServerOrShowsAnError()
        {
            using (var server = new ListServer.ListServer())
            {
                // The URL must be set before ToMainMenu, because MainMenu copies it when the scene
                // is built.
                SceneTable.NewsletterUrl = server.Url;
                using (var boot = new Boot().ToMainMenu())
                {
                    boot.Run("call EmailField.set_text player@example.com", "call Newsletter.onClick");
                    // Polls frame by frame until the sign-up writes a response.
                    boot.Player.FramesUntil(() => Commands.Text("ResponseText") != "");

                    Assert.Equal("SUCESS! PLEASE CHECK YOUR EMAIL TO CONFIRM", Commands.Text("ResponseText"));
                    // The list server must have received exactly the one address the field held.
                    Assert.Equal(new[] { "player@example.com" }, server.Subscribers);
                }
                // An empty URL makes the second sign-up fail with the error text. It also restores
                // the default for the tests that follow.
                SceneTable.NewsletterUrl = "";
                using (var boot = new Boot().ToMainMenu())
                {
                    boot.Run("call EmailField.set_text player@example.com", "call Newsletter.onClick");
                    boot.Player.FramesUntil(() => Commands.Text("ResponseText") != "");

                    Assert.Equal("ERROR! PLEASE TRY AGAIN", Commands.Text("ResponseText"));
                }
            }
        }

        [Fact]
        public void Language_ChangedInTheOptions_IsShownEverywhere()
        {
            using (var boot = new Boot().ToMainMenu())
            {
                string changed = null;
                // The handler records the ID passed to OnLanguageChanged. ShowLanguage is turned
                // on before the options are shown.
                LocalizationSystem.OnLanguageChanged += id => changed = id;
                WI_HUD.Instance.ShowLanguage = true;
                boot.Run("call Options.ShowOptions");
                for (int i = 0; i < 7; i++) boot.Run("press DownArrow");
                boot.Run("press RightArrow");

                Assert.Equal("fr", changed);
                Assert.Equal("Français", Commands.Text("Language/Label"));
                boot.Run("press Return");
                // After Return, the main menu's localized labels must show the new language, and
                // its ID must be kept in the saved options.
                Assert.Equal("NOUVELLE PARTIE", Commands.Text("NewGameButton/Label"));
                Assert.Equal("fr", SaveLoad.saveload.Options.LanguageId);
            }
        }

        [Fact]
        public void Mute_SilencesEverySoundAlsoAfterASceneLoad()
        {
            using (var boot = new Boot().ToMainMenu())
            {
                boot.Run("call SoundManager.ToggleAudio");
                // ToggleAudio must mute the frontend music immediately.
                Assert.True(WI_HUD.Instance.FrontendMusic.mute);

                boot.Run("call MAIN_ELEMENTS.CreditsClicked").Until("8_Credits");
                // After a scene load, every AudioSource found, including those the credits scene
                // added, must still be muted. Toggling again must unmute all of them.
                Assert.All((AudioSource[])Object.FindObjectsOfType(typeof(AudioSource)), a => Assert.True(a.mute));

                boot.Run("call SoundManager.ToggleAudio");
                Assert.All((AudioSource[])Object.FindObjectsOfType(typeof(AudioSource)), a => Assert.False(a.mute));
            }
        }
    }
}
