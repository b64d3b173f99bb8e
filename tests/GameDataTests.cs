using UnityEngine;
using Xunit;

public class GameDataTests : World
{
    [Fact]
    public void SettingsWrittenThroughGameDataAreRestoredOnTheNextLaunch()
    {
        Assert.True(GameData.Instance.IsPlayMusic);
        GameData.Instance.IsPlayMusic = false;
        GameData.Instance.IsPlaySoundFx = false;
        PlayerPrefs.Save();

        Relaunch();

        Assert.False(GameData.Instance.IsPlayMusic);
        Assert.False(GameData.Instance.IsPlaySoundFx);
    }
}
