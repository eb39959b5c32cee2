/*
 * Drives whole rooms frame by frame through Boot, pressing keys and waiting frames with Run, and
 * checks the resulting scenes, object states and the managers' static flags. Room resets the
 * static flags that would carry over between tests in one process and sets the arrival door before
 * booting, so each test starts from the same room state. Dispose clears the ties again after each
 * test. The reflection helpers read private fields of Animator and Spine's Skeleton to learn which
 * triggers were set and which attachment a slot shows. Tests set statics between Room and the
 * first Run, so the scene reads them on its first frames.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Host;
using Spine.Unity;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The overworld jobs and R&amp;D, run as a player walks through the rooms.</summary>
    public class OverworldTests : System.IDisposable
    {
        /// <summary>The ties, which a new game's reset of the managers leaves as they were: none collected, before and after.</summary>
        static void NoTies()
        {
            // Every public static field of TieManager is set false through reflection, so a newly
            // added tie flag is cleared without this loop being edited.
            foreach (var tie in typeof(TieManager).GetFields(BindingFlags.Static | BindingFlags.Public)) tie.SetValue(null, false);
            // The count is kept apart from the flags, so it is zeroed here too; the Props tests
            // assert its exact value.
            StatManager.NumberOfTiesCollected = 0;
        }

        public void Dispose()
        {
            // xUnit creates a class instance per test and disposes it afterwards, so a tie
            // collected in one test does not leave its flag set for the next.
            NoTies();
        }

        /// <summary>
        /// Boots at a room as a player arrives there, through the door that LastDoorLeft names; the overworld's statics
        /// that a new game's reset of the managers leaves (ties, research, talk, the spawner's) as a save without them has them.
        /// </summary>
        static Boot Room(string scene, int lastDoor = 0)
        {
            // Set before the Boot is constructed because the room places Ted by this door as it
            // loads; the Doors test expects door 2 on 6_Bridge to put him at x = 6.
            LocationManager.LastDoorLeft = lastDoor;
            NoTies();
            // Without this, staff added by one test would be seated again in the next R&D boot.
            RandD_StaffManager.RandD_StaffList.Clear();
            // Only bool fields are cleared, so any other public static field of MemoDisplayManager
            // keeps its value.
            foreach (var flag in typeof(MemoDisplayManager).GetFields(BindingFlags.Static | BindingFlags.Public).Where(f => f.FieldType == typeof(bool)))
            {
                flag.SetValue(null, false);
            }
            TimeManager.Sleeping = OverworldStaffSpawner.Stationary = false;
            // Fields are matched by the talkTo name prefix, not by type.
            foreach (var talk in typeof(DialogueManagerOverworld).GetFields(BindingFlags.Static | BindingFlags.Public).Where(f => f.Name.StartsWith("talkTo")))
            {
                talk.SetValue(null, false);
            }
            // The Boot is returned undisposed; each test disposes it through its using block.
            return new Boot(scene);
        }

        static GameObject Ted
        {
            get { return Commands.Find("Ted_Spine"); }
        }

        static string Dialogue
        {
            get { return Commands.Text("DialogueText"); }
        }

        /// <summary>Whether a script set the trigger on an object's Animator (the stand-in keeps them).</summary>
        static bool Triggered(GameObject go, string trigger)
        {
            // The private _Set field of Animator holds trigger names as a HashSet; this reports
            // whether the name is in the set when called, not whether it was set on the latest
            // frame.
            var set = typeof(Animator).GetField("_Set", BindingFlags.NonPublic | BindingFlags.Instance);
            return ((HashSet<string>)set.GetValue(go.GetComponent<Animator>())).Contains(trigger);
        }

        /// <summary>The attachment a Spine slot shows (the Spine stand-in keeps them).</summary>
        static string Attachment(GameObject go, string slot)
        {
            var skeleton = go.GetComponent<SkeletonAnimation>().Skeleton;
            // Slot-to-attachment names are held in Skeleton's private _Attachments dictionary; a
            // slot with no entry gives null.
            var attachments = (Dictionary<string, string>)typeof(Spine.Skeleton).GetField("_Attachments", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(skeleton);
            return attachments.TryGetValue(slot, out var name) ? name : null;
        }

        static GameObject Icon(string door, string icon)
        {
            // Searches the door's children including inactive ones, so an icon that is hidden
            // until Ted comes near is still found; First throws if no Animator has that name.
            return Commands.Find(door).GetComponentsInChildren<Animator>(true).First(a => a.name == icon).gameObject;
        }

        [Fact]
        public void Walk_MovesRunsTurnsAndTheCameraFollowsWithinTheRoom()
        {
            // Default door 0 on 6_Bridge; RightArrow is held for 30 frames, and the walk animation
            // is running by frame 20.
            using (var boot = Room("6_Bridge"))
            {
                var ted = Ted;
                var camera = Commands.Find("Main Camera").transform;
                var spine = ted.GetComponent<SkeletonAnimation>();
                UnityEngine.Input.Press(KeyCode.RightArrow, 30);
                boot.Run("wait 20");
                Assert.Equal("WALKING", spine.AnimationName);
                // By frame 31 the key has been released; 2 to 4 units covers the 30 held frames of
                // walking.
                boot.Run("wait 11");
                float walked = ted.transform.position.x;
                Assert.InRange(walked, 2f, 4f);
                Assert.True(TedWalking.FacingRight);

                // With LeftShift held, the same 30 frames cover 5 to 6 units, about twice the
                // walking distance, and the Spine animation plays at 1.9 speed.
                boot.Run("hold LeftShift RightArrow 30");
                Assert.InRange(ted.transform.position.x - walked, 5f, 6f);
                Assert.Equal(1.9f, spine.timeScale);
                Assert.True(camera.position.x > 0);

                // 211 frames of LeftArrow carry Ted past x = -16 while the camera stops at -15, so
                // the camera keeps a left bound that Ted can walk beyond without leaving the
                // scene.
                boot.Run("hold LeftArrow 211", "wait 60");
                Assert.False(TedWalking.FacingRight);
                // Turning left flips both the skeleton and the transform's x scale.
                Assert.True(spine.Skeleton.FlipX);
                Assert.Equal(-1, ted.transform.localScale.x);
                Assert.Equal("IDLE", spine.AnimationName);
                Assert.True(ted.transform.position.x < -16);
                Assert.Equal(-15, camera.position.x);
                Assert.Equal("6_Bridge", Boot.Scene);
            }
        }
    

        [Fact]
        public void Walk_WalkingGoesSlowerThanRunning()
        {
            // Each call boots a fresh room at door 6 and adds 18 to Ted's final x, measuring from
            // x = -18; ending at -3, for example, gives 15, inside the walking range of 13 to 16.
            float Moved(string hold)
            {
                using (var boot = Room("6_Bridge", 6))
                {
                    boot.Run("wait 2", hold);
                    return Ted.transform.position.x + 18;
                }
            }
            Assert.InRange(Moved("hold RightArrow 120"), 13f, 16f);
            // Running for the same 120 frames must land in 21 to 23, so the two ranges do not
            // overlap.
            Assert.InRange(Moved("hold LeftShift RightArrow 120"), 21f, 23f);
        }
    

        [Fact]
        public void Doors_PromptThenSubmitLoadsTheRoomAsItsStateAllows()
        {
            using (var boot = Room("6_Bridge", 2))
            {
                Assert.Equal(6, Ted.transform.position.x);
                // 144 frames of LeftArrow bring Ted from x = 6 to the HR door.
                boot.Run("wait 2", "hold LeftArrow 144");
                // While Shift1Finished is false, the door offers its ExamineIcon, and the
                // mouse-click hint fades in with it.
                Assert.True(Triggered(Icon("HR Door", "ExamineIcon"), "Appear"));
                Assert.True(Triggered(Commands.Find("MouseClickIcon"), "FadeIn"));

                boot.Run("press Return", "wait 20");
                Assert.Equal("Overworld_Notice12", Dialogue);
                // Closing the notice and waiting 150 frames leaves the scene unchanged, because
                // the door refused entry.
                boot.Run("press Return", "wait 150");
                Assert.Equal("6_Bridge", Boot.Scene);

                // Once Shift1Finished is set, the same Return loads 5_HR_Office and
                // LocationManager reports InHR.
                CharacterDialogueManager.Shift1Finished = true;
                boot.Run("press Return").Until("5_HR_Office");
                Assert.True(Commands.Find("LocationManager").GetComponent<LocationManager>().InHR);
            }
        }
    

        [Fact]
        public void RandD_ResearchIsBoughtAtTheMonitor()
        {
            using (var boot = Room("5_RandD", 26))
            {
                // The three repair flags and 5000 GM are set before the first frame, so the
                // monitor accepts a purchase.
                RennovationManager.RandDFixed = JobManager.RepairRandDComplete = JobManager.RepairRandDCompleteTrigger = true;
                StatManager.GM = 5000;
                // Walking right for 100 frames reaches the monitor; Return opens the research
                // screen and disables TedWalking, so the arrow keys stop moving him.
                boot.Run("wait 2", "hold RightArrow 100", "press Return", "wait 5");
                Assert.True(MemoDisplayManager.ResearchScreenActive);
                Assert.False(Ted.GetComponent<TedWalking>().enabled);

                boot.Run("press Return", "wait 5");
                Assert.Equal("Ted_Research_Text1", Commands.Find("TedResearchText").GetComponent<DrabeLia.UI.LocalizedText>().LocalizationId);
                // The purchase takes 2000 GM (5000 to 3000), sets MeditationPurchased, adds
                // Research_Task5 to JobManager.Tasks, closes the screen and gives movement back.
                boot.Run("click ResearchYesButton", "wait 5");
                Assert.Equal(3000, StatManager.GM);
                Assert.True(MemoDisplayManager.MeditationPurchased);
                Assert.Contains(JobManager.Tasks, t => t.Name == "Research_Task5");
                Assert.False(MemoDisplayManager.ResearchScreenActive);
                Assert.True(Ted.GetComponent<TedWalking>().enabled);
            }
        }
    

        [Fact]
        public void RandD_EachSeatedStaffMemberHasTheirOwnLook()
        {
            using (var boot = Room("5_RandD", 26))
            {
                // Entries are added after the boot but before any frame runs, so the room's spawn
                // reads all three.
                foreach (var (name, number, sex) in new[] { ("ROGER", 1, "male"), ("DENNIS", 3, "male"), ("ROSIE", 4, "female") })
                {
                    RandD_StaffManager.RandD_StaffList.Add(new RandD_StaffManager.RandD_StaffData { StaffName = name, Number = number, sex = sex });
                }
                boot.Run("wait 10");
                // The clones are taken in the order Engine.Objects returns them, which the
                // assertions below tie to the list order.
                var seated = Engine.Objects().Where(go => go.name.StartsWith("RandD_Staff") && go.name.EndsWith("(Clone)")).ToList();
                // The look follows each entry's Number and sex. DENNIS and ROSIE share head2 and
                // differ only in hair, and the three fill RandD_Seat1 to RandD_Seat3 in list
                // order.
                Assert.Equal(new[] { "head4", "head2", "head2" }, seated.Select(go => Attachment(go, "head")));
                Assert.Equal(new[] { "hair4", "hair3", "hair2" }, seated.Select(go => Attachment(go, "hair")));
                Assert.Equal(new[] { "RandD_Seat1", "RandD_Seat2", "RandD_Seat3" }, seated.Select(go => go.transform.parent.name));
            }
        }
    

        [Fact]
        public void Props_TheHintShowsAndTheTieIsCollectedOnce()
        {
            using (var boot = Room("6_LeftHemisphereTop", 8))
            {
                // HintNumber selects the hint id, so 5 shows Dialogue_Hints5 when H is pressed.
                StatManager.HintNumber = 5;
                boot.Run("wait 2", "press H", "wait 20");
                Assert.Equal("Dialogue_Hints5", Dialogue);
                // After 240 more frames, the dialogue canvas has received Disappear.
                boot.Run("wait 240");
                Assert.True(Triggered(Commands.Find("OverworldDialogueCanvas"), "Disappear"));

                // From door 8, 30 frames of LeftArrow reach the tie.
                boot.Run("hold LeftArrow 30");
                Assert.True(Triggered(Icon("Tie", "ExamineIcon"), "Appear"));
                // Examining the tie kneels Ted and shows Overworld_Notice56. The next Return
                // collects it: the tie6 flag is set, the Tie object can no longer be found and the
                // count is 1.
                boot.Run("press Return", "wait 20");
                Assert.Equal("Overworld_Notice56", Dialogue);
                Assert.Equal("TED_KNEEL", Ted.GetComponent<SkeletonAnimation>().AnimationName);
                boot.Run("press Return", "wait 60");
                Assert.True(TieManager.tie6_collected);
                Assert.Null(GameObject.Find("Tie"));
                Assert.Equal(1, StatManager.NumberOfTiesCollected);

                // A further Return does not count the tie again.
                boot.Run("press Return", "wait 60");
                Assert.Equal(1, StatManager.NumberOfTiesCollected);
            }
        }
    

        [Fact]
        public void Props_OnceTheTieIsCollectedSubmitNoLongerPromptsForIt()
        {
            using (var boot = Room("6_LeftHemisphereTop", 8))
            {
                // These are the same steps as above, collecting the tie; the third Return after
                // them must not kneel Ted.
                boot.Run("wait 2", "hold LeftArrow 30", "press Return", "wait 20", "press Return", "wait 60");
                Assert.True(TieManager.tie6_collected);
                boot.Run("press Return", "wait 20");
                Assert.False(Ted.GetComponent<OverworldManager>().TedKneel);
                // Assert.Single with an expected value requires exactly one STAND line in the log,
                // so a second kneel-and-stand after the third Return would fail it.
                Assert.Single(boot.Log, "STAND");
            }
        }
    

        [Fact]
        public void Talk_TheStaffWhoClearedTheCorpsesWaitsAndTheTalkSetsTheTaskFlag()
        {
            using (var boot = Room("6_Atrium", 21))
            {
                // Roger is hired and named as the one who cleared the corpses, and the task is
                // cleared but not complete; together these make the Atrium spawn his clone by door
                // 21.
                StaffManager.Roger_Hired = true;
                StaffManager.StaffClearedCorpses = "ROGER";
                JobManager.t003_ClearedButNotComplete = true;
                boot.Run("wait 2");
                var roger = GameObject.Find("Staff_roger_prefab(Clone)");
                Assert.NotNull(roger);

                // Walking right for 35 frames brings Ted within reach, which shows Roger's
                // SpeechIcon.
                boot.Run("hold RightArrow 35");
                Assert.True(Triggered(roger.GetComponentsInChildren<Animator>().First(a => a.name == "SpeechIcon").gameObject, "Appear"));
                boot.Run("press Return", "wait 90");
                Assert.Equal("Dialogue_Staff58", Commands.Text("RightCharacterText"));
                Assert.True(Ted.GetComponent<TedWalking>().TedInConvo);

                // Ending the talk sets t003_StaffSpokenTo, moves RogerConvoProgress to 2, marks
                // MetNewStaff, removes the conversation object and lets both Ted and Roger walk
                // again.
                boot.Run("press Return", "wait 60");
                Assert.True(JobManager.t003_StaffSpokenTo);
                Assert.Equal(2, CharacterDialogueManager.RogerConvoProgress);
                Assert.True(OverworldStaffSpawner.MetNewStaff);
                Assert.Null(GameObject.Find("OverworldConvo(Clone)"));
                Assert.False(Ted.GetComponent<TedWalking>().TedInConvo);
                Assert.True(roger.GetComponent<InteractStaff>().staffWalk);
            }
        }
    

        [Fact]
        public void Dressing_PropsFollowTheRenovationsTheCreditsRollOnDayZeroAndTheMusicCarriesOver()
        {
            using (var boot = Room("6_LeftHemisphereBottom", 4))
            {
                // Both renovation flags are set before the first frame, so the room picks its
                // repaired props.
                RennovationManager.LivingQuartersFixed = RennovationManager.CoffeMachinesInstalled = true;
                boot.Run("wait 2");
                Assert.Null(GameObject.Find("Destruction"));
                Assert.True(GameObject.Find("Rennovations").activeSelf);
                Assert.True(GameObject.Find("CoffeeMachine").activeSelf);
                // GameObject.Find finds only active objects, so Null here means the object is
                // inactive or gone.
                Assert.Null(GameObject.Find("BurningVendingMachine"));
                var theme = GameObject.Find("Overworld Theme").GetComponent<AudioSource>();
                Assert.True(theme.isPlaying);

                // The credit objects appear in turn: the first after 90 frames, the second after a
                // further 400.
                Assert.Null(GameObject.Find("ZalreZoGames"));
                boot.Run("wait 90");
                Assert.NotNull(GameObject.Find("ZalreZoGames"));
                Assert.Null(GameObject.Find("DorterelMedia"));
                boot.Run("wait 400");
                Assert.NotNull(GameObject.Find("DorterelMedia"));
                var characters = GameObject.Find("Character Dialogue Manager").GetComponent<CharacterDialogueManager>();
                Assert.True(characters.TelneVex && characters.CalroLia);

                // After the load, the theme's AudioSource still exists, since Unity's bool
                // conversion stays true until an object is destroyed, but it has stopped playing.
                boot.Run("press Return").Until("5_TedsRoom");
                Assert.True(theme);
                Assert.False(theme.isPlaying);
            }
        }
    

        [Fact]
        public void RightHemisphereTop_TheOfficeLightFlickersAndTheSmokeShowsWhileTedIsInIt()
        {
            using (var boot = Room("6_RightHemisphereTop", 27))
            {
                // From door 27, the blinking light's sound is playing after 150 frames.
                boot.Run("wait 150");
                Assert.True(Commands.Find("BlinkingLight").GetComponent<AudioSource>().isPlaying);

                // Ten frames to the right show OfficeSmoke; 30 frames to the left take Ted away
                // again and it is inactive.
                boot.Run("hold RightArrow 10");
                Assert.True(GameObject.Find("OfficeSmoke").activeSelf);
                boot.Run("hold LeftArrow 30");
                Assert.Null(GameObject.Find("OfficeSmoke"));
            }
        }
    

        [Fact]
        public void RandD_OnceRepairedAHiredStaffMemberWalksBy()
        {
            using (var boot = Room("5_RandD", 26))
            {
                RennovationManager.RandDFixed = JobManager.RepairRandDComplete = JobManager.RepairRandDCompleteTrigger = true;
                // With five staff hired, day 1 and Stationary false, exactly one staff clone
                // spawns and it walks; Single fails on none or on more than one.
                StaffManager.Roger_Hired = StaffManager.Frank_Hired = StaffManager.Dennis_Hired = StaffManager.Rosie_Hired = StaffManager.CHARLIE_Hired = true;
                TimeManager.DaysPassedStat = 1;
                OverworldStaffSpawner.Stationary = false;
                boot.Run("wait 2");
                var staff = Engine.Objects().Single(go => go.name.StartsWith("Staff_") && go.name.EndsWith("_prefab(Clone)"));
                Assert.True(staff.GetComponent<InteractStaff>().staffWalk);
            }
        }
    

        [Fact]
        public void Talk_TheFirstHireTalksLineByLineAlsoAfterTheLanguageChanges()
        {
            using (var boot = Room("6_LeftHemisphereBottom", 4))
            {
                // Sleeping, GameStage 1, a listed hire and a complete recruitment task let the
                // first hire's talk start by door 4.
                TimeManager.Sleeping = true;
                CharacterDialogueManager.GameStage = 1;
                StaffManager.Staff.Add(new StaffManager.StaffData { Name = "Staff_Name10", sex = "male", Number = 1 });
                JobManager.t001_RecruitmentDrive_complete = JobManager.t001_CompleteTrigger = true;
                boot.Run("wait 2", "hold RightArrow 84", "press Return", "wait 90");
                Assert.Equal("Dialogue_Roger0", Commands.Text("RightCharacterText"));

                // Switching the shared LocalizationSystem to fr mid-conversation must not stop
                // Return from advancing to the next line; the assertion checks the line id, not
                // its wording. English is set back afterwards for the tests that follow.
                DrabeLia.Localization.LocalizationSystem.Instance.CurrentLanguage = "fr";
                boot.Run("press Return", "wait 90");
                Assert.Equal("Dialogue_Roger1", Commands.Text("LeftCharacterText"));
                DrabeLia.Localization.LocalizationSystem.Instance.CurrentLanguage = "en";
            }
        }
    

        // ---------------------------------------------------------------- the rules the jobs rest on

        [Fact]
        public void Passages_TakeTedThroughTheMainOfficeAndBackToTheDoorHeLeftBy()
        {
            using (var boot = Room("6_RightHemisphereTop", 27))
            {
                // Return at door 27 loads 5_RandD with Ted at x = 13, facing left.
                boot.Run("wait 2", "press Return").Until("5_RandD");
                Assert.Equal(13, Ted.transform.position.x);
                Assert.False(TedWalking.FacingRight);

                // Walking right for 30 frames passes back through; LastDoorLeft stays 27, so Ted
                // reappears at x = 4 by the door he left by.
                boot.Run("hold RightArrow 30").Until("6_RightHemisphereTop");
                Assert.Equal(27, LocationManager.LastDoorLeft);
                Assert.Equal(4, Ted.transform.position.x);
            }
        }

        [Fact]
        public void Doors_StayShutByTimeAndRepairState()
        {
            // Door 28 of 6_LeftHemisphereTop is refused with Overworld_Notice30 in the default
            // state.
            using (var boot = Room("6_LeftHemisphereTop", 28))
            {
                boot.Run("wait 2", "press Return", "wait 150");
                Assert.Equal("Overworld_Notice30", Dialogue);
                Assert.Equal("6_LeftHemisphereTop", Boot.Scene);
            }
            using (var boot = Room("6_Bridge", 2))
            {
                // With timeCounter at 22, the Control Room door shows only its ExamineIcon, and
                // Return gives Overworld_Notice9 without a load.
                TimeManager.timeCounter = 22;
                boot.Run("wait 2");
                Assert.True(Triggered(Icon("Control Room Door", "ExamineIcon"), "Appear"));
                boot.Run("press Return", "wait 150");
                Assert.Equal("Overworld_Notice9", Dialogue);
                Assert.Equal("6_Bridge", Boot.Scene);
            }
            using (var boot = Room("6_Bridge", 2))
            {
                // A fresh boot without that time shows the EnterIcon, and Return loads
                // 4_ChapterScreen and sets ChapterOneScreen.
                boot.Run("wait 2");
                Assert.True(Triggered(Icon("Control Room Door", "EnterIcon"), "Appear"));
                boot.Run("press Return").Until("4_ChapterScreen");
                Assert.True(CharacterDialogueManager.ChapterOneScreen);
            }
        }

        [Fact]
        public void Lift_RunsOnceRepairedAndStopsAtTheLiftOfTheFloorAbove()
        {
            using (var boot = Room("6_LeftHemisphereBottom", 7))
            {
                // Before the repair, Return at door 7 gives Overworld_Notice35, and the next
                // Return starts task t004.
                CharacterDialogueManager.GameStage = 1;
                boot.Run("wait 2", "press Return", "wait 30");
                Assert.Equal("Overworld_Notice35", Dialogue);
                boot.Run("press Return", "wait 30");
                Assert.True(JobManager.t004_YouRaiseMeUp_started);

                // With the elevator fixed and allowed and t004 complete, Return lifts Ted to
                // 6_LeftHemisphereTop at x = -10, and the FirstFloor sound plays.
                RennovationManager.ElevatorFixed = RennovationManager.AllowElevatorUse = true;
                JobManager.t004_YouRaiseMeUp_complete = JobManager.t004_CompleteTrigger = true;
                boot.Run("press Return").Until("6_LeftHemisphereTop");
                Assert.Equal(-10, Ted.transform.position.x);
                Assert.True(GameObject.Find("FirstFloor").GetComponent<AudioSource>().isPlaying);
            }
        }

        [Fact]
        public void Corpses_ExaminingOneStartsTheTaskAndClearedOnesAreGone()
        {
            using (var boot = Room("6_Bridge"))
            {
                CharacterDialogueManager.GameStage = 1;
                // Ten frames to the left reach the DeadStaff3 clone, whose TaskIcon appears.
                boot.Run("wait 2", "hold LeftArrow 10");
                var corpse = GameObject.Find("DeadStaff3(Clone)");
                Assert.True(Triggered(corpse.GetComponentsInChildren<Animator>().First(a => a.name == "TaskIcon").gameObject, "Appear"));
                boot.Run("press Return", "wait 30");
                Assert.Equal("Overworld_Notice43", Dialogue);
                Assert.True(TedWalking.TedKneeling);
                // Closing the notice starts t003, counts one body in DeadBodiesFound and lets Ted
                // stand.
                boot.Run("press Return", "wait 60");
                Assert.True(JobManager.t003_CorpseCorrection_started);
                Assert.Equal(1, GameObject.Find("Character Dialogue Manager").GetComponent<CharacterDialogueManager>().DeadBodiesFound);
                Assert.False(TedWalking.TedKneeling);
            }
            using (var boot = Room("6_Bridge"))
            {
                // Once the corpses are cleared, the second boot has no active object tagged
                // DeadBody, and neither the DeadBodies nor the Rat object.
                JobManager.t003_ClearedButNotComplete = true;
                boot.Run("wait 2");
                Assert.DoesNotContain(Engine.Objects(), go => go.tag == "DeadBody" && go.activeInHierarchy);
                Assert.Null(GameObject.Find("DeadBodies"));
                Assert.Null(GameObject.Find("Rat"));
            }
        }

        [Fact]
        public void Teddy_TellsHisStoryAndWalksOff()
        {
            using (var boot = Room("6_LeftHemisphereBottom", 4))
            {
                CharacterDialogueManager.GameStage = 1;
                // GameStage 1 with Scene4Played and Memory4 spawns Teddy, and TeddyConvoProgress
                // reads 2 after the first frames.
                StatManager.Scene4Played = StatManager.Memory4 = true;
                boot.Run("wait 2");
                Assert.NotNull(GameObject.Find("TEDDY_Spine(Clone)"));
                Assert.Equal(2, CharacterDialogueManager.TeddyConvoProgress);

                boot.Run("hold RightArrow 84", "press Return", "wait 100");
                Assert.Equal("Dialogue_TeddyOverworld10", Commands.Text("RightCharacterText"));
                // Return is pressed every 40 frames until the progress reaches 4, at most 60
                // times, so a stuck talk fails the next assertion instead of looping for ever.
                for (int i = 0; i < 60 && CharacterDialogueManager.TeddyConvoProgress != 4; i++) boot.Run("press Return", "wait 40");
                Assert.Equal(4, CharacterDialogueManager.TeddyConvoProgress);
                Assert.True(TeddyOverworldManager.TeddyWalking);
            }
        }
    

        [Fact]
        public void Dressing_RepairedRoomsShowTheirLightsAndProps()
        {
            using (var boot = Room("6_Atrium"))
            {
                // With the three atrium renovations on, the sign, the poster and exactly two
                // active Light_On objects show, the ruins are gone and MainDoorLight's
                // LightFlicker is disabled.
                RennovationManager.ReverieBarFixed = RennovationManager.DreamTheatreFixed = RennovationManager.AtriumBottomFixed = true;
                boot.Run("wait 2");
                Assert.True(GameObject.Find("BarSign").activeSelf);
                Assert.True(GameObject.Find("StargazePoster").activeSelf);
                Assert.Null(GameObject.Find("Ruins"));
                Assert.Equal(2, Engine.Objects().Count(go => go.name == "Light_On" && go.activeSelf));
                Assert.False(GameObject.Find("MainDoorLight").GetComponent<LightFlicker>().enabled);
            }
            using (var boot = Room("6_RightHemisphereTop"))
            {
                // With RandDFixed, the office shows its fixed window, no fire or smoke and an
                // active DoorRight, and the blinking light is silent after the same 150 frames
                // that make it play in the unrepaired room.
                RennovationManager.RandDFixed = true;
                boot.Run("wait 150");
                Assert.True(GameObject.Find("windowFixed").activeSelf);
                Assert.Null(GameObject.Find("OfficeFire"));
                Assert.Null(GameObject.Find("Smoke"));
                Assert.True(GameObject.Find("DoorRight").activeSelf);
                Assert.False(GameObject.Find("BlinkingLight").GetComponent<AudioSource>().isPlaying);
            }
        }

        [Fact]
        public void Research_TooDearIsRefusedAndCancelLeavesTheMonitor()
        {
            using (var boot = Room("5_RandD", 26))
            {
                RennovationManager.RandDFixed = JobManager.RepairRandDComplete = JobManager.RepairRandDCompleteTrigger = true;
                // 1500 GM is below the 2000 the first purchase takes, so Return shows
                // Ted_Research_Afford and neither the purchase flag nor GM changes.
                StatManager.GM = 1500;
                boot.Run("wait 2", "hold RightArrow 100", "press Return", "wait 5", "press Return", "wait 5");
                Assert.Equal("Ted_Research_Afford", Commands.Find("TedResearchText").GetComponent<DrabeLia.UI.LocalizedText>().LocalizationId);
                Assert.False(MemoDisplayManager.MeditationPurchased);
                Assert.Equal(1500, StatManager.GM);

                // With ExpandStore2_started set, 4500 GM is still refused for ComicButton.
                MemoDisplayManager.ExpandStore2_started = true;
                StatManager.GM = 4500;
                boot.Run("click ComicButton", "wait 5");
                Assert.Equal("Ted_Research_Afford", Commands.Find("TedResearchText").GetComponent<DrabeLia.UI.LocalizedText>().LocalizationId);

                // Return on the refusal leaves the screen open; Backspace closes it and gives
                // movement back.
                boot.Run("press Return", "wait 5");
                Assert.True(MemoDisplayManager.ResearchScreenActive);
                boot.Run("press Backspace", "wait 5");
                Assert.False(MemoDisplayManager.ResearchScreenActive);
                Assert.True(Ted.GetComponent<TedWalking>().enabled);
            }
        }
    }
}
