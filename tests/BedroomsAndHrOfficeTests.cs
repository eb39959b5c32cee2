using System;
using System.IO;
using DrabeLia.Core;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Ted's room, Teddy's room and the HR office with its store, run as a player would.</summary>
    public class BedroomsAndHrOfficeTests
    {
        static string Text(string name)
        {
            return Commands.Text(name);
        }

        /// <summary>Boots, gives the game the state that a saved game would have, and walks into the room.</summary>
        static Boot Enter(string scene, Action state = null)
        {
            // The saved-game state goes in before the scene loads, so the room reads it when it
            // starts.
            var boot = new Boot("2_SaveInfoScreen");
            state?.Invoke();
            MonoSingleton<HS_SceneManager>.Instance.LoadScene(scene);
            return boot.Until(scene);
        }

        /// <summary>Presses Submit until the line shows whole (skipping the typing) and once more to go on.</summary>
        static void Next(Boot boot, int lines = 1)
        {
            // Each line takes two presses, with 15 waits after each: the first finishes the typing
            // and the second moves on.
            for (int i = 0; i < lines; i++) boot.Run("press Return", "wait 15", "press Return", "wait 15");
        }

        // ---------------------------------------------------------------- Ted's room

        [Fact]
        public void TedsRoom_Day0_PlaysTheChapter0IntroAndStartsTheMainQuest()
        {
            // With no state, the boot reaches Ted's room by itself as a new game on day 0; 600 is
            // the longest it may take.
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
                // Waking sets the clock from 23 back to 8 and moves to day 2, a Tuesday. It also
                // takes 25 off stress (60 to 35), autosaves to the steam_remote folder and lowers
                // NewDay.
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
            // These flags say the intro, the evening monologue and the first job are already done,
            // so only the evening choices are left.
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
                // F asks about going to bed. YesClicked below then answers yes without a mouse.
                boot.Run("wait 40", "press F", "wait 30");
                Assert.Equal("Dialogue_TedsRoom_Night1", Text("TedText"));

                boot.Run("call DialogueManager_TedsRoom.YesClicked").Until("7_NewDayTransition", 300);
                TimeManager.NewDay = false;   // raised by the new day's calendar; the next test's new game starts without it
            }
        }

        [Fact]
        public void TedsRoom_Leaving_WalksTedOutAndLoadsTheOverworld()
        {
            using (var boot = Enter("5_TedsRoom", Evening))
            {
                Next(boot);
                // Backspace asks about leaving. Ted's x is taken before the answer so the walk out
                // can be measured.
                boot.Run("wait 120", "press Backspace", "wait 30");
                Assert.Equal("Dialogue_TedsRoom_Night2", Text("TedText"));
                float x = Commands.Find("TED_Spine").transform.position.x;

                boot.Run("call DialogueManager_TedsRoom.YesClicked", "wait 60");
                // After 60 waits Ted must have walked more than 2 units to the left of where he
                // stood.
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
                // This log line would mean a second load was asked for while the first was still
                // running.
                Assert.DoesNotContain(boot.Log, l => l.Contains("Already loading"));
            }
        }

        [Fact]
        public void TedsRoom_OnceTheMemoryBankIsReady_FastTravelPlaysItsSceneFirst()
        {
            // Once ServerRoomReady is set, fast travel goes through the repaired memory bank scene
            // instead of the bridge.
            using (var boot = Enter("5_TedsRoom", () => { Evening(); RennovationManager.ServerRoomReady = true; }))
            {
                boot.Run("call DialogueManager_TedsRoom.FastTravelToControlRoom").Until("5a_MemoryBankRepaired", 300);

                Assert.True(RennovationManager.ServerRoomScenePlayed);
                Assert.DoesNotContain(boot.Log, l => l.Contains("Already loading"));
            }
        }

        [Fact]
        public void TedsRoom_WakeUpOnSunday_HasItsOwnLine()
        {
            using (var boot = Enter("5_TedsRoom", () =>
            {
                TimeManager.NewDay = true;
                // DayCounter 6 is the Sunday; the wake-up line there differs from the weekday one.
                TimeManager.DayCounter = 6;
                TimeManager.DaysPassedStat = 5;
            }))
            {
                boot.Run("press Return");
                Assert.Equal("S U N D A Y ", TimeManager.DayOfTheWeek);
                Assert.Equal("Dialogue_TedsRoom16", Text("TedText"));
            }
        }

        // ---------------------------------------------------------------- Teddy's room

        /// <summary>Presses Submit through a conversation until it is done (at most some presses).</summary>
        static void Talk(Boot boot, Func<bool> done, int presses = 80)
        {
            // done is checked before each press, so the loop stops on the press that ends the
            // talk. The presses bound keeps a stuck talk from running forever.
            for (int i = 0; i < presses && !done(); i++) boot.Run("press Return", "wait 15");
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
            // The tie count is static and carries over between tests, so only the rise during this
            // test is checked.
            int ties = StatManager.NumberOfTiesCollected;
            using (var boot = Enter("5_TeddysRoom", Night))
            {
                Assert.True(Commands.Find("TEDDY_Spine").activeSelf);
                boot.Run("wait 40");
                Assert.Equal("Dialogue_TeddyRoom8", Text("TeddyText"));
                Talk(boot, () => JobManager.t014_APresentForTeddy_started);
                Assert.Equal("Dialogue_TeddyRoom33", Text("TedText"));
            }
            // The second visit starts from what the first set (started, scene 1 seen) plus the
            // first comic bought.
            using (var boot = Enter("5_TeddysRoom", () => { Night(); RennovationManager.ComicBought = true; JobManager.t014_APresentForTeddy_started = true; CharacterDialogueManager.TeddyRoomScene1 = true; }))
            {
                Talk(boot, () => JobManager.t014_APresentForTeddyPhase2_started);
                Assert.Equal("Dialogue_TeddyRoom56", Text("TedText"));
            }
            // Cleared so that only this test's gift can set it; the flag is static and may be left
            // set by an earlier test.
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
                Assert.Equal(ties + 1, StatManager.NumberOfTiesCollected);
            }
        }

        [Fact]
        public void TeddysRoom_TheTieAndLeaving()
        {
            // Cleared for the same reason as the bow tie: the static may be left set by an earlier
            // test.
            TieManager.tie3_collected = false;
            using (var boot = Enter("5_TeddysRoom"))
            {
                // With no state it is day 0, and Teddy is only in from day 2.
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

        // ---------------------------------------------------------------- the HR office and its store

        /// <summary>Clicks a button of the scene: selects it and submits it, as its onClick is wired.</summary>
        static void Click(Boot boot, string button)
        {
            // Submitting the selected button runs its onClick the way a controller would, so a
            // button that is not wired that way does nothing.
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
                // The memory bank costs 300 (see the rooms table below), so 50 left means the new
                // game held 350.
                Assert.Equal(50, StatManager.GM);
                Assert.True(RennovationManager.MemoryBankPurchased);
                Assert.Contains(JobManager.Tasks, t => t.Name == "Task_Title_RepairMB");
                // Buying the memory bank also adds the repair task and moves the game to stage 2.
                Assert.Equal(2, CharacterDialogueManager.GameStage);

                boot.Run("press Return", "wait 30");
                Assert.True(Commands.Find("StaffTab").GetComponent<UnityEngine.UI.Button>().interactable);
                Click(boot, "CloseButton");
                Assert.False(DialogueManager_HR.monitorOnScreen);
                // Clicking Thea again brings the store monitor back after it was closed.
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
                // E moves the store one tab to the right (Q moves one to the left), which opens
                // the staff tab here.
                boot.Run("press E", "wait 5");
                Assert.True(Commands.Find("Staff").activeSelf);

                Click(boot, "StaffPurchaseButton");
                Click(boot, "YesButton");
                Assert.Equal("Dialogue_HR62", Text("TheaText"));
                Assert.Equal(2, StaffManager.Staff.Count);
                // Index 1, because the staff list already holds one member before any hire.
                Assert.Equal("Staff_Name6", StaffManager.Staff[1].Name);
                Assert.True(StaffManager.Frank_Hired);
                Assert.Equal(300, StatManager.GM);
                boot.Run("press Return", "wait 30");

                Click(boot, "ExitButton");
                Talk(boot, () => CharacterDialogueManager.CortexTabletTutorial);
                boot.Run("wait 30");
                Click(boot, "ExitButton");
                Assert.Equal("Dialogue_HR67", Text("TedText"));
                Click(boot, "YesButton");
                boot.Until("6_Bridge", 200);
                Assert.Equal(5, LocationManager.LastDoorLeft);
            }
        }

        [Fact]
        public void HrOffice_BonusForAHiredStaffMember_CostsFiveThousand()
        {
            // Kept as a reference, so the bonus's changes to this same entry can be read
            // afterwards.
            var frank = new StaffManager.StaffData { Name = "Staff_Name6", CP = 0.2f, BuildSpeed = 12 };
            using (var boot = Enter("5_HR_Office", () =>
            {
                CharacterDialogueManager.EngineerIntroDiag = true;
                RennovationManager.MemoryBankPurchased = true;
                StatManager.BonusSchemeAvailable = true;
                StaffManager.Staff.Add(frank);
                StaffManager.Frank_Hired = true;
                StatManager.GM = 4999;
            }))
            {
                Talk(boot, () => DialogueManager_HR.monitorOnScreen);
                boot.Run("press E", "wait 5");
                Assert.True(Commands.Find("OfferStaffBonus").activeSelf);
                Click(boot, "BonusButton");
                Assert.Equal("Dialogue_HR157", Text("TheaText"));
                boot.Run("press Return", "wait 30");

                StatManager.GM = 5000;
                Click(boot, "BonusButton");
                Click(boot, "YesButton");
                Assert.Equal("Dialogue_HR158", Text("TheaText"));
                Assert.Equal(0, StatManager.GM);
                Assert.True(StaffManager.FrankGivenBonus);
                // The bonus adds 0.5 to CP (0.2 to 0.7) and 1 to BuildSpeed (12 to 13). The CP
                // check is to 3 decimals, as it is a float.
                Assert.Equal(0.7f, frank.CP, 3);
                Assert.Equal(13, frank.BuildSpeed);
                Assert.False(Commands.Find("OfferStaffBonus").activeSelf);
            }
        }

        [Fact]
        public void HrOffice_PendingTaskTalks_OneAVisit_EachSettingItsOwnFlag()
        {
            Action pending = () =>
            {
                CharacterDialogueManager.EngineerIntroDiag = true;
                // Two task talks are pending. A visit plays only one of them, the t014 one first,
                // and neither starts t005.
                JobManager.t007_PickMeUp_started = true;
                JobManager.t014_APresentForTeddyPhase2_started = true;
            };
            using (var boot = Enter("5_HR_Office", pending))
            {
                boot.Run("wait 40");
                Assert.Equal("Dialogue_HR193", Text("TedText"));
                Talk(boot, () => DialogueManager_HR.monitorOnScreen);
                Assert.True(JobManager.t014_TheaSpokenTo);
                Assert.False(JobManager.t007_TheaSpokenTo);
                Assert.False(JobManager.t005_TeamBuilding_started);
            }
            using (var boot = Enter("5_HR_Office", () => { pending(); JobManager.t014_TheaSpokenTo = true; }))
            {
                boot.Run("wait 40");
                Assert.Equal("Dialogue_HR180", Text("TedText"));
                Talk(boot, () => DialogueManager_HR.monitorOnScreen);
                Assert.True(JobManager.t007_TheaSpokenTo);
                Assert.False(JobManager.t005_TeamBuilding_started);
            }
        }

        // ---------------------------------------------------------------- the store's rules

        /// <summary>Stops a sound of the HUD, so that a later play of it shows.</summary>
        static AudioSource Quiet(string sound)
        {
            var source = Commands.Find(sound).GetComponent<AudioSource>();
            // Stopped first so that isPlaying afterwards proves the refusal played the sound
            // itself.
            source.Stop();
            return source;
        }

        /// <summary>Clicks an item with GM one short of its price (refused) and then with its price (bought): returns Thea's offer and confirmation.</summary>
        static string[] BuyAtPrice(Boot boot, string button, int price)
        {
            // One short of the price must be refused, with no yes/no offered.
            StatManager.GM = price - 1;
            var cancel = Quiet("Cancel");
            Click(boot, button);
            Assert.False(Commands.Find("YesNoButtons").activeSelf, button + " offered short of GM");
            Assert.True(cancel.isPlaying, button + " refused without the Cancel sound");
            boot.Run("press Return", "wait 30");

            StatManager.GM = price;
            Click(boot, button);
            string offer = Text("TheaText");
            Click(boot, "YesButton");
            string done = Text("TheaText");
            // GM back at 0 shows the price was charged exactly once.
            Assert.Equal(0, StatManager.GM);
            boot.Run("press Return", "wait 30");
            return new[] { offer, done };
        }

        [Fact]
        public void Store_Rooms_RefusedShortOfTheirPrice_ChargedItOnce_WithTheirOwnLines()
        {
            using (var boot = Enter("5_HR_Office", () =>
            {
                CharacterDialogueManager.EngineerIntroDiag = true;
                StatManager.RandDExpanded = true;
                JobManager.RepairRestrooms = true;
            }))
            {
                Talk(boot, () => DialogueManager_HR.monitorOnScreen);
                int tasks = StatManager.TaskNumber;
                // offer is Thea's offer line; her confirmation is always the next line, offer + 1.
                var rooms = new (string button, int price, Func<bool> bought, int offer)[]
                {
                    ("MemoryBankButton", 300, () => RennovationManager.MemoryBankPurchased, 25),
                    ("RandDButton", 1750, () => RennovationManager.RandDPurchased, 41),
                    ("StaffRoomButton", 1000, () => RennovationManager.StaffRoomPurchased, 37),
                    ("ReverieBarButton", 1500, () => RennovationManager.ReverieBarPurchased, 45),
                    ("DreamTheatreButton", 1500, () => RennovationManager.DreamTheatrePurchased, 50),
                    ("ImaginariumButton", 2000, () => RennovationManager.ImaginariumPurchased, 118),
                    ("RestroomsButton", 2000, () => RennovationManager.RestroomsPurchased, 33),
                    ("AtriumTopButton", 3000, () => RennovationManager.AtriumTopPurchased, 127),
                    ("AtriumBottomButton", 3000, () => RennovationManager.AtriumBottomPurchased, 132),
                    ("RightHemTopButton", 2000, () => RennovationManager.RightHemTopPurchased, 137),
                    ("RightHemBottomButton", 2000, () => RennovationManager.RightHemBottomPurchased, 142),
                    ("LeftHemTopButton", 2000, () => RennovationManager.LeftHemTopPurchased, 147),
                    ("LeftHemBottomButton", 2000, () => RennovationManager.LivingQuartersPurchased, 152),
                };
                foreach (var room in rooms)
                {
                    // Each buy leaves GM at 0, so the next room starts from whatever BuyAtPrice
                    // sets.
                    var lines = BuyAtPrice(boot, room.button, room.price);
                    Assert.True(room.bought(), room.button);
                    Assert.Equal(new[] { "Dialogue_HR" + room.offer, "Dialogue_HR" + (room.offer + 1) }, lines);
                }
                // Each of the 13 rooms bought adds exactly one task.
                Assert.Equal(tasks + 13, StatManager.TaskNumber);
            }
        }

        [Fact]
        public void Store_Staff_EachCardHiredForTheCostItShows_AndNoLess()
        {
            using (var boot = Enter("5_HR_Office", () =>
            {
                CharacterDialogueManager.EngineerIntroDiag = true;
                RennovationManager.MemoryBankPurchased = true;
                RennovationManager.StaffRoomFixed = true;
                JobManager.t013_RecruitmentDrive2_complete = true;
            }))
            {
                Talk(boot, () => DialogueManager_HR.monitorOnScreen);
                // With one staff member, Q must still lead back to the rooms tab.
                boot.Run("press E", "wait 5", "press Q", "wait 5");
                Assert.True(Commands.Find("Rooms").activeSelf, "the left shoulder button did not go back to the rooms with one staff member");
                boot.Run("press E", "wait 5");
                var names = new[] { "Staff_Name6", "Staff_Name10", "Staff_Name3", "Staff_Name11", "Staff_Name2", "Staff_Name8", "Staff_Name4", "Staff_Name7", "Staff_Name9", "Staff_Name5" };
                // Card n lands at Staff[n], because Staff[0] is the member held before the first
                // hire. Ten hires give the 11 counted below.
                for (int card = 1; card <= 10; card++)
                {
                    if (card > 1) Click(boot, "StaffNextButton");
                    Assert.Equal(names[card - 1], Text("STORE MONITOR.StaffName"));
                    // The cost is read from the card, so the test checks that what is charged
                    // matches what is shown.
                    int cost = int.Parse(Text("STORE MONITOR.StaffCostText"));
                    StatManager.GM = cost - 1;
                    Click(boot, "StaffPurchaseButton");
                    Assert.False(Commands.Find("YesNoButtons").activeSelf, names[card - 1] + " offered short of GM");
                    Assert.Equal("Dialogue_HR57", Text("TheaText"));
                    boot.Run("press Return", "wait 30");

                    StatManager.GM = cost;
                    Click(boot, "StaffPurchaseButton");
                    Assert.True(Commands.Find("YesNoButtons").activeSelf, names[card - 1] + " refused at its cost");
                    Click(boot, "YesButton");
                    Assert.Equal(0, StatManager.GM);
                    Assert.Equal(names[card - 1], StaffManager.Staff[card].Name);
                    boot.Run("press Return", "wait 30");
                }
                Assert.Equal(11, StaffManager.Staff.Count);
                // The achievement is expected once all ten cards are hired.
                Assert.Contains("[Steam] SetAchievement H12_NO_I_IN_TEAM", boot.Log);
            }
        }

        /// <summary>The HR office with the store open on its decor, every item on sale.</summary>
        static Boot DecorStore(Action state = null)
        {
            var boot = Enter("5_HR_Office", () =>
            {
                // The caller's state comes first, so the settings below win wherever both set the
                // same flag.
                state?.Invoke();
                CharacterDialogueManager.EngineerIntroDiag = true;
                RennovationManager.MemoryBankPurchased = true;
                StatManager.NewDecorItems = true;
                StatManager.NewComicBookAvailable = true;
                // Both bow ties are cleared so they are on sale; the flags are static and may be
                // left set by earlier tests.
                TieManager.bowtie_collected = TieManager.bowtie2_collected = false;
            });
            Talk(boot, () => DialogueManager_HR.monitorOnScreen);
            Click(boot, "DecorTab");
            return boot;
        }

        [Fact]
        public void Store_Decor_ShowsThePriceItCharges_RefusedShortOfIt()
        {
            using (var boot = DecorStore())
            {
                int ties = StatManager.NumberOfTiesCollected;
                var items = new (string button, string price, Func<bool> bought)[]
                {
                    ("AlarmClockButton", "AlarmPrice", () => RennovationManager.AlarmClockBought),
                    ("ComicButton", "ComicPrice", () => RennovationManager.ComicBought),
                    ("CleanerButton", "CleanerPrice", () => RennovationManager.CleanerPurchased),
                    ("CoffeeButton", "CoffeePrice", () => RennovationManager.CoffeMachinesInstalled),
                    ("PosterButton", "PosterPrice", () => RennovationManager.PostersInstalled),
                    ("PoolTableButton", "PoolTablePrice", () => RennovationManager.PoolTableBought),
                    ("BowTieButton", "BowTiePrice", () => TieManager.bowtie_collected),
                    ("BowTie2Button", "Bowtie2Price", () => TieManager.bowtie2_collected),
                    ("OfficeCatButton", "CatPrice", () => RennovationManager.CatBought),
                    ("ComicBook2Button", "Comic2Price", () => RennovationManager.Comic2Bought),
                };
                foreach (var item in items)
                {
                    // The price is read from the monitor, so each item is tested at the price it
                    // shows.
                    int price = int.Parse(Text("STORE MONITOR." + item.price));
                    StatManager.GM = price - 1;
                    Click(boot, item.button);
                    Assert.False(Commands.Find("YesNoButtons").activeSelf, item.button + " offered short of GM");
                    boot.Run("press Return", "wait 30");

                    StatManager.GM = price;
                    Click(boot, item.button);
                    Click(boot, "YesButton");
                    Assert.True(item.bought(), item.button + " not bought at the price it shows");
                    Assert.Equal(0, StatManager.GM);
                    boot.Run("press Return", "wait 30");
                }
                // The two bow ties among the items add two ties.
                Assert.Equal(ties + 2, StatManager.NumberOfTiesCollected);
            }
        }

        /// <summary>Says no (Cancel) to one item, then buys another on the same page: only the one bought is charged.</summary>
        static void DeclineThenBuy(Boot boot, string declined, string bought, int price)
        {
            // 10000 covers any single item, so only the one bought should come off.
            StatManager.GM = 10000;
            Click(boot, declined);
            Assert.True(Commands.Find("YesNoButtons").activeSelf, declined + " not offered");
            // Backspace says no to the open offer.
            boot.Run("press Backspace", "wait 30");
            Click(boot, bought);
            Click(boot, "YesButton");
            boot.Run("press Return", "wait 30");
            // If the declined item were still pending, the Yes for the second item would charge it
            // too.
            Assert.True(10000 - price == StatManager.GM, declined + " charged after saying no: GM " + StatManager.GM);
        }

        [Fact]
        public void Store_SayingNo_LeavesNothingToChargeLater()
        {
            using (var boot = DecorStore(() => StatManager.RandDExpanded = true))
            {
                DeclineThenBuy(boot, "PoolTableButton", "CleanerButton", 1000);
                Click(boot, "RoomsTab");
                DeclineThenBuy(boot, "RightHemTopButton", "StaffRoomButton", 1000);
                DeclineThenBuy(boot, "RightHemBottomButton", "RandDButton", 1750);
                DeclineThenBuy(boot, "LeftHemTopButton", "ImaginariumButton", 2000);
                Assert.False(RennovationManager.PoolTableBought || RennovationManager.RightHemTopPurchased || RennovationManager.RightHemBottomPurchased || RennovationManager.LeftHemTopPurchased);

                Click(boot, "StaffTab");
                Click(boot, "StaffPurchaseButton");
                boot.Run("press Backspace", "wait 30");
                // With GM 0 after saying no, the hire must not be offered, so nothing from the
                // declined hire is left to confirm.
                StatManager.GM = 0;
                Click(boot, "StaffPurchaseButton");
                Assert.False(Commands.Find("YesNoButtons").activeSelf, "a hire offered short of GM after saying no");
            }
        }
    }
}
