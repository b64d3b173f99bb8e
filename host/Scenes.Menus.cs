// Stands in for the absent scene files of the loading screen and the main menu (see Scenes.cs).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void LoadingScreen()
    {
        Engine.Build("LoadingScreen", typeof(LoadingScreen));
    }

    /// <summary>The menu that each MainMenu.Menus entry holds, in EnumStateGame order.</summary>
    static readonly Type[] MenuTypes = { typeof(MenuStartLogin), typeof(MenuOnlineMode), typeof(MenuRowdyRumble), typeof(SettingPopOut) };

    static void MainMenu()
    {
        // One menu per EnumStateGame up to MENU_SETTING, in the enum's order.
        Engine.ArrayCounts["MainMenu.Menus"] = (int)EnumStateGame.MENU_SETTING + 1;
        // Five onboarding slides, one dot each.
        Engine.ArrayCounts["OnboardingManager.PrefabIntro"] = 5;
        Engine.ArrayCounts["OnboardingManager.DotObj"] = 5;
        // The fourth slide brings in its five characters.
        Engine.ArrayCounts["OnBoardingIntro4.AllCharacter"] = 5;
        // A league row has six encouragement messages.
        Engine.ArrayCounts["OneItemLeader.ArrEncouragemenMsg"] = 6;
        // One league button per league that can be bought into (Noob to Emperor).
        Engine.ArrayCounts["SelectLeague.AllButtonLeage"] = (int)IDLeague.EMPEROR + 1;

        // The menus' prefabs (tabs, their rows, popups) go deeper than a match's parts.
        Engine.FillDepth = 10;
        // The store's manager, which keeps itself for the rest of the run (DontDestroyOnLoad), started before the menu reads its products.
        if (UnityEngine.Object.FindObjectOfType<IAPManager>() == null) Engine.Build("IAPManager", typeof(IAPManager));
        var mainMenu = Engine.Build("MainMenu", typeof(MainMenu)).GetComponent<MainMenu>();
        // The scene's camera, through which the swipes' screen points become world points (Camera.main).
        new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";
        // The shop's power demos run on the menu's own PowerManager, which reads the powers from the AssetContainer.
        foreach (var t in new[] { typeof(OMManagerMain), typeof(SoundManager), typeof(TopBarAvatar), typeof(ColorManager), typeof(AssetContainer), typeof(PowerManager) })
            Engine.Build(t.Name, t);

        // Each menu holds its own component; only the one that MainMenu shows is active.
        for (int i = 0; i < mainMenu.Menus.Length; i++)
        {
            // Tabs: one per TypeButtonMenu online; topics and powers only in the local menu.
            Engine.ArrayCounts["ButtonTab.AllButton"] = Engine.ArrayCounts["ContainerTab.AllContainer"] =
                i == (int)EnumStateGame.MENU_OFFLINE_MODE ? 2 : (int)TypeButtonMenu.POWER + 1;
            if (i < MenuTypes.Length) mainMenu.Menus[i].GetComponent(MenuTypes[i]);
            mainMenu.Menus[i].SetActive(false);
        }

        // The online home's free-gift, draw and deal buttons share one group, which the menu fades and hides.
        var online = mainMenu.Menus[(int)EnumStateGame.MENU_PLAY_ONLINE].GetComponent<MenuOnlineMode>();
        // The free-gift button holds its Button only: its blink is added by the code when the gift is ready.
        UnityEngine.Object.DestroyImmediate(online.ButtonFreeBies.gameObject);
        online.ButtonFreeBies = Named<Button>(online.ButtonGacha.transform.parent.gameObject, "ButtonFreeBies");
        Group("ButtonsOfferObj", online.ButtonFreeBies, online.ButtonGacha, online.ButtonDeal);

        var local = mainMenu.Menus[(int)EnumStateGame.MENU_OFFLINE_MODE].GetComponent<MenuRowdyRumble>();
        // The local menu's unlock-all button shows its price.
        new GameObject("Price", typeof(Text)).transform.SetParent(local.ButtonBuyAllTopic.transform, false);
        MatchScreens(online, local);
        ShopScreens(online, mainMenu.Menus[(int)EnumStateGame.MENU_OFFLINE_MODE].GetComponent<MenuRowdyRumble>());
        RewardScreens(online);

        var start = mainMenu.Menus[(int)EnumStateGame.MENU_START].GetComponent<MenuStartLogin>();
        // Onboarding waits, hidden, for a first launch; each of its dots is a frame with an image inside, in a row of
        // their own, which the last slide hides.
        start.OnboardingManagerObj.gameObject.SetActive(false);
        foreach (var dot in start.OnboardingManagerObj.DotObj)
        {
            dot.gameObject.AddComponent<Image>();
            new GameObject("Dot", typeof(Image)).transform.SetParent(dot.transform, false);
        }
        Group("Dots", start.OnboardingManagerObj.DotObj);
    }

    /// <summary>The pre-match and results screens that the online and the local menu open, one prefab each.</summary>
    static void MatchScreens(MenuOnlineMode online, MenuRowdyRumble local)
    {
        var connecting = Prefab<ConnectingView>(ref online.PrefabConnectingView);
        UnityEngine.Object.DestroyImmediate(local.PrefabConnectingView);
        local.PrefabConnectingView = online.PrefabConnectingView;
        // Each player's part knows its side; each shows the player's three powers, an icon in each slot.
        connecting.PlayerBottom.Player = connecting.PlayerBottomLocal.Player = connecting.ShowTopicObj.IntroBottom.Player = PlayerPosition.BOTTOM;
        foreach (var player in new[] { connecting.PlayerTop, connecting.PlayerBottom })
            for (int i = 0; i < 3; i++)
            {
                var slot = new GameObject("ArrPowers[" + i + "]", typeof(RectTransform));
                slot.transform.SetParent(player.transform, false);
                new GameObject("Image", typeof(Image)).transform.SetParent(slot.transform, false);
                player.ArrPowers.Add(slot);
            }
        // Two players' character pick: each card shows the character's three powers, an icon and a name in each slot.
        foreach (var player in new[] { connecting.PlayerTopLocal, connecting.PlayerBottomLocal })
        {
            var card = Prefab<CharacterSelectLocalMode>(ref player.PrefabCharacterSelectLocalMode);
            for (int i = 0; i < 3; i++)
            {
                var slot = new GameObject("ArrPowers[" + i + "]", typeof(RectTransform));
                slot.transform.SetParent(card.transform, false);
                new GameObject("Image", typeof(Image)).transform.SetParent(slot.transform, false);
                new GameObject("Name", typeof(Text)).transform.SetParent(slot.transform, false);
                card.ArrPowers.Add(slot);
            }
        }
        // The "brain it on" intros wait, hidden, for the end of the how-to-play countdown.
        connecting.ShowTopicObj.BrainIntroTop.gameObject.SetActive(false);
        connecting.ShowTopicObj.BrainIntroBottom.gameObject.SetActive(false);

        // Each mini-game's how-to-play prefab, which the pre-match screen shows (the game's own HowToPlay<ID> where there is one).
        var asset = (AssetData)Engine.Asset(typeof(AssetData));
        foreach (var topic in asset.ListTopicPack.Append(asset.TopicGameChess))
            for (int i = 0; i < topic.ListDataMiniGame.Count; i++)
            {
                var game = topic.ListDataMiniGame[i];
                var type = typeof(GameData).Assembly.GetType("HowToPlay" + game.GameId) ?? typeof(HowToPlayGenaralMiniGame);
                game.PrefabHowToPlay = Engine.BuildPrefab(type.Name, type);
                topic.ListDataMiniGame[i] = game;
            }

        // The results screen, after a match of either mode.
        var finish = Prefab<OMFinish>(ref online.PrefabFinish);
        UnityEngine.Object.DestroyImmediate(local.PrefabFinish);
        local.PrefabFinish = online.PrefabFinish;
        finish.PlayerBottom.Player = PlayerPosition.BOTTOM;
        // The brain machine, which takes the earned metrics home, waits hidden in the results that own it.
        finish.MachineBrainObj.OMFinishObj = finish;
        finish.MachineBrainObj.gameObject.SetActive(false);
        // The onboarding's end over the machine: its login page waits hidden, with the close button that ends it.
        var login = finish.MachineBrainObj.OnboardingObj;
        login.ButtonClose.transform.SetParent(login.LoginPage.transform, false);
        login.LoginPage.SetActive(false);
        // It and the home's brain start empty (an Image is full until the scene says otherwise): the machine fills with
        // a match's earned balls, the home from the machine and with time.
        var home = online.ContainerTabObj.AllContainer[(int)TypeButtonMenu.HOME].GetComponent<OnlineMenuHome>();
        foreach (var brain in home.AllBrainObj.FullBrain.Concat(finish.MachineBrainObj.AllPipeLineObj.FullBrain)) brain.fillAmount = 0;
        // The replay button's label, icon and price; each player's score carries a two-player label.
        new GameObject("Text", typeof(Text)).transform.SetParent(finish.ButtonReplay.transform, false);
        new GameObject("Icon", typeof(Image)).transform.SetParent(finish.ButtonReplay.transform, false);
        Engine.Build("Money", typeof(AlignTextIcon)).transform.SetParent(finish.ButtonReplay.transform, false);
        // A loser's sticker draws its booms among three places and three pictures; a player's bubble has a hidden slot
        // per brain metric for what the match earned.
        foreach (var player in new[] { finish.PlayerTop, finish.PlayerBottom })
        {
            new GameObject("YourScore", typeof(Text)).transform.SetParent(player.TextScore.transform, false);
            for (int i = 0; i < asset.ListMetrics.Count; i++)
            {
                var slot = Child<OneEarnMetric>(player.BubbleObj.EarnMetric, "listEarnMetricObj[" + i + "]");
                slot.gameObject.SetActive(false);
                player.BubbleObj.listEarnMetricObj.Add(slot);
            }
            var lose = player.AnimationResultsObj.AnimationLoseObj;
            for (int i = 0; i < 3; i++)
            {
                var place = new GameObject("PositionArr[" + i + "]", typeof(Image));
                place.transform.SetParent(lose.transform, false);
                lose.PositionArr.Add(place.GetComponent<Image>());
                lose.AssetBoom.Add(Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero));
            }
        }
    }

    // Puts those parts, in place, under one new group with a CanvasGroup (as the absent scene holds them).
    static void Group(string name, params Component[] parts)
    {
        var group = new GameObject(name, typeof(CanvasGroup));
        group.transform.SetParent(parts[0].transform.parent, false);
        foreach (var p in parts) p.transform.SetParent(group.transform, false);
    }

    // A prefab field that the host sets up itself: its filled child (named Prefab..., a live part of the scene) gives way to
    // an out-of-scene prefab holding T.
    static T Prefab<T>(ref GameObject field) where T : Component
    {
        UnityEngine.Object.DestroyImmediate(field);
        field = Engine.BuildPrefab(typeof(T).Name, typeof(T));
        return field.GetComponent<T>();
    }
}
