/*
 * Drives the staff roster screen. It copies up to thirteen entries of StaffManager.Staff into
 * thirteen fixed UI slots, showing each member's name, task, portrait and morale-scaled CP. It
 * also sets each slot's summon button label, status colour and interactable state from the
 * member's task string, the shift flag and the sleeping flag. Start runs UpdateStaffScreenDetails
 * and then ResetSummonButtons, which calls UpdateStaffScreenDetails again before its own button
 * pass, so ResetSummonButtons decides the final colours and interactable states. The ChooseStaff
 * handlers record a 1-based highlighted slot in StaffManager and can return a member on Task2 to
 * available. A small tracker keeps the previous and current EventSystem selection so the current
 * one can be restored.
 */
using System.Collections.Generic;
using DrabeLia.Core;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DrabeLia.UI;
using UnityEngine.SceneManagement;
using DrabeLia.Localization;
using DrabeLia.Subtitles;

/// <summary>
/// Slot N on screen mirrors StaffManager.Staff[N - 1]. Every per-slot field below is assigned in
/// the Inspector, and each method addresses the slots by that same position.
/// </summary>
public class StaffDisplayManager : MonoBehaviour
{
    /// <summary>
    /// Hidden from the Inspector because Awake fills it from the HUD rather than taking a
    /// serialized reference.
    /// </summary>
    [HideInInspector]
    public EventSystem eventSystem;

    /// <summary>
    /// Root object of each slot. The code here only ever activates these, so a slot beyond the
    /// roster count keeps whatever active state it has in the scene.
    /// </summary>
    public GameObject Staff1_element, Staff2_element, Staff3_element, Staff4_element, Staff5_element, Staff6_element, Staff7_element, Staff8_element, Staff9_element, Staff10_element, Staff11_element, Staff12_element, Staff13_element;
    string StaffNameString;

    /// <summary>
    /// Static, so the values are shared by every instance and readable elsewhere without a
    /// reference. Each is overwritten with the member's Number when its slot is filled, and keeps
    /// its old value when the roster is shorter than that slot.
    /// </summary>
    public static int StaffSlot1_Number, StaffSlot2_Number, StaffSlot3_Number, StaffSlot4_Number, StaffSlot5_Number, StaffSlot6_Number, StaffSlot7_Number, StaffSlot8_Number, StaffSlot9_Number, StaffSlot10_Number, StaffSlot11_Number, StaffSlot12_Number, StaffSlot13_Number;

    /// <summary>
    /// Each slot pairs a name label with the summon button's label. Both take localization ids, and
    /// the name label receives the member's Name field as its id.
    /// </summary>
    public LocalizedText Staff1_Name, SummonStaff1_Text;
    public LocalizedText Staff2_Name, SummonStaff2_Text;
    public LocalizedText Staff3_Name, SummonStaff3_Text;
    public LocalizedText Staff4_Name, SummonStaff4_Text;
    public LocalizedText Staff5_Name, SummonStaff5_Text;
    public LocalizedText Staff6_Name, SummonStaff6_Text;
    public LocalizedText Staff7_Name, SummonStaff7_Text;
    public LocalizedText Staff8_Name, SummonStaff8_Text;
    public LocalizedText Staff9_Name, SummonStaff9_Text;
    public LocalizedText Staff10_Name, SummonStaff10_Text;
    public LocalizedText Staff11_Name, SummonStaff11_Text;
    public LocalizedText Staff12_Name, SummonStaff12_Text;
    public LocalizedText Staff13_Name, SummonStaff13_Text;

    /// <summary>
    /// Portrait list. Slot 1 always reads index 0, while slots 2 to 13 read the index equal to the
    /// member's Number. For example, a member with Number 7 needs at least 8 sprites here,
    /// otherwise the List indexer throws ArgumentOutOfRangeException.
    /// </summary>
    public List<Sprite> StaffProfileSprites = new List<Sprite>();
    /// <summary>
    /// Portraits are applied through overrideSprite, which leaves each Image's own sprite
    /// assignment untouched.
    /// </summary>
    public Image Staff1_image, Staff2_image, Staff3_image, Staff4_image, Staff5_image, Staff6_image, Staff7_image, Staff8_image, Staff9_image, Staff10_image, Staff11_image, Staff12_image, Staff13_image;
    /// <summary>
    /// Status labels receive either the member's Task string as a localization id or the off-duty
    /// id, plus a colour chosen by the same branch.
    /// </summary>
    public LocalizedText Staff1_Status, Staff2_Status, Staff3_Status, Staff4_Status, Staff5_Status, Staff6_Status, Staff7_Status, Staff8_Status, Staff9_Status, Staff10_Status, Staff11_Status, Staff12_Status, Staff13_Status;

    /// <summary>
    /// The interactable flag on these buttons is the only state the code here changes on them.
    /// </summary>
    [Header("Buttons")]
    public ButtonControl Staff1_Summon, Staff2_Summon, Staff3_Summon, Staff4_Summon, Staff5_Summon, Staff6_Summon, Staff7_Summon, Staff8_Summon, Staff9_Summon, Staff10_Summon, Staff11_Summon, Staff12_Summon, Staff13_Summon;

    /// <summary>
    /// Per-slot CP text, showing the member's CP multiplied by the current morale level.
    /// </summary>
    [Space(10)]
    public Text 
        Staff1_CP_Contribution, Staff2_CP_Contribution, Staff3_CP_Contribution, Staff4_CP_Contribution, 
        Staff5_CP_Contribution, Staff6_CP_Contribution, Staff7_CP_Contribution, Staff8_CP_Contribution, 
        Staff9_CP_Contribution, Staff10_CP_Contribution, Staff11_CP_Contribution, Staff12_CP_Contribution, Staff13_CP_Contribution;

    /// <summary>
    /// The selection that was current before the most recent change. Only GetLastGameObjectSelected
    /// writes it.
    /// </summary>
    public GameObject lastSelectedGameObject;
    /// <summary>
    /// The most recent selection seen by GetLastGameObjectSelected. SetLastSelected restores this
    /// object, not lastSelectedGameObject.
    /// </summary>
    GameObject currentSelectedGameObject_Recent;
    /// <summary>
    /// Static flag raised by SetLastSelected. Nothing in this class lowers it again.
    /// </summary>
    public static bool AllowLastSelected;

    /// <summary>
    /// TeamMoraleText is written only once, in Start, and only to blank it when the roster is
    /// empty.
    /// </summary>
    public Text 
        TotalStaffCPContributionText, TeamMoraleText, MoraleText;

