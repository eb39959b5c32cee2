/*
 * Tests the game's story scenes by booting them in a host, driving them with scripted key presses
 * and waits, and then checking static game state, active objects and log lines. Story boots the
 * story scene at a chosen scene number. Play then keeps pressing R, an urge key or Return until
 * another scene loads. Opened searches the host log for the line that opens a given video. The
 * tests share static state in StatManager and TimeManager, and Dispose clears the one flag that
 * would otherwise carry over into the next test.
 */
using System.IO;
using System.Linq;
using DrabeLia.UI;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The story jobs: story scenes 1–10 and the epilogue in 5_ControlMainStory2, the chapter screen and the new day.</summary>
    public class StoryTests : System.IDisposable
    {
        /// <summary>Scene 8 and the new day leave the new-day flag up, which a new game doesn't clear.</summary>
        public void Dispose()
        {
            // xUnit makes a new instance of the class for each test and disposes it afterwards, so
            // this reset runs after every test, whichever test raised the flag.
            TimeManager.NewDay = false;
        }

        /// <summary>
        /// Passes the name straight to Commands.Find, so a lookup here behaves exactly as it does
        /// there.
        /// </summary>
        static GameObject Find(string name)
        {
            return Commands.Find(name);
        }

        /// <summary>Boots the story scene at a scene number, as a game saved in the story scene brings it back.</summary>
        static Boot Story(int sceneNumber)
        {
            // Set before the boot so that the scene can read the number while it loads.
            StatManager.SceneNumber = sceneNumber;
            var boot = new Boot("5_ControlMainStory2");
            // Set again after the boot so that the value returned is the one asked for, whatever
            // the boot left in it.
            StatManager.SceneNumber = sceneNumber;
            return boot;
        }

        /// <summary>
        /// Plays the story scene as a player does, until another scene loads: Return once a line is read (a second a line),
        /// R when the Thalamus switch lights up, and an urge on offer (the first of the choices) by its arrow key and Return.
        /// </summary>
        static Boot Play(Boot boot, string choices = "ABCD", int seconds = 300)
        {
            // Runs at most seconds rounds and stops as soon as the scene changes, so with the
            // default of 300 rounds a scene that never ends fails the later scene assertion and
            // does not hang.
            for (int i = 0; i < seconds && Boot.Scene == "5_ControlMainStory2"; i++)
            {
                // FirstOrDefault over a string yields a char, which is '\0' when no listed button
                // is active; the option != 0 test below catches that case. The order of choices
                // sets the preference: with "BADC", B is taken whenever it is offered, otherwise
                // A, then D, then C.
                var option = choices.FirstOrDefault(o => Find("Option" + o + "_Button").activeInHierarchy);
                // A lit Thalamus switch takes precedence over an open urge panel and over Return.
                if (Find("ThalamusSwitch").GetComponent<Button>().interactable) boot.Run("press R");
                else if (Find("URGES").activeInHierarchy && option != 0) boot.Run("press " + new[] { "LeftArrow", "RightArrow", "UpArrow", "DownArrow" }["ABCD".IndexOf(option)], "press Return");
                else boot.Run("press Return");
                // Each round ends with the same wait, whatever key was pressed.
                boot.Run("wait 58");
            }
            return boot;
        }

        static bool Opened(Boot boot, string video)
        {
            // Requiring the comma right after the name keeps prefixes apart: a search for
            // "Scene1_1" does not match a log line for "Scene1_11,".
            return boot.Log.Any(l => l.StartsWith("[VideoTexture] Open: " + video + ","));
        }

        // ---------------------------------------------------------------- jobs

        [Fact]
        public void Scene1_TeddyAndChrissy_EndsAtTheHub()
        {
            // The default choices "ABCD" take the earliest offered urge in letter order.
            using (var boot = Play(Story(1)))
            {
                Assert.Equal("5_ControlRoomHub", Boot.Scene);
                Assert.True(StatManager.Scene1Played);
                Assert.Equal(2, StatManager.SceneNumber);
                Assert.True(Opened(boot, "Scene1_2") && Opened(boot, "Scene1_11"));   // Chrissy enters (urge C); urge A at line 23
            }
        }

        [Fact]
        public void Scene2_Jack_EndsAtTheHub()
        {
            using (var boot = Play(Story(2), "BADC"))
            {
                Assert.Equal("5_ControlRoomHub", Boot.Scene);
                Assert.True(StatManager.Scene2Played);
                Assert.Equal(3, StatManager.SceneNumber);
                Assert.Equal(1, CharacterDialogueManager.GameStage);
                Assert.True(Opened(boot, "Scene2_6") && Opened(boot, "Scene2_24"));   // urge B on Jack's entrance; Jack leaves
            }
        }

        [Fact]
        public void Scene3_ChrissysWeights_UnlockActivitiesAndEndAtTheHub()
        {
            using (var boot = Play(Story(3)))
            {
                Assert.Equal("5_ControlRoomHub", Boot.Scene);
                Assert.True(StatManager.Scene3Played);
                Assert.Equal(4, StatManager.SceneNumber);
                Assert.True(StatManager.Weight_unlocked && CharacterDialogueManager.WeightActivityUnlocked);
                Assert.True(StatManager.Crossword_unlocked && CharacterDialogueManager.CrosswordActivityUnlocked);
                Assert.True(Opened(boot, "Scene3_12") && Opened(boot, "Scene3_16"));   // urge D; the weights
            }
        }

        [Fact]
        public void Scene4_JacksNewCharacter_EndsAtTheHub()
        {
            // "DCBA" prefers the last offered urge.
            using (var boot = Play(Story(4), "DCBA"))
            {
                Assert.Equal("5_ControlRoomHub", Boot.Scene);
                Assert.True(StatManager.Scene4Played);
                Assert.Equal(5, StatManager.SceneNumber);
                Assert.True(Opened(boot, "Scene4_8") && Opened(boot, "Scene4_34"));
            }
        }

        [Fact]
        public void Scene5_Chrissy_UnlocksSudokuAndEndsAtTheHub()
        {
            using (var boot = Play(Story(5)))
            {
                Assert.Equal("5_ControlRoomHub", Boot.Scene);
                Assert.True(StatManager.Scene5Played);
                Assert.Equal(6, StatManager.SceneNumber);
                Assert.True(StatManager.Sudoku_unlocked && CharacterDialogueManager.SudokuActivityUnlocked);
                Assert.True(Opened(boot, "Scene5_3") && Opened(boot, "Scene5_15"));   // Chrissy enters and leaves
            }
        }

        [Fact]
        public void Scene6_Chrissy_EndsAtTheHub()
        {
            using (var boot = Play(Story(6), "DCBA"))
            {
                Assert.Equal("5_ControlRoomHub", Boot.Scene);
                Assert.True(StatManager.Scene6Played);
                Assert.Equal(7, StatManager.SceneNumber);
                Assert.True(Opened(boot, "Scene6_8") && Opened(boot, "Scene6_12"));
            }
        }

        [Fact]
        public void Scene7_Jack_EndsAtTheHub()
        {
            using (var boot = Play(Story(7)))
            {
                Assert.Equal("5_ControlRoomHub", Boot.Scene);
                Assert.True(StatManager.Scene7Played);
                Assert.Equal(8, StatManager.SceneNumber);
                Assert.True(Opened(boot, "Scene7_2") && Opened(boot, "Scene7_20"));
            }
        }

        [Fact]
        public void Scene8_TeddysReboot_EndsAtTheChapterScreen()
        {
            using (var boot = Play(Story(8)))
            {
                // Unlike scenes 1–7, scene 8 leads to the chapter screen, and it leaves NewDay
                // set, which Dispose clears.
                Assert.Equal("4_ChapterScreen", Boot.Scene);
                Assert.True(StatManager.Scene8Played && TimeManager.NewDay);
                Assert.Equal(9, StatManager.SceneNumber);
                Assert.Equal(4, StatManager.ChapterNumber);
                // The scene must also log no line that starts with "Exception".
                Assert.DoesNotContain(boot.Log, l => l.StartsWith("Exception"));
                Assert.True(Opened(boot, "Scene8_11") && Opened(boot, "Scene8_18"));   // Mansfield's story; the last urge
            }
        }

        [Fact]
        public void Scene9_OldControlRoomCopy_PlaysItsScreenAsFarAsItGoes()
        {
            // Scene 9 is not played through; it only runs for 30 waits before its first screen and
            // line are checked.
            using (var boot = Story(9).Run("wait 30"))
            {
                var dialogue = Find("SCENES").GetComponent<DialogueManager_Scene9>();
                Assert.Equal("Jack_WindowLoop1", Find("Screen").GetComponent<Renderer>().material.name);
                Assert.Equal(1, dialogue.currentLine);   // the opening hands on one line, once
                Assert.False(Find("TEDDY_Spine").activeSelf);
            }
        }

        [Fact]
        public void Scene10_Meditation_EndsAtTheCredits()
        {
            using (var boot = Play(Story(10)))
            {
                // Scene 10 ends at the credits rather than at the hub.
                Assert.Equal("8_Credits", Boot.Scene);
                Assert.True(StatManager.Scene10Played && StatManager.ShowPlayerResults);
                Assert.True(Opened(boot, "Scene10_2"));
            }
        }

        [Fact]
        public void Epilogue_PlaysItsLinesAndVideosAndEndsAtTheMainMenu()
        {
            // The epilogue is reached from the credits scene rather than through Story.
            using (var boot = new Boot("8_Credits"))
            {
                // Both flags are set before any wait runs, so the credits scene sees them from its
                // first wait.
                StatManager.Scene10Played = StatManager.ShowPlayerResults = true;
                StatManager.Task_CP_Total = 95;
                // Until must reach the story scene within 3600 waits; Play then drives the
                // epilogue until the main menu loads.
                Play(boot.Until("5_ControlMainStory2", 3600));
                Assert.Equal("1_MainMenu", Boot.Scene);
                Assert.Equal(11, StatManager.SceneNumber);
                Assert.True(Opened(boot, "Epilogue_0") && Opened(boot, "Epilogue_1"));
                Assert.Contains("TEST6", boot.Log);   // the first video's end hands the dialogue on
            }
        }

        [Fact]
        public void ChapterScreen_ShowsTheChapterThenTheStory_NewDay_ShowsTheCalendarThenTedsRoom()
        {
            using (var boot = new Boot("4_ChapterScreen").Run("wait 5"))
            {
                // The texts checked are the ids the chapter labels hold.
                Assert.Equal("ChapterSelect_Part_PartOne", Commands.Text("Chapter.ChapterNumberText"));
                Assert.Equal("ChapterSelect_Title_RiseAndShine", Commands.Text("Chapter.ChapterName"));
                // 555 waits in, the chapter screen is still shown; Until then demands the change
                // within the next 120.
                boot.Run("wait 550");
                Assert.Equal("4_ChapterScreen", Boot.Scene);
                boot.Until("5_ControlMainStory2", 120);
                // The story scene that follows runs the scene-1 dialogue manager.
                Assert.NotNull(Find("SCENES").GetComponent<DialogueManager_Scene1>());
            }
            using (var boot = new Boot("7_NewDayTransition").Run("wait 5"))
            {
                Assert.Equal("24", Commands.Text("Timeline.TodayDate"));
                Assert.Equal("J A N U A R Y", Commands.Text("Timeline.MonthText"));
                Assert.True(TimeManager.NewDay);
                // The same timing check as for the chapter screen: still there after 405 waits,
                // moved to Ted's room within the next 120.
                boot.Run("wait 400");
                Assert.Equal("7_NewDayTransition", Boot.Scene);
                boot.Until("5_TedsRoom", 120);
            }
        }

        // ---------------------------------------------------------------- rules

        [Fact]
        public void Lines_TypeOut_ShowWholeOnAPress_AndAdvanceOnReturnSpaceAndClick()
        {
            // After 6 waits the first line is still typing out, so the text starts like its id but
            // is not yet all of it.
            using (var boot = Story(2).Run("wait 6"))
            {
                var dialogue = Find("SCENES").GetComponent<DialogueManager_Scene2>();
                Assert.StartsWith("Dial", Commands.Text("DialogueText"));
                Assert.NotEqual("Dialogue_SceneTwo0", Commands.Text("DialogueText"));
                // While a line is typing, the first Return shows it whole without advancing;
                // currentLine stays 0.
                boot.Run("press Return");
                Assert.Equal("Dialogue_SceneTwo0", Commands.Text("DialogueText"));
                Assert.Equal(0, dialogue.currentLine);
                boot.Run("press Return", "wait 30");
                Assert.Equal(1, dialogue.currentLine);
                // Space, the left mouse button and RightArrow each advance one line, taking it
                // from 1 to 4.
                boot.Run("press Space", "wait 30", "press Mouse0", "wait 30", "press RightArrow", "wait 30");
                Assert.Equal(4, dialogue.currentLine);
                Assert.Equal("Dialogue_SceneTwo4", Commands.Text("DialogueText"));
            }
        }

        [Fact]
        public void Thalamus_PowersUpOnRestoreOnlyWhereTheSceneAsks_AndTheLifeScreenShowsTheVideo()
        {
            // R pressed at wait 30, before the scene lights the switch, starts nothing:
            // BrainLoading stays off.
            using (var boot = Story(2).Run("wait 30", "press R"))
            {
                var thalamus = Find("ThalamusSwitch").GetComponent<Button>();
                Assert.False(Find("BrainLoading").activeSelf);
                for (int i = 0; i < 40 && !thalamus.interactable; i++) boot.Run("press Return", "wait 30");
                Assert.Equal(14, Find("SCENES").GetComponent<DialogueManager_Scene2>().currentLine);

                // A press on the lit switch disables it and shows BrainLoading; the life screen
                // stays hidden until the 270-wait power-up ends.
                boot.Run("press R");
                Assert.False(thalamus.interactable);
                Assert.True(Find("BrainLoading").activeSelf);
                Assert.False(Find("LifeScreen").activeSelf);
                boot.Run("wait 270");
                Assert.True(Find("LifeScreen").activeSelf);
                Assert.False(Find("ScreenCover").activeSelf || Find("BrainLoading").activeSelf);
                Assert.True(Find("Computer Start Up").GetComponent<AudioSource>().isPlaying);
                // Same checks object identity: the life screen's material shows the full-screen
                // video's own texture.
                Assert.Same(Find("FullScreenVideo").GetComponent<DrabeLia.Video.VideoTexture>().Texture, Find("LifeScreen").GetComponent<DrabeLia.Video.VideoRendererMaterial>().Material.mainTexture);
                Assert.True(Opened(boot, "Scene2_2"));   // Jack enters
            }
        }

        [Fact]
        public void Urges_OfferTheirButtons_AndAChoicePlaysItsBranchThenTheDialogueGoesOn()
        {
            using (var boot = Story(2))
            {
                var dialogue = Find("SCENES").GetComponent<DialogueManager_Scene2>();
                // Steps the scene as Play does, but stops as soon as the urge panel opens, at most
                // 60 rounds.
                for (int i = 0; i < 60 && !Find("URGES").activeSelf; i++) boot.Run(Find("ThalamusSwitch").GetComponent<Button>().interactable ? "press R" : "press Return", "wait 58");
                Assert.Equal(16, dialogue.currentLine);
                Assert.Equal(new[] { true, true, false, false }, "ABCD".Select(o => Find("Option" + o + "_Button").activeSelf));
                Assert.Equal("Scene2_Dialogue_Option2", dialogue.UrgeOptionBText.LocalizationId);

                // RightArrow picks B, the same mapping that Play uses.
                boot.Run("press RightArrow", "press Return");
                Assert.False(Find("URGES").activeSelf);
                Assert.True(dialogue.OptionB_selected);
                Assert.True(Opened(boot, "Scene2_6"));
                // While the branch video plays, the line stays at 16; after 300 waits it moves to
                // 17 and the next video opens.
                Assert.Equal(16, dialogue.currentLine);
                boot.Run("wait 300");
                Assert.Equal(17, dialogue.currentLine);
                Assert.True(Opened(boot, "Scene2_7"));
            }
        }

        [Fact]
        public void StoryScene_HoldsThePairOfItsSceneNumber_WithItsVideosAndMusic()
        {
            // Slot 0 is null so that the index equals the scene number; slot 11 is the epilogue.
            var dialogues = new[] { null, typeof(DialogueManager_Scene1), typeof(DialogueManager_Scene2), typeof(DialogueManager_Scene3), typeof(DialogueManager_Scene4), typeof(DialogueManager_Scene5),
                typeof(DialogueManager_Scene6), typeof(DialogueManager_Scene7), typeof(DialogueManager_Scene8), typeof(DialogueManager_Scene9), typeof(DialogueManager_Scene10), typeof(DialogueManager_Epilogue) };
            for (int n = 1; n <= 11; n++)
            {
                // Also runs the mouse-enter handler, so the log check below covers it.
                using (var boot = Story(n).Run("wait 2", "call MouseManager.OnMouseEnterControlScene"))
                {
                    Assert.NotNull(Find("SCENES").GetComponent(dialogues[n]));
                    Assert.DoesNotContain(boot.Log, l => l.StartsWith("Exception") || l.StartsWith("Error"));
                    // Reads a public field named SceneQueue by reflection from the first
                    // MonoBehaviour on SCENES that has one set, and uses an empty array when none
                    // does.
                    var queue = Find("SCENES").GetComponents<MonoBehaviour>().Select(m => m.GetType().GetField("SceneQueue")?.GetValue(m) as string[]).FirstOrDefault(q => q != null) ?? new string[0];
                    // Each queued id needs an .mp4 file in a Videos folder one level above the
                    // data path; the id is the message on failure.
                    Assert.All(queue, id => Assert.True(File.Exists(Path.Combine(Application.dataPath, "..", "Videos", id + ".mp4")), id));
                    // Scene 9 alone has an empty queue.
                    Assert.Equal(n != 9, queue.Length > 0);
                    // The base music layer plays only in scenes 1, 2, 4, 5, 6 and 8; for n = 3
                    // both sides must be false.
                    Assert.Equal(new[] { 1, 2, 4, 5, 6, 8 }.Contains(n), Find("Base_Layer").activeSelf && Find("Base_Layer").GetComponent<AudioSource>().isPlaying);
                    // The major track plays only in scene 10.
                    Assert.Equal(n == 10, Find("7 - CR - Major Track").activeSelf && Find("7 - CR - Major Track").GetComponent<AudioSource>().isPlaying);
                }
            }
        }

        [Fact]
        public void ChapterCard_NamesEachPart_AndAfterPartFourTedsRoomLoads()
        {
            // Slot 0 is null so that the index equals the chapter number.
            var titles = new[] { null, "PartOne RiseAndShine", "PartTwo AverageJoe", "PartThree Answers", "PartFour Clarity" };
            for (int n = 1; n <= 4; n++)
            {
                using (var boot = new Boot("4_ChapterScreen"))
                {
                    // Set after the boot but before the first wait, so the chapter card reads it.
                    StatManager.ChapterNumber = n;
                    boot.Run("wait 2");
                    // Strips both id prefixes and joins the rest with a space; for n = 2 this
                    // gives "PartTwo AverageJoe".
                    Assert.Equal(titles[n], Commands.Text("Chapter.ChapterNumberText").Replace("ChapterSelect_Part_", "") + " " + Commands.Text("Chapter.ChapterName").Replace("ChapterSelect_Title_", ""));
                    // Only part four is followed on, and Ted's room must load within 700 waits.
                    if (n == 4) boot.Until("5_TedsRoom", 700);
                }
            }
        }

        [Fact]
        public void Calendar_WrapsTheDatesAroundTheMonthsEnd_AndTurnsToFebruary()
        {
            using (var boot = new Boot("7_NewDayTransition"))
            {
                // With the counter at 31, the row should show 30 31 1 2 and the month should turn
                // to February.
                TimeManager.DateCounter = 31;
                TimeManager.DaysPassedStat = 8;
                boot.Run("wait 2");
                // Builds the label names Timeline.TodayDate_Minus1, Timeline.TodayDate,
                // Timeline.TodayDate_Plus1 and Timeline.TodayDate_Plus2.
                Assert.Equal("30 31 1 2", string.Join(" ", new[] { "Minus1", "", "Plus1", "Plus2" }.Select(d => Commands.Text("Timeline.TodayDate" + (d == "" ? "" : "_" + d)))));
                Assert.Equal("F E B R U A R Y", Commands.Text("Timeline.MonthText"));
            }
        }
    }
}
