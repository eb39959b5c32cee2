/*
 * Drives the hub's finance and staff screens through a Boot session by clicking named buttons,
 * pressing keys and waiting frames, then asserts on static manager fields, on the text of named
 * objects and on whether sounds play. Each test passes MidShift or RogerHired to Hub, imported
 * from HubTests through using static, which applies the state both before and after the scene
 * boots. Summon and the later tests build on RogerHired, where Roger is the second member on the
 * staff list and is summoned through card 2. Sound is fetched just before the click under test, so
 * its isPlaying result reflects only that step.
 */
using System;
using Host;
using UnityEngine;
using Xunit;
using static Tests.HubTests;

namespace Tests
{
    /// <summary>The hub's finance and staff screens, run in 5_ControlRoomHub as a player would.</summary>
    public class HubStaffTests
    {
        /// <summary>A sound that plays from now on (the stand-in's sounds play until stopped).</summary>
        static AudioSource Sound(string name)
        {
            // Stopping the source first means a later isPlaying of true can only come from a play
            // started after this call, so each caller fetches the sound just before the click it
            // checks.
            var sound = Commands.Find(name).GetComponent<AudioSource>();
            sound.Stop();
            return sound;
        }

        /// <summary>Mid-shift, tutorials done, 5.5 CP (two tasks done): the finance screen is open for business.</summary>
        static void MidShift()
        {
            // These four lines match Awake in HubTests, except that ActivityComplete is left as it
            // is.
            TimeManager.Sleeping = false;
            StressManager.RefillStress = false;
            ActivityManager.ActivityInProgress = false;
            ActivityManager.AllowActivity = true;
            // All three tutorial flags are set here, including the finance one, which DayStarts in
            // HubTests leaves unset.
            TutorialManager.CortexOverviewTut = true;
            TutorialManager.CortexStaffTut = true;
            TutorialManager.CortexFinanceTut = true;
            RennovationManager.MemoryBankFixed = true;
            StatManager.SceneNumber = 4;
            StatManager.ShiftInProgress = true;
            // Hour 14 is mid-shift; DayStarts uses 7, and starting the shift from there moves the
            // counter to 8.
            TimeManager.timeCounter = 14;
            // The neuron test expects one purchase to raise these to 3 and 6.5, and the
            // locked-screen case lowers CortexPower to 3.5, below five.
            StatManager.Task_CP_Total = 2;
            StatManager.CortexPower = 5.5f;
            // Neither saved nor reset by a new game; no staff member is on screen when the hub opens.
            StatManager.NumberOfNeurons = 0;
            SummonStaffDialogueManager.StaffOnScreen = false;
        }

        /// <summary>Roger hired from the store, and the memory bank's repair bought (its job waits for a staff member).</summary>
        static void RogerHired()
        {
            MidShift();
            // The roster test shows Staff_Name15 already on card 1, so this entry lands at index 1
            // and is summoned through card 2; its Task is the status text the staff screen shows.
            StaffManager.Staff.Add(new StaffManager.StaffData { Name = "Staff_Name10", sex = "male", Number = 1, BuildSpeed = 11, Task = "Staff_Job_Available", CP = 0.2f, GenerateValue = 1 });
            StaffManager.Roger_Hired = true;
            StaffManager.NumberOfStaff = 1;
            JobManager.RepairServerRoom = true;
            RennovationManager.MemoryBankPurchased = true;
            // The assignment test expects confirming this task to mark it Assigned and to start
            // the memory bank's construction with its timer at 120.
            JobManager.Tasks.Add(new JobManager.TaskData { Name = "Task_Title_RepairMB", AssignName = "REPAIR MEMORY BANK", Number = 1, Description = "Task_Description_RepairMemory", Delegate = true, RepairTime = 1, Rewards = "+3" });
        }

        /// <summary>Opens the staff screen and summons the member on the card; they walk in and greet (7 s), with the options shown.</summary>
        static Boot Summon(Boot boot, int card)
        {
            // The card number is appended to the button name, so card 1 clicks SummonStaff1Button.
            // Summon returns what Run returns, which lets it wrap Hub(...) inside a using.
            return boot.Run("wait 70", "click StaffButton", "wait 5", "click SummonStaff" + card + "Button", "wait 520");
        }

        // ---------------------------------------------------------------- finance