    /// <summary>
    /// Both sliders always receive the same morale value.
    /// </summary>
    public Slider 
        MoraleSliderLeft, MoraleSliderRight;

    /// <summary>
    /// Shown only when the roster has four or more members.
    /// </summary>
    public GameObject StaffScrollbar;

    /// <summary>
    /// Caches the EventSystem in Awake so that it is ready before Start and before any selection
    /// method runs. WI_HUD.Instance must already exist at this point, or this line throws
    /// NullReferenceException.
    /// </summary>
    private void Awake()
    {
        eventSystem = WI_HUD.Instance.EventSystem;
    }

    private void Start()
    {
        // With an empty roster, the team morale label is blanked. Every slot block below is then
        // skipped because Count is 0.
        if(StaffManager.Staff.Count == 0)
        {
            TeamMoraleText.text = "";
        }
        // Fills the slots first. ResetSummonButtons below repeats this call and then applies its
        // own button pass on top.
        UpdateStaffScreenDetails();
        // Runs last, so its colours and interactable flags override those set by the call above.
        ResetSummonButtons();
    }

    /// <summary>
    /// Refreshes the morale widgets, the scrollbar and every occupied slot from StaffManager and
    /// StatManager. It only ever turns summon buttons on, never off, apart from the sleeping case,
    /// so it relies on a later ResetSummonButtons pass to settle their final state.
    /// </summary>
    public void UpdateStaffScreenDetails()
    {
        // The same StaffMorale value drives both sliders, and each Slider clamps it to its own min
        // and max.
        MoraleSliderLeft.value = StatManager.StaffMorale;
        MoraleSliderRight.value = StatManager.StaffMorale;
        // The denominator is fixed. For example, StaffMoraleLevel 2 produces "MORALE LEVEL: 2/3".
        MoraleText.text = "MORALE LEVEL: " + StatManager.StaffMoraleLevel + "/3";

        // The threshold is four members. Three or fewer hide the scrollbar, and every refresh
        // re-evaluates it.
        if (StaffManager.Staff.Count >= 4)
        {
            StaffScrollbar.SetActive(true);
        }
        else
        {
            StaffScrollbar.SetActive(false);
        }

        // This disables every button before the slot blocks run. A slot whose task is available or
        // Task2 while a shift is in progress is set interactable again further down, and
        // ResetSummonButtons repeats the sleeping check after this method so that every button
        // ends up off.
        if (TimeManager.Sleeping)
        {
            AllSummonButtonsInactive();
        }

        // The blocks are cumulative (>=), so a roster of 5 fills slots 1 to 5. Each guard keeps
        // the Staff index below Count.
        if (StaffManager.Staff.Count >= 1)
        {
            Staff1_element.SetActive(true);
            Staff1_Name.LocalizationId = StaffManager.Staff[0].Name;
            // CP times morale level, turned into text by concatenation. For example, CP 5 at
            // morale level 2 shows "10", and a morale level of 0 shows 0 for every member.
            Staff1_CP_Contribution.text = (StaffManager.Staff[0].CP * StatManager.StaffMoraleLevel) + "";

            // Slot 1 shows the raw task whatever the shift state, and sets no colour or summon
            // label here. Those come from ResetSummonButtons.
            Staff1_Status.LocalizationId = StaffManager.Staff[0].Task;
            StaffSlot1_Number = StaffManager.Staff[0].Number;
            // Slot 1 takes the first portrait regardless of the member's Number.
            Staff1_image.overrideSprite = StaffProfileSprites[0];
        }
        if (StaffManager.Staff.Count >= 2)
        {
            Staff2_element.SetActive(true);
            Staff2_Name.LocalizationId = StaffManager.Staff[1].Name;
            Staff2_CP_Contribution.text = (StaffManager.Staff[1].CP * StatManager.StaffMoraleLevel) + "";

            // Off shift, the status reads off-duty in the busy colour, and the summon label is
            // left as it was.
            if (!StatManager.ShiftInProgress)
            {
                Staff2_Status.LocalizationId = "Staff_Job_OffDuty";
                
                Staff2_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }
            // This is a separate if rather than an else, but ShiftInProgress does not change
            // between the two tests, so exactly one of the two blocks runs.
            if (StatManager.ShiftInProgress)
            {
                Staff2_Status.LocalizationId = StaffManager.Staff[1].Task;
                // The legacy display text and the localization id are both accepted, so a task of
                // "AVAILABLE" or "Staff_Job_Available" takes this branch.
                if (StaffManager.Staff[1].Task == "AVAILABLE" || StaffManager.Staff[1].Task == "Staff_Job_Available")
                {
                    // An available member gets a summon label and an enabled button, coloured in
                    // the available colour.
                    SummonStaff2_Text.LocalizationId = "Staff_Job_Summon";
                    Staff2_Summon.interactable = true;
                    
                    Staff2_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
                }
                else if(StaffManager.Staff[1].Task == "R&D | GENERATING NC" || StaffManager.Staff[1].Task == "Staff_Job_Task2")
                {
                    // A Task2 member can be cancelled, so the button stays enabled with a cancel
                    // label. ChooseStaff2 carries out the cancel when it is clicked.
                    SummonStaff2_Text.LocalizationId = "General_Cancel";
                    Staff2_Summon.interactable = true;
                    
                    Staff2_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
                }
                else
                {
                    // Any other task only relabels the button as busy. Its interactable flag is
                    // not touched here, so it keeps its earlier state.
                    SummonStaff2_Text.LocalizationId = "Staff_Job_Busy";
                    
                    Staff2_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
                }
            }
            // This runs after the shift branches and in either shift state, so a Task1 member
            // shows a cancel label even off duty. It does not enable the button. Slots 4 to 13
            // have no such step.
            if (StaffManager.Staff[1].Task == "RESEARCH & DEVELOPMENT" || StaffManager.Staff[1].Task == "Staff_Job_Task1")
            {
                SummonStaff2_Text.LocalizationId = "General_Cancel";
            }

            // Recorded before the portrait lookup that depends on it.
            StaffSlot2_Number = StaffManager.Staff[1].Number;
            // The member's Number doubles as the portrait index, so the list must have an entry at
            // that index.
            Staff2_image.overrideSprite = StaffProfileSprites[StaffSlot2_Number];
        }

        if (StaffManager.Staff.Count >= 3)
        {
            Staff3_element.SetActive(true);
            Staff3_Name.LocalizationId = StaffManager.Staff[2].Name;
            Staff3_CP_Contribution.text = (StaffManager.Staff[2].CP * StatManager.StaffMoraleLevel) + "";

            // Slot 3 handles the shift case first and tests the off-duty case afterwards, which is
            // the reverse of slot 2, with the same result.
            if (StatManager.ShiftInProgress)
            {
                Staff3_Status.LocalizationId = StaffManager.Staff[2].Task;
                if (StaffManager.Staff[2].Task == "AVAILABLE" || StaffManager.Staff[2].Task == "Staff_Job_Available")
                {
                    SummonStaff3_Text.LocalizationId = "Staff_Job_Summon";
                    Staff3_Summon.interactable = true;
                    
                    Staff3_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
                }
                else if (StaffManager.Staff[2].Task == "R&D | GENERATING NC" || StaffManager.Staff[2].Task == "Staff_Job_Task2")
                {
                    SummonStaff3_Text.LocalizationId = "General_Cancel";
                    Staff3_Summon.interactable = true;
                    
                    Staff3_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
                }
                else
                {
                    SummonStaff3_Text.LocalizationId = "Staff_Job_Busy";
                    
                    Staff3_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
                }
            }
            // As in slot 2, this Task1 check also applies off duty and runs after the shift
            // branches, so it sets the final label for that case.
            if (StaffManager.Staff[2].Task == "RESEARCH & DEVELOPMENT" || StaffManager.Staff[2].Task == "Staff_Job_Task1")
            {
                SummonStaff3_Text.LocalizationId = "General_Cancel";
            }

            // Off duty, the status text and colour set here replace whatever the shift-dependent
            // code above would have shown.
            if (!StatManager.ShiftInProgress)
            {
                Staff3_Status.LocalizationId = "Staff_Job_OffDuty";
                
                Staff3_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }

            StaffSlot3_Number = StaffManager.Staff[2].Number;
            Staff3_image.overrideSprite = StaffProfileSprites[StaffSlot3_Number];
        }

        // From slot 4 onward, each block uses if / else-if on the shift flag and has no separate
        // Task1 label step. A Task1 member on shift therefore falls into the busy branch.
        if (StaffManager.Staff.Count >= 4)
        {
            Staff4_element.SetActive(true);
            Staff4_Name.LocalizationId = StaffManager.Staff[3].Name;
            Staff4_CP_Contribution.text = (StaffManager.Staff[3].CP * StatManager.StaffMoraleLevel) + "";

            if (StatManager.ShiftInProgress)
            {
                // During a shift, the raw task string becomes the status label's localization id.
                Staff4_Status.LocalizationId = StaffManager.Staff[3].Task;
                if (StaffManager.Staff[3].Task == "AVAILABLE" || StaffManager.Staff[3].Task == "Staff_Job_Available")
                {
                    SummonStaff4_Text.LocalizationId = "Staff_Job_Summon";
                    Staff4_Summon.interactable = true;

                    Staff4_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
                }
                else if (StaffManager.Staff[3].Task == "R&D | GENERATING NC" || StaffManager.Staff[3].Task == "Staff_Job_Task2")
                {
                    SummonStaff4_Text.LocalizationId = "General_Cancel";
                    Staff4_Summon.interactable = true;

                    Staff4_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
                }
                else
                {
                    SummonStaff4_Text.LocalizationId = "Staff_Job_Busy";

                    Staff4_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
                }
            }
            else if (!StatManager.ShiftInProgress)
            {
                // The off-duty label and busy colour apply regardless of the member's task.
                Staff4_Status.LocalizationId = "Staff_Job_OffDuty";
                
                Staff4_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }

            // Written for every filled slot, whatever its task or shift state.
            StaffSlot4_Number = StaffManager.Staff[3].Number;
            Staff4_image.overrideSprite = StaffProfileSprites[StaffSlot4_Number];
        }
        
        if (StaffManager.Staff.Count >= 5)
        {
            // Slots 5 to 13 repeat the slot 4 logic with the next list index each time.
            Staff5_element.SetActive(true);
            Staff5_Name.LocalizationId = StaffManager.Staff[4].Name;
            Staff5_CP_Contribution.text = (StaffManager.Staff[4].CP * StatManager.StaffMoraleLevel) + "";

            if (StatManager.ShiftInProgress)
            {
                Staff5_Status.LocalizationId = StaffManager.Staff[4].Task;
                if (StaffManager.Staff[4].Task == "AVAILABLE" || StaffManager.Staff[4].Task == "Staff_Job_Available")
                {
                    SummonStaff5_Text.LocalizationId = "Staff_Job_Summon";
                    // Summoning an available member is allowed only during a shift. Off duty, this
                    // block does not run.
                    Staff5_Summon.interactable = true;

                    Staff5_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
                }
                else if (StaffManager.Staff[4].Task == "R&D | GENERATING NC" || StaffManager.Staff[4].Task == "Staff_Job_Task2")
                {
                    SummonStaff5_Text.LocalizationId = "General_Cancel";
                    Staff5_Summon.interactable = true;

                    Staff5_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
                }
                else
                {
                    SummonStaff5_Text.LocalizationId = "Staff_Job_Busy";

                    Staff5_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
                }
            }
            else if (!StatManager.ShiftInProgress)
            {
                Staff5_Status.LocalizationId = "Staff_Job_OffDuty";
                
                Staff5_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }

            StaffSlot5_Number = StaffManager.Staff[4].Number;
            // Portrait lookup by Number, which needs a matching entry in StaffProfileSprites.
            Staff5_image.overrideSprite = StaffProfileSprites[StaffSlot5_Number];
        }

        if (StaffManager.Staff.Count >= 6)
        {
            Staff6_element.SetActive(true);
            Staff6_Name.LocalizationId = StaffManager.Staff[5].Name;
            Staff6_CP_Contribution.text = (StaffManager.Staff[5].CP * StatManager.StaffMoraleLevel) + "";

            if (StatManager.ShiftInProgress)
            {
                Staff6_Status.LocalizationId = StaffManager.Staff[5].Task;
                if (StaffManager.Staff[5].Task == "AVAILABLE" || StaffManager.Staff[5].Task == "Staff_Job_Available")
                {
                    SummonStaff6_Text.LocalizationId = "Staff_Job_Summon";
                    Staff6_Summon.interactable = true;

                    Staff6_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
                }
                else if (StaffManager.Staff[5].Task == "R&D | GENERATING NC" || StaffManager.Staff[5].Task == "Staff_Job_Task2")
                {
                    SummonStaff6_Text.LocalizationId = "General_Cancel";
                    Staff6_Summon.interactable = true;

                    Staff6_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
                }
                else
                {
                    SummonStaff6_Text.LocalizationId = "Staff_Job_Busy";

                    Staff6_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
                }
            }
            else if (!StatManager.ShiftInProgress)
            {
                Staff6_Status.LocalizationId = "Staff_Job_OffDuty";
                
                Staff6_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }

            StaffSlot6_Number = StaffManager.Staff[5].Number;
            // Same Number-indexed lookup. An out-of-range Number stops the method here, and later
            // slots and the total line are then left unset.
            Staff6_image.overrideSprite = StaffProfileSprites[StaffSlot6_Number];
        }

        if (StaffManager.Staff.Count >= 7)
        {
            Staff7_element.SetActive(true);
            Staff7_Name.LocalizationId = StaffManager.Staff[6].Name;
            Staff7_CP_Contribution.text = (StaffManager.Staff[6].CP * StatManager.StaffMoraleLevel) + "";

            if (StatManager.ShiftInProgress)
            {
                Staff7_Status.LocalizationId = StaffManager.Staff[6].Task;
                if (StaffManager.Staff[6].Task == "AVAILABLE" || StaffManager.Staff[6].Task == "Staff_Job_Available")
                {
                    SummonStaff7_Text.LocalizationId = "Staff_Job_Summon";
                    Staff7_Summon.interactable = true;

                    Staff7_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
                }
                else if (StaffManager.Staff[6].Task == "R&D | GENERATING NC" || StaffManager.Staff[6].Task == "Staff_Job_Task2")
                {
                    SummonStaff7_Text.LocalizationId = "General_Cancel";
                    Staff7_Summon.interactable = true;

                    Staff7_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
                }
                else
                {
                    SummonStaff7_Text.LocalizationId = "Staff_Job_Busy";

                    Staff7_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
                }
            }
            else if (!StatManager.ShiftInProgress)
            {
                Staff7_Status.LocalizationId = "Staff_Job_OffDuty";
                
                Staff7_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }

            StaffSlot7_Number = StaffManager.Staff[6].Number;
            Staff7_image.overrideSprite = StaffProfileSprites[StaffSlot7_Number];
        }

        if (StaffManager.Staff.Count >= 8)
        {
            Staff8_element.SetActive(true);
            Staff8_Name.LocalizationId = StaffManager.Staff[7].Name;
            Staff8_CP_Contribution.text = (StaffManager.Staff[7].CP * StatManager.StaffMoraleLevel) + "";

            if (StatManager.ShiftInProgress)
            {
                Staff8_Status.LocalizationId = StaffManager.Staff[7].Task;
                if (StaffManager.Staff[7].Task == "AVAILABLE" || StaffManager.Staff[7].Task == "Staff_Job_Available")
                {
                    SummonStaff8_Text.LocalizationId = "Staff_Job_Summon";
                    Staff8_Summon.interactable = true;

                    Staff8_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
                }
                else if (StaffManager.Staff[7].Task == "R&D | GENERATING NC" || StaffManager.Staff[7].Task == "Staff_Job_Task2")
                {
                    SummonStaff8_Text.LocalizationId = "General_Cancel";
                    Staff8_Summon.interactable = true;

                    Staff8_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
                }
                else
                {
                    SummonStaff8_Text.LocalizationId = "Staff_Job_Busy";

                    Staff8_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
                }
            }
            else if (!StatManager.ShiftInProgress)
            {
                Staff8_Status.LocalizationId = "Staff_Job_OffDuty";
                
                Staff8_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }

            StaffSlot8_Number = StaffManager.Staff[7].Number;
            Staff8_image.overrideSprite = StaffProfileSprites[StaffSlot8_Number];
        }

        if (StaffManager.Staff.Count >= 9)
        {
            Staff9_element.SetActive(true);
            Staff9_Name.LocalizationId = StaffManager.Staff[8].Name;
            Staff9_CP_Contribution.text = (StaffManager.Staff[8].CP * StatManager.StaffMoraleLevel) + "";

            if (StatManager.ShiftInProgress)
            {
                Staff9_Status.LocalizationId = StaffManager.Staff[8].Task;
                // The two accepted forms are compared in the reverse order, with the same outcome.
                if (StaffManager.Staff[8].Task == "Staff_Job_Available" || StaffManager.Staff[8].Task == "AVAILABLE")
                {
                    SummonStaff9_Text.LocalizationId = "Staff_Job_Summon";
                    Staff9_Summon.interactable = true;

                    Staff9_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
                }
                else if (StaffManager.Staff[8].Task == "R&D | GENERATING NC" || StaffManager.Staff[8].Task == "Staff_Job_Task2")
                {
                    SummonStaff9_Text.LocalizationId = "General_Cancel";
                    Staff9_Summon.interactable = true;

                    Staff9_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
                }
                else
                {
                    SummonStaff9_Text.LocalizationId = "Staff_Job_Busy";

                    Staff9_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
                }
            }
            else if (!StatManager.ShiftInProgress)
            {
                Staff9_Status.LocalizationId = "Staff_Job_OffDuty";
                
                Staff9_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }

            StaffSlot9_Number = StaffManager.Staff[8].Number;
            // Same Number-indexed portrait lookup as the earlier slots.
            Staff9_image.overrideSprite = StaffProfileSprites[StaffSlot9_Number];
        }

        if (StaffManager.Staff.Count >= 10)
        {
            Staff10_element.SetActive(true);
            Staff10_Name.LocalizationId = StaffManager.Staff[9].Name;
            Staff10_CP_Contribution.text = (StaffManager.Staff[9].CP * StatManager.StaffMoraleLevel) + "";

            if (StatManager.ShiftInProgress)
            {
                Staff10_Status.LocalizationId = StaffManager.Staff[9].Task;
                if (StaffManager.Staff[9].Task == "AVAILABLE" || StaffManager.Staff[9].Task == "Staff_Job_Available")
                {
                    SummonStaff10_Text.LocalizationId = "Staff_Job_Summon";
                    Staff10_Summon.interactable = true;

                    Staff10_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
                }
                else if (StaffManager.Staff[9].Task == "R&D | GENERATING NC" || StaffManager.Staff[9].Task == "Staff_Job_Task2")
                {
                    SummonStaff10_Text.LocalizationId = "General_Cancel";
                    Staff10_Summon.interactable = true;

                    Staff10_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
                }
                else
                {
                    SummonStaff10_Text.LocalizationId = "Staff_Job_Busy";

                    Staff10_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
                }
            }
            else if (!StatManager.ShiftInProgress)
            {
                Staff10_Status.LocalizationId = "Staff_Job_OffDuty";
                
                Staff10_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }

            StaffSlot10_Number = StaffManager.Staff[9].Number;
            Staff10_image.overrideSprite = StaffProfileSprites[StaffSlot10_Number];
        }

        if (StaffManager.Staff.Count >= 11)
        {
            Staff11_element.SetActive(true);
            Staff11_Name.LocalizationId = StaffManager.Staff[10].Name;
            Staff11_CP_Contribution.text = (StaffManager.Staff[10].CP * StatManager.StaffMoraleLevel) + "";

            if (StatManager.ShiftInProgress)
            {
                Staff11_Status.LocalizationId = StaffManager.Staff[10].Task;
                // Comparison order is swapped here too, with no change in behaviour.
                if (StaffManager.Staff[10].Task == "Staff_Job_Available" || StaffManager.Staff[10].Task == "AVAILABLE")
                {
                    SummonStaff11_Text.LocalizationId = "Staff_Job_Summon";
                    Staff11_Summon.interactable = true;

                    Staff11_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
                }
                else if (StaffManager.Staff[10].Task == "Staff_Job_Task2" || StaffManager.Staff[10].Task == "R&D | GENERATING NC")
                {
                    SummonStaff11_Text.LocalizationId = "General_Cancel";
                    Staff11_Summon.interactable = true;

                    Staff11_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
                }
                else
                {
                    SummonStaff11_Text.LocalizationId = "Staff_Job_Busy";

                    Staff11_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
                }
            }
            else if (!StatManager.ShiftInProgress)
            {
                Staff11_Status.LocalizationId = "Staff_Job_OffDuty";
                
                Staff11_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }

            StaffSlot11_Number = StaffManager.Staff[10].Number;
            // Same Number-indexed portrait lookup as the earlier slots.
            Staff11_image.overrideSprite = StaffProfileSprites[StaffSlot11_Number];
        }

        if (StaffManager.Staff.Count >= 12)
        {
            Staff12_element.SetActive(true);
            Staff12_Name.LocalizationId = StaffManager.Staff[11].Name;
            Staff12_CP_Contribution.text = (StaffManager.Staff[11].CP * StatManager.StaffMoraleLevel) + "";

            if (StatManager.ShiftInProgress)
            {
                Staff12_Status.LocalizationId = StaffManager.Staff[11].Task;
                if (StaffManager.Staff[11].Task == "AVAILABLE" || StaffManager.Staff[11].Task == "Staff_Job_Available")
                {
                    SummonStaff12_Text.LocalizationId = "Staff_Job_Summon";
                    Staff12_Summon.interactable = true;

                    Staff12_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
                }
                else if (StaffManager.Staff[11].Task == "R&D | GENERATING NC" || StaffManager.Staff[11].Task == "Staff_Job_Task2")
                {
                    SummonStaff12_Text.LocalizationId = "General_Cancel";
                    Staff12_Summon.interactable = true;

                    Staff12_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
                }
                else
                {
                    SummonStaff12_Text.LocalizationId = "Staff_Job_Busy";

                    Staff12_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
                }
            }
            else if (!StatManager.ShiftInProgress)
            {
                Staff12_Status.LocalizationId = "Staff_Job_OffDuty";
                
                Staff12_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }

            StaffSlot12_Number = StaffManager.Staff[11].Number;
            // Same Number-indexed portrait lookup as the earlier slots.
            Staff12_image.overrideSprite = StaffProfileSprites[StaffSlot12_Number];
        }

        if (StaffManager.Staff.Count >= 13)
        {
            // The last slot. Roster entries past index 12 get no slot on this screen.
            Staff13_element.SetActive(true);
            Staff13_Name.LocalizationId = StaffManager.Staff[12].Name;
            Staff13_CP_Contribution.text = (StaffManager.Staff[12].CP * StatManager.StaffMoraleLevel) + "";

            if (StatManager.ShiftInProgress)
            {
                Staff13_Status.LocalizationId = StaffManager.Staff[12].Task;
                if (StaffManager.Staff[12].Task == "AVAILABLE" || StaffManager.Staff[12].Task == "Staff_Job_Available")
                {
                    SummonStaff13_Text.LocalizationId = "Staff_Job_Summon";
                    Staff13_Summon.interactable = true;

                    Staff13_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
                }
                else if (StaffManager.Staff[12].Task == "R&D | GENERATING NC" || StaffManager.Staff[12].Task == "Staff_Job_Task2")
                {
                    SummonStaff13_Text.LocalizationId = "General_Cancel";
                    Staff13_Summon.interactable = true;

                    Staff13_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
                }
                else
                {
                    SummonStaff13_Text.LocalizationId = "Staff_Job_Busy";

                    Staff13_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
                }
            }
            else if (!StatManager.ShiftInProgress)
            {
                Staff13_Status.LocalizationId = "Staff_Job_OffDuty";
                
                Staff13_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }

            StaffSlot13_Number = StaffManager.Staff[12].Number;
            // Same Number-indexed portrait lookup as the earlier slots.
            Staff13_image.overrideSprite = StaffProfileSprites[StaffSlot13_Number];
        }

        // The total comes straight from StaffManager rather than from the slot values above, and
        // no space is placed before CP. For example, 42 displays "YOUR STAFF CONTRIBUTE 42CP PER
        // DAY".
        TotalStaffCPContributionText.text = "YOUR STAFF CONTRIBUTE " + StaffManager.totalStaffCP_WithMorale + "CP PER DAY";
    }

