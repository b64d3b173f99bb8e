using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu's rewards, profile, leagues and settings screens, opened from the menu as the host starts it.</summary>
public class RewardsProfileTests : World
{
    // A launch after the onboarding (the step an earlier launch saved), up to the start screen's buttons.
    static void Launch()
    {
        GameData.Instance.OnBoardingStep = EnumStepOnBoarding.LENGTH;
        HostRun.Start(HostRun.Parse(new string[0]));
        Assert.True(Engine.RunUntil(() => HostRun.FindButton("ButtonPlayOnline")?.enabled == true, 5));
        Engine.Run(0.5f);
    }

    // A launch after the onboarding, into the online home, the player at that level.
    internal static void OnlineHome(int level = 0)
    {
        var me = GameData.Instance.UserPlayerBottom;
        me.Level = level;
        GameData.Instance.UserPlayerBottom = me;
        Launch();
        Tap("ButtonPlayOnline");
        Assert.True(Engine.RunUntil(() => GameData.Instance.StateGame == EnumStateGame.MENU_PLAY_ONLINE, 3));
        Engine.Run(1f);
    }

    /// <summary>The home shows one of its three offers (free gifts, draw, deal), drawn at random: launches into the
    /// home with the first seed that draws that one.</summary>
    internal static void Offering(string button, Action home)
    {
        for (int seed = 1; HostRun.FindButton(button) == null; seed++)
        {
            Relaunch();
            UnityEngine.Random.InitState(seed);
            home();
        }
    }

    static void Tap(string name) => Assert.StartsWith("clicked", HostRun.Tap(name));
    static void Call(string call) => Assert.StartsWith("called", HostRun.Tap(call));
    static T Live<T>() where T : Component => UnityEngine.Object.FindObjectOfType<T>();

    // ---- rewards ----

    // The free coffee last claimed at that time (0: never).
    static FreeBiePopOut OpenFreebie(long claimed = 0)
    {
        Offering("ButtonFreeBies", () =>
        {
            GameData.Instance.SaveStartTimeToFreeBiesCoffee = claimed;
            OnlineHome();
        });
        Tap("ButtonFreeBies");
        Engine.Run(1f);
        return Live<FreeBiePopOut>();
    }

    [Fact]
    public void FreeCoffeeIsPaidThenWaitsForItsTimer()
    {
        var popup = OpenFreebie();
        Assert.Equal("READY", popup.TimerObj.TextTime.text);

        long before = DateTime.Now.Ticks;
        Tap("ButtonCoffee");
        Engine.Run(3f);
        Assert.Equal(9100, GameData.Instance.CurrentCoffee);
        Assert.InRange(long.Parse(PlayerPrefs.GetString("saveStartTimeToFreeBiesCoffee")), before, DateTime.Now.Ticks);
        Assert.False(popup.ButtonCoffee.gameObject.activeSelf);

        // The countdown (TimeToRewardFreebies, 20 s) ends on the popup: the coffee is ready again.
        Engine.Run(GameData.Instance.TimeToRewardFreebies);
        Assert.True(popup.ButtonCoffee.gameObject.activeSelf);
        Assert.Equal("READY", popup.TimerObj.TextTime.text);
        Assert.Empty(Engine.Exceptions);
    }

    [Theory]
    [InlineData(5, false)]
    [InlineData(25, true)]
    public void FreeCoffeeIsReadyOnlyOnceItsTimeHasPassedSinceTheLastClaim(int secondsAgo, bool ready)
    {
        var popup = OpenFreebie(DateTime.Now.AddSeconds(-secondsAgo).Ticks);
        Assert.Equal(ready, popup.ButtonCoffee.gameObject.activeSelf);
        Assert.Equal(ready, popup.TimerObj.TextTime.text == "READY");
        Assert.Empty(Engine.Exceptions);
    }

    // The popup shows 5.5 s after the results' machine hands back to the home.
    static DailyRewards OpenDailyReward()
    {
        OnlineHome();
        // As the results' machine hands back to the home at the onboarding's end.
        MenuOnlineMode.Instance.OnlyTestFinishOnline(true);
        Engine.Run(6f);
        return Live<DailyRewards>();
    }