        [Fact]
        public void Finance_TheConcentrationBonusIsBought_GMChargedAndTextsUpdated()
        {
            using (var boot = Hub(MidShift))
            {
                // GM is set after Hub returns, so neither run of the state action and no boot step
                // overwrites it.
                StatManager.GM = 500;
                boot.Run("wait 70", "click MemoryButton", "wait 5");
                Assert.True(Commands.Find("FINANCE_BUTTONS").activeSelf);
                Assert.Equal("60", Text("CP_Cost"));
                var typing = Sound("TypingS4");

                // Worked numbers: 500 minus the 60 shown in CP_Cost leaves 440, the bonus becomes
                // 8, and the next price reads 85.
                boot.Run("click ConcentrateBonusPurchaseButton", "wait 60");
                Assert.Equal(440, StatManager.GM);
                Assert.Equal(8, StatManager.ConcentrateValue);
                Assert.Equal("85", Text("CP_Cost"));
                Assert.Equal("8", Text("ConcentrationBonus"));
                Assert.Equal("440", Text("ScoreText"));
                Assert.True(typing.isPlaying);
            }
        }

        /// <summary>
        /// Each purchase is tried first with GM one short, which must be refused with Cancel and
        /// leave GM unchanged, then with GM exactly the price, where GM must end at 0, proving the
        /// price was charged once. For example, the neuron at 1000 is refused at 999 and at 1000
        /// leaves GM 0, one neuron, and a price text of 2000.
        /// </summary>
        [Fact]
        public void Finance_EachPurchaseChargesItsPriceOnce_AndIsRefusedWithCancelWhenGMIsShort()
        {
            using (var boot = Hub(MidShift))
            {
                // Set here and in the neuron test, both of which click AddNeuronButton.
                StatManager.PurchaseCP = true;
                boot.Run("wait 70", "click MemoryButton", "wait 5");
                // button, price before, what the purchase changed, the price text after
                var purchases = new (string Button, Func<int> Price, Func<object> Bought, object Value, string PriceText, string After)[]
                {
                    ("ConcentrateBonusPurchaseButton", () => 60, () => StatManager.ConcentrateValue, 8, "CP_Cost", "85"),
                    ("HourlyRateButton", () => 100, () => StatManager.GM_Hourly_Bonus, 50, "IncreaseHourlyRateCost", "200"),
                    ("ReduceStressButton", () => 200, () => StatManager.maxStress, 98f, "StressPrice", "300"),
                    ("AddNeuronButton", () => 1000, () => StatManager.NumberOfNeurons, 1, "Purchase_CP_Cost", "2000"),
                };
                // Bought is a Func so the static is read after the click; Value is boxed, so its
                // type must match the field's type for Assert.Equal to pass, which is why
                // maxStress is compared to 98f.
                foreach (var p in purchases)
                {
                    StatManager.GM = p.Price() - 1;
                    var cancel = Sound("Cancel");
                    boot.Run("click " + p.Button);
                    Assert.Equal(p.Price() - 1, StatManager.GM);
                    Assert.True(cancel.isPlaying, p.Button);

                    StatManager.GM = p.Price();
                    boot.Run("click " + p.Button);
                    Assert.Equal(0, StatManager.GM);
                    Assert.Equal(p.Value, p.Bought());
                    Assert.Equal(p.After, Text(p.PriceText));
                }
                // After the loop, the hourly bonus of 50 and the maximum stress of 98 must also
                // show in their amount texts.
                Assert.Equal("50", Text("NC_Amount"));
                Assert.Equal("98", Text("StressAmount"));
            }
        }

        [Fact]
        public void Finance_ANeuronAddsACP_TheLastStressReliefSaysMax_AndBelowFiveCPTheScreenIsLocked()
        {
            using (var boot = Hub(() =>
            {
                MidShift();
                StatManager.PurchaseCP = true;
                // Starting maxStress and stress at 2 lets a single relief purchase bring both to
                // 0, which the test expects to show MAX and disable the button.
                StatManager.maxStress = 2;
                StatManager.stress = 2;
            }))
            {
                // 5000 leaves room for both purchases in the same run.
                StatManager.GM = 5000;
                boot.Run("wait 70", "click MemoryButton", "wait 5", "click AddNeuronButton", "click ReduceStressButton");
                Assert.Equal(3, StatManager.Task_CP_Total);
                Assert.Equal(6.5f, StatManager.CortexPower);
                Assert.Equal("6.5", Text("CortexPowerAmount"));
                Assert.Equal(0f, StatManager.maxStress);
                Assert.Equal(0f, StatManager.stress);
                Assert.Equal("MAX", Text("StressPrice"));
                Assert.False(Commands.Find("ReduceStressButton").GetComponent<UnityEngine.UI.Button>().interactable);
            }
            using (var boot = Hub(() =>
            {
                MidShift();
                // With CortexPower at 3.5, below five, the finance screen opens but shows
                // FinanceLocked in place of its buttons.
                StatManager.Task_CP_Total = 0;
                StatManager.CortexPower = 3.5f;
            }))
            {
                boot.Run("wait 70", "click MemoryButton", "wait 5");
                Assert.True(Commands.Find("FINANCE_ACTIVE").activeSelf);
                Assert.False(Commands.Find("FINANCE_BUTTONS").activeSelf);
                Assert.True(Commands.Find("FinanceLocked").activeSelf);
            }
        }

