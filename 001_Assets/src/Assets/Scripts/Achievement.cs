/// <summary>
/// Achievement ids, as HS_AchievementManager numbers them.
/// </summary>
public static class Achievement
{
    public const int ALL_CHARACTER_CONVERSATIONS = 2;    // H02_BEST_FRIENDS
}
