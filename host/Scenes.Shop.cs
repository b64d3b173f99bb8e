// Stands in for the absent scene files' shop parts of the main menu: the power tab's character shop, the store and the gacha (see Scenes.Menus.cs).
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The popups that the power tab, the top bar and the online home open, one prefab each, with the
    /// parts that their code finds by name.</summary>
    static void ShopScreens(MenuOnlineMode online, MenuRowdyRumble local)
    {
        // The power tab of each menu (the local menu's is its second tab); the local menu's store button shows the price.
        CharacterShop(ref online.ContainerTabObj.GetContainer((int)TypeButtonMenu.POWER).GetComponent<OnlineMenuPower>().PrefabOMPopOutShop);
        CharacterShop(ref local.ContainerTabObj.GetContainer(1).GetComponent<OnlineMenuPower>().PrefabOMPopOutShop);
        Named<Text>(local.ButtonBuyAllTopic.gameObject, "Price");

        // The store: the top bar's purchase popup, one row prefab for its packs; its message has the text beside the icon.
        var store = Prefab<PurchasePopOutOnline>(ref TopBarAvatar.Instance.PrefabPurchasePopOut);
        Prefab<OnePurchaseRow>(ref store.PrefabOneRowPurchase);
        Named<Text>(store.Message.gameObject, "TextGold");

        // The online home's gacha and the draw page that it and the power tab open.
        var gacha = Prefab<PopOutGacha>(ref online.PrefabPopOutGacha);
        // Each draw button shows its own price and is turned off when its pool is empty.
        UnityEngine.Object.DestroyImmediate(gacha.ButtonAmazeMeGold.gameObject);
        UnityEngine.Object.DestroyImmediate(gacha.ButtonSockMeDiamond.gameObject);
        gacha.ButtonAmazeMeGold = gacha.ButtonAmazeMe.GetComponent<ButtonFlashingGacha>();
        gacha.ButtonSockMeDiamond = gacha.ButtonSockMe.GetComponent<ButtonFlashingGacha>();
        DrawPage(ref gacha.PrefabSupriseMe);
        var power = online.ContainerTabObj.GetContainer((int)TypeButtonMenu.POWER).GetComponent<OnlineMenuPower>();
        DrawPage(ref power.PrefabSupriseMe);
        // The results' offer of a character: the draw page (free during the onboarding) or the same gacha.
        var side = online.PrefabFinish.GetComponent<OMFinish>().FinishSideObj;
        DrawPage(ref side.PrefabSupriseMe);
        UnityEngine.Object.DestroyImmediate(side.PrefabPopOutGacha);
        side.PrefabPopOutGacha = online.PrefabPopOutGacha;
    }

    // The draw page: its curtain, the fall and its sides, in a frame of their own, which the page shows, scales and hides.
    static void DrawPage(ref GameObject field)
    {
        var page = Prefab<SupriseMePage>(ref field);
        Group("Curtain", page.CurtainFall.transform, page.CurtainSide.transform);
    }

    static T Child<T>(GameObject parent, string name) where T : Component
    {
        var child = Engine.BuildPrefab(name, typeof(T));
        child.transform.SetParent(parent.transform, false);
        return child.GetComponent<T>();
    }

    // The character shop that a power tab opens, with its character cards and the parts of its power demo.
    static void CharacterShop(ref GameObject field)
    {
        var shop = Prefab<OMPopOutShop>(ref field);
        Named<Text>(shop.PowerDesObj, "DesPower");
        Named<Text>(shop.ButtonCover, "NamePower");
        foreach (var demo in shop.AllButtonDemo) Named<Image>(demo, "Bg");
        CharacterCard(shop.CurrentCharacter);
        CharacterCard(Prefab<OMContenrCharacter>(ref shop.PrefabOMContenrCharacter));
    }

    // A character card: three power buttons in a row, and the brain's image.
    static void CharacterCard(OMContenrCharacter card)
    {
        for (int i = 0; i < 3; i++)
        {
            var button = Engine.Build("ThreeButtonPowers[" + i + "]", typeof(ButtonIconPower), typeof(Button));
            button.transform.SetParent(card.ThreeButtonObj.transform, false);
            card.ThreeButtonPowers.Add(button.GetComponent<ButtonIconPower>());
        }
        Named<Image>(card.BrainObj, "Image");
    }

    // A child of that name holding T, which the code finds by name.
    static T Named<T>(GameObject parent, string name) where T : Component
    {
        var child = new GameObject(name, typeof(T));
        child.transform.SetParent(parent.transform, false);
        return child.GetComponent<T>();
    }
}