    /// <summary>
    /// Button handler for slot 1. It stores a 1-based slot number and disables this slot's summon
    /// button, without the Task2 cancel step the other handlers have.
    /// </summary>
    public void ChooseStaff1()
    {
        StaffManager.StaffMemberHighlighted = 1;
        Staff1_Summon.interactable = false;
    }

    /// <summary>
    /// Button handler for slot 2. It highlights slot 2, which is list index 1, so the roster must
    /// hold at least two members or the indexer throws.
    /// </summary>
    public void ChooseStaff2()
    {
        StaffManager.StaffMemberHighlighted = 2;
        // Clicking while the member is on Task2 acts as the cancel offered by the label set in
        // UpdateStaffScreenDetails.
        if(StaffManager.Staff[1].Task == "R&D | GENERATING NC" || StaffManager.Staff[1].Task == "Staff_Job_Task2")
        {
            // Either matching form is replaced by the localization-id form of available, so later
            // checks accepting both forms still see it as available.
            StaffManager.Staff[1].Task = "Staff_Job_Available";
            SummonStaff2_Text.LocalizationId = "Staff_Job_Summon";
        }
    }

    /// <summary>
    /// Handler for slot 3, list index 2. It highlights the slot and cancels Task2 in the same way
    /// as slot 2.
    /// </summary>
    public void ChooseStaff3()
    {
        StaffManager.StaffMemberHighlighted = 3;
        if (StaffManager.Staff[2].Task == "R&D | GENERATING NC" || StaffManager.Staff[2].Task == "Staff_Job_Task2")
        {
            StaffManager.Staff[2].Task = "Staff_Job_Available";
            SummonStaff3_Text.LocalizationId = "Staff_Job_Summon";
        }
    }

