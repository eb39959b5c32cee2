/*
 * Checks game rules through a booted scene: the save round trip of static lists and a manager's
 * instance fields, staff reset and CP, keyboard navigation of the options panel, text lookup by id
 * with language change events, and how keys map to HS_InputSystem's actions and axes. Each test
 * boots its own scene and drives frames with Player.Frames or Run.
 */
using DrabeLia.Localization;
using Host;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The rules that the jobs rest on: the save, the staff, panel navigation, text lookup and the controls.</summary>
    public class RulesTests
    {
        [Fact]
        public void Save_BringsBackListsAndTheManagersOwnFields_AndNoSaveLoadsNothing()
        {
            using (var boot = new Boot("2_SaveInfoScreen"))
            {
                var dialogue = WI_HUD.Instance.CharacterDialogueManager;
                // Loading with no save leaves GameData null and the staff list at its single
                // starting member.
                SaveLoad.saveload.StartCoroutine(SaveLoad.saveload.Load());
                boot.Player.Frames(5);
                Assert.Null(SaveLoad.saveload.GameData);
                Assert.Single(StaffManager.Staff);

                StaffManager.Staff.Add(new StaffManager.StaffData { Name = "Staff_Name10", sex = "male", Number = 10, CP = 1.5f });
                dialogue.DeadBodiesFound = 3;
                SaveLoad.saveload.Save();
                WI_HUD.Instance.ResetManagers();
                // DeadBodiesFound is zeroed by hand after ResetManagers, so the 3 read after Load
                // can only come from the save.
                dialogue.DeadBodiesFound = 0;
                SaveLoad.saveload.StartCoroutine(SaveLoad.saveload.Load());
                boot.Player.Frames(5);

                // The added member comes back second, with its name and a CP of 1.5.
                Assert.Equal(2, StaffManager.Staff.Count);
                Assert.Equal("Staff_Name10", StaffManager.Staff[1].Name);
                Assert.Equal(1.5f, StaffManager.Staff[1].CP);
                Assert.Equal(3, dialogue.DeadBodiesFound);
            }
        }

        [Fact]
        public void Staff_ResetKeepsTheFirstMember_AndCPFollowsMorale()
        {
            using (var boot = new Boot("2_SaveInfoScreen"))
            {
                var staff = WI_HUD.Instance.StaffManager;
                StaffManager.Staff.Add(new StaffManager.StaffData { Name = "Staff_Name3", CP = 2f });
                StaffManager.Dennis_Hired = true;
                StatManager.StaffMoraleLevel = 2;
                staff.UpdateStaffCPValues();
                // The base CP is 0.5 + 2 = 2.5, and StaffMoraleLevel 2 doubles it to 5.
                Assert.Equal((0.5f + 2f) * 2, StaffManager.totalStaffCP_WithMorale);

                // Reset leaves one member, Staff_Name15, and clears Dennis_Hired.
                staff.Reset();
                Assert.Single(StaffManager.Staff);
                Assert.Equal("Staff_Name15", StaffManager.Staff[0].Name);
                Assert.False(StaffManager.Dennis_Hired);
            }
        }

        [Fact]
        public void Panel_MovesPastHiddenAndLockedControls_AndStopsAtItsEnds()
        {
            using (var boot = new Boot().ToMainMenu())
            {
                // UpArrow from the panel's opening selection lands on Volume.
                boot.Run("call Options.ShowOptions", "press UpArrow");
                Assert.Equal("Volume", EventSystem.current.currentSelectedGameObject.name);
                // With Resolution made non-interactable, four DownArrow presses skip it and end on
                // Fullscreen.
                Commands.Find("Resolution").GetComponent<Selectable>().interactable = false;
                for (int i = 0; i < 4; i++) boot.Run("press DownArrow");
                Assert.Equal("Fullscreen", EventSystem.current.currentSelectedGameObject.name);

                // Two more presses stop at Subtitles, the last control; LeftArrow does not move
                // the selection, and the label then reads On.
                boot.Run("press DownArrow", "press DownArrow");
                Assert.Equal("Subtitles", EventSystem.current.currentSelectedGameObject.name);
                boot.Run("press LeftArrow");
                Assert.Equal("Subtitles", EventSystem.current.currentSelectedGameObject.name);
                Assert.Equal("On", Commands.Text("Subtitles/Label"));
            }
        }

        [Fact]
        public void Text_IsLookedUpInTheCurrentLanguage_AndAMissingIdShowsItself()
        {
            using (var boot = new Boot("2_SaveInfoScreen"))
            {
                var texts = LocalizationSystem.Instance;
                string raised = null;
                // The handler records the language id passed with OnLanguageChanged.
                LocalizationSystem.OnLanguageChanged += id => raised = id;

                Assert.Equal("NEW GAME", texts.GetText("Menu_NewGame"));
                // An id with no entry comes back as itself.
                Assert.Equal("Dialogue_SceneSix3", texts.GetText("Dialogue_SceneSix3"));
                texts.CurrentLanguage = "fr";

                Assert.Equal("fr", raised);
                Assert.Equal("NOUVELLE PARTIE", texts.GetText("Menu_NewGame"));
                raised = null;
                // Setting the same language again raises no event.
                texts.CurrentLanguage = "fr";
                Assert.Null(raised);
            }
        }

        [Fact]
        public void Controls_ArePressedForOneFrame_AndAxesFollowTheHeldKeys()
        {
            using (var boot = new Boot("2_SaveInfoScreen"))
            {
                // Press without a count lasts one frame: Submit is pressed on that frame only, and
                // Cancel is not pressed.
                UnityEngine.Input.Press(KeyCode.Return);
                boot.Player.Frames(1);
                Assert.True(HS_InputSystem.Submit.WasPressed);
                Assert.False(HS_InputSystem.Cancel.WasPressed);
                boot.Player.Frames(1);
                Assert.False(HS_InputSystem.Submit.WasPressed);

                // Both keys are held for three frames. After two frames, MoveX is -1 and LeftShift
                // drives TriggerRight to 1; after four, MoveX is back to 0.
                UnityEngine.Input.Press(KeyCode.LeftArrow, 3);
                UnityEngine.Input.Press(KeyCode.LeftShift, 3);
                boot.Player.Frames(2);
                Assert.Equal(-1f, HS_InputSystem.MoveX.Value);
                Assert.Equal(1f, (float)HS_InputSystem.TriggerRight);
                boot.Player.Frames(2);
                Assert.Equal(0f, HS_InputSystem.MoveX.Value);
            }
        }
    }
}