        // ---------------------------------------------------------------- staff

        [Fact]
        public void Staff_RosterShown_RogerSummonedTalksAndTakesTheMemoryBankJob_ThenLeaves()
        {
            using (var boot = Hub(RogerHired))
            {
                boot.Run("wait 70", "click StaffButton", "wait 5");
                // Card 1 holds Staff_Name15 and card 2 Roger; card 3's element stays hidden
                // because the list has only two members.
                Assert.Equal("Staff_Name15", Text("Staff1_Name"));
                Assert.Equal("Staff_Name10", Text("Staff2_Name"));
                Assert.Equal("Staff_Job_Available", Text("Staff2_Status"));
                Assert.Equal("Staff_Job_Summon", Text("SummonStaff2_Text"));
                Assert.False(Commands.Find("Staff3_element").activeSelf);

                boot.Run("click SummonStaff2Button", "wait 520");
                var roger = Commands.Find("SummonedStaff(Clone)");
                Assert.Equal("Staff_Name10", Text("StaffNameText"));
                // After the 520-frame wait the summoned clone must have stopped between x 3 and
                // 4.1.
                Assert.InRange(roger.transform.position.x, 3f, 4.1f);
                Assert.Equal("Dialogue_SummonedStaff1", Text("StaffConvoStaffText"));
                Assert.True(Commands.Find("StaffOptionButtons").activeSelf);
                Assert.True(Commands.Find("ScreenLock").activeSelf);

                // Progress is read before talking; one full conversation, from Dialogue_Roger37
                // through 44, must raise it by exactly one.
                int progress = CharacterDialogueManager.RogerConvoProgress;
                boot.Run("click TalkButton", "wait 120");
                Assert.Equal("Dialogue_Roger37", Text("StaffConvoStaffText"));
                for (int line = 38; line <= 44; line++) boot.Run("press Return", "wait 90");
                Assert.Equal("Dialogue_Roger44", Text("StaffConvoStaffText"));
                Assert.Equal(progress + 1, CharacterDialogueManager.RogerConvoProgress);

                boot.Run("click AssignJobButton", "wait 150");
                Assert.Equal("Task_Title_RepairMB", Text("JobAvailableText"));
                Assert.Equal("1/1", Text("NumberOfJobsAvailable"));
                // Fetched just before the confirm, so isPlaying below can only be set by the
                // assignment.
                var assigned = Sound("TaskAssigned");
                boot.Run("click ConfirmTaskButton", "wait 120");
                Assert.True(assigned.isPlaying);
                // The code that RennovationManager counts the memory bank's timer down for.
                Assert.Equal("Staff_Job_Repairing11", StaffManager.Staff[1].Task);
                // Index 1 is Roger, the member appended by RogerHired.
                Assert.True(StaffManager.Staff[1].OnJob);
                Assert.True(JobManager.Tasks[0].Assigned);
                Assert.True(RennovationManager.MemoryBankConstruction);
                Assert.Equal(120f, RennovationManager.MemoryBankConstructionTimer);
                Assert.Equal("Dialogue_SummonedStaff9", Text("StaffConvoStaffText"));

                // The roger reference is kept from before; Unity's bool conversion of a destroyed
                // object is false, so Assert.False passes once the clone has left.
                boot.Run("press Return", "wait 240");
                Assert.False(roger);
                Assert.False(Commands.Find("ScreenLock").activeSelf);
                Assert.Equal("Staff_Job_Repairing11", Text("Staff2_Status"));
                Assert.Equal("Staff_Job_Busy", Text("SummonStaff2_Text"));
            }
        }