    /// <summary>
    /// Handler for slot 4, list index 3. It needs at least four roster entries.
    /// </summary>
    public void ChooseStaff4()
    {
        StaffManager.StaffMemberHighlighted = 4;
        if (StaffManager.Staff[3].Task == "R&D | GENERATING NC" || StaffManager.Staff[3].Task == "Staff_Job_Task2")
        {
            StaffManager.Staff[3].Task = "Staff_Job_Available";
            SummonStaff4_Text.LocalizationId = "Staff_Job_Summon";
        }
    }

    /// <summary>
    /// Handler for slot 5, list index 4. It needs at least five roster entries.
    /// </summary>
    public void ChooseStaff5()
    {
        StaffManager.StaffMemberHighlighted = 5;
        if (StaffManager.Staff[4].Task == "R&D | GENERATING NC" || StaffManager.Staff[4].Task == "Staff_Job_Task2")
        {
            StaffManager.Staff[4].Task = "Staff_Job_Available";
            SummonStaff5_Text.LocalizationId = "Staff_Job_Summon";
        }
    }

    /// <summary>
    /// Handler for slot 6, list index 5. It needs at least six roster entries.
    /// </summary>
    public void ChooseStaff6()
    {
        StaffManager.StaffMemberHighlighted = 6;
        if (StaffManager.Staff[5].Task == "R&D | GENERATING NC" || StaffManager.Staff[5].Task == "Staff_Job_Task2")
        {
            StaffManager.Staff[5].Task = "Staff_Job_Available";
            SummonStaff6_Text.LocalizationId = "Staff_Job_Summon";
        }
    }

