/// <summary>
/// Tags of the rewarded videos; the tag comes back with the video's result, so each screen
/// answers only its own videos.
/// </summary>
public enum AdTypeTag
{
    FreeBie,
    Double_Reward
}
