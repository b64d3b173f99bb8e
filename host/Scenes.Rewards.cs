// Stands in for the absent prefabs of the menu's notices, rewards, leagues and profile popups (see Scenes.cs).
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The popup that each EnumTypeError's prefab holds, in the enum's order (ShowError indexes PrefabPopOutError by it).</summary>
    static readonly Type[] NoticeTypes =
    {
        typeof(PopOutError), typeof(PopOutError), typeof(PopOutError), typeof(BrainDudePopOutNoNetWork), typeof(PopOutError),
        typeof(BrainDudePopOutRateUs), typeof(BrainDudePopOutLikeFollow), typeof(BrainDudePOIAPFail), typeof(BrainDudePopOutNewTopic),
        typeof(BrainDudePopOutNewMinigame), typeof(BrainDudePopOutNewCharacter), typeof(BrainDudePopOutNewTournament),
        typeof(NewContenUpdateNow), typeof(ServerMaintenance), typeof(MobilePushNotification), typeof(PopOutObitanCharacter),
        typeof(PopOutUpdateApp), typeof(BrainDudePopOutCreateProfile), typeof(PopOutError), typeof(BrainDudePOIAPFail),
    };

    /// <summary>The notices' popups, the online home's reward popups and the profile popup's pages.</summary>
    static void RewardScreens(MenuOnlineMode online)
    {
        var main = UnityEngine.Object.FindObjectOfType<OMManagerMain>();
        foreach (var filled in main.PrefabPopOutError) UnityEngine.Object.DestroyImmediate(filled);
        main.PrefabPopOutError = new GameObject[NoticeTypes.Length];
        for (int i = 0; i < NoticeTypes.Length; i++)
            main.PrefabPopOutError[i] = Engine.BuildPrefab("PrefabPopOutError[" + i + "]", NoticeTypes[i]);

        // The start screen's "no internet" notice sits in a banner of its own, which the screen's poll shows and hides.
        var start = UnityEngine.Object.FindObjectOfType<MainMenu>().Menus[(int)EnumStateGame.MENU_START].GetComponent<MenuStartLogin>();
        Group("NoInternetBanner", start.NoInternet.transform);
        start.NoInternet.transform.parent.gameObject.SetActive(false);

        Prefab<FreeBiePopOut>(ref online.PrefabFreeBiesPopOut);
        Prefab<PopOutSpecialOffer>(ref online.PrefabPopOutSepecialOffer);

        // Twelve days, one ball each; the big ball flips an image of its own; a sprite per group of days
        // (1-4, 5-8, 9-11, 12); each jackpot has one reel, which reports the end of its spin, and
        Engine.ArrayCounts["DailyRewards.BallDailyReWard"] = 4;
        var daily = Prefab<DailyRewards>(ref online.PrefabDailyWard);
        for (int i = 0; i < 12; i++)
        {
            var ball = Engine.BuildPrefab("ListBalls[" + i + "]", typeof(DailyRewardsOneBall));
            ball.transform.SetParent(daily.MainObj.transform, false);
            daily.ListBalls.Add(ball.GetComponent<DailyRewardsOneBall>());
        }
        new GameObject("Image", typeof(Image)).transform.SetParent(daily.ImageDailyRewardBig.transform, false);
        // one area of the table (a pair of corners) where its money lands.
        foreach (var jackpot in new[] { daily.AnimationGold, daily.AnimationDiamond })
        {
            jackpot.listJackPot.Add(Reel(jackpot));
            for (int i = 0; i < 2; i++)
            {
                var corner = new GameObject("listPos[" + i + "]", typeof(RectTransform));
                corner.transform.SetParent(jackpot.ChefQuestEffectObj.transform, false);
                jackpot.ChefQuestEffectObj.listPos.Add((RectTransform)corner.transform);
            }
        }

        // A title per brain metric of the asset data.
        Engine.ArrayCounts["BrainMetricPopOut.TextTitleMetric"] = ((AssetData)Engine.Asset(typeof(AssetData))).ListMetrics.Count;

        // The leader tab's league popup, its rows, and the profile popup that a row's avatar opens, with its
        // five pages in PlayerStatsPopOutTypeOfTab order.
        var leader = online.ContainerTabObj.AllContainer[(int)TypeButtonMenu.LEADER].GetComponent<OnlineMenuLeader>();
        var board = Prefab<LeaderBoardPopOut>(ref leader.PrefabLeaderBoardPopOut);
        // The popup is a canvas that the menu's camera shows, pointed at it by the game's SetCameraCanvas.
        board.gameObject.AddComponent<SetCameraCanvas>().MyCanvas = new[] { board.gameObject.AddComponent<Canvas>() };
        var row = Prefab<OneItemLeaderPopOut>(ref board.PrefabOneItemLeaderBoard);
        var stats = Prefab<PlayerStatsPopOut>(ref row.PrefabPlayerStatsPopOut);
        foreach (var page in new[] { typeof(PlayerStatsPage), typeof(EditPage), typeof(ChangeNamePage), typeof(ChangeCountryPage), typeof(ChangePicturePage) })
        {
            var tab = Engine.BuildPrefab(page.Name, page);
            tab.transform.SetParent(stats.transform, false);
            stats.AllTab.Add(tab);
        }
        // The row pinned below the list for a player ranked past it, and the top bar (the player's own), open the same profile popup.
        var pinned = Engine.BuildPrefab("Item", typeof(OneItemLeaderPopOut));
        pinned.transform.SetParent(board.MyOwnPlayerPosition.transform, false);
        Share(ref pinned.GetComponent<OneItemLeaderPopOut>().PrefabPlayerStatsPopOut, row.PrefabPlayerStatsPopOut);
        Share(ref TopBarAvatar.Instance.PrefabPlayerStatsPopOut, row.PrefabPlayerStatsPopOut);
    }

    // A prefab field that holds another field's prefab: its filled child gives way to that prefab.
    static void Share(ref GameObject field, GameObject prefab)
    {
        UnityEngine.Object.DestroyImmediate(field);
        field = prefab;
    }

    static JackpotMoveCol Reel(JackpotAnimation jackpot)
    {
        var reel = Engine.BuildPrefab("Reel", typeof(JackpotMoveCol));
        reel.transform.SetParent(jackpot.transform, false);
        return reel.GetComponent<JackpotMoveCol>();
    }
}