    /// <summary>
    /// Handler for slot 7, list index 6. It needs at least seven roster entries.
    /// </summary>
    public void ChooseStaff7()
    {
        StaffManager.StaffMemberHighlighted = 7;
        if (StaffManager.Staff[6].Task == "R&D | GENERATING NC" || StaffManager.Staff[6].Task == "Staff_Job_Task2")
        {
            StaffManager.Staff[6].Task = "Staff_Job_Available";
            SummonStaff7_Text.LocalizationId = "Staff_Job_Summon";
        }
    }

    /// <summary>
    /// Handler for slot 8, list index 7. It needs at least eight roster entries.
    /// </summary>
    public void ChooseStaff8()
    {
        StaffManager.StaffMemberHighlighted = 8;
        if (StaffManager.Staff[7].Task == "R&D | GENERATING NC" || StaffManager.Staff[7].Task == "Staff_Job_Task2")
        {
            StaffManager.Staff[7].Task = "Staff_Job_Available";
            SummonStaff8_Text.LocalizationId = "Staff_Job_Summon";
        }
    }

    /// <summary>
    /// Handler for slot 9, list index 8. It needs at least nine roster entries.
    /// </summary>
    public void ChooseStaff9()
    {
        StaffManager.StaffMemberHighlighted = 9;
        if (StaffManager.Staff[8].Task == "R&D | GENERATING NC" || StaffManager.Staff[8].Task == "Staff_Job_Task2")
        {
            StaffManager.Staff[8].Task = "Staff_Job_Available";
            SummonStaff9_Text.LocalizationId = "Staff_Job_Summon";
        }
    }

