/*
 * Maps achievements for a generic AchievementManager keyed by int ids and int stats. The console
 * trophy and achievement lookups pass ids through unchanged, and the Steam lookup turns ids 1 to
 * 21 into API names, with any other id falling through to null. The progress and stat overrides
 * have empty bodies, so calls to them do nothing at this level.
 */
using UnityEngine;
using DrabeLia.Achievements;
using DrabeLia.Core;

public class HS_AchievementManager : AchievementManager<int, int, HS_AchievementManager>
{
    /// <summary>
    /// Runs at runtime load and reads Instance once, only so the singleton accessor is touched
    /// before any scene code asks for it.
    /// </summary>
    [RuntimeInitializeOnLoadMethod]
    static void Init()
    {
        var am = Instance;
    }

    public override void SetAchievementProgress(int AchievementId, uint Progress, uint Total)
    {
    }
    public override void UpdateStatValue(int StatId, int Value)
    {
    }

    protected override int PS4_GetTrophyId(int AchievementId)
    {
        return AchievementId;
    }

    protected override int Xbox_GetAchievementId(int AchievementId)
    {
        return AchievementId;
    }

    /// <summary>
    /// Clamps Current to Max, then widens to ulong before multiplying so Current * 100 cannot
    /// overflow uint. For example, 150 of 120 clamps to 120 and gives 100, and 1 of 3 gives 33
    /// because division truncates. Max must be nonzero.
    /// </summary>
    uint CalculatePercentage(uint Current, uint Max)
    {
        if (Current > Max)
        {
            Current = Max;
        }
        return (uint)((Current * 100UL) / Max);
    }

    protected override string Steam_GetAchievementName(int AchievementId)
    {
        switch (AchievementId)
        {
            case 1:
                return "H01_RISE_AND_SHINE";
            case 2:
                return "H02_BEST_FRIENDS";
            case 3:
                return "H03_ROAD_TO_RECOVERY";
            case 4:
                return "H04_SUPER_AVERAGE";
            case 5:
                return "H05_PIPE_DREAMS";
            case 6:
                return "H06_POCKET_CHANGE";
            case 7:
                return "H07_HALFWAY_THERE";
            case 8:
                return "H08_WHATS_IN_THE_BOX";
            case 9:
                return "H09_THE_ALTERCATION";

            case 10:
                return "H10_GETTING_THERE";
            case 11:
                return "H11_NEARLY_THERE";
            case 12:
                return "H12_NO_I_IN_TEAM";
            case 13:
                return "H13_BRIGHT_SPARK";
            case 14:
                return "H14_REVELATION";
            case 15:
                return "H15_THE_TRUTH";
            case 16:
                return "H16_RELEASE";
            case 17:
                return "H17_LOADED";
            case 18:
                return "H18_UNSPUN";

            case 19:
                return "H19_FULL_HOUSE";
            case 20:
                return "H20_CHANGING_ROOMS";
            case 21:
                return "H21_SNAPPY_DRESSER";
        }
        return null;
    }
}
