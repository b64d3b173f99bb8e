/// <summary>
/// Matches GPGSIds name for name and value for value; const strings are copied into calling code at
/// compile time, so a changed value needs that code rebuilt.
/// </summary>
public static class GoogleIos
{
    public const string leaderboard_noob = "YOUR_LEADERBOARD_NOOB_ID";
    public const string achievement_freebie_collect = "YOUR_ACHIEVEMENT_FREEBIE_COLLECT_ID";
    public const string achievement_gacha_go = "YOUR_ACHIEVEMENT_GACHA_GO_ID";
    public const string achievement_the_premium_buddy_club = "YOUR_ACHIEVEMENT_PREMIUM_BUDDY_CLUB_ID";
    public const string achievement_new_rising_star = "YOUR_ACHIEVEMENT_NEW_RISING_STAR_ID";
    public const string achievement_new_challenger = "YOUR_ACHIEVEMENT_NEW_CHALLENGER_ID";
}
