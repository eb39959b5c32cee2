/*
 * Picks the chapter label and title localization ids from StatManager.ChapterNumber, for chapters
 * 1 to 4 only. Start sets them once, and Update repeats the same mapping every frame, so a chapter
 * change made while the scene runs shows on the next frame. Any other chapter number leaves both
 * ids as they were last set.
 */
using UnityEngine;
using DrabeLia.UI;

public class ChapterManager : MonoBehaviour
{
    public LocalizedText ChapterNumberText;
    public LocalizedText ChapterName;

    // Start is called before the first frame update
    void Start()
    {
        // The checks are separate ifs, but only one can match because ChapterNumber has a single
        // value.
        if (StatManager.ChapterNumber == 1)
        {
            ChapterNumberText.LocalizationId = "ChapterSelect_Part_PartOne";
            ChapterName.LocalizationId = "ChapterSelect_Title_RiseAndShine";
        }
        if (StatManager.ChapterNumber == 2)
        {
            ChapterNumberText.LocalizationId = "ChapterSelect_Part_PartTwo";
            ChapterName.LocalizationId = "ChapterSelect_Title_AverageJoe";
        }
        if (StatManager.ChapterNumber == 3)
        {
            ChapterNumberText.LocalizationId = "ChapterSelect_Part_PartThree";
            ChapterName.LocalizationId = "ChapterSelect_Title_Answers";
        }
        if (StatManager.ChapterNumber == 4)
        {
            ChapterNumberText.LocalizationId = "ChapterSelect_Part_PartFour";
            ChapterName.LocalizationId = "ChapterSelect_Title_Clarity";
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Same table as Start; a change to a chapter's ids has to be made in both places or the
        // Update copy will overwrite the Start copy on the first frame.
        if (StatManager.ChapterNumber == 1)
        {
            ChapterNumberText.LocalizationId = "ChapterSelect_Part_PartOne";
            ChapterName.LocalizationId = "ChapterSelect_Title_RiseAndShine";
        }
        if (StatManager.ChapterNumber == 2)
        {
            ChapterNumberText.LocalizationId = "ChapterSelect_Part_PartTwo";
            ChapterName.LocalizationId = "ChapterSelect_Title_AverageJoe";
        }
        if (StatManager.ChapterNumber == 3)
        {
            ChapterNumberText.LocalizationId = "ChapterSelect_Part_PartThree";
            ChapterName.LocalizationId = "ChapterSelect_Title_Answers";
        }
        if (StatManager.ChapterNumber == 4)
        {
            ChapterNumberText.LocalizationId = "ChapterSelect_Part_PartFour";
            ChapterName.LocalizationId = "ChapterSelect_Title_Clarity";
        }
    }
}
