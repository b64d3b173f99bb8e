using System.Linq;
using System.Reflection;
using UnityEngine.Purchasing;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The characters, powers and store screens of the menu, opened as the host opens them.</summary>
public class ShopTests : World
{
    public ShopTests()
    {
        // The store's controller is a static of IAPManager: a new launch starts without one.
        foreach (var name in new[] { "m_StoreController", "m_StoreExtensionProvider" })
            typeof(IAPManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Engine.ArrayCounts["OMManagerMain.PrefabPopOutError"] = 20;
    }

    static string Tap(string name)
    {
        string result = HostRun.Tap(name);
        Assert.StartsWith("clicked", result);
        Engine.Run(1f);
        return result;
    }

    static AssetData Asset => (AssetData)Engine.Asset(typeof(AssetData));

    // From the first launch, past the slides, into the online home.
    static void OnlineHome()
    {
        HostRun.Start(HostRun.Parse(new string[0]));
        Assert.True(Engine.RunUntil(() => HostRun.FindButton("ButtonSkip") != null, 5));
        Tap("ButtonSkip");
        Tap("ButtonPlayOnline");
        Tap("ButtonBrainIton");
        Assert.True(Engine.RunUntil(() => GameData.Instance.StateGame == EnumStateGame.MENU_PLAY_ONLINE, 3));
        Engine.Run(1f);
    }

    // From the first launch, past the slides, into the two-player home.
    static void LocalHome()
    {
        HostRun.Start(HostRun.Parse(new string[0]));
        Assert.True(Engine.RunUntil(() => HostRun.FindButton("ButtonSkip") != null, 5));
        Tap("ButtonSkip");
        Engine.Run(2f);
        Tap("ButtonPlayLocal");
        Tap("ButtonBrainIton");
        Engine.Run(2f);
    }

    // The power tab's button of that character (the tab lists every character but the first).
    static string CharacterButton(int index) => "Container/PrefabGroupButtonCharacter(Clone)[" + (index - 1) + "]";

    [Fact]
    public void TheCharacterShopUnlocksWithDiamondsOrShowsTheStoreWhenTooFew()
    {
        OnlineHome();
        Tap("ButtonTabObj/AllButton[" + (int)TypeButtonMenu.POWER + "]");
        int ghost = Asset.ListCharacters.FindIndex(c => c.Name == "Ghost");
        int warrior = Asset.ListCharacters.FindIndex(c => c.Name == "Warrior");

        // Enough diamonds: the Ghost's price is paid, it is unlocked with its powers and becomes the player's character.
        Tap(CharacterButton(ghost));
        var shop = Object.FindObjectOfType<OMPopOutShop>();
        Assert.Equal("40", shop.ButtonBuyDiamond.GetComponentInChildren<Text>().text);
        Tap("OMPopOutShop(Clone)/ButtonBuyDiamond");
        Assert.Null(Object.FindObjectOfType<OMPopOutShop>());
        Assert.Equal(9000 - 40, GameData.Instance.CurrentDiamond);
        Assert.Equal("8960", TopBarAvatar.Instance.TextDiamond.text);
        Assert.True(Asset.ListCharacters[ghost].IsActive);
        Assert.All(Asset.ListCharacters[ghost].ListPowerActive, Assert.True);
        Assert.Equal(ghost, GameData.Instance.UserPlayerBottom.CurrentIndexCharacter);

        // Too few: nothing is paid or unlocked, and the store opens over the shop with the "not enough" message.
        GameData.Instance.CurrentDiamond = 10;
        Tap(CharacterButton(warrior));
        Tap("OMPopOutShop(Clone)/ButtonBuyDiamond");
        var store = Object.FindObjectOfType<PurchasePopOutOnline>();
        Assert.NotNull(store);
        Assert.True(store.Message.gameObject.activeSelf);
        Assert.StartsWith("Not Enough", store.Message.transform.Find("TextGold").GetComponent<Text>().text);
        Assert.Equal("DIAMOND", store.TextTitle.text);
        Assert.Equal(10, GameData.Instance.CurrentDiamond);
        Assert.False(Asset.ListCharacters[warrior].IsActive);
        Assert.Equal(ghost, GameData.Instance.UserPlayerBottom.CurrentIndexCharacter);

        // The store lists the diamond packs at their prices; a pack's buy button only plays a sound and logs its price.
        var rows = Object.FindObjectsOfType<OnePurchaseRow>();
        Assert.Equal(Asset.ListDataPurchaseDiamond.Select(p => OMManagerMain.ShowMoneyUnit(p.MoneyToBuy)), rows.Select(r => r.TextMoneyToBuy.text));
        Tap(HostRun.PathOf(rows[1].ButtonBuy.transform));
        Assert.Equal(10, GameData.Instance.CurrentDiamond);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheTopBarsBuyButtonOpensTheStoreOnItsOwnPageAndItsCloseShowsBothAgain()
    {
        OnlineHome();
        Tap("TopBarAvatar/ButtonBuyDiamond");
        var store = Object.FindObjectOfType<PurchasePopOutOnline>();
        Assert.Equal("DIAMOND", store.TextTitle.text);
        Assert.False(TopBarAvatar.Instance.ButtonBuyCoffee.gameObject.activeSelf);

        // The stand-in store is unpaid: a pack's buy button gives nothing.
        Tap(HostRun.PathOf(Object.FindObjectsOfType<OnePurchaseRow>()[0].ButtonBuy.transform));
        Assert.Equal(9000, GameData.Instance.CurrentDiamond);
        Tap("PurchasePopOutOnline(Clone)/ButtonClose");
        Assert.Null(Object.FindObjectOfType<PurchasePopOutOnline>());
        Assert.True(TopBarAvatar.Instance.ButtonBuyCoffee.gameObject.activeSelf && TopBarAvatar.Instance.ButtonBuyDiamond.gameObject.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheGachaChargesItsPriceForADrawOrShowsTheStoreWhenTooPoor()
    {
        RewardsProfileTests.Offering("ButtonGacha", OnlineHome);
        Tap("ButtonGacha");

        // Nothing owned of the gold kind but the first two characters' first powers: the first price band.
        var gacha = Object.FindObjectOfType<PopOutGacha>();
        Assert.Equal(OMManagerMain.ListCostToBuyGacharNormal[0] + "", gacha.ButtonAmazeMeGold.TextNormal.TextA.text);
        Assert.Equal(OMManagerMain.ListCostToBuyGacharSpecial[0] + "", gacha.ButtonSockMeDiamond.TextNormal.TextA.text);

        // A gold draw opens the draw page on an unowned gold character, the price to be paid when the curtain opens.
        Tap("PopOutGacha(Clone)/ButtonAmazeMe");
        var draw = Object.FindObjectOfType<SupriseMePage>();
        var drawn = Asset.ListCharacters.Single(c => c.Name == draw.NameObj.GetComponentInChildren<Text>().text);
        Assert.Equal(TypeMoney.GOLD, drawn.TypeToBuy);
        Assert.False(drawn.IsActive);
        Assert.Equal(9000, GameData.Instance.CurrentCoffee);

        // Swiped left to right, the curtain reveals it: it is paid for, unlocked and the player's; its OK closes the gacha.
        HostRun.Swipe(new Vector3(300, 960), new Vector3(800, 960));
        Assert.Equal(9000 - OMManagerMain.ListCostToBuyGacharNormal[0], GameData.Instance.CurrentCoffee);
        int index = Asset.ListCharacters.FindIndex(c => c.Name == drawn.Name);
        Assert.True(Asset.ListCharacters[index].IsActive);
        Assert.Equal(index, GameData.Instance.UserPlayerBottom.CurrentIndexCharacter);
        Assert.True(Engine.RunUntil(() => HostRun.FindButton("SupriseMePage(Clone)/ButtonYay") != null, 10));
        Tap("SupriseMePage(Clone)/ButtonYay");
        Assert.Null(Object.FindObjectOfType<PopOutGacha>());

        // A player of level 20, too poor for a diamond draw: the store opens instead.
        RewardsProfileTests.Offering("ButtonGacha", OnlineHome);
        OMOneUserData user = GameData.Instance.UserPlayerBottom;
        user.Level = 20;
        GameData.Instance.UserPlayerBottom = user;
        GameData.Instance.CurrentDiamond = 1;
        Tap("ButtonGacha");
        Tap("PopOutGacha(Clone)/ButtonSockMe");
        Assert.Empty(Object.FindObjectsOfType<SupriseMePage>());
        Assert.StartsWith("Not Enough", Object.FindObjectOfType<PurchasePopOutOnline>().Message.transform.Find("TextGold").GetComponent<Text>().text);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AnOwnedCharactersPowerPlaysItsDemoForItsDurationThenTheShopComesBack()
    {
        OnlineHome();
        Tap("ButtonTabObj/AllButton[" + (int)TypeButtonMenu.POWER + "]");
        Tap(CharacterButton(Asset.ListCharacters.FindIndex(c => c.Name == "Professor")));
        var shop = Object.FindObjectOfType<OMPopOutShop>();
        Assert.Equal("PIE", shop.CurrentCharacter.ThreeButtonPowers[0].NameIcon.text);
        Assert.StartsWith("clicked", HostRun.Tap("OMPopOutShop(Clone)/CurrentCharacter/ThreeButtonObj/ThreeButtonPowers[0]"));

        // The demo starts after half a second, on the shop's own effect area, and ends by itself after the power's 4 s.
        Engine.Run(1f);
        Assert.True(PowerManager.Instance.IsPreviewPower);
        Assert.True(shop.ButtonCover.activeSelf);
        Assert.Equal("PIE", shop.ButtonCover.transform.Find("NamePower").GetComponent<Text>().text.ToUpper());
        Engine.Run(5f);
        Assert.False(PowerManager.Instance.IsPreviewPower);
        Assert.False(shop.ButtonCover.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Theory]
    // Powers owned of the kind -> the draw's price: each band [threshold, next threshold) has its price, the last one beyond.
    [InlineData(TypeMoney.GOLD, 4, 30), InlineData(TypeMoney.GOLD, 5, 120),
     InlineData(TypeMoney.GOLD, 59, 2400), InlineData(TypeMoney.GOLD, 60, 7000),
     InlineData(TypeMoney.DIAMOND, 2, 3), InlineData(TypeMoney.DIAMOND, 3, 5), InlineData(TypeMoney.DIAMOND, 35, 18),
     InlineData(TypeMoney.DIAMOND, 36, 28)]
    public void GachaPricesRiseWithThePowersOwned(TypeMoney kind, int owned, int price)
    {
        var main = Engine.Build("Main", typeof(OMManagerMain)).GetComponent<OMManagerMain>();
        Assert.Equal(price, kind == TypeMoney.GOLD ? main.GetCostToBuyGacharNormal(owned) : main.GetCostToBuyGacharDiamond(owned));
    }

    [Fact]
    public void APaidBuddyIsTheOneTheLocalShopShows()
    {
        // Local shop: the list puts the default characters first, so its order is not the asset's; paging on from
        // the Elf skips the characters not used locally and lands on the Lion, which the paid purchase unlocks.
        LocalHome();
        Tap("Menus[2]/ButtonTabObj/AllButton[1]");
        int elf = Asset.ListCharacters.FindIndex(c => c.Name == "Elf"), lion = Asset.ListCharacters.FindIndex(c => c.Name == "Lion");
        Tap(CharacterButton(elf));
        Tap("OMPopOutShop(Clone)/ButtonNext");
        var shop = Object.FindObjectOfType<OMPopOutShop>();
        Assert.Equal("Lion", shop.CurrentCharacter.TextNameCharacter.text);
        Assert.StartsWith("clicked", HostRun.Tap("OMPopOutShop(Clone)/ButtonLockLocal"));
        StandInStore.Current.SimulatePurchaseSucceeded(IAPManager.ListDataIAP[(int)EnumIAP.UNLOCK_BUDDY_25_LION].IDProduct);
        Engine.Run(1f);
        Assert.True(Asset.ListCharacters[lion].IsActive);
        Assert.False(Asset.ListCharacters[elf].IsActive);
        Assert.Equal(lion, GameData.Instance.UserPlayerBottom.CurrentIndexCharacter);
        Assert.Equal(1, PlayerPrefs.GetInt(EnumIAP.UNLOCK_BUDDY_25_LION.ToString()));
        Assert.Equal(9000, GameData.Instance.CurrentDiamond);
        Assert.Empty(Engine.Exceptions);
    }
}
