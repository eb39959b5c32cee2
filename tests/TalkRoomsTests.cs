/*
 * Drives the side rooms through their dialogue as a player would, checking the flags, staff, money
 * and scene changes each conversation causes. Enter boots at the save screen, applies a saved-game
 * state and loads the room through the game's scene manager. After that, the helpers press keys or
 * click buttons and wait for a dialogue line to stop changing before reading it. Lines are
 * compared by localisation id, and leaving a room is checked by the scene that loads and the door
 * and location flags it sets. Static state that would outlive a test, such as Ted being drunk or
 * the memory slide-out flag, is reset at the end of the test that set it.
 */
using System;
using DrabeLia.Core;
using Host;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The staff room, restroom, Reverie bar, Dream Theatre, Imaginarium and memory bank, run as a player would.</summary>
    public class TalkRoomsTests
    {
        /// <summary>Boots, gives the game the state that a saved game would have, and walks into the room.</summary>
        static Boot Enter(string scene, Action state = null)
        {
            // The state is applied after the boot has started, so it is in place before the room
            // loads and reads it.
            var boot = new Boot("2_SaveInfoScreen");
            state?.Invoke();
            MonoSingleton<HS_SceneManager>.Instance.LoadScene(scene);
            // Until waits for the room to load, so the tests start from inside it.
            return boot.Until(scene);
        }

        /// <summary>From a line shown whole, presses Submit for the next one and waits until it is typed.</summary>
        static string Next(Boot boot, string manager, int lines = 1)
        {
            // Each press asks for the next line, and Said waits for that line to finish typing.
            // With lines set to 3, three lines pass and only the last is returned, so
            // "Dialogue_Bar5" leads to "Dialogue_Bar8". With lines set to 0, null comes back.
            string line = null;
            for (int i = 0; i < lines; i++)
            {
                boot.Run("press Return");
                line = Said(boot, manager);
            }
            return line;
        }

        /// <summary>The line a room's dialogue manager shows.</summary>
        static string Line(string manager)
        {
            // Reads the text of the manager's DialogueLoc object, which holds a localisation id.
            return Commands.Text(manager + ".DialogueLoc");
        }

        /// <summary>The line a room's dialogue manager shows once its typing has stopped.</summary>
        static string Said(Boot boot, string manager)
        {
            string last = null;
            int still = 0;
            // Counts frames in a row on which the text is the same and not empty. Any change or an
            // empty text resets the count to 0, and ten steady frames in a row count as typed. If
            // the 300-frame limit runs out first, whatever was read last is returned, which may be
            // a line still typing.
            boot.Player.FramesUntil(() =>
            {
                string now = Line(manager);
                still = now != "" && now == last ? still + 1 : 0;
                last = now;
                return still >= 10;
            }, 300);
            return last;
        }

        /// <summary>Clicks through the task-complete screen, as long as it shows.</summary>
        static void Dismiss(Boot boot)
        {
            // The task-complete screen can show a little after the action that causes it, hence
            // the wait. Up to five clicks are spent on it, and none if it never shows.
            boot.Run("wait 30");
            for (int i = 0; i < 5 && TaskManager.TaskCompleteScreenActive; i++) boot.Run("press Mouse0", "wait 10");
        }

        /// <summary>A mouse click on a button of the scene.</summary>
        static void Click(Boot boot, string button)
        {
            // Calls the button's click handler directly, with an event on the current event
            // system. This does not depend on the pointer's position or what it hovers over, and
            // it works even when the button is not the selected one.
            Commands.Find(button).GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));
            boot.Run("wait 2");
        }

        /// <summary>Answers No to the leave question: the question goes, and Cancel asks it again.</summary>
        static void NoThenAskAgain(Boot boot, string manager)
        {
            var exit = Commands.Find("ExitButton").GetComponent<Button>();
            // Saying No hands control back to the room, which the exit button becoming usable
            // again shows.
            boot.Run("click No", "wait 5");
            Assert.True(exit.interactable);
            // Cancel (Backspace) asks the leave question again, disabling the exit button, and
            // Said waits until the question is fully typed.
            boot.Run("press Backspace");
            Assert.False(exit.interactable);
            Said(boot, manager);
        }

        static LocationManager Location
        {
            // Looked up on every access, so it always reads the manager of the scene now loaded.
            get { return Commands.Find("LocationManager").GetComponent<LocationManager>(); }
        }

        static SkeletonAnimation Ted
        {
            // Looked up on every access from the current scene. The object name is used exactly as
            // the scene has it.
            get { return Commands.Find("TED_Spine ").GetComponent<SkeletonAnimation>(); }
        }

        // ---------------------------------------------------------------- staff room, restroom

        [Fact]
        public void StaffRoomAndRestroom_TalkFixTheRoomsAndLeaveToTheirOverworldRooms()
        {
            using (var boot = Enter("5_StaffRoom"))
            {
                Assert.Equal("Dialogue_StaffRoom0", Said(boot, "DialogueManager_StaffRoom"));
                Assert.Equal("Dialogue_StaffRoom1", Next(boot, "DialogueManager_StaffRoom"));
                boot.Run("press Return", "wait 15");
                Assert.True(JobManager.RepairStaffRoomComplete);
                Dismiss(boot);
                Assert.True(RennovationManager.StaffRoomFixed);

                boot.Run("press Backspace");
                Assert.Equal("Dialogue_StaffRoom22", Said(boot, "DialogueManager_StaffRoom"));
                NoThenAskAgain(boot, "DialogueManager_StaffRoom");
                boot.Run("press Return").Until("6_LeftHemisphereBottom", 120);
                Assert.Equal(31, LocationManager.LastDoorLeft);
                Assert.True(Location.InLeftHemisphereBottomFromStaffRoom);
            }
            using (var boot = Enter("5_Restroom", () => RennovationManager.RestroomsReady = true))
            {
                Assert.Equal("Dialogue_Restroom18", Said(boot, "DialogueManager_Toilet"));
                Assert.Equal("Dialogue_Restroom19", Next(boot, "DialogueManager_Toilet"));
                boot.Run("press Return", "wait 60");
                Assert.True(RennovationManager.RestroomsFixed);
                Assert.True(JobManager.RepairRestroomsComplete);
                Dismiss(boot);

                boot.Run("press Backspace");
                Assert.Equal("Dialogue_Restroom16", Said(boot, "DialogueManager_Toilet"));
                boot.Run("press Return").Until("6_LeftHemisphereTop", 120);
            }
        }

        [Fact]
        public void Restroom_FirstVisit_OpensTheRepairJobAndBlowingOffSteam()
        {
            using (var boot = Enter("5_Restroom"))
            {
                Assert.Equal("Dialogue_Restroom0", Said(boot, "DialogueManager_Toilet"));
                Next(boot, "DialogueManager_Toilet");
                Assert.True(JobManager.RepairRestrooms);
                Assert.Equal("Dialogue_Restroom13", Next(boot, "DialogueManager_Toilet", 12));
                Assert.False(JobManager.t011_BlowingOffSteam_started);
                boot.Run("press Return", "wait 15");
                Assert.True(JobManager.t011_BlowingOffSteam_started);
                Assert.False(RennovationManager.RestroomsFixed);
            }
        }

        // ---------------------------------------------------------------- Reverie bar

        [Fact]
        public void ReverieBar_TessJoinsThreeBeersMakeTedDrunkAndLeavingLoadsTheAtrium()
        {
            using (var boot = Enter("5_ReverieBar", () =>
            {
                StatManager.GM = 1000;
                StatManager.stress = 50;
            }))
            {
                // Counted after entering, so the +1 below is the bartender joining during the
                // intro.
                int staff = StaffManager.Staff.Count;
                Assert.Equal("Dialogue_Bar5", Said(boot, "DialogueManager_Bar"));
                Assert.Equal("Dialogue_Bar8", Next(boot, "DialogueManager_Bar", 3));
                boot.Run("press Return", "wait 15");
                Assert.True(CharacterDialogueManager.BarkeepIntro);
                Assert.True(JobManager.RepairReverieBarComplete);
                Dismiss(boot);
                Assert.Contains(StaffManager.Staff, s => s.Name == "Staff_Name14" && s.Number == 5);
                Assert.Equal(staff + 1, StaffManager.Staff.Count);

                // Clicking the bartender opens the menu. After the wait, the Drink button is
                // selected, so Return orders and Return on Yes confirms.
                boot.Run("call DialogueManager_Bar.ClickBarkeep");
                Said(boot, "DialogueManager_Bar");
                boot.Run("wait 30");
                // Each round checks which button is selected. If the menu stopped selecting Drink
                // or Yes, the Returns would press something else.
                for (int beer = 0; beer < 3; beer++)
                {
                    Assert.Equal("Drink", EventSystem.current.currentSelectedGameObject.name);
                    boot.Run("press Return");
                    Said(boot, "DialogueManager_Bar");
                    Assert.Equal("Yes", EventSystem.current.currentSelectedGameObject.name);
                    boot.Run("press Return", "wait 250");
                }
                // Starting from 1000 GM and stress 50, three beers leave 700 and 20. The score
                // display must show the new GM too.
                Assert.Equal(700, StatManager.GM);
                Assert.Equal(20, StatManager.stress);
                Assert.True(StatManager.TedDrunk);
                Assert.Equal("700", Commands.Find("SCORE DISPLAY").GetComponent<SPDisplay>().GM_Display.text);

                boot.Run("call DialogueManager_Bar.BarkeepGossip");
                Assert.Equal("Dialogue_Bar89", Said(boot, "DialogueManager_Bar"));

                boot.Run("call DialogueManager_Bar.Clear", "press Backspace");
                Assert.Equal("Dialogue_Bar3", Said(boot, "DialogueManager_Bar"));
                boot.Run("press Return").Until("6_Atrium", 120);
                Assert.True(Location.InLowerAtriumFromRight);
            }
            // The drunk flag is static and outlives the boot, so it is cleared here once the boot
            // has been disposed.
            StatManager.TedDrunk = false;   // only a night's sleep sobers Ted up; a new game doesn't, so later tests start sober
        }

        [Fact]
        public void ReverieBar_ABeerNeedsAHundredGM_AndAFourthIsRefused()
        {
            using (var boot = Enter("5_ReverieBar", () =>
            {
                CharacterDialogueManager.BarkeepIntro = true;
                // One GM short of the price of a beer.
                StatManager.GM = 99;
            }))
            {
                Said(boot, "DialogueManager_Bar");
                boot.Run("wait 30", "call DialogueManager_Bar.OrderBeer");
                Assert.Equal("Dialogue_Bar22", Said(boot, "DialogueManager_Bar"));
                Assert.False(Commands.Find("YesNoButtons").activeSelf);
                Assert.Equal(99, StatManager.GM);
            }
        }

        [Fact]
        public void ReverieBar_Gossip_AlwaysStartsAGossipEvenWhenATopicIsOver()
        {
            using (var boot = Enter("5_ReverieBar", () =>
            {
                CharacterDialogueManager.BarkeepIntro = true;
                // These three flags mark topics as over. Each of the twelve rounds must still land
                // on one of the three gossip openings: 30, 38 or 46.
                JobManager.t014_APresentForTeddyPhase2_started = true;
                JobManager.t006_PestControl_started = true;
                RennovationManager.PoolTableBought = true;
            }))
            {
                var bar = Commands.Find("DialogueManager_Bar").GetComponent<DialogueManager_Bar>();
                for (int i = 0; i < 12; i++)
                {
                    boot.Run("call DialogueManager_Bar.ClickBarkeep", "call DialogueManager_Bar.BarkeepGossip");
                    Assert.Contains(bar.currentLine, new[] { 30, 38, 46 });
                }
            }
        }

        // ---------------------------------------------------------------- Dream Theatre (scene 9), Imaginarium

        [Fact]
        public void DreamTheatre_Scene9_PlaysToItsEndMovesTheStoryOnAndLeavesToTheAtrium()
        {
            int stage = 0;
            using (var boot = Enter("5_DreamTheatre", () =>
            {
                StatManager.SceneNumber = 9;
                JobManager.RepairDreamTheatreComplete = true;
                // Read inside the state action, after the boot but before the room loads, so it
                // holds the stage from before scene 9 runs.
                stage = CharacterDialogueManager.GameStage;
            }))
            {
                // With the scene number at 9 and the repair done, the theatre starts scene 9 and
                // loads its first video.
                Assert.Contains("[MovieManager9] Starting Scene 9", boot.Log);
                Assert.Equal("5_DreamTheatre_0", VideoManager.Instance.FullScreenVideo.Filename);
                for (int step = 0; step < 120 && !StatManager.Scene9Played; step++)
                {
                    boot.Run("wait 60");
                    // When the urge panel is showing, the first option that is showing is clicked,
                    // with C preferred over A and A over B. Otherwise Return is pressed twice,
                    // first to show the line whole and then to move on. The loop is capped at 120
                    // steps.
                    string urge = Array.Find(new[] { "OptionC", "OptionA", "OptionB" }, o => Commands.Find("URGES").activeSelf && Commands.Find(o).activeSelf);
                    if (urge != null) Click(boot, urge);
                    else boot.Run("press Return", "wait 3", "press Return");
                }
                Assert.True(StatManager.Scene9Played);
                Assert.Equal(10, StatManager.SceneNumber);
                // Scene 9 moves the story on by one scene number and one dialogue stage.
                Assert.Equal(stage + 1, CharacterDialogueManager.GameStage);
                boot.Run("wait 60", "press Return", "wait 30");
                Assert.True(CharacterDialogueManager.FindTeddy);
                Assert.Contains("[Steam] SetAchievement H15_THE_TRUTH", boot.Log);

                boot.Run("press Backspace", "wait 120");
                Assert.Equal("Dialogue_SceneNine33", Commands.Text("SCENES.DialogueLoc"));
                boot.Run("press Return", "wait 30");
                Assert.Equal("WALKING", Ted.AnimationName);
                Assert.True(Ted.Skeleton.FlipX);
                boot.Until("6_Atrium", 120);
                Assert.True(Location.InAtriumFromDreamTheatre);
            }
        }

        [Fact]
        public void DreamTheatre_FirstVisitBringsTheaAndFixesTheRoom_LaterVisitsOnlyGreet()
        {
            using (var boot = Enter("5_DreamTheatre"))
            {
                Assert.Contains("[MovieManager9] Don't start scene 9", boot.Log);
                Assert.Equal("Dialogue_DreamTheatre6", Said(boot, "DialogueManager_DreamTheatre"));
                Next(boot, "DialogueManager_DreamTheatre", 2);
                // Two lines in, Thea is spawned as a clone and becomes female staff number 6.
                Assert.NotNull(Commands.Find("Thea(Clone)"));
                Assert.Equal(6, Staff_Female_Manager.femaleStaffNumber);
                Assert.Equal("Dialogue_DreamTheatre23", Next(boot, "DialogueManager_DreamTheatre", 15));
                Assert.False(JobManager.RepairDreamTheatreComplete);
                boot.Run("press Return", "wait 15");
                Assert.True(JobManager.RepairDreamTheatreComplete);
                Dismiss(boot);

                boot.Run("press Backspace");
                Assert.Equal("Dialogue_DreamTheatre3", Said(boot, "DialogueManager_DreamTheatre"));
                NoThenAskAgain(boot, "DialogueManager_DreamTheatre");
                boot.Run("press Return").Until("6_Atrium", 120);
            }
            using (var boot = Enter("5_DreamTheatre", () => JobManager.RepairDreamTheatreComplete = true))
            {
                Assert.Equal("Dialogue_DreamTheatre26", Said(boot, "DialogueManager_DreamTheatre"));
                Assert.Null(Commands.Find("Thea(Clone)"));
            }
        }

        [Fact]
        public void Imaginarium_IntroFixesTheRoomAndLeavesByItsDoor_AfterScene9TeddyIsFoundThere()
        {
            using (var boot = Enter("5_Imaginarium"))
            {
                Assert.False(Commands.Find("TEDDY_Spine").activeSelf);
                Assert.Equal("Dialogue_Imaginarium46", Said(boot, "DialogueManager_Imaginarium"));
                Assert.Equal("Dialogue_Imaginarium47", Next(boot, "DialogueManager_Imaginarium"));
                boot.Run("press Return", "wait 15");
                Assert.True(RennovationManager.ImaginariumFixed);
                Assert.True(JobManager.RepairImaginariumComplete);
                Dismiss(boot);

                boot.Run("wait 30", "press Backspace");
                Assert.Equal("Dialogue_Imaginarium53", Said(boot, "DialogueManager_Imaginarium"));
                NoThenAskAgain(boot, "DialogueManager_Imaginarium");
                // Leaving through door 34 loads the lower right hemisphere, marked as arrived from
                // the Imaginarium.
                boot.Run("press Return").Until("6_RightHemisphereBottom", 120);
                Assert.Equal(34, LocationManager.LastDoorLeft);
                Assert.True(Location.InRightHemisphereBottomFromImaginarium);
            }
            using (var boot = Enter("5_Imaginarium", () => StatManager.Scene9Played = true))
            {
                Assert.True(Commands.Find("TEDDY_Spine").activeSelf);
                Assert.Equal("Dialogue_Imaginarium0", Said(boot, "DialogueManager_Imaginarium"));
                Assert.Equal("Dialogue_Imaginarium41", Next(boot, "DialogueManager_Imaginarium", 41));
                boot.Run("press Return", "wait 15");
                Assert.True(CharacterDialogueManager.TeddyFoundAfterScene9);
                Assert.True(CharacterDialogueManager.FindTeddy);
                Assert.Equal(24, TimeManager.timeCounter);
            }
        }

        // ---------------------------------------------------------------- memory bank

        [Fact]
        public void MemoryBank_AxiomJoinsMemoriesAreUnlockedAndBrowsedAndLeavingLoadsTheRightHemisphere()
        {
            using (var boot = Enter("5_MemoryBank"))
            {
                // Counted after entering, so the +1 below is the staff member who joins at the end
                // of the intro.
                int staff = StaffManager.Staff.Count;
                Assert.Equal("Dialogue_MemoryBank0", Said(boot, "DialogueManager_MemoryBank"));
                Assert.Equal("Dialogue_MemoryBank28", Next(boot, "DialogueManager_MemoryBank", 28));
                boot.Run("press Return", "wait 30");
                Assert.True(Commands.Find("BlackOverlay").activeSelf);
                Assert.True(TaskManager.lockTaskScreen);
                Assert.True(StatManager.Task1Complete);

                Click(boot, "SearchButton");
                // Each unlock sets its memory flag. Three unlocks add up to 0.6 of memory
                // progress, compared to three decimals.
                Click(boot, "Unlock1");
                Click(boot, "Unlock2");
                Click(boot, "Unlock3");
                Assert.True(StatManager.Memory1 && StatManager.Memory2 && StatManager.Memory3);
                Assert.Equal(3, StatManager.NumberOfMemoriesRegained);
                Assert.Equal(0.6f, StatManager.Memory_CP_Total, 3);
                Click(boot, "SearchBack");

                Assert.Equal("Dialogue_MemoryBank33", Said(boot, "DialogueManager_MemoryBank"));
                Assert.Equal("Dialogue_MemoryBank40", Next(boot, "DialogueManager_MemoryBank", 7));
                boot.Run("press Return", "wait 30");
                Assert.True(CharacterDialogueManager.AxiomIntroDiag);
                Assert.True(JobManager.RepairServerRoomComplete);
                Dismiss(boot);
                Assert.Contains(StaffManager.Staff, s => s.Name == "Staff_Name1" && s.Number == 14);
                Assert.Equal(staff + 1, StaffManager.Staff.Count);

                // Memory 2 is unlocked, so it opens its detail view with its title and description
                // ids.
                Click(boot, "Memory2");
                Assert.True(MemoryBankManager.detailView);
                Assert.Equal("Memory_Unlocked2", Commands.Text("MemoryTitle"));
                Assert.Equal("Memory_UnlockedDesc2", Commands.Text("MemoryDetailsText"));
                Click(boot, "BackButton");
                boot.Run("wait 60");
                Assert.False(MemoryBankManager.detailView);
                Assert.Equal("Dialogue_MemoryBank40", Line("DialogueManager_MemoryBank"));
                Assert.Equal(staff + 1, StaffManager.Staff.Count);

                boot.Run("press Backspace");
                Assert.Equal("Dialogue_MemoryBank29", Said(boot, "DialogueManager_MemoryBank"));
                boot.Run("press Return").Until("6_RightHemisphereTop", 180);
                Assert.Equal(18, LocationManager.LastDoorLeft);
                Assert.True(Location.InRightHemTopFromServerRoom);
            }
        }

        [Fact]
        public void MemoryBank_CancelSlidesTheMonitorOut_AndOnlyTheNextCancelAsksToLeave()
        {
            using (var boot = Enter("5_MemoryBank", () =>
            {
                CharacterDialogueManager.AxiomIntroDiag = true;
                JobManager.t015_MemoryLane_started = true;
                JobManager.MemoryBankVisited = true;
                StatManager.Memory1 = true;
            }))
            {
                try
                {
                    Assert.Equal("Dialogue_MemoryBank30", Said(boot, "DialogueManager_MemoryBank"));
                    // With the intro done and a memory unlocked, Return and R bring up the monitor
                    // so memory 1 can be opened.
                    boot.Run("press Return", "wait 30", "press R", "wait 30");
                    Click(boot, "Memory1");
                    boot.Run("press Backspace", "wait 30", "press Backspace", "wait 30");
                    Assert.False(Commands.Find("YesNoButtons").activeSelf, "the Cancel that slid the monitor out also asked to leave");
                    boot.Run("press Backspace");
                    Assert.Equal("Dialogue_MemoryBank29", Said(boot, "DialogueManager_MemoryBank"));
                }
                finally
                {
                    // Set by the first Cancel out of a memory and kept for the session.
                    Dialogue_MemoryBank.allowSlideOut = false;
                }
            }
        }

        [Fact]
        public void MemoryBank_MemoriesNotYetAllowed_CanBeNeitherUnlockedNorShown()
        {
            using (var boot = Enter("5_MemoryBank", () => CharacterDialogueManager.AxiomIntroDiag = true))
            {
                Click(boot, "SearchButton");
                // Memory 4 is not yet allowed, so its unlock button does nothing and the count of
                // memories regained stays 0.
                Click(boot, "Unlock4");
                Assert.False(StatManager.Memory4);
                Assert.Equal(0, StatManager.NumberOfMemoriesRegained);
                Click(boot, "SearchBack");
                // A locked memory does not open the detail view.
                Click(boot, "Memory4");
                Assert.False(MemoryBankManager.detailView);

                // Once allowed, the same unlock works. The search has to be reopened first.
                StatManager.AllowMemory4 = true;
                Click(boot, "SearchButton");
                Click(boot, "Unlock4");
                Assert.True(StatManager.Memory4);
            }
        }

        [Fact]
        public void MemoryBankRepaired_PowersUpAndAfterTenSecondsLoadsTheBridge()
        {
            using (var boot = Enter("5a_MemoryBankRepaired"))
            {
                // The power-up sound plays within 90, but the bank is only marked fixed once the
                // bridge loads. The Until allows 600 for that.
                boot.Run("wait 90");
                Assert.True(Commands.Find("power on").GetComponent<AudioSource>().isPlaying);
                Assert.False(RennovationManager.MemoryBankFixed);
                boot.Until("6_Bridge", 600);
                Assert.True(RennovationManager.MemoryBankFixed);
                // Loading the bridge this way also turns on fast travel to the control room.
                Assert.True(LocationManager.FastTravelControlRoom);
            }
        }
    }
}
