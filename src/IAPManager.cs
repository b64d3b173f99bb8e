/*
 * Keeps a catalogue of non-consumable in-app products, one per entry of the product ID arrays, and
 * mirrors their bought state between the store and PlayerPrefs. Start calls InitializePurchasing,
 * which builds ListDataIAP from the arrays and saved flags, registers every entry with Unity IAP,
 * and waits for OnInitialized to copy receipts and localized prices back into the list.
 * BuyProductID records the pending product and a callback. ProcessPurchase or OnPurchaseFailed
 * then closes the waiting popup and settles the purchase. RestorePurchases runs only on Apple
 * platforms and refreshes every entry through restoreProduct, while the static controller,
 * extension provider, list and init flag outlive any single component instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Unity IAP reports back through the IStoreListener methods OnInitialized, OnInitializeFailed,
/// ProcessPurchase and OnPurchaseFailed implemented below.
/// </summary>
public class IAPManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// TextTest is emptied whenever ButtonClear is clicked, through the listener added in Start.
    /// </summary>
    public Text TextTest;
    public Button ButtonClear;
    /// <summary>
    /// Because this is static, a second IAPManager created after a scene load sees the controller
    /// set by the first, and Start skips reinitializing.
    /// </summary>
    private static IStoreController m_StoreController;

    private static IExtensionProvider m_StoreExtensionProvider;

    /// <summary>
    /// Set by BuyProductID and cleared after it runs once in ProcessPurchase, or when the purchase
    /// fails, so a stale callback cannot fire for a later purchase.
    /// </summary>
    private CallBackBuyOneIAP SaveCallBackWhenBuyIAP;
    /// <summary>
    /// Holds the entry of the purchase in flight; ProcessPurchase only acts on receipts whose
    /// product id matches its IDProduct.
    /// </summary>
    private OMDataIAP saveCurrentProduct;
    /// <summary>
    /// Holds the waiting popup returned by OMManagerMain.ShowError while a purchase or restore is
    /// pending; each completion path destroys it if present.
    /// </summary>
    private GameObject SavePopOut;

    /// <summary>
    /// Finds the scene's IAPManager on first access and caches it in _instance, so later reads do
    /// not search the scene again; it returns null if none exists.
    /// </summary>
    public static IAPManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<IAPManager>();
            }
            return _instance;
        }
    }
    /// <summary>
    /// Indexed by the integer value of EnumIAP, because setUpListIAP gives the entry at position i
    /// the ID (EnumIAP)i.
    /// </summary>
    public static List<OMDataIAP> ListDataIAP = new List<OMDataIAP>();
    /// <summary>
    /// Becomes true after OnInitialized and false after OnInitializeFailed; it stays false until
    /// either callback arrives.
    /// </summary>
    public static bool IsInitSuccess = false;

    private static IAPManager _instance;

    /// <summary>
    /// Passed to the Google Play configuration as its public key in InitializePurchasing.
    /// </summary>
    static string calberen = "GOOGLE_PLAY_PUBLIC_KEY_PLACEHOLDER";

    /// <summary>
    /// Holds the cross-platform product ids, and its length decides how many entries setUpListIAP
    /// creates. The Apple and Google arrays are read at the same index, so they must be at least as
    /// long and in the same order. With 57 entries here, indices 0 to 56 map to EnumIAP values 0 to
    /// 56.
    /// </summary>
    private static string[] IDLocalProduct = new string[]{
        "com.calberen.brainvsbrain.local_unlock_full_0","com.calberen.brainvsbrain.local_unlock_topic_2_number","com.calberen.brainvsbrain.local_unlock_topic_3_animal","com.calberen.brainvsbrain.local_unlock_topic_4_shape",
		"com.calberen.brainvsbrain.local_unlock_buddy_1_clown","com.calberen.brainvsbrain.local_unlock_buddy_2_shaolin","com.calberen.brainvsbrain.local_unlock_buddy_3_gorilla","com.calberen.brainvsbrain.local_unlock_buddy_4_japan","com.calberen.brainvsbrain.local_unlock_buddy_5_bruce",
		"com.calberen.brainvsbrain.local_unlock_buddy_6_albert","com.calberen.brainvsbrain.local_unlock_buddy_7_mechanic","com.calberen.brainvsbrain.local_unlock_buddy_8_plumber","com.calberen.brainvsbrain.local_unlock_buddy_9_baker","com.calberen.brainvsbrain.local_unlock_buddy_10_wrestler",
		"com.calberen.brainvsbrain.local_unlock_buddy_11_astronaut","com.calberen.brainvsbrain.local_unlock_buddy_12_frankie","com.calberen.brainvsbrain.local_unlock_buddy_13_skeleton","com.calberen.brainvsbrain.local_unlock_buddy_14_werewolf","com.calberen.brainvsbrain.local_unlock_buddy_15_ghost",
		"com.calberen.brainvsbrain.local_unlock_buddy_16_jiangshi","com.calberen.brainvsbrain.local_unlock_buddy_17_elf","com.calberen.brainvsbrain.local_unlock_buddy_18_dwarf","com.calberen.brainvsbrain.local_unlock_buddy_19_druid","com.calberen.brainvsbrain.local_unlock_buddy_20_priestess",
		"com.calberen.brainvsbrain.local_unlock_buddy_21_wraith","com.calberen.brainvsbrain.local_unlock_buddy_22_turkey","com.calberen.brainvsbrain.local_unlock_buddy_23_cow","com.calberen.brainvsbrain.local_unlock_buddy_24_elephant","com.calberen.brainvsbrain.local_unlock_buddy_25_lion",
		"com.calberen.brainvsbrain.local_unlock_buddy_26_tiger","com.calberen.brainvsbrain.local_unlock_buddy_27_viking","com.calberen.brainvsbrain.local_unlock_buddy_28_knight","com.calberen.brainvsbrain.local_unlock_buddy_29_jaguar","com.calberen.brainvsbrain.local_unlock_buddy_30_spartan",
		"com.calberen.brainvsbrain.local_unlock_buddy_31_china","com.calberen.brainvsbrain.local_unlock_buddy_32_indonesia","com.calberen.brainvsbrain.local_unlock_buddy_33_germany","com.calberen.brainvsbrain.local_unlock_buddy_34_india","com.calberen.brainvsbrain.local_unlock_buddy_35_spain",
		"com.calberen.brainvsbrain.local_unlock_buddy_36_mongolia","com.calberen.brainvsbrain.local_unlock_buddy_37_singapore","com.calberen.brainvsbrain.local_unlock_buddy_38_usa","com.calberen.brainvsbrain.local_unlock_buddy_39_egypt","com.calberen.brainvsbrain.local_unlock_buddy_40_leonardo",
		"com.calberen.brainvsbrain.local_unlock_buddy_41_andy","com.calberen.brainvsbrain.local_unlock_buddy_42_pablo","com.calberen.brainvsbrain.local_unlock_buddy_43_vincent","com.calberen.brainvsbrain.local_unlock_buddy_44_papunya","com.calberen.brainvsbrain.local_unlock_buddy_45_zeduan",
		"com.calberen.brainvsbrain.local_unlock_buddy_46_donald","com.calberen.brainvsbrain.local_unlock_buddy_47_jordan","com.calberen.brainvsbrain.local_unlock_buddy_48_issac","com.calberen.brainvsbrain.local_unlock_buddy_49_bean","com.calberen.brainvsbrain.local_unlock_buddy_50_marilyn",
		"com.calberen.brainvsbrain.local_unlock_buddy_51_steve","com.calberen.brainvsbrain.local_unlock_buddy_52_jackson", "com.calberen.brainvsbrain.local_unlock_buddy_53_charlie"
	};

    /// <summary>
    /// Holds the store-specific id used for the Apple App Store at the same index as
    /// IDLocalProduct.
    /// </summary>
    private static string[] IDLocalProductApple = new string[]{
		"com.calberen.brainvsbrain.local_unlock_full_0","com.calberen.brainvsbrain.local_unlock_topic_2_number","com.calberen.brainvsbrain.local_unlock_topic_3_animal","com.calberen.brainvsbrain.local_unlock_topic_4_shape",
		"com.calberen.brainvsbrain.local_unlock_buddy_1_clown","com.calberen.brainvsbrain.local_unlock_buddy_2_shaolin","com.calberen.brainvsbrain.local_unlock_buddy_3_gorilla","com.calberen.brainvsbrain.local_unlock_buddy_4_japan","com.calberen.brainvsbrain.local_unlock_buddy_5_bruce",
		"com.calberen.brainvsbrain.local_unlock_buddy_6_albert","com.calberen.brainvsbrain.local_unlock_buddy_7_mechanic","com.calberen.brainvsbrain.local_unlock_buddy_8_plumber","com.calberen.brainvsbrain.local_unlock_buddy_9_baker","com.calberen.brainvsbrain.local_unlock_buddy_10_wrestler",
		"com.calberen.brainvsbrain.local_unlock_buddy_11_astronaut","com.calberen.brainvsbrain.local_unlock_buddy_12_frankie","com.calberen.brainvsbrain.local_unlock_buddy_13_skeleton","com.calberen.brainvsbrain.local_unlock_buddy_14_werewolf","com.calberen.brainvsbrain.local_unlock_buddy_15_ghost",
		"com.calberen.brainvsbrain.local_unlock_buddy_16_jiangshi","com.calberen.brainvsbrain.local_unlock_buddy_17_elf","com.calberen.brainvsbrain.local_unlock_buddy_18_dwarf","com.calberen.brainvsbrain.local_unlock_buddy_19_druid","com.calberen.brainvsbrain.local_unlock_buddy_20_priestess",
		"com.calberen.brainvsbrain.local_unlock_buddy_21_wraith","com.calberen.brainvsbrain.local_unlock_buddy_22_turkey","com.calberen.brainvsbrain.local_unlock_buddy_23_cow","com.calberen.brainvsbrain.local_unlock_buddy_24_elephant","com.calberen.brainvsbrain.local_unlock_buddy_25_lion",
		"com.calberen.brainvsbrain.local_unlock_buddy_26_tiger","com.calberen.brainvsbrain.local_unlock_buddy_27_viking","com.calberen.brainvsbrain.local_unlock_buddy_28_knight","com.calberen.brainvsbrain.local_unlock_buddy_29_jaguar","com.calberen.brainvsbrain.local_unlock_buddy_30_spartan",
		"com.calberen.brainvsbrain.local_unlock_buddy_31_china","com.calberen.brainvsbrain.local_unlock_buddy_32_indonesia","com.calberen.brainvsbrain.local_unlock_buddy_33_germany","com.calberen.brainvsbrain.local_unlock_buddy_34_india","com.calberen.brainvsbrain.local_unlock_buddy_35_spain",
		"com.calberen.brainvsbrain.local_unlock_buddy_36_mongolia","com.calberen.brainvsbrain.local_unlock_buddy_37_singapore","com.calberen.brainvsbrain.local_unlock_buddy_38_usa","com.calberen.brainvsbrain.local_unlock_buddy_39_egypt","com.calberen.brainvsbrain.local_unlock_buddy_40_leonardo",
		"com.calberen.brainvsbrain.local_unlock_buddy_41_andy","com.calberen.brainvsbrain.local_unlock_buddy_42_pablo","com.calberen.brainvsbrain.local_unlock_buddy_43_vincent","com.calberen.brainvsbrain.local_unlock_buddy_44_papunya","com.calberen.brainvsbrain.local_unlock_buddy_45_zeduan",
		"com.calberen.brainvsbrain.local_unlock_buddy_46_donald","com.calberen.brainvsbrain.local_unlock_buddy_47_jordan","com.calberen.brainvsbrain.local_unlock_buddy_48_issac","com.calberen.brainvsbrain.local_unlock_buddy_49_bean","com.calberen.brainvsbrain.local_unlock_buddy_50_marilyn",
		"com.calberen.brainvsbrain.local_unlock_buddy_51_steve","com.calberen.brainvsbrain.local_unlock_buddy_52_jackson","com.calberen.brainvsbrain.local_unlock_buddy_53_charlie"
	};

    /// <summary>
    /// Holds the store-specific id used for Google Play at the same index as IDLocalProduct.
    /// </summary>
    private static string[] IDLocalProductGoogle = new string[]{
		"com.calberen.brainvsbrain.local_unlock_full_0","com.calberen.brainvsbrain.local_unlock_topic_2_number","com.calberen.brainvsbrain.local_unlock_topic_3_animal","com.calberen.brainvsbrain.local_unlock_topic_4_shape",
		"com.calberen.brainvsbrain.local_unlock_buddy_1_clown","com.calberen.brainvsbrain.local_unlock_buddy_2_shaolin","com.calberen.brainvsbrain.local_unlock_buddy_3_gorilla","com.calberen.brainvsbrain.local_unlock_buddy_4_japan","com.calberen.brainvsbrain.local_unlock_buddy_5_bruce",
		"com.calberen.brainvsbrain.local_unlock_buddy_6_albert","com.calberen.brainvsbrain.local_unlock_buddy_7_mechanic","com.calberen.brainvsbrain.local_unlock_buddy_8_plumber","com.calberen.brainvsbrain.local_unlock_buddy_9_baker","com.calberen.brainvsbrain.local_unlock_buddy_10_wrestler",
		"com.calberen.brainvsbrain.local_unlock_buddy_11_astronaut","com.calberen.brainvsbrain.local_unlock_buddy_12_frankie","com.calberen.brainvsbrain.local_unlock_buddy_13_skeleton","com.calberen.brainvsbrain.local_unlock_buddy_14_werewolf","com.calberen.brainvsbrain.local_unlock_buddy_15_ghost",
		"com.calberen.brainvsbrain.local_unlock_buddy_16_jiangshi","com.calberen.brainvsbrain.local_unlock_buddy_17_elf","com.calberen.brainvsbrain.local_unlock_buddy_18_dwarf","com.calberen.brainvsbrain.local_unlock_buddy_19_druid","com.calberen.brainvsbrain.local_unlock_buddy_20_priestess",
		"com.calberen.brainvsbrain.local_unlock_buddy_21_wraith","com.calberen.brainvsbrain.local_unlock_buddy_22_turkey","com.calberen.brainvsbrain.local_unlock_buddy_23_cow","com.calberen.brainvsbrain.local_unlock_buddy_24_elephant","com.calberen.brainvsbrain.local_unlock_buddy_25_lion",
		"com.calberen.brainvsbrain.local_unlock_buddy_26_tiger","com.calberen.brainvsbrain.local_unlock_buddy_27_viking","com.calberen.brainvsbrain.local_unlock_buddy_28_knight","com.calberen.brainvsbrain.local_unlock_buddy_29_jaguar","com.calberen.brainvsbrain.local_unlock_buddy_30_spartan",
		"com.calberen.brainvsbrain.local_unlock_buddy_31_china","com.calberen.brainvsbrain.local_unlock_buddy_32_indonesia","com.calberen.brainvsbrain.local_unlock_buddy_33_germany","com.calberen.brainvsbrain.local_unlock_buddy_34_india","com.calberen.brainvsbrain.local_unlock_buddy_35_spain",
		"com.calberen.brainvsbrain.local_unlock_buddy_36_mongolia","com.calberen.brainvsbrain.local_unlock_buddy_37_singapore","com.calberen.brainvsbrain.local_unlock_buddy_38_usa","com.calberen.brainvsbrain.local_unlock_buddy_39_egypt","com.calberen.brainvsbrain.local_unlock_buddy_40_leonardo",
		"com.calberen.brainvsbrain.local_unlock_buddy_41_andy","com.calberen.brainvsbrain.local_unlock_buddy_42_pablo","com.calberen.brainvsbrain.local_unlock_buddy_43_vincent","com.calberen.brainvsbrain.local_unlock_buddy_44_papunya","com.calberen.brainvsbrain.local_unlock_buddy_45_zeduan",
		"com.calberen.brainvsbrain.local_unlock_buddy_46_donald","com.calberen.brainvsbrain.local_unlock_buddy_47_jordan","com.calberen.brainvsbrain.local_unlock_buddy_48_issac","com.calberen.brainvsbrain.local_unlock_buddy_49_bean","com.calberen.brainvsbrain.local_unlock_buddy_50_marilyn",
		"com.calberen.brainvsbrain.local_unlock_buddy_51_steve","com.calberen.brainvsbrain.local_unlock_buddy_52_jackson","com.calberen.brainvsbrain.local_unlock_buddy_53_charlie"
	};

    /// <summary>
    /// Returns an empty string until loadListDataIAP or restoreProduct fills in the store's
    /// localized price; the list must already be built, or the index throws.
    /// </summary>
    public static string GetPriceIAP(EnumIAP ID)
    {
        return ListDataIAP[(int)ID].Price;
    }

    /// <summary>
    /// Kept as a field to hold the configuration between its creation and
    /// UnityPurchasing.Initialize.
    /// </summary>
    ConfigurationBuilder builder;

    void AWake()
    {
    }

    /// <summary>
    /// Rebuilds the list from scratch, so repeated calls do not duplicate entries; each entry's
    /// bought flag comes from PlayerPrefs under the enum name of its ID.
    /// </summary>
    private void setUpListIAP()
    {
        ListDataIAP.Clear();
        for (int i = 0; i < IDLocalProduct.Length; i++)
        {
            OMDataIAP obj;
            obj = new OMDataIAP();
            // Keeps position and enum value equal, which GetPriceIAP, BuyProductID and
            // ProcessPurchase rely on when they index by (int)ID.
            obj.ID = (EnumIAP)i;
            obj.Price = string.Empty;
            obj.IDProduct = IDLocalProduct[i];
            obj.IDProductApple = IDLocalProductApple[i];
            obj.IDProductGoogle = IDLocalProductGoogle[i];

            // For i = 5 the key is the name of (EnumIAP)5, and a stored 1 means that product was
            // bought on this device.
            string keyCheck = obj.ID.ToString();
            if (PlayerPrefs.HasKey(keyCheck))
            {
                obj.BoughtIAP = PlayerPrefs.GetInt(keyCheck) == 1;
            }
            else
            {
                // saveToLoacal writes only true flags, so this call leaves the key absent and the
                // next launch takes this branch again.
                obj.BoughtIAP = false;
                saveToLoacal(keyCheck, obj.BoughtIAP);
            }

            showLog("ID: " + keyCheck + "  Has Receipt: " + obj.BoughtIAP, true);
            ListDataIAP.Add(obj);
        }

        showLog("========================================", true);
    }

    void Start()
    {
        // Keeps the manager alive across scene loads so store callbacks still reach it.
        DontDestroyOnLoad(gameObject);
        showLog("IAP START", true);
        // The static controller is already set if a previous instance initialized, so the store is
        // not configured twice.
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }

        ButtonClear.onClick.AddListener(() => {
            this.TextTest.text = string.Empty;
        });

    }
    /// <summary>
    /// Runs asynchronously: Unity IAP answers later through OnInitialized or OnInitializeFailed,
    /// and prices stay empty until then.
    /// </summary>
    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }
        showLog("IAP InitializePurchasing....", true);
        // The list must exist before the loop below registers products and before OnInitialized
        // reads it back.
        setUpListIAP();

        builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.Configure<IGooglePlayConfiguration>().SetPublicKey(calberen);
        for (int i = 0; i < ListDataIAP.Count; i++)
        {
            OMDataIAP item = ListDataIAP[i];
            // Each entry is registered as non-consumable under IDProduct, with its Apple and
            // Google ids mapped to those store names, so receipts can later be looked up by
            // IDProduct.
            builder.AddProduct(item.IDProduct, ProductType.NonConsumable, new IDs()
                {
                    { item.IDProductApple, AppleAppStore.Name },
                    { item.IDProductGoogle, GooglePlay.Name },
                });

        }


        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// OnInitialized sets the controller and extension provider together, so either one being null
    /// means initialization has not succeeded yet.
    /// </summary>
    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// When not initialized, shows an error and returns before touching the store; on platforms
    /// other than iPhone and macOS it reports that restore is unsupported.
    /// </summary>
    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            showLog("RestorePurchases FAIL. \nNot initialized.", false);
            OMManagerMain.Instance.ShowError(EnumTypeError.PURCHASE_ERROR, "Restore Failed. Not initialized. Please check your network.");
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // The popup is kept in SavePopOut so the restore callback can remove it whatever the
            // result.
            SavePopOut = OMManagerMain.Instance.ShowError(EnumTypeError.WAITING_LOADING, string.Empty);
            showLog("RestorePurchases started ...", false);
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) =>
            {
                if (SavePopOut != null) Destroy(SavePopOut);
                showLog("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.", false);
                if (result)
                {
                    // On success every entry is re-read from the store's receipts, and then the
                    // confirmation is shown.
                    restoreProduct();
                    OMManagerMain.Instance.ShowError(EnumTypeError.PURCHASE_WARNING, "Restore success!");

                }
                else
                {
                    OMManagerMain.Instance.ShowError(EnumTypeError.PURCHASE_ERROR, "Restore Failed. \nPlease try later!");
                }


            });
        }
        else
        {
            OMManagerMain.Instance.ShowError(EnumTypeError.PURCHASE_ERROR, "RestorePurchases FAIL. \nNot supported on this platform.");
            showLog("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform, false);
        }
    }

    /// <summary>
    /// Copies the receipt and localized price from the store into each entry. With isReloadData
    /// true it also asks OMManagerMain to rebuild its topic and character lists, so newly unlocked
    /// items appear.
    /// </summary>
    private void loadListDataIAP(bool isReloadData = false)
    {
        if (m_StoreController != null)
        {
            ProductCollection allProducts = m_StoreController.products;

            for (int i = 0; i < ListDataIAP.Count; i++)
            {
                string keyCheck;
                OMDataIAP item = ListDataIAP[i];
                keyCheck = item.ID.ToString();

                OMDataIAP obj = ListDataIAP[i];
                // Looks the product up by IDProduct, the id used when the product was added to the
                // builder.
                Product product = allProducts.WithID(obj.IDProduct);
                // A flag that is already true, from PlayerPrefs or an earlier load, is never reset
                // by a missing receipt; only false flags are updated from the store.
                if (!obj.BoughtIAP)
                {
                    obj.BoughtIAP = product.hasReceipt;
                    saveToLoacal(keyCheck, product.hasReceipt);
                }
                obj.Price = product.metadata.localizedPriceString;
                showLog("ID: " + keyCheck + "  Has Receipt: " + obj.BoughtIAP, true);
                showLog("Price: " + obj.Price);
                showLog("Has Receipt: " + obj.BoughtIAP);
                showLog("------------------- ");
                ListDataIAP[i] = obj;
            }

            if (isReloadData)
            {
                OMManagerMain.Instance.GetListTopicLocalMode();
                OMManagerMain.Instance.GetListCharacterLocal();
            }

        }
    }

    /// <summary>
    /// Only records ownership: a false value leaves any existing key untouched, so a saved purchase
    /// is never cleared here.
    /// </summary>
    private void saveToLoacal(string id, bool hasReceipt)
    {
        if (hasReceipt)
        {
            PlayerPrefs.SetInt(id, 1);
        }
    }

    /// <summary>
    /// Unlike loadListDataIAP, this takes the store's receipt as the in-memory flag even when it is
    /// false, though the saved PlayerPrefs value still only moves to true. It always refreshes the
    /// topic and character lists afterwards.
    /// </summary>
    private void restoreProduct()
    {
        if (m_StoreController != null)
        {
            ProductCollection allProducts = m_StoreController.products;

            for (int i = 0; i < ListDataIAP.Count; i++)
            {
                OMDataIAP obj = ListDataIAP[i];
                Product product = allProducts.WithID(obj.IDProduct);

                obj.BoughtIAP = product.hasReceipt;
                obj.Price = product.metadata.localizedPriceString;
                saveToLoacal(obj.ID.ToString(), product.hasReceipt);

                showLog("NameID: " + obj.IDProduct);
                showLog("Price: " + obj.Price);
                showLog("Has Receipt: " + obj.BoughtIAP);
                showLog("------------------- ");
                ListDataIAP[i] = obj;
            }
            OMManagerMain.Instance.GetListTopicLocalMode();
            OMManagerMain.Instance.GetListCharacterLocal();
        }
    }

    /// <summary>
    /// Called when store setup succeeds; the controller and extensions are stored before
    /// loadListDataIAP, which needs m_StoreController.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        IsInitSuccess = true;
        showLog("OnInitialized: PASS");
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;

        // Deferred purchases only reach OnDeferred, which logs them; no entry is marked bought
        // there.
        extensions.GetExtension<IAppleExtensions>().RegisterPurchaseDeferredListener(OnDeferred);

        // Passes false because this is the first load after startup, so OMManagerMain's lists are
        // not asked to rebuild.
        loadListDataIAP(false);

    }

    private void OnDeferred(Product item)
    {
        Debug.Log("Purchase deferred: " + item.definition.id);
    }

    /// <summary>
    /// Leaves the controller null, so IsInitialized stays false and both buying and restoring
    /// report that the store is not initialized.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        IsInitSuccess = false;
        showLog("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// The callback and current product are stored before any checks, so they are set even when the
    /// purchase cannot start. The popup is shown only when InitiatePurchase is actually called.
    /// </summary>
    public void BuyProductID(EnumIAP Id, CallBackBuyOneIAP callBack)
    {
        SaveCallBackWhenBuyIAP = callBack;
        OMDataIAP item = ListDataIAP[(int)Id];
        saveCurrentProduct = item;
        string productId = item.IDProduct;

        try
        {
            if (IsInitialized())
            {
                Product product = m_StoreController.products.WithID(productId);

                // WithID can return null for an unknown id, and availableToPurchase is false when
                // the store did not offer the product.
                if (product != null && product.availableToPurchase)
                {
                    SavePopOut = OMManagerMain.Instance.ShowError(EnumTypeError.WAITING_LOADING, string.Empty);
                    showLog(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                    m_StoreController.InitiatePurchase(product);
                }
                else
                {
                    showLog("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                    OMManagerMain.Instance.ShowError(EnumTypeError.PURCHASE_ERROR, "BuyProductID: FAIL. \nNot purchasing product, either is not found or is not available for purchase");
                }
            }
            else
            {
                OMManagerMain.Instance.ShowError(EnumTypeError.PURCHASE_ERROR, "BuyProductID FAIL. \nNot initialized. Try again later.");
                showLog("BuyProductID FAIL. Not initialized.");
            }
        }
        catch (Exception e)
        {
            showLog("BuyProductID: FAIL. Exception during purchase. " + e);
            OMManagerMain.Instance.ShowError(EnumTypeError.PURCHASE_ERROR, "BuyProductID FAIL. \nException during purchase.");

        }
    }


    /// <summary>
    /// The flag is saved to PlayerPrefs before loadListDataIAP(true) runs. The entry is then
    /// written back at its ID index with BoughtIAP true, so it ends up marked bought whatever
    /// hasReceipt reported during the reload. Receipts for other products are still reported
    /// Complete without changing any entry.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (SavePopOut != null) Destroy(SavePopOut);
        if (String.Equals(args.purchasedProduct.definition.id, saveCurrentProduct.IDProduct, StringComparison.Ordinal))
        {
            showLog(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            saveToLoacal(saveCurrentProduct.ID.ToString(), true);
            loadListDataIAP(true);
            saveCurrentProduct.BoughtIAP = true;
            ListDataIAP[(int)saveCurrentProduct.ID] = saveCurrentProduct;

            if (SaveCallBackWhenBuyIAP != null)
            {
                // Runs the caller's callback once and then drops it.
                SaveCallBackWhenBuyIAP();
                SaveCallBackWhenBuyIAP = null;
            }
        }

        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Only the callback is cleared here; saveCurrentProduct keeps the last product until the next
    /// BuyProductID.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        if (SavePopOut != null) Destroy(SavePopOut);
        SaveCallBackWhenBuyIAP = null;
        showLog(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }

    public void showLog(string t, bool isShow = false)
    {
        if (isShow)
        {
        }
    }
}
