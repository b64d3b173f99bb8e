/// <summary>
/// The end-of-set bomb of the code mini games: the same view as the older scene's
/// DTBEndSetBombContainer (all slots correct on a win, the explosion on a loss).
/// </summary>
public class EndSetBomb : DTBEndSetBombContainer
{
}
