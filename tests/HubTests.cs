/*
 * Runs the control room hub as a player would. Hub(state) applies a state-setting action, boots
 * 5_ControlRoomHub, and applies the action again. Awake, DayStarts and MidShift build on one
 * another in that order to give the start of a day or a shift already under way. Activity() opens
 * the activities screen, picks one by calling its method by name and confirms with Yes. The tests
 * then check static manager fields, named objects' texts and active flags, sounds that are playing
 * and lines in the boot log. The crossword tests also read the word lists in the game's
 * Data/Crossword folder.
 */
using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The control room hub's jobs and its minigames, run in 5_ControlRoomHub as a player would.</summary>
    public class HubTests
    {
        /// <summary>Boots the hub with the saved game's state (set before the scene wakes and again after the boot's reset).</summary>
        internal static Boot Hub(Action state)
        {
            // With only the first call, the boot's reset would wipe the state. With only the
            // second, objects that read the state while the scene wakes would see the old values.
            state();
            var boot = new Boot("5_ControlRoomHub");
            state();
            return boot;
        }

        internal static string Text(string name)
        {
            return Commands.Text(name);
        }

        static bool Playing(string sound)
        {
            // The sound is found by the name of its object. That object must carry an AudioSource,
            // as the objects Sound builds do.
            return Commands.Find(sound).GetComponent<AudioSource>().isPlaying;
        }

        /// <summary>What the new game's reset leaves from an earlier one: the night, a nap's stress relief, an activity.</summary>
        static void Awake()
        {
            // Clears what an earlier test could leave behind: sleep, a pending stress refill, and
            // an activity that is running or finished.
            TimeManager.Sleeping = false;
            StressManager.RefillStress = false;
            ActivityManager.ActivityInProgress = false;
            ActivityManager.ActivityComplete = false;
            ActivityManager.AllowActivity = true;
        }

        static void DayStarts()
        {
            // The start of a day: tutorials done, memory bank fixed, scene number 4, time counter
            // 7. The tests expect the shift to move the counter to 8.
            Awake();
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
                // Teddy's line may be either ControlHub74 or ControlHub75, and the pattern accepts
                // only those two.
                Assert.Matches("^Dialogue_ControlHub7[45]$", Text("TeddyText"));
                Assert.True(File.Exists(Path.Combine(boot.Persistent, "steam_remote", "SaveData")));
                Assert.Contains("[Steam] SetAchievement H03_ROAD_TO_RECOVERY", boot.Log);

                // R restores the shift. Its start must show the begin notifier, play BeginShift,
                // set ShiftInProgress and move the time counter from 7 to 8.
                boot.Run("press R", "wait 250");
                Assert.Equal("Shift_Notifier_Begin", Text("ShiftText"));
                Assert.True(Playing("BeginShift"));
                Assert.True(StatManager.ShiftInProgress);
                Assert.Equal(8, TimeManager.timeCounter);
            }
        }
    
        [Fact]
        public void Day_EnteredAgainAfterTheFirstTutorial_StartsWholeAndRecordsTheArrival()
        {
            // The dialogue line is set in both passes of Hub, so the scene wakes already past the
            // first tutorial's dialogue.
            using (var boot = Hub(() => { DayStarts(); DialogueManager_Hub.currentLine = 63; }))
            {
                boot.Run("wait 2");
                // currentLine is static, so it is put back to 0 once the scene is running. That
                // keeps 63 from reaching later hub tests.
                DialogueManager_Hub.currentLine = 0;
                Assert.DoesNotContain(boot.Log, line => line.StartsWith("Exception"));
                Assert.Contains("[Steam] SetAchievement H03_ROAD_TO_RECOVERY", boot.Log);
            }
        }

        static void MidShift()
        {
            DayStarts();
            StatManager.ShiftInProgress = true;
            // MidShift adds a shift already under way at time counter 14 on top of DayStarts.
            TimeManager.timeCounter = 14;
        }

        /// <summary>Chooses an activity on the activities screen and answers yes.</summary>
        static Boot Activity(Boot boot, string activity)
        {
            // "press E" switches to the activities screen. The activity name is joined to
            // "Activity_" as given, so it must match the method name exactly, as "Excercise" does.
            return boot.Run("wait 70", "press E", "wait 10", "call DialogueManagerHub.Activity_" + activity, "wait 30", "click YesButton", "wait 5");
        }

        /// <summary>The vowel that the crossword's words miss: the word list that holds the across word.</summary>
        static string Vowel()
        {
            // The across word is shown in two Texts, and joining them gives the whole word to look
            // up.
            string across = Text("AcrossWord") + Text("AcrossWord2");
            foreach (var file in Directory.GetFiles(Path.Combine(Player.GameFolder, "Data", "Crossword"), "Seven*"))
            {
                // A list holds the word only when one of its lines matches the word whole. The
                // vowel is the last character of that list's file name without its extension, so a
                // list named SevenE would give "E".
                if (Array.IndexOf(File.ReadAllLines(file), across) >= 0) return Path.GetFileNameWithoutExtension(file).Substring(Path.GetFileNameWithoutExtension(file).Length - 1);
            }
            // Throws when no Seven list holds the word, which fails the calling test instead of
            // letting it guess.
            throw new InvalidOperationException("no list holds " + across);
        }

        [Fact]
        public void Screens_ShoulderButtonsSwitch_BedEndsTheDay_LeaveLoadsTheRepairedMemoryBank()
        {
            using (var boot = Hub(MidShift))
            {
                var screens = Commands.Find("SCREEN MANAGER").GetComponent<ControlScreenManager>();
                // Each press of E or Q is preceded by a wait. The sequence must step through the
                // activities, live, finance and diagnostics screens, each with its own object
                // shown.
                boot.Run("wait 70", "press E");
                Assert.True(screens.ActivityScreenActive);
                Assert.True(Commands.Find("ACTIVITIES").activeSelf);
                boot.Run("wait 70", "press E");
                Assert.True(screens.LiveScreenActive);
                Assert.False(Commands.Find("ACTIVITIES").activeSelf);
                boot.Run("wait 70", "press E");
                Assert.True(screens.FinanceScreenActive);
                Assert.True(Commands.Find("FINANCE_ACTIVE").activeSelf);
                boot.Run("wait 70", "press Q");
                Assert.True(screens.LiveScreenActive);
                boot.Run("wait 70", "press Q", "wait 70", "press Q");
                Assert.True(screens.DiagnosticsScreenActive);
                Assert.True(Commands.Find("DIAGNOSTICS_BRAIN").activeSelf);

                boot.Run("click GoToBedButton");
                Assert.Equal("Time to hit the hay?", Text("TedText"));
                // Agreeing to bed must show the end of the day and move the time counter from 14
                // to 15.
                boot.Run("click YesButton");
                Assert.True(Commands.Find("EndOfTheDay").activeSelf);
                Assert.Equal(15, TimeManager.timeCounter);

                // Backspace asks to leave. Because the memory bank is fixed, Yes must load
                // 5a_MemoryBankRepaired and mark the server room scene as played.
                boot.Run("wait 60", "press Backspace", "wait 120");
                Assert.Equal("Dialogue_ControlHub6", Text("TedText"));
                boot.Run("click YesButton").Until("5a_MemoryBankRepaired", 120);
                Assert.True(RennovationManager.ServerRoomScenePlayed);
            }
        }

        [Fact]
        public void Activity_RunsUntilPatienceIsOut_BarsAndScoreFollow_ThenRefills()
        {
            using (var boot = Hub(MidShift))
            {
                StatManager.Sudoku_unlocked = true;
                Activity(boot, "Sudoku");
                Assert.True(ActivityManager.ActivityInProgress);
                Assert.True(Commands.Find("SudokuGame").activeSelf);
                // The activity must also open its hub video, as logged by VideoTexture.
                Assert.Contains("[VideoTexture] Open: 5_ControlRoomHub_9, autoPlay: True, loop: False", boot.Log);

                boot.Run("wait 120");
                var patience = Commands.Find("PatienceSliderLeft").GetComponent<UnityEngine.UI.Slider>();
                // Patience drops while the activity runs, and the bar on the left must show
                // exactly the current value.
                Assert.InRange(StatManager.patience, 20f, 27f);
                Assert.Equal(StatManager.patience, patience.value);
                StatManager.GM += 250;
                Commands.Find("SCORE DISPLAY").GetComponent<SPDisplay>().UpdateScoreDisplay();
                // The score display is refreshed by hand after GM changes and must then read 600.
                Assert.Equal("600", Text("ScoreText"));

                boot.Run("wait 900");
                // Once patience is out, the activity must end, count as complete and block a new
                // one.
                Assert.False(ActivityManager.ActivityInProgress);
                Assert.True(ActivityManager.ActivityComplete);
                Assert.False(ActivityManager.AllowActivity);
                // Picking the activity while it is blocked must give Ted's ControlHub24 line
                // instead of starting it.
                boot.Run("call DialogueManagerHub.Activity_Sudoku", "wait 30");
                Assert.Equal("Dialogue_ControlHub24", Text("TedText"));
                boot.Run("wait 500");
                // After the refill, activities are allowed again, the bar is full and PatienceFull
                // plays.
                Assert.True(ActivityManager.AllowActivity);
                Assert.Equal(StatManager.maxPatience, patience.value);
                Assert.True(Playing("PatienceFull"));
            }
        }

        [Fact]
        public void Crossword_RightGuessAddsGM_WrongOneStress()
        {
            using (var boot = Hub(MidShift))
            {
                StatManager.Crossword_unlocked = true;
                Activity(boot, "Crossword");
                Assert.True(Commands.Find("CrosswordGame").activeSelf);
                int gm = StatManager.GM;
                boot.Run("click Guess" + Vowel());
                // A right guess must add twice ConcentrateValue to GM and raise the crossword
                // score and its high-score text to 1.
                Assert.Equal(gm + StatManager.ConcentrateValue * 2, StatManager.GM);
                Assert.Equal(1, Crossword_Minigame.CrosswordScore);
                Assert.Equal(": 1", Text("CrosswordHighScoreText"));

                float stress = StatManager.stress;
                boot.Run("click NewWords");
                // Vowel is worked out again after NewWords, because the new across word may come
                // from a different list. Any other vowel is then wrong: "A" unless the right one
                // is "A", in which case "E".
                boot.Run("click Guess" + (Vowel() == "A" ? "E" : "A"));
                // A wrong guess must add 20 stress and play Cancel.
                Assert.Equal(stress + 20, StatManager.stress);
                Assert.True(Playing("Cancel"));
            }
        }

        [Fact]
        public void Sums_RightAddsGM_WrongCostsGMPatienceAndStress()
        {
            using (var boot = Hub(MidShift))
            {
                StatManager.Sudoku_unlocked = true;
                Activity(boot, "Sudoku");
                int sum = int.Parse(Text("Number1")) + int.Parse(Text("Number2"));
                // The right option is whichever answer text equals the sum, falling back to C when
                // neither A nor B does. For example, 3 + 4 with answers "5" and "7" gives B.
                string right = Text("NumberAnswer1") == "" + sum ? "A" : Text("NumberAnswer2") == "" + sum ? "B" : "C";
                int gm = StatManager.GM;
                boot.Run("click Option" + right);
                Assert.Equal(gm + StatManager.ConcentrateValue, StatManager.GM);
                Assert.Equal(1, Sudoku_minigame.SudokuScore);
                Assert.True(Playing("Choice Made"));

                sum = int.Parse(Text("Number1")) + int.Parse(Text("Number2"));
                // A is wrong unless its text is the sum, in which case B is.
                string wrong = Text("NumberAnswer1") != "" + sum ? "A" : "B";
                gm = StatManager.GM;
                float stress = StatManager.stress, patience = StatManager.patience;
                boot.Run("click Option" + wrong);
                // A wrong answer must cost 100 GM and add 2 stress. It must also take patience
                // down by between 1 and 1.1.
                Assert.Equal(gm - 100, StatManager.GM);
                Assert.Equal(stress + 2, StatManager.stress);
                Assert.InRange(StatManager.patience, patience - 1.1f, patience - 1f);
            }
        }

        [Fact]
        public void Nap_AHitSpawnsTheNextCircle_AMissPlaysCancel()
        {
            using (var boot = Hub(MidShift))
            {
                Activity(boot, "Nap");
                Assert.True(Commands.Find("NAP").activeSelf);
                // The log must show "HIT!" once the nap starts. The first Return then plays
                // MiniGameClick, and 70 waits later exactly one circle remains.
                Assert.Contains("HIT!", boot.Log);
                boot.Run("press Return");
                Assert.True(Playing("MiniGameClick"));
                boot.Run("wait 70");
                Assert.Single(Commands.Find("NAP").GetComponentsInChildren<NapCircleMinigame>());

                // Moving the target circle to x = 5 must produce "EXIT!", after which Return plays
                // Cancel while one circle still remains.
                Commands.Find("TargetCircle").transform.localPosition = new Vector3(5f, 0f, 0f);
                boot.Run("wait 2");
                Assert.Contains("EXIT!", boot.Log);
                boot.Run("press Return");
                Assert.True(Playing("Cancel"));
                Assert.Single(Commands.Find("NAP").GetComponentsInChildren<NapCircleMinigame>());
            }
        }

        [Fact]
        public void Meditation_HitsAddGMAndNC_AMissKeepsTheHighScore()
        {
            using (var boot = Hub(MidShift))
            {
                StatManager.MeditationAvailable = true;
                Activity(boot, "Meditation");
                Assert.True(Commands.Find("MeditateElements").activeSelf);
                boot.Run("wait 35");
                int gm = StatManager.GM, nc = StatManager.Cumulative_NC;
                boot.Run("click ClickCircle(Clone)");
                // A hit must add ConcentrateValue to both GM and Cumulative_NC and raise the
                // current score to 1.
                Assert.Equal(gm + StatManager.ConcentrateValue, StatManager.GM);
                Assert.Equal(nc + StatManager.ConcentrateValue, StatManager.Cumulative_NC);
                Assert.Equal(1, minigameClickCircle.currentMeditateScore);

                // A miss must record 1 as the high score and set the current score back to 0.
                boot.Run("press Return");
                Assert.Equal(1, StatManager.MeditationHighScore);
                Assert.Equal(0, minigameClickCircle.currentMeditateScore);

                // Missing again and again never stops the circles coming.
                for (int i = 0; i < 6; i++)
                {
                    boot.Player.FramesUntil(() => Commands.Find("ClickCircle(Clone)") != null);
                    boot.Run("press Return");
                }
                boot.Run("wait 70");
                // After the misses, a new circle must still appear within the limit FramesUntil is
                // given.
                Assert.True(boot.Player.FramesUntil(() => Commands.Find("ClickCircle(Clone)") != null, 600));
            }
        }

        [Fact]
        public void Exercise_FullBarsAddGMAndStress_AndSwap()
        {
            using (var boot = Hub(MidShift))
            {
                StatManager.Weight_unlocked = true;
                Activity(boot, "Excercise");
                Assert.True(Commands.Find("ButtonTop").activeSelf);
                int gm = StatManager.GM;
                float stress = StatManager.stress;
                for (int i = 0; i < 4; i++) boot.Run("press R");
                // Four presses of R must fill the top bar to 4 without scoring yet.
                Assert.Equal(4, Commands.Find("SliderTop").GetComponent<UnityEngine.UI.Slider>().value);
                // The fifth press must score ConcentrateValue and 1 stress, then hide the top
                // button and show the bottom one.
                boot.Run("press R");
                Assert.Equal(gm + StatManager.ConcentrateValue, StatManager.GM);
                Assert.Equal(stress + 1, StatManager.stress);
                Assert.False(Commands.Find("ButtonTop").activeSelf);
                Assert.True(Commands.Find("ButtonBottom").activeSelf);

                // Six clicks on the bottom button must score a second ConcentrateValue and show
                // the top button again.
                for (int i = 0; i < 6; i++) boot.Run("click ButtonBottom");
                Assert.Equal(gm + 2 * StatManager.ConcentrateValue, StatManager.GM);
                Assert.True(Commands.Find("ButtonTop").activeSelf);
            }
        }

        [Fact]
        public void Concentrate_AHitInTheZoneScores_AMissRecordsTheHighScore()
        {
            using (var boot = Hub(MidShift))
            {
                Activity(boot, "Book");
                Assert.True(Commands.Find("ConcentrateGame").activeSelf);
                boot.Run("wait 75");
                Assert.True(Commands.Find("HotspotBG").activeSelf);
                int gm = StatManager.GM, nc = StatManager.Cumulative_NC;
                float stress = StatManager.stress;
                boot.Run("press Return");
                // A hit while the hotspot shows must add ConcentrateValue times StressMultiplier
                // to both GM and Cumulative_NC, and 1 to stress.
                Assert.Equal(gm + StatManager.ConcentrateValue * StatManager.StressMultiplier, StatManager.GM);
                Assert.Equal(nc + StatManager.ConcentrateValue * StatManager.StressMultiplier, StatManager.Cumulative_NC);
                Assert.Equal(stress + 1, StatManager.stress);

                // A later Return, after 90 more waits, must miss: the high score stays at the one
                // hit and Cancel plays.
                boot.Run("wait 90", "press Return");
                Assert.Equal(1, StatManager.ConcentrateHighScore);
                Assert.True(Playing("Cancel"));
            }
        }
    
        [Fact]
        public void Concentrate_TheSliderTurnsAtTheEnds_AndMovesAgainInTheNextReading()
        {
            using (var boot = Hub(MidShift))
            {
                Activity(boot, "Book");
                var slider = Commands.Find("ConcentrateSlider").transform;
                boot.Run("wait 240");
                // After 240 waits the slider must sit between x = 2 and x = 6.
                Assert.InRange(slider.localPosition.x, 2f, 6f);
                boot.Run("wait 1500");
                Assert.False(ActivityManager.ActivityInProgress);
                boot.Run("wait 700");
                Assert.True(ActivityManager.AllowActivity);

                // A second reading, started once activities are allowed again, must move the
                // slider within 30 waits.
                Activity(boot, "Book");
                float x = slider.localPosition.x;
                boot.Run("wait 30");
                Assert.NotEqual(x, slider.localPosition.x);
            }
            // Back in the hub after a reading ended on an earlier visit.
            using (var boot = Hub(() =>
            {
                MidShift();
                // With the stored speed at zero, the slider must still move right of zero in a new
                // reading.
                StatManager.ConcentrationSpeed = 0;
            }))
            {
                Activity(boot, "Book");
                boot.Run("wait 30");
                Assert.True(Commands.Find("ConcentrateSlider").transform.localPosition.x > 0);
            }
        }
    
        [Fact]
        public void FirstTutorial_TedAndTeddyTalk_AndWaitForTheActivitiesScreen()
        {
            using (var boot = Hub(() =>
            {
                Awake();
                StatManager.SceneNumber = 2;
            }))
            {
                // At scene number 2, the scene must open with Ted's ControlHub26, log the first
                // achievement and start the shift.
                boot.Run("wait 60");
                Assert.Equal("Dialogue_ControlHub26", Text("TedText"));
                Assert.Contains("[Steam] SetAchievement H01_RISE_AND_SHINE", boot.Log);
                Assert.True(StatManager.ShiftInProgress);
                boot.Run("press Return", "wait 60");
                Assert.Equal("Dialogue_ControlHub27", Text("TeddyText"));
                // The loop runs 17 times, once for each line from 28 to 44, ending on Teddy's
                // ControlHub44.
                for (int line = 28; line <= 44; line++) boot.Run("press Return", "wait 60");
                Assert.Equal("Dialogue_ControlHub44", Text("TeddyText"));
                // Another Return must not move past ControlHub44. Only opening the activities
                // screen with E brings ControlHub45.
                boot.Run("press Return", "wait 60");
                Assert.Equal("Dialogue_ControlHub44", Text("TeddyText"));

                boot.Run("press E", "wait 60");
                Assert.True(Commands.Find("ACTIVITIES").activeSelf);
                Assert.Equal("Dialogue_ControlHub45", Text("TeddyText"));
            }
        }

        [Fact]
        public void Night_EndsTheShift_AndLeavingAsksFirst()
        {
            using (var boot = Hub(() =>
            {
                MidShift();
                RennovationManager.MemoryBankFixed = false;
                TimeManager.timeCounter = 24;
                TimeManager.Sleeping = true;
                TimeManager.DaysPassedStat = 2;
                TimeManager.DayCounter = 3;
            }))
            {
                boot.Run("wait 60");
                Assert.True(TimeManager.Sleeping);
                Assert.Equal("Dialogue_ControlHub11", Text("TedText"));
                // Exactly two save lines must be in the log after the scene has run 60 waits.
                Assert.Equal(2, boot.Log.FindAll(l => l == "[SaveLoad] Save").Count);

                // Return on Ted's ControlHub11 must end the shift: the end notifier shows,
                // ShiftInProgress clears and ShiftOver is set.
                boot.Run("press Return", "wait 30");
                Assert.Equal("Shift_Notifier_End", Text("ShiftText"));
                Assert.False(StatManager.ShiftInProgress);
                Assert.True(StatManager.ShiftOver);

                boot.Run("press Backspace", "wait 60");
                Assert.Equal("Dialogue_ControlHub7", Text("TedText"));
                // No must keep the player in the hub. A second Backspace followed by Yes must load
                // 6_Bridge, since the memory bank is not fixed.
                boot.Run("click NoButton", "wait 60");
                Assert.Equal("5_ControlRoomHub", Boot.Scene);
                boot.Run("press Backspace", "wait 60", "click YesButton").Until("6_Bridge", 120);
            }
        }

        [Fact]
        public void BrainButton_StartsTheShiftOnlyWhenTeddyAsks()
        {
            using (var boot = Hub(MidShift))
            {
                // Mid-shift, the brain button must neither play the boot-up nor move the time
                // counter from 14.
                boot.Run("wait 60", "click ThalamusButton", "wait 260");
                Assert.False(TimeManager.BootUpAnimationHasPlayed);
                Assert.Equal(14, TimeManager.timeCounter);
            }
            using (var boot = Hub(DayStarts))
            {
                // At the start of a day, the same button must play the boot-up, show the begin
                // notifier and move the counter from 7 to 8.
                boot.Run("wait 60", "click ThalamusButton", "wait 260");
                Assert.True(TimeManager.BootUpAnimationHasPlayed);
                Assert.Equal("Shift_Notifier_Begin", Text("ShiftText"));
                Assert.Equal(8, TimeManager.timeCounter);
            }
        }
    
        [Fact]
        public void CrosswordLists_HoldAWordForEveryPick()
        {
            foreach (var file in Directory.GetFiles(Path.Combine(Player.GameFolder, "Data", "Crossword")))
            {
                // The first shape picks among 15 words, the second among 18.
                int picks = file.Contains("Sixth") || file.Contains("Third") ? 15 : 18;
                // A list name containing "Sixth" or "Third" needs at least 15 lines, and any other
                // list at least 18. The file path is the failure message.
                Assert.True(File.ReadAllLines(file).Length >= picks, file);
            }
        }
    }
}
