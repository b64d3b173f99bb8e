/// <summary>
/// Where a new random mini game is drawn from: picking a league, or replaying from the results.
/// </summary>
public enum TypeRandomMiniGame
{
    SELECT_LEAGUE,
    REPLAY_FROM_PAGE_RESULT
}