    /// <summary>
    /// Handler for slot 10, list index 9. It needs at least ten roster entries.
    /// </summary>
    public void ChooseStaff10()
    {
        StaffManager.StaffMemberHighlighted = 10;
        if (StaffManager.Staff[9].Task == "R&D | GENERATING NC" || StaffManager.Staff[9].Task == "Staff_Job_Task2")
        {
            StaffManager.Staff[9].Task = "Staff_Job_Available";
            SummonStaff10_Text.LocalizationId = "Staff_Job_Summon";
        }
    }

    /// <summary>
    /// Handler for slot 11, list index 10. It needs at least eleven roster entries.
    /// </summary>
    public void ChooseStaff11()
    {
        StaffManager.StaffMemberHighlighted = 11;
        if (StaffManager.Staff[10].Task == "R&D | GENERATING NC" || StaffManager.Staff[10].Task == "Staff_Job_Task2")
        {
            StaffManager.Staff[10].Task = "Staff_Job_Available";
            SummonStaff11_Text.LocalizationId = "Staff_Job_Summon";
        }
    }

    /// <summary>
    /// Handler for slot 12, list index 11. It needs at least twelve roster entries.
    /// </summary>
    public void ChooseStaff12()
    {
        StaffManager.StaffMemberHighlighted = 12;
        if (StaffManager.Staff[11].Task == "R&D | GENERATING NC" || StaffManager.Staff[11].Task == "Staff_Job_Task2")
        {
            StaffManager.Staff[11].Task = "Staff_Job_Available";
            SummonStaff12_Text.LocalizationId = "Staff_Job_Summon";
        }
    }

    /// <summary>
    /// Handler for slot 13, list index 12. It needs the full thirteen roster entries.
    /// </summary>
    public void ChooseStaff13()
    {
        StaffManager.StaffMemberHighlighted = 13;
        if (StaffManager.Staff[12].Task == "R&D | GENERATING NC" || StaffManager.Staff[12].Task == "Staff_Job_Task2")
        {
            StaffManager.Staff[12].Task = "Staff_Job_Available";
            SummonStaff13_Text.LocalizationId = "Staff_Job_Summon";
        }
    }