        [Fact]
        public void Staff_WithResearchDone_GeneratingNCIsOfferedAmongTheJobs()
        {
            using (var boot = Summon(Hub(() =>
            {
                RogerHired();
                // GenerateNC adds a second job, so the count reads 1/2 and NextJobButton shows the
                // R&D entry.
                StatManager.GenerateNC = true;
            }), 2))
            {
                boot.Run("click AssignJobButton", "wait 150");
                Assert.Equal("1/2", Text("NumberOfJobsAvailable"));
                boot.Run("click NextJobButton", "wait 5");
                Assert.Equal("R&D | GENERATE NC", Text("JobAvailableText"));
            }
        }

        [Fact]
        public void Staff_CancelOrTheDismissButtonSendsTheMemberOff_AndTheScreenButtonsComeBack()
        {
            using (var boot = Summon(Hub(RogerHired), 1))
            {
                var thea = Commands.Find("Cortex_Staff_Female(Clone)");
                Assert.True(thea);
                // While a member is on screen the other hub buttons, such as DiagnosticsButton,
                // are not interactable.
                Assert.False(Commands.Find("DiagnosticsButton").GetComponent<UnityEngine.UI.Button>().interactable);
                var cancel = Sound("Cancel");
                // Backspace cancels at once: after 5 frames StaffOnScreen, the lock and the button
                // state are already restored, while the clone stays until the 240-frame wait ends.
                boot.Run("press Backspace", "wait 5");
                Assert.True(cancel.isPlaying);
                Assert.False(SummonStaffDialogueManager.StaffOnScreen);
                Assert.False(Commands.Find("ScreenLock").activeSelf);
                Assert.True(Commands.Find("DiagnosticsButton").GetComponent<UnityEngine.UI.Button>().interactable);
                boot.Run("wait 240");
                Assert.False(thea);

                boot.Run("click SummonStaff1Button", "wait 520");
                Assert.True(Commands.Find("Cortex_Staff_Female(Clone)"));
                // DismissButton must end the visit the same way, leaving the member's task as
                // available since no job was given.
                boot.Run("click DismissButton", "wait 240");
                Assert.False(Commands.Find("Cortex_Staff_Female(Clone)"));
                Assert.False(Commands.Find("ScreenLock").activeSelf);
                Assert.Equal("Staff_Job_Available", StaffManager.Staff[0].Task);
            }
        }

        [Fact]
        public void Staff_ABusyMemberIsNotSummoned_AndTheNextSummonStillPicksItsOwn()
        {
            using (var boot = Hub(() =>
            {
                RogerHired();
                // Roger's task is set to a repairing code so that card 2's member counts as busy.
                StaffManager.Staff[1].Task = "Staff_Job_Repairing11";
            }))
            {
                // Card 2 is clicked twice in a row; neither click may bring anyone on screen.
                boot.Run("wait 70", "click StaffButton", "wait 5", "click SummonStaff2Button", "click SummonStaff2Button", "wait 400");
                Assert.False(Commands.Find("SummonedStaff(Clone)"));
                Assert.False(Commands.Find("Cortex_Staff_Female(Clone)"));
                Assert.False(SummonStaffDialogueManager.StaffOnScreen);

                boot.Run("click SummonStaff1Button", "wait 520");
                Assert.True(Commands.Find("Cortex_Staff_Female(Clone)"));
                Assert.Equal("Staff_Name15", Text("StaffNameText"));
                // The highlighted index is 0, card 1's, so the refused clicks on card 2 did not
                // leave it selected.
                Assert.Equal(0, StaffManager.StaffMemberHighlighted);
            }
        }

        [Fact]
        public void Staff_ARoomJobBeforeTheMemoryBanksIsPutOff_TheMemberStaysAvailable()
        {
            using (var boot = Summon(Hub(() =>
            {
                RogerHired();
                // The list holds only the staff room's repair, so that is the job offered and
                // confirmed.
                JobManager.Tasks.Clear();
                JobManager.Tasks.Add(new JobManager.TaskData { Name = "Task_Title_RepairStaffRm", AssignName = "REPAIR THE STAFF ROOM", Number = 1, Delegate = true, RepairTime = 1, Rewards = "+2 CP" });
            }), 2))
            {
                boot.Run("click AssignJobButton", "wait 150", "click ConfirmTaskButton", "wait 120");
                // Confirming is answered by this line and changes nothing: the member stays
                // available, the task unassigned and no staff room construction starts.
                Assert.Equal("Dialogue_SummonedStaff125", Text("StaffConvoTedText"));
                Assert.Equal("Staff_Job_Available", StaffManager.Staff[1].Task);
                Assert.False(JobManager.Tasks[0].Assigned);
                Assert.False(RennovationManager.StaffRoomConstruction);
            }
        }
    }
}
