/// <summary>
/// Computer opponent for the sorting game: it taps the buttons in ascending order of their values.
/// </summary>
public class STBBot : PoolBot<STBSet>
{
    protected override void AddResponses()
    {
        // The values are unique, so IndexOf finds the one button holding the next value.
        TapInTurn(currentSet.SortedValue.ConvertAll(v => currentSet.Values.IndexOf(v)));
    }
}