    /// <summary>
    /// Disables all thirteen summon buttons, including those of empty slots, whatever the roster
    /// size. Only the interactable flag changes, and labels and colours stay as they were.
    /// </summary>
    public void AllSummonButtonsInactive()
    {
        Staff1_Summon.interactable = false;
        Staff2_Summon.interactable = false;
        Staff3_Summon.interactable = false;
        Staff4_Summon.interactable = false;
        Staff5_Summon.interactable = false;
        Staff6_Summon.interactable = false;
        Staff7_Summon.interactable = false;
        Staff8_Summon.interactable = false;
        Staff9_Summon.interactable = false;
        Staff10_Summon.interactable = false;
        Staff11_Summon.interactable = false;
        Staff12_Summon.interactable = false;
        Staff13_Summon.interactable = false;
    }

    /// <summary>
    /// Refreshes the screen and then makes a second, shift-independent pass over the summon
    /// buttons. Being last, this pass decides each button's interactable state and each status
    /// colour.
    /// </summary>
    public void ResetSummonButtons()
    {
        // The refresh comes first so that the decisions below overwrite its results rather than
        // the reverse.
        UpdateStaffScreenDetails();

        // While sleeping, every button is disabled and the per-slot pass is skipped, which undoes
        // any buttons the refresh may have re-enabled.
        if (TimeManager.Sleeping)
        {
            AllSummonButtonsInactive();
            return;
        }

        // Count > 0 is the same guard as >= 1, and the blocks are cumulative as in
        // UpdateStaffScreenDetails.
        if (StaffManager.Staff.Count > 0)
        {
            // Six task values count as actionable: available, Task1 and Task2, each in both its
            // legacy text and its localization-id form. The shift flag is not consulted here.
            if (StaffManager.Staff[0].Task == "AVAILABLE" || StaffManager.Staff[0].Task == "RESEARCH & DEVELOPMENT" || StaffManager.Staff[0].Task == "R&D | GENERATING NC" || StaffManager.Staff[0].Task == "Staff_Job_Available" || StaffManager.Staff[0].Task == "Staff_Job_Task1" || StaffManager.Staff[0].Task == "Staff_Job_Task2")
            {
                // Only the interactable flag is set, so the label keeps what the refresh wrote
                // (summon, cancel or off-duty).
                Staff1_Summon.interactable = true;
                
                // This overrides the refresh's colour. For example, a Task2 member shown in the
                // busy colour during the refresh ends up in the available colour after this line.
                Staff1_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
            }
            else
            {
                // Every other task labels the button busy. Its interactable flag is left unchanged
                // here.
                SummonStaff1_Text.LocalizationId = "Staff_Job_Busy";
                
                Staff1_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }
        }

        if (StaffManager.Staff.Count >= 2)
        {
            // Because the shift is not checked, an off-duty member with an available task is
            // enabled and recoloured here, while the status text still reads off-duty from the
            // refresh.
            if (StaffManager.Staff[1].Task == "AVAILABLE" || StaffManager.Staff[1].Task == "RESEARCH & DEVELOPMENT" || StaffManager.Staff[1].Task == "R&D | GENERATING NC" || StaffManager.Staff[1].Task == "Staff_Job_Available" || StaffManager.Staff[1].Task == "Staff_Job_Task1" || StaffManager.Staff[1].Task == "Staff_Job_Task2")
            {
                Staff2_Summon.interactable = true;
                
                Staff2_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
            }
            else
            {
                SummonStaff2_Text.LocalizationId = "Staff_Job_Busy";
                
                Staff2_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }
        }

        if (StaffManager.Staff.Count >= 3)
        {
            // Same six-value test for slot 3.
            if (StaffManager.Staff[2].Task == "AVAILABLE" || StaffManager.Staff[2].Task == "RESEARCH & DEVELOPMENT" || StaffManager.Staff[2].Task == "R&D | GENERATING NC" || StaffManager.Staff[2].Task == "Staff_Job_Available" || StaffManager.Staff[2].Task == "Staff_Job_Task1" || StaffManager.Staff[2].Task == "Staff_Job_Task2")
            {
                Staff3_Summon.interactable = true;
                
                Staff3_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
            }
            else
            {
                SummonStaff3_Text.LocalizationId = "Staff_Job_Busy";
                
                Staff3_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }
        }

        if (StaffManager.Staff.Count >= 4)
        {
            // Same six-value test for slot 4. A Task1 member, labelled busy on shift by the
            // refresh, is enabled here.
            if (StaffManager.Staff[3].Task == "AVAILABLE" || StaffManager.Staff[3].Task == "RESEARCH & DEVELOPMENT" || StaffManager.Staff[3].Task == "R&D | GENERATING NC" || StaffManager.Staff[3].Task == "Staff_Job_Available" || StaffManager.Staff[3].Task == "Staff_Job_Task1" || StaffManager.Staff[3].Task == "Staff_Job_Task2")
            {
                Staff4_Summon.interactable = true;
                
                Staff4_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
            }
            else
            {
                SummonStaff4_Text.LocalizationId = "Staff_Job_Busy";
                
                Staff4_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }
        }

        if (StaffManager.Staff.Count >= 5)
        {
            // Same six-value test for slot 5.
            if (StaffManager.Staff[4].Task == "AVAILABLE" || StaffManager.Staff[4].Task == "RESEARCH & DEVELOPMENT" || StaffManager.Staff[4].Task == "R&D | GENERATING NC" || StaffManager.Staff[4].Task == "Staff_Job_Available" || StaffManager.Staff[4].Task == "Staff_Job_Task1" || StaffManager.Staff[4].Task == "Staff_Job_Task2")
            {
                Staff5_Summon.interactable = true;
                
                Staff5_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
            }
            else
            {
                SummonStaff5_Text.LocalizationId = "Staff_Job_Busy";
                
                Staff5_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }
        }

        if (StaffManager.Staff.Count >= 6)
        {
            // Same six-value test for slot 6.
            if (StaffManager.Staff[5].Task == "AVAILABLE" || StaffManager.Staff[5].Task == "RESEARCH & DEVELOPMENT" || StaffManager.Staff[5].Task == "R&D | GENERATING NC" || StaffManager.Staff[5].Task == "Staff_Job_Available" || StaffManager.Staff[5].Task == "Staff_Job_Task1" || StaffManager.Staff[5].Task == "Staff_Job_Task2")
            {
                Staff6_Summon.interactable = true;
                
                Staff6_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
            }
            else
            {
                SummonStaff6_Text.LocalizationId = "Staff_Job_Busy";
                
                Staff6_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }
        }

        if (StaffManager.Staff.Count >= 7)
        {
            // Same six-value test for slot 7.
            if (StaffManager.Staff[6].Task == "AVAILABLE" || StaffManager.Staff[6].Task == "RESEARCH & DEVELOPMENT" || StaffManager.Staff[6].Task == "R&D | GENERATING NC" || StaffManager.Staff[6].Task == "Staff_Job_Available" || StaffManager.Staff[6].Task == "Staff_Job_Task1" || StaffManager.Staff[6].Task == "Staff_Job_Task2")
            {
                Staff7_Summon.interactable = true;
                
                Staff7_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
            }
            else
            {
                SummonStaff7_Text.LocalizationId = "Staff_Job_Busy";
                
                Staff7_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }
        }

        if (StaffManager.Staff.Count >= 8)
        {
            // Same six-value test for slot 8.
            if (StaffManager.Staff[7].Task == "AVAILABLE" || StaffManager.Staff[7].Task == "RESEARCH & DEVELOPMENT" || StaffManager.Staff[7].Task == "R&D | GENERATING NC" || StaffManager.Staff[7].Task == "Staff_Job_Available" || StaffManager.Staff[7].Task == "Staff_Job_Task1" || StaffManager.Staff[7].Task == "Staff_Job_Task2")
            {
                Staff8_Summon.interactable = true;
                
                Staff8_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
            }
            else
            {
                SummonStaff8_Text.LocalizationId = "Staff_Job_Busy";
                
                Staff8_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }
        }

        if (StaffManager.Staff.Count >= 9)
        {
            // Same six-value test for slot 9.
            if (StaffManager.Staff[8].Task == "AVAILABLE" || StaffManager.Staff[8].Task == "RESEARCH & DEVELOPMENT" || StaffManager.Staff[8].Task == "R&D | GENERATING NC" || StaffManager.Staff[8].Task == "Staff_Job_Available" || StaffManager.Staff[8].Task == "Staff_Job_Task1" || StaffManager.Staff[8].Task == "Staff_Job_Task2")
            {
                Staff9_Summon.interactable = true;
                
                Staff9_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
            }
            else
            {
                SummonStaff9_Text.LocalizationId = "Staff_Job_Busy";
                
                Staff9_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }
        }

        if (StaffManager.Staff.Count >= 10)
        {
            // Same six-value test for slot 10.
            if (StaffManager.Staff[9].Task == "AVAILABLE" || StaffManager.Staff[9].Task == "RESEARCH & DEVELOPMENT" || StaffManager.Staff[9].Task == "R&D | GENERATING NC" || StaffManager.Staff[9].Task == "Staff_Job_Available" || StaffManager.Staff[9].Task == "Staff_Job_Task1" || StaffManager.Staff[9].Task == "Staff_Job_Task2")
            {
                Staff10_Summon.interactable = true;
                
                Staff10_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
            }
            else
            {
                SummonStaff10_Text.LocalizationId = "Staff_Job_Busy";
                
                Staff10_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }
        }

        if (StaffManager.Staff.Count >= 11)
        {
            // Same six-value test for slot 11.
            if (StaffManager.Staff[10].Task == "AVAILABLE" || StaffManager.Staff[10].Task == "RESEARCH & DEVELOPMENT" || StaffManager.Staff[10].Task == "R&D | GENERATING NC" || StaffManager.Staff[10].Task == "Staff_Job_Available" || StaffManager.Staff[10].Task == "Staff_Job_Task1" || StaffManager.Staff[10].Task == "Staff_Job_Task2")
            {
                Staff11_Summon.interactable = true;
                
                Staff11_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
            }
            else
            {
                SummonStaff11_Text.LocalizationId = "Staff_Job_Busy";
                
                Staff11_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }
        }

        if (StaffManager.Staff.Count >= 12)
        {
            // Same six-value test for slot 12.
            if (StaffManager.Staff[11].Task == "AVAILABLE" || StaffManager.Staff[11].Task == "RESEARCH & DEVELOPMENT" || StaffManager.Staff[11].Task == "R&D | GENERATING NC" || StaffManager.Staff[11].Task == "Staff_Job_Available" || StaffManager.Staff[11].Task == "Staff_Job_Task1" || StaffManager.Staff[11].Task == "Staff_Job_Task2")
            {
                Staff12_Summon.interactable = true;
                
                Staff12_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
            }
            else
            {
                SummonStaff12_Text.LocalizationId = "Staff_Job_Busy";
                
                Staff12_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }
        }

        if (StaffManager.Staff.Count >= 13)
        {
            // Same six-value test for slot 13, the last slot shown.
            if (StaffManager.Staff[12].Task == "AVAILABLE" || StaffManager.Staff[12].Task == "RESEARCH & DEVELOPMENT" || StaffManager.Staff[12].Task == "R&D | GENERATING NC" || StaffManager.Staff[12].Task == "Staff_Job_Available" || StaffManager.Staff[12].Task == "Staff_Job_Task1" || StaffManager.Staff[12].Task == "Staff_Job_Task2")
            {
                Staff13_Summon.interactable = true;
                
                Staff13_Status.color = new Color(0.15416667f, 0.9411765f, 0.7764706f, 1f);
            }
            else
            {
                SummonStaff13_Text.LocalizationId = "Staff_Job_Busy";
                
                Staff13_Status.color = new Color(0.91764706f, 0.4117647f, 0.4117647f, 1f);
            }
        }
    }

    /// <summary>
    /// Shifts the selection history only when the EventSystem's selection differs from the one last
    /// seen. For example, selecting A then B leaves lastSelectedGameObject = A and
    /// currentSelectedGameObject_Recent = B, and repeated calls with B still selected change
    /// nothing.
    /// </summary>
    public void GetLastGameObjectSelected()
    {
        // Object comparison, so moving from something to no selection also counts as a change and
        // records null as the recent selection.
        if (eventSystem.currentSelectedGameObject != currentSelectedGameObject_Recent)
        {
            lastSelectedGameObject = currentSelectedGameObject_Recent;
            currentSelectedGameObject_Recent = eventSystem.currentSelectedGameObject;
        }
    }

    public void SetLastSelected()
    {
        // Reselects the most recent object the tracker saw, which may be null if nothing was
        // tracked. The static flag is then raised.
        eventSystem.SetSelectedGameObject(currentSelectedGameObject_Recent);
        AllowLastSelected = true;
    }
}