    [Fact]
    public void DailyRewardPaysTodaysBallAndTheNextLaunchKnowsIt()
    {
        var daily = OpenDailyReward();
        Assert.Equal("12", daily.TextCount.text);
        Engine.Run(8f);
        Assert.Equal((int)TypeDailyRewards.RECIVED, PlayerPrefs.GetInt("ListDailyRewards0"));
        Assert.True(daily.AnimationGold.gameObject.activeSelf);
        // YAY sends the gold to the top bar; the popup then counts the days left.
        Tap("ButtonYay");
        Engine.Run(3f);
        Assert.Equal("11", daily.TextCount.text);
        PlayerPrefs.Save();

        Relaunch();
        Assert.Equal(1, GameData.Instance.GetDailyRewards());
        Assert.Equal(11, GameData.Instance.GetCountDownDays());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheTwelfthDayPaysDiamondsAndStartsTheDaysOver()
    {
        for (int i = 0; i < 11; i++) GameData.Instance.SetListDailyRewards(i, TypeDailyRewards.RECIVED);
        var daily = OpenDailyReward();
        Assert.Equal("1", daily.TextCount.text);
        Engine.Run(8f);
        Assert.True(daily.AnimationDiamond.gameObject.activeSelf);
        Assert.Equal(0, GameData.Instance.GetDailyRewards());
        Assert.Equal(12, GameData.Instance.GetCountDownDays());
        Assert.Equal((int)TypeDailyRewards.NOT_RECIVED, PlayerPrefs.GetInt("ListDailyRewards11"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void SpecialOfferOpensFromTheDealButtonAndCloses()
    {
        Offering("ButtonDeal", () => OnlineHome());
        Tap("ButtonDeal");
        Engine.Run(1f);
        Assert.NotNull(Live<PopOutSpecialOffer>());
        Tap("PopOutSpecialOffer(Clone)/Close");
        Engine.Run(0.5f);
        Assert.Null(Live<PopOutSpecialOffer>());
        Assert.Empty(Engine.Exceptions);
    }

    // ---- leagues and profile ----

    [Fact]
    public void LeaderTabIsLockedBelowLevelFiveAndUnlocksAtIt()
    {
        OnlineHome(4);
        Tap("ButtonTabObj/AllButton[1]");
        Engine.Run(1f);
        var leader = Live<OnlineMenuLeader>();
        Assert.True(leader.LockedObj.LockedObj.activeInHierarchy);
        Assert.False(leader.UnLockedObj.gameObject.activeSelf);

        Relaunch();
        // No new tour but a previous one: the board starts on the previous results. The player named.
        GameData.Instance.DataTestRank.isHaveNewTour = false;
        GameData.Instance.DataTestRank.isHavePrevious = true;
        GameData.Instance.UserPlayerBottom.Name = "Neo";
        OnlineHome(5);
        Tap("ButtonTabObj/AllButton[1]");
        Engine.Run(1f);
        leader = Live<OnlineMenuLeader>();
        Assert.True(leader.LockedObj.CongratulationObj.activeInHierarchy);
        Engine.Run(4f);
        Assert.True(leader.UnLockedObj.gameObject.activeSelf);
        Assert.False(leader.LockedObj.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("isUnlockLeaderBoardByLevel"));
        Assert.Equal(("PREVIOUS RESULTS", "SEE CURRENT"), (leader.TextTitle.text, leader.ButtonPrevious.GetComponentInChildren<Text>().text));
        Tap("ButtonPrevious");
        Assert.Equal(("CURRENT RESULTS", "SEE PREVIOUS"), (leader.TextTitle.text, leader.ButtonPrevious.GetComponentInChildren<Text>().text));

        // A league's row opens its leaderboard.
        Tap("Container/PrefabOneItemLeader(Clone)[0]");
        Engine.Run(5f);
        var board = Live<LeaderBoardPopOut>();
        Assert.Equal("NOOB", board.TextNameLeague.text);
        Assert.NotEmpty(board.SaveListLeague);
        // Its rows: the player's rank (the first here) is scrolled to the screen's centre, and the nine rows below it,
        // 109 pixels apart, fill the screen's lower half; the far ones are hidden.
        Assert.All(board.SaveListLeague.Take(9), r => Assert.True(r.gameObject.activeSelf));
        Assert.False(board.SaveListLeague.Last().gameObject.activeSelf);
        // The player, ranked beyond the list, in the row pinned below it, named.
        Assert.Equal("Neo", board.MyOwnPlayerPosition.GetComponentInChildren<OneItemLeaderPopOut>().NamePlayer.text);
        // A row's avatar opens that player's profile, read-only, once its loading is over.
        Tap("ButtonAvatar");
        Engine.Run(6f);
        var stats = Live<PlayerStatsPopOut>();
        Assert.True(stats.AllTab[0].activeSelf);
        Assert.False(stats.ButtonEdit.gameObject.activeSelf);
        Assert.Equal("Neo", stats.AvatarObj.NameP.text);

        // The unlock is kept: the next launch opens the board at once.
        PlayerPrefs.Save();
        Relaunch();
        OnlineHome(5);
        Tap("ButtonTabObj/AllButton[1]");
        Engine.Run(1f);
        Assert.True(Live<OnlineMenuLeader>().UnLockedObj.gameObject.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void BrainMetricsOpenFromTheHomesBrain()
    {
        OnlineHome(7);
        Tap("AllBrainObj/ButtonBrain");
        Engine.Run(2f);
        var metrics = Live<BrainMetricPopOut>();
        Assert.Equal(GameData.Instance.UserPlayerBottom.Level.ToString(), metrics.LevelPlayer.text);
        var names = ((AssetData)Engine.Asset(typeof(AssetData))).ListMetrics.Select(m => m.Name);
        Assert.Equal(names, metrics.TextTitleMetric.Select(t => t.text));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void HomeLevelsUpWhenItsBrainFillsAndTheLevelUpPopupPaysThenCloses()
    {
        OnlineHome(3);
        // A hundredth of the fill each 2 s: a level within 200 s, told by the level-up popup.
        Assert.True(Engine.RunUntil(() => Live<PopOutLevelUp>() != null, 205));
        var popup = Live<PopOutLevelUp>();
        Assert.Equal(4, GameData.Instance.UserPlayerBottom.Level);
        Engine.Run(5f);
        Assert.Equal("4", popup.Level2.text);
        Assert.Equal(9000 + int.Parse(popup.GoldObj.TextA.text), GameData.Instance.CurrentCoffee);
        Assert.Equal(9000 + int.Parse(popup.DiamondObj.TextA.text), GameData.Instance.CurrentDiamond);

        // While it is open the fill waits; Next then Yay close it and the fill goes on.
        var home = Live<OnlineMenuHome>();
        Engine.Run(4f);
        Assert.Equal(0, home.AllBrainObj.GetFillAmount(0));
        Tap("PrefabPopOutLevelUp(Clone)/ButtonNext");
        Engine.Run(1f);
        Tap("PrefabPopOutLevelUp(Clone)/ButtonYay");
        Engine.Run(6f);
        Assert.Null(Live<PopOutLevelUp>());
        Assert.True(home.AllBrainObj.GetFillAmount(0) > 0);
        Assert.Equal(4, GameData.Instance.UserPlayerBottom.Level);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheTopBarOpensTheOwnProfileWhichSavesANewNameCountryAndPictureButRefusesAnEmptyName()
    {
        GameData.Instance.UserPlayerBottom.Name = "Ann";
        OnlineHome(6);
        Tap("ButtonTopBar");
        Engine.Run(1f);
        var stats = Live<PlayerStatsPopOut>();
        Assert.True(stats.AllTab[0].activeSelf);
        Assert.NotEmpty(stats.AllTab[0].GetComponentsInChildren<OneGroupTrophy>());
        // A trophy's order is the next tier at or above its wins, also for counts between two tiers' lists, or none.
        Assert.Equal((18, 1), (OMManagerMain.Instance.GetOrderTropy(9).Order, OMManagerMain.Instance.GetOrderTropy(0).Order));
        Assert.Equal("LVL 6", stats.AvatarObj.Level.text);
        Tap("ButtonEdit");
        Engine.Run(1f);

        Tap("ButtonChangeName");
        Engine.Run(1f);
        Assert.False(stats.ButtonSave.gameObject.activeSelf);
        // The empty field shows the current name as its placeholder.
        Assert.Equal("Ann", Live<ChangeNamePage>().InputName.placeholder.GetComponentInChildren<Text>().text);
        Call("ChangeNamePage.InputName.text:Neo");
        Assert.True(stats.ButtonSave.gameObject.activeSelf);
        Live<ChangeNamePage>().InputName.text = "";
        Assert.False(stats.ButtonSave.gameObject.activeSelf);
        Call("ChangeNamePage.InputName.text:Neo");
        Tap("ButtonSave");
        Engine.Run(1f);
        Assert.Equal("Neo", GameData.Instance.UserPlayerBottom.Name);
        Assert.Equal("Neo", stats.AvatarObj.NameP.text);

        Tap("ButtonChangeCountry");
        Engine.Run(1f);
        var countries = ((ATWData)Engine.Asset(typeof(ATWData))).Country;
        var last = countries.OrderBy(c => c.Name).Last();
        var flags = stats.AllTab[3].GetComponentsInChildren<Button>().Where(b => b.name.StartsWith("PrefabOneFlagPlayerStat")).ToList();
        flags[flags.Count - 1].onClick.Invoke();
        Engine.Run(1f);
        Assert.Equal(Array.IndexOf(countries, last), GameData.Instance.UserPlayerBottom.IndexFlag);
        Assert.Same(last.FlagImage, stats.AvatarObj.Flag.sprite);

        Tap("ButtonChangePicture");
        Engine.Run(1f);
        Tap("PrefabOneAvatarPlayerStat(Clone)[1]");
        Engine.Run(1f);
        var avatar = GameData.Instance.UserPlayerBottom.Avatar;
        Assert.NotNull(avatar);
        Assert.Same(avatar, stats.AvatarObj.AvatarImg.sprite);
        Assert.Same(avatar, TopBarAvatar.Instance.Avatar.sprite);
        Assert.Empty(Engine.Exceptions);
    }

    // ---- settings and notices ----

    [Fact]
    public void MusicAndSoundSwitchedInSettingsAreReadOnTheNextLaunch()
    {
        Launch();
        Tap("ButtonSetting");
        Engine.Run(1f);
        Tap("BtMusic");
        Tap("BtSound");
        Assert.Equal(0, PlayerPrefs.GetInt("IsPlayMusic"));
        Assert.Equal(0, PlayerPrefs.GetInt("IsPlaySoundFx"));
        Tap("BtCredits");
        Assert.Equal("http://www.studio.example/privacypolicy", Application.LastOpenedURL);
        Tap("BtLikeFace");
        Engine.Run(1f);
        Assert.NotNull(Live<BrainDudePopOutLikeFollow>());
        Tap("Ok");
        Assert.Equal("fb://page/YOUR_FACEBOOK_PAGE_ID", Application.LastOpenedURL);
        PlayerPrefs.Save();

        Relaunch();
        Launch();
        Tap("ButtonSetting");
        Engine.Run(1f);
        var settings = Live<SettingPopOut>();
        Assert.False(settings.BtMusic.GetComponent<ButtonToggleSetting>().OnObj.activeSelf);
        Assert.False(settings.BtSound.GetComponent<ButtonToggleSetting>().OnObj.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void PlayOnlineShowsTheNoticeOfNoNetworkThenAnOldVersionThenMaintenance()
    {
        Launch();
        try
        {
            Application.internetReachability = NetworkReachability.NotReachable;
            Tap("ButtonPlayOnline");
            Engine.Run(1f);
            Assert.NotNull(Live<BrainDudePopOutNoNetWork>());
            Tap("Ok");
            Engine.Run(0.5f);
            Assert.Null(Live<BrainDudePopOutNoNetWork>());
        }
        finally { Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }
        // The start screen's poll (every 1.5 s) gives the button back with the network.
        Engine.Run(2f);

        GameData.Instance.CurrentVersionApp = 2;
        Tap("ButtonPlayOnline");
        Engine.Run(1f);
        Assert.NotNull(Live<NewContenUpdateNow>());

        GameData.Instance.CurrentVersionApp = 1;
        GameData.Instance.ServerMainTainDataTest.IsExistServerMaintain = true;
        Tap("ButtonPlayOnline");
        Engine.Run(1f);
        Assert.Null(Live<NewContenUpdateNow>());
        var maintenance = Live<ServerMaintenance>();
        Assert.InRange(maintenance.CounDownObj.CurrentTime, GameData.Instance.ServerMainTainDataTest.ComeBackInTime - 2, GameData.Instance.ServerMainTainDataTest.ComeBackInTime - 1);
        Assert.Equal(EnumStateGame.MENU_START, GameData.Instance.StateGame);
        Assert.Empty(Engine.Exceptions);
    }
}
