using System.Linq;
using System.Reflection;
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
    public void BackFromTheOnlineHomeTheStartScreensOnlineButtonLeadsThereAgain()
    {
        FirstLaunchToOnlineHome();
        Engine.Run(1f);
        Tap("Menus[1]/ButtonBack");
        Assert.True(Engine.RunUntil(() => HostRun.FindButton("ButtonPlayOnline") != null, 3));
        Engine.Run(1f);
        Tap("ButtonPlayOnline");
        Assert.True(Engine.RunUntil(() => Object.FindObjectOfType<MenuOnlineMode>() != null, 3));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void OnboardingSlidesGoOneAtATimeByDotOrSwipeAndTheLastEndsByItself()
    {
        Launch();
        Assert.True(Engine.RunUntil(Onboarding, 5));
        Engine.Run(1f);
        System.Func<MonoBehaviour> slide = () => Object.FindObjectsOfType<MonoBehaviour>().LastOrDefault(m => m.GetType().Name.StartsWith("OnBoardingIntro"));
        Assert.IsType<OnBoardingIntro1>(slide());
        // A dot moves one slide toward itself, however far it is.
        Tap("DotObj[4]");
        Engine.Run(1f);
        Assert.IsType<OnBoardingIntro2>(slide());
        Tap("DotObj[0]");
        Engine.Run(1f);
        Assert.IsType<OnBoardingIntro1>(slide());
        // A swipe right to left goes on by one as well.
        HostRun.Swipe(new Vector3(800, 960), new Vector3(300, 960));
        Engine.Run(1f);
        Assert.IsType<OnBoardingIntro2>(slide());
        for (int i = 2; i <= 4; i++) { Tap("DotObj[" + i + "]"); Engine.Run(1f); }
        // The last slide hides skip and the dots, and ends the onboarding when its title has shown.
        Assert.IsType<OnBoardingIntro5>(slide());
        Assert.Null(HostRun.FindButton("ButtonSkip"));
        Assert.Null(HostRun.FindButton("DotObj[0]"));
        Assert.True(Engine.RunUntil(() => !Onboarding(), 5));
        Assert.Equal(EnumStepOnBoarding.ONBOARDING_SHOW_INTRO, GameData.Instance.OnBoardingStep);
        Assert.True(Engine.RunUntil(() => HostRun.FindButton("ButtonPlayOnline") != null, 3));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AtTheProfileStepTheTopBarShowsTheCreateProfilePopupWhoseCloseEndsTheOnboarding()
    {
        FirstLaunchToOnlineHome();
        // The step that the free character's draw moves to (after the curtain's swipe).
        GameData.Instance.OnBoardingStep = EnumStepOnBoarding.ONBOARDING_PROFILE;
        Tap("ButtonTopBar");
        Engine.Run(1f);
        Assert.Null(Object.FindObjectOfType<PlayerStatsPopOut>());
        Assert.Equal("Noob Brain", Object.FindObjectOfType<BrainDudePopOutCreateProfile>().NameT.text);
        Tap("Close");
        Engine.Run(1f);
        Assert.Null(Object.FindObjectOfType<BrainDudePopOutCreateProfile>());
        Assert.Equal((int)EnumStepOnBoarding.LENGTH, PlayerPrefs.GetInt("onboardingStep"));
        Assert.False(GameData.Instance.IsOnboarding);
        Assert.Empty(Engine.Exceptions);
    }

    // From the topic tab: the numbers topic's MN card, the first league, into its match; the league's bet.
    static int TopicsMNMatch(bool afterOnboarding = false)
    {
        if (afterOnboarding) RewardsProfileTests.OnlineHome();
        else FirstLaunchToOnlineHome();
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
        Assert.True(GameData.Instance.MiniGameToPlay.IsPlayFromTopicPopOut);

        // The first league: its bet is paid on the pre-match screen, which then opens the match of the game picked.
        Assert.True(Engine.RunUntil(() => HostRun.FindButton("AllButtonLeage[0]") != null, 3));
        Engine.Run(1f);
        Tap("AllButtonLeage[0]");
        var noob = ((AssetData)Engine.Asset(typeof(AssetData))).ListLeague[0];
        Assert.True(Engine.RunUntil(() => Engine.ActiveSceneName == "BrainVsBrain", 40));
        Assert.Equal(9000 - noob.MoneyToBuy, GameData.Instance.CurrentCoffee);
        Engine.Step();
        Assert.IsType<MNRouter>(Assert.Single(Object.FindObjectsOfType<Router>()));
        return noob.MoneyToBuy;
    }

    [Fact]
    public void ThePreMatchScreenClosedJustBeforeTheSearchEndsFindsNoOpponent()
    {
        FirstLaunchToOnlineHome();
        Engine.Run(1f);
        Tap("Menus[1]/ButtonPlay");
        Assert.True(Engine.RunUntil(() => HostRun.FindButton("AllButtonLeage[0]") != null, 3));
        Engine.Run(1f);
        Tap("AllButtonLeage[0]");
        string opponent = GameData.Instance.UserPlayerTop.Name;
        // The screen slides in for 0.5 s; this seed's simulated search then takes 4 s. The close slides out for 0.5 s.
        Assert.True(Engine.RunUntil(() => Object.FindObjectOfType<ConnectingView>() != null, 3));
        Engine.Run(4.2f);
        Tap("ConnectingView(Clone)/ButtonClose");
        Engine.Run(1f);
        Assert.Null(Object.FindObjectOfType<ConnectingView>());
        Assert.Equal(opponent, GameData.Instance.UserPlayerTop.Name);
        Assert.True((bool)typeof(MainMenu).GetField("isUseButtonBack", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(MainMenu.Instance));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TopicsMiniGamePlaysAndItsResultsKeepTheLeagueBet()
    {
        int bet = TopicsMNMatch();

        // Back in the menu, the results: the bot won (the bottom player tapped nothing), so nothing comes back.
        Assert.True(Engine.RunUntil(() => Object.FindObjectOfType<OMFinish>() != null, 60));
        Assert.Equal("MainMenu", Engine.ActiveSceneName);
        Assert.True(ScoreManager.Instance.GetScorePlayer(PlayerPosition.TOP) > 0);
        Assert.Equal(0, ScoreManager.Instance.GetScorePlayer(PlayerPosition.BOTTOM));
        // Its OK button shows once the scores have been told.
        Engine.Run(8f);
        Tap("ButtonYay");
        Engine.Run(5f);
        Assert.Equal(9000 - bet, GameData.Instance.CurrentCoffee);
        Assert.Equal(9000, GameData.Instance.CurrentDiamond);
        // What the code saves of a match: the mini-game's play count and its high scores (none above 0 here).
        Assert.Equal(1, PlayerPrefs.GetInt("MNCount"));
        Assert.Equal("0+0+0+0+0+0+0+0", PlayerPrefs.GetString("MN"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheOnboardingsFreeCharacterIsRevealedBySwipingTheCurtainThenTheResultsGoHomeThroughTheBrainMachine()
    {
        TopicsMNMatch();
        Assert.True(Engine.RunUntil(() => Object.FindObjectOfType<OMFinish>() != null, 60));
        Engine.Run(8f);
        Tap("ButtonYay");
        // The onboarding's first results offer a free character: its draw page, which has no way out but the curtain.
        Assert.True(Engine.RunUntil(() => HostRun.FindButton("ButtonBuyCharacter") != null, 10));
        Tap("ButtonBuyCharacter");
        Engine.Run(2f);
        var draw = Object.FindObjectOfType<SupriseMePage>();
        Assert.True(draw.TextTopBottomOnboarding.gameObject.activeSelf);
        Assert.False(draw.ButtonClose.gameObject.activeSelf);
        Assert.Equal(EnumStepOnBoarding.ONBOARDING_PLAY_GAME, GameData.Instance.OnBoardingStep);

        // Swiped right to left, the curtain opens on the level's one gold character, which becomes the player's, for nothing.
        int coffee = GameData.Instance.CurrentCoffee;
        HostRun.Swipe(new Vector3(700, 960), new Vector3(200, 960));
        Assert.Equal(coffee, GameData.Instance.CurrentCoffee);
        var characters = ((AssetData)Engine.Asset(typeof(AssetData))).ListCharacters;
        int elf = characters.FindIndex(c => c.Name == "Elf");
        Assert.True(characters[elf].IsActive);
        Assert.Equal(elf, GameData.Instance.UserPlayerBottom.CurrentIndexCharacter);
        Assert.Equal(EnumStepOnBoarding.ONBOARDING_PROFILE, GameData.Instance.OnBoardingStep);

        // Its OK, then the results' way home: the brain machine, its login page, closed, and the home.
        Assert.True(Engine.RunUntil(() => HostRun.FindButton("SupriseMePage(Clone)/ButtonYay") != null, 10));
        Tap("SupriseMePage(Clone)/ButtonYay");
        Assert.True(Engine.RunUntil(() => HostRun.FindButton("ButtonBackToHome") != null, 10));
        Tap("ButtonBackToHome");
        Assert.True(Engine.RunUntil(() => HostRun.FindButton("LoginPage/ButtonClose") != null, 15));
        Tap("LoginPage/ButtonClose");
        Assert.True(Engine.RunUntil(() => Object.FindObjectOfType<OMFinish>() == null, 5));
        Assert.True(Object.FindObjectOfType<OnlineMenuHome>().isActiveAndEnabled);
        Assert.Equal((int)EnumStepOnBoarding.ONBOARDING_PROFILE, PlayerPrefs.GetInt("onboardingStep"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AWonMatchBringsBothBetsBackAndItsResultsGoHomeThroughTheBrainMachine()
    {
        int bet = TopicsMNMatch(afterOnboarding: true);
        // The bottom player taps each question's right answer once its buttons are up.
        var set = typeof(Frontend.MathTentacle).GetField("currentSet", BindingFlags.NonPublic | BindingFlags.Instance);
        while (Engine.ActiveSceneName == "BrainVsBrain")
        {
            Engine.Step();
            var me = Object.FindObjectsOfType<Frontend.MNTentacle>().FirstOrDefault(t => t.Player == PlayerPosition.BOTTOM);
            if (me == null || !me.ButtonContainer.gameObject.activeInHierarchy) continue;
            Engine.Run(0.1f);
            var question = (MathSet)set.GetValue(me);
            var right = me.ButtonContainer.Buttons[question.Answers.IndexOf(question.CorrectAnswer)].GetComponent<UnityEngine.UI.Button>();
            if (right.IsActive() && right.interactable) MatchRun.Clicked(right.gameObject);
        }
        // The results tell the scores first; then their OK button.
        Assert.True(Engine.RunUntil(() => Object.FindObjectOfType<OMFinish>() != null, 15));
        Engine.Run(8f);
        Tap("ButtonYay");
        Engine.Run(5f);
        Assert.Equal(9000 - bet + 2 * bet, GameData.Instance.CurrentCoffee);

        // With no ad for the video offer, the brain metrics the match earned; home takes them through the machine.
        Assert.True(Engine.RunUntil(() => HostRun.FindButton("ButtonBackToHome")?.IsActive() == true, 20));
        Assert.Contains(Object.FindObjectOfType<OMFinish>().PlayerBottom.BubbleObj.GetListMetrics(), m => m.MoneyEarn > 0);
        Engine.Run(1f);
        Tap("ButtonBackToHome");
        Assert.NotNull(Object.FindObjectOfType<MachineBrain>());
        Assert.True(Engine.RunUntil(() => Object.FindObjectOfType<OMFinish>() == null, 15));
        Assert.True(Object.FindObjectOfType<OnlineMenuHome>().isActiveAndEnabled);
        Assert.Equal(9000 + bet, GameData.Instance.CurrentCoffee);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TwoPlayersPathEndsInItsOwnResults()
    {
        Launch();
        Assert.True(Engine.RunUntil(Onboarding, 5));
        Tap("ButtonSkip");
        Assert.True(Engine.RunUntil(() => HostRun.FindButton("ButtonPlayLocal") != null, 3));
        Tap("ButtonPlayLocal");
        Assert.True(Engine.RunUntil(() => HostRun.FindButton("ButtonBrainIton") != null, 3));
        Tap("ButtonBrainIton");
        Assert.True(Engine.RunUntil(() => GameData.Instance.StateGame == EnumStateGame.MENU_OFFLINE_MODE, 3));
        Assert.True(GameData.IsOfflineMode);
        Assert.Equal(PlayerType.OFFLINE_PLAYER, GameData.PlayerType);

        // The first topic is open in the local menu: its play button picks one of its mini-games.
        Engine.Run(2f);
        Tap("Menus[2]/ContainerTabObj/AllContainer[0]/Container/PrefabOneButtonTopic(Clone)[0]");
        Engine.Run(0.5f);
        Tap("PrefabTopicPopOutOnline(Clone)/ButtonPlay");
        var topic = GameData.Instance.ListTopicTemp[0];
        Assert.Contains(topic.ListDataMiniGame, g => g.GameId == GameData.GameId);

        // Each player takes a character, then the match of the game picked, then the two-player results.
        Engine.Run(3f);
        Tap("ButtonDone");
        Tap("ButtonDoneTop");
        Assert.True(Engine.RunUntil(() => Engine.ActiveSceneName == "BrainVsBrain", 30));
        Assert.True(Engine.RunUntil(() => Object.FindObjectOfType<OMFinish>() != null, 70));
        Engine.Run(1f);
        var finish = Object.FindObjectOfType<OMFinish>();
        Assert.False(finish.FinishSideObj.gameObject.activeSelf);
        // Nobody tapped: a draw on both sides, told by each side's own local results.
        Assert.Equal("DRAW!", finish.PlayerTop.LocalModeObj.TextWin.text);
        Assert.Equal("DRAW!", finish.PlayerBottom.LocalModeObj.TextWin.text);

        // Back to the local menu; no bet was paid.
        Assert.True(Engine.RunUntil(() => HostRun.FindButton("ButtonBackToHome") != null, 15));
        Tap("ButtonBackToHome");
        Engine.Run(1f);
        Assert.Null(Object.FindObjectOfType<OMFinish>());
        Assert.True(MenuRowdyRumble.Instance.gameObject.activeInHierarchy);
        Assert.Equal(9000, GameData.Instance.CurrentCoffee);
        Assert.Empty(Engine.Exceptions);
    }
}
