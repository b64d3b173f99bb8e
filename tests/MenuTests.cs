using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The path from the first scene through the menus, started as the host starts it.</summary>
public class MenuTests : World
{
    static void Launch() => HostRun.Start(HostRun.Parse(new string[0]));

    static string Tap(string name)
    {
        string result = HostRun.Tap(name);
        Assert.StartsWith("clicked", result);
        return result;
    }

    static bool Onboarding() => Object.FindObjectOfType<OnboardingManager>() != null;

    // First launch: the onboarding slides, skipped, then the online intro, into the online home.
    static void FirstLaunchToOnlineHome()
    {
        Launch();
        Assert.True(Engine.RunUntil(Onboarding, 5));
        Tap("ButtonSkip");
        Assert.True(Engine.RunUntil(() => HostRun.FindButton("ButtonPlayOnline") != null, 3));
        Tap("ButtonPlayOnline");
        Assert.True(Engine.RunUntil(() => HostRun.FindButton("ButtonBrainIton") != null, 3));
        Tap("ButtonBrainIton");
        Assert.True(Engine.RunUntil(() => GameData.Instance.StateGame == EnumStateGame.MENU_PLAY_ONLINE, 3));
    }

    [Fact]
    public void FirstLaunchRunsOnboardingAndTheSecondSkipsIt()
    {
        FirstLaunchToOnlineHome();
        Assert.Equal(EnumStepOnBoarding.ONBOARDING_PLAY_GAME, GameData.Instance.OnBoardingStep);
        Assert.False(GameData.IsOfflineMode);
        Assert.Equal(PlayerType.AI_BOT, GameData.PlayerType);
        PlayerPrefs.Save();

        // A second launch reads the saved step: no slides, the start screen's own intro.
        Relaunch();
        Launch();
        Assert.False(Engine.RunUntil(Onboarding, 5));
        Assert.Equal("MainMenu", Engine.ActiveSceneName);
        Assert.Equal(EnumStepOnBoarding.ONBOARDING_PLAY_GAME, GameData.Instance.OnBoardingStep);
        Assert.NotNull(HostRun.FindButton("ButtonPlayLocal"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TopicPopupPicksTheTopicsMiniGame()
    {
        FirstLaunchToOnlineHome();
        Engine.Run(1f);
        Tap("ButtonTabObj/AllButton[2]");
        Engine.Run(0.5f);
        var topics = ((AssetData)Engine.Asset(typeof(AssetData))).ListTopicPack;
        int numbers = topics.FindIndex(t => t.ListDataMiniGame.Any(g => g.GameId == GameId.MN));
        Tap("Container/PrefabOneButtonTopic(Clone)[" + numbers + "]");
        Engine.Run(0.5f);

        // The popup lists the topic's mini-games, in its order; the MN card's play button picks MN.
        var cards = Object.FindObjectsOfType<OMOneMiniGame>();
        Assert.Equal(topics[numbers].ListDataMiniGame.Select(g => g.GameId), cards.Select(c => c.SaveOneMiniGame.GameId));
        var mn = cards.Single(c => c.SaveOneMiniGame.GameId == GameId.MN);
        Tap(HostRun.PathOf(mn.ButtonPlay.transform) + "[" + cards.ToList().IndexOf(mn) + "]");
        Assert.Equal(GameId.MN, GameData.GameId);
        Assert.Equal(GameId.MN, GameData.Instance.MiniGameToPlay.MiniGame.GameId);
        Assert.True(GameData.Instance.MiniGameToPlay.IsPlayFromTopicPopOut);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void OnboardingStepIsStoredOnlyForward()
    {
        // The setter stores the step; the slides move it only from the start.
        GameData.Instance.OnBoardingStep = EnumStepOnBoarding.ONBOARDING_PROFILE;
        Assert.Equal((int)EnumStepOnBoarding.ONBOARDING_PROFILE, PlayerPrefs.GetInt("onboardingStep"));
        Assert.True(GameData.Instance.IsOnboarding);
        GameData.Instance.OnBoardingStep = EnumStepOnBoarding.LENGTH;
        Assert.False(GameData.Instance.IsOnboarding);
        PlayerPrefs.Save();
        Relaunch();
        Assert.Equal(EnumStepOnBoarding.LENGTH, GameData.Instance.OnBoardingStep);
    }
}
