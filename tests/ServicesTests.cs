/*
 * Checks the game's own handling of an unpaid store and an absent ad: IAPManager.BuyProductID with
 * and without a simulated payment, calls the host must refuse, and the freebie video button. The
 * constructor nulls IAPManager's static store fields so each test initialises the store afresh.
 * Shown tells which error popup ShowError made by counting clones whose name holds the error
 * type's number.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>The store and ad stand-ins answer unpaid and "no ad": the game's own paths for that run.</summary>
public class ServicesTests : World
{
    public ServicesTests()
    {
        // The store's controller is a static of IAPManager: a new launch starts without one.
        foreach (var name in new[] { "m_StoreController", "m_StoreExtensionProvider" })
            typeof(IAPManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        // Asks Engine for 20 entries in the error prefab array before any scene is built.
        Engine.ArrayCounts["OMManagerMain.PrefabPopOutError"] = 20;
    }

    // The popup prefab that ShowError makes for this type (one per EnumTypeError, in its order).
    static int Shown(EnumTypeError type) =>
        Object.FindObjectsOfType<GameObject>().Count(g => g.name == "PrefabPopOutError[" + (int)type + "](Clone)");

    [Fact]
    public void APurchaseThroughIAPManagerEndsUnpaidUnlessTheTestPaysForIt()
    {
        Engine.Build("Menu", typeof(MainMenu));
        Engine.Build("Main", typeof(OMManagerMain));
        var iap = Engine.Build("IAP", typeof(IAPManager)).GetComponent<IAPManager>();
        // The store must report itself initialised after one step, before any purchase is tried.
        Engine.Step();
        Assert.True(IAPManager.IsInitSuccess);
        int bought = 0;

        iap.BuyProductID(EnumIAP.UNLOCK_FULL, () => bought++);
        Assert.Equal(1, Shown(EnumTypeError.WAITING_LOADING));
        Engine.Run(0.2f);
        // With no simulated payment the callback never runs, nothing is flagged bought or saved,
        // and the loading popup closes without a purchase error.
        Assert.Equal(0, bought);
        Assert.False(IAPManager.ListDataIAP[(int)EnumIAP.UNLOCK_FULL].BoughtIAP);
        Assert.Equal(0, PlayerPrefs.GetInt(EnumIAP.UNLOCK_FULL.ToString()));
        Assert.Equal(0, Shown(EnumTypeError.WAITING_LOADING));
        Assert.Equal(0, Shown(EnumTypeError.PURCHASE_ERROR));

        iap.BuyProductID(EnumIAP.UNLOCK_TOPIC_2_NUMBER, () => bought++);
        // Payment is simulated by the product's store id from ListDataIAP, not by the enum value.
        StandInStore.Current.SimulatePurchaseSucceeded(IAPManager.ListDataIAP[(int)EnumIAP.UNLOCK_TOPIC_2_NUMBER].IDProduct);
        Engine.Run(0.2f);
        Assert.Equal(1, bought);
        Assert.Equal(1, PlayerPrefs.GetInt(EnumIAP.UNLOCK_TOPIC_2_NUMBER.ToString()));
        // Only the paid product's key is set; the unpaid one stays 0.
        Assert.Equal(0, PlayerPrefs.GetInt(EnumIAP.UNLOCK_FULL.ToString()));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheHostRefusesCallsThatNoButtonOfAScenePlacesSoNoStartUnlocksWhatAPurchasePaysFor()
    {
        HostRun.Start(HostRun.Parse(new[] { "--seed", "1" }));
        // Three simulated seconds of startup before any tap.
        Engine.Run(3f);
        // What the store's purchase calls, what takes more than one value, and a method through a field.
        Assert.StartsWith("refused", HostRun.Tap("OMManagerMain.UnlockFullTopicAndCharacterLocal"));
        Assert.StartsWith("refused", HostRun.Tap("TopBarAvatar.UpdateGoldAndDiamond:99999,DIAMOND"));
        Assert.StartsWith("refused", HostRun.Tap("TopBarAvatar.ButtonTopBar.interactable:false"));
        // The refused taps change nothing: characters past the first two stay locked and diamonds
        // stay at 9000.
        Assert.DoesNotContain(((AssetData)Engine.Asset(typeof(AssetData))).ListCharacters.Skip(2), c => c.IsActive);
        Assert.Equal(9000, GameData.Instance.CurrentDiamond);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheFreebieVideoWithNoAdShowsTheNoVideoError()
    {
        Engine.Build("Menu", typeof(MainMenu));
        Engine.Build("Main", typeof(OMManagerMain));
        Engine.Build("TopBar", typeof(TopBarAvatar));
        Engine.Build("Sound", typeof(SoundManager));
        var popup = Engine.Build("FreeBie", typeof(FreeBiePopOut)).GetComponent<FreeBiePopOut>();
        Engine.Step();
        // Startup exceptions are cleared so the last check covers only the click.
        Engine.Exceptions.Clear();

        popup.ButtonWatchVideo.onClick.Invoke();

        var error = Assert.Single(Object.FindObjectsOfType<PopOutError>());
        Assert.Equal(1, Shown(EnumTypeError.NO_VIDEO_TO_SHOW));
        Assert.Equal(OMManagerMain.StrNoVideoToShow, error.TextInformation.text);
        // The watch button is left enabled after the error.
        Assert.True(popup.ButtonWatchVideo.enabled);
        Assert.Empty(Engine.Exceptions);
    }
}
