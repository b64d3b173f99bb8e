using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class OMManagerMain : MonoBehaviour
{
    #region DATA MONEY TO BUY POWER
    /// <summary>
    /// These are parallel tables: powers-collected thresholds and the price for each band, and both
    /// must keep the same length.
    /// </summary>
    public static List<int> ListPowersNormalCollected = new List<int> { 0, 5, 15, 30, 45, 60 };
    public static List<int> ListCostToBuyGacharNormal = new List<int> { 30, 120, 400, 900, 2400, 7000 };
    public static List<int> ListPowerSpecialCollected = new List<int> { 0, 3, 9, 18, 27, 36 };
    public static List<int> ListCostToBuyGacharSpecial = new List<int> { 3, 5, 8, 12, 18, 28 };
    #endregion

    #region DATA WIN MATCH TROPHY
    public static List<int> ListOrderTopAtTrophy = new List<int> { 1, 10, 20, 50, 100 };

    public static List<List<int>> ListOrderWinAMatchAtTrophy = new List<List<int>>
                                                               {
                                                                   new List<int>{ 1,8 },
                                                                   new List<int>{ 18, 28, 48, 68, 88},
                                                                   new List<int>{ 100, 158, 200, 500, 888},
                                                                   new List<int>{ 1000, 2000, 5000, 8888},
                                                                   new List<int>{ 10000, 20000, 50000, 88888},
                                                               };
    /// <summary>
    /// There is one colour per outer list of ListOrderWinAMatchAtTrophy, read by
    /// ObjectTempTrophy.IndexColor after conversion in OnEnable.
    /// </summary>
    public static string[] ColorStringTrophy = { "8e4833", "5f5f5f", "5f5f5f", "7c451f", "7c451f"};
    #endregion
    //==========DATA====================
    public static string ShowMoneyUnit(int money)
    {
        return "$" + money;
    }
    /// <summary>
    /// float.ToString uses the current culture, so 1.5 may print as "$1,5".
    /// </summary>
    public static string ShowMoneyUnit(float money)
    {
        return "$" + money;
    }

    public static bool IsSelectingLeague = false;

    public PowerPackage PowerPackage;
    public ATWData ATWdata;
    public AssetData assetData;
    public Camera MainCameraObj;

    //==========POOL OBJECT============
    public GameObject[] PrefabPopOutError;
    public Sprite IconGold, IconDiamond;
    public Sprite IconGoldSign, IconDiamondSign;

    public GameObject PrefabGroupTrophy;
    public GameObject PrefabBgCoffee;
    public GameObject CanvasEffectTop;
    //================================
    #region DATA MANAGER OBJECT
    [NonSerialized]
    public List<OneDataCharacter> ListCharaterTempForLocal = new List<OneDataCharacter>();
    #endregion

    #region DATA OBJECT
    [NonSerialized]
    public List<Color32> ColorTrophys = new List<Color32>();
    #endregion

    #region DATA COLOR
    [NonSerialized]
    public Color32 ColorTextGold, ColorTextDiamond;
    [NonSerialized]
    public Color32 ColorTextYellow;
    [NonSerialized]
    public Color32 ColorOffWhite;
    [NonSerialized]
    public Color32 ColorBlueDarkDack;
    [NonSerialized]
    public Color32 ColorLockIcon;
    [NonSerialized]
    public Color32 ColorBlueButtonPlay;
    [NonSerialized]
    public Color32 ColorBlackOverLay;
    [NonSerialized]
    public Color32 ColorBlackOverLay2;
    //thay doi gradient app
    [NonSerialized]
    public Color32 ColorUponTop;
    [NonSerialized]
    public Color32 ColorUponBottom;
    #endregion

    #region DATA STRING
    public static string StrNoInternet = "Check network connection and try again!";
    public static string StrNoVideoToShow = "No video to show! Try again later!";
    /// <summary>
    /// This placement ID is passed to Advertisement.IsReady and Show, and must match a rewarded
    /// placement set up in Unity Ads.
    /// </summary>
    public static string StrNameOfVideoAds = "rewardedVideo";
    public static string StrAdFailToShown = "The ad failed to be shown.";
    public static string StrColorTextGold = "d38e55";
    public static string StrColorTextDiamond = "5bb3ee";
    public static string StrColorTextYellow = "fecd6c";
    public static string StrColorOffWhite = "FEF2DC";
    public static string StrColorBlueDarkDack = "546A8F";
    public static string StrColorLockIcon = "68b5e8";
    public static string StrColorBlueButtonPlay = "78B784";

    public static string StrColorBlackOverLay = "1f1f1f";
    public static string StrColorBlackOverLay2 = "555555";

    #endregion

    #region SINGLETON

    private static OMManagerMain _instance;
    public static OMManagerMain Instance
    {
        get
        {
            // The instance is looked up lazily in the loaded scene. With no instance present this
            // returns null and searches again on the next access.
            if (_instance == null)
            {
                _instance = FindObjectOfType<OMManagerMain>();
            }
            return _instance;
        }
    }
    #endregion
    [NonSerialized]
    public GameObject CurrentPopOut;
    public string[]     NameOfLevelMap = new string[] { "Easy", "Quite Easy", "Normal", "Quite Hard", "Hard", "Quite Insane", "Insane", "Super Insane" };
    void OnEnable()
    {
        // These colours exist only after OnEnable has run, and changing the Str fields later does
        // not update them.
        ColorTextGold = Ulti.HexToColor32(StrColorTextGold, 255);
        ColorTextDiamond = Ulti.HexToColor32(StrColorTextDiamond, 255);
        ColorTextYellow = Ulti.HexToColor32(StrColorTextYellow, 255);
        ColorOffWhite = Ulti.HexToColor32(StrColorOffWhite, 255);
        ColorBlueDarkDack = Ulti.HexToColor32(StrColorBlueDarkDack, 255);
        ColorLockIcon = Ulti.HexToColor32(StrColorLockIcon, 255);
        ColorBlueButtonPlay = Ulti.HexToColor32(StrColorBlueButtonPlay, 255);
        ColorBlackOverLay = Ulti.HexToColor32(StrColorBlackOverLay, 255);
        ColorBlackOverLay2 = Ulti.HexToColor32(StrColorBlackOverLay2, 255);

        // This appends without clearing, so every OnEnable adds another five colours. IndexColor
        // values 0 to 4 keep reading the first set.
        for(int i = 0;i < ColorStringTrophy.Length; i++)
        {
            ColorTrophys.Add(Ulti.HexToColor32(ColorStringTrophy[i], 255));         
        }
    }
    // Use this for initialization
    void Start()
    {
    }

    #region POP OUTS OBJECT
    /// <summary>
    /// The previous tracked pop-out is destroyed even when the new one is not tracked, and an
    /// untracked one is never removed by a later call.
    /// </summary>
    public GameObject ShowAPopOut(GameObject PopOut, bool toAddCurrentPopOut = true)
    {
        GameObject popOut = Instantiate(PopOut);
        if (CurrentPopOut != null)
            Destroy(CurrentPopOut);
        if (toAddCurrentPopOut)
            CurrentPopOut = popOut;
        return popOut;
    }
    public string GetTextTips()
    {
        // Random.Range with ints excludes the upper bound, so every tip can be picked, and an
        // empty list throws.
        return assetData.assetTextTips.ListTextTips[UnityEngine.Random.Range(0, assetData.assetTextTips.ListTextTips.Count)];
    }
    public string GetTextGameTipsDoYouKnow()
    {
        return assetData.assetTextDoYouKnow.ListTextDoYouKnow[UnityEngine.Random.Range(0, assetData.assetTextDoYouKnow.ListTextDoYouKnow.Count)];
    }
    /// <summary>
    /// Any current pop-out is destroyed first. By default the error pop-out is not stored in
    /// CurrentPopOut, so a later pop-out will not destroy it.
    /// </summary>
    public GameObject ShowError(EnumTypeError typeError, string text, CallBackCloseAPopOut closPopOut = null, bool toAddCurrentPopOut = false)
    {
        if (CurrentPopOut)
            Destroy(CurrentPopOut);
        GameObject obj = null;
        // This is indexed by the enum value, so PrefabPopOutError must follow EnumTypeError order,
        // and each prefab must carry the component its case reads.
        GameObject prefabToInit = PrefabPopOutError[(int)typeError];
        obj = Instantiate(prefabToInit);
        switch (typeError)
        {
            //======================
            case EnumTypeError.ERROR_GENERAL://error from server or bug in source
            case EnumTypeError.AD_FAIL_TO_SHOW:
            case EnumTypeError.NO_VIDEO_TO_SHOW:
            case EnumTypeError.NOTICE:
                obj.GetComponent<PopOutError>().UpdateText(text);
                obj.GetComponent<PopOutError>().CBCloseAPopOut = closPopOut;
                break;
            case EnumTypeError.NO_INTERNET:
                obj.GetComponent<BrainDudePopOutNoNetWork>().WaitAction();
                obj.GetComponent<BrainDudePopOutNoNetWork>().ClickButtonOk = closPopOut;
                break;//khong co internet
            case EnumTypeError.SERVER_MAINTENANCE:
                obj.GetComponent<ServerMaintenance>().WaitAction(text);
                obj.GetComponent<ServerMaintenance>().ClickButtonClose = closPopOut;
                break;//server bao tri          
            case EnumTypeError.NEW_CONTENT_UPDATE_NOW:
                obj.GetComponent<NewContenUpdateNow>().WaitAction();
                obj.GetComponent<NewContenUpdateNow>().ClickButtonClose =
                () =>
                {
                    // For this type, text is a mode flag rather than display text: "NotCloseApp"
                    // takes the close-while-paused path.
                    if (text == "NotCloseApp")
                    {
                        obj.GetComponent<NewContenUpdateNow>().clickButtonCloseWhenPauseApp();
                    }
                    else
                    {
                        obj.GetComponent<NewContenUpdateNow>().clickButtonCloseNormarl();
                    }
                    if (closPopOut != null)
                        closPopOut();
                };
                break;//moi nang version
            case EnumTypeError.LIKE_AND_FOLLOW:
                obj.GetComponent<BrainDudePopOutLikeFollow>().WaitAction(text);
                obj.GetComponent<BrainDudePopOutLikeFollow>().ClickButtonClose = closPopOut;
                break;//xin reviews
            case EnumTypeError.PURCHASE_WARNING:
            case EnumTypeError.PURCHASE_ERROR:
                obj.GetComponent<BrainDudePOIAPFail>().WaitAction(text);
                obj.GetComponent<BrainDudePOIAPFail>().ClickButtonClose = closPopOut;
                break;// mua hang loi
        }
        if (toAddCurrentPopOut)
            CurrentPopOut = obj;
        return obj;
    }
    #endregion

    #region SINGLE FUNCTION
    /// <summary>
    /// When offline, this shows the no-internet pop-out as a side effect, and closePopOut is wired
    /// to its OK button.
    /// </summary>
    public bool CheckHaveInterNet(CallBackCloseAPopOut closePopOut = null)
    {
        bool isHaveInternet = OMCommon.CheckNetWork();
        if (isHaveInternet == false)
        {
            ShowError(EnumTypeError.NO_INTERNET, StrNoInternet, closePopOut);
            return isHaveInternet;
        }
        return isHaveInternet;
    }
    /// <summary>
    /// HandleShowResult runs only if an ad is actually shown. With no network or no ready ad, only
    /// closePopOut can fire, from the error pop-out.
    /// </summary>
    public void ShowVideoAds(Action<ShowResult> HandleShowResult, CallBackCloseAPopOut closePopOut = null)
    {
        if (CheckHaveInterNet(closePopOut))
        {
            if (Advertisement.IsReady(StrNameOfVideoAds))
            {
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show(StrNameOfVideoAds, options);
            }
            else
            {
                Instance.ShowError(EnumTypeError.NO_VIDEO_TO_SHOW, StrNoVideoToShow, closePopOut);
            }
        }
    }

    public static void SaveGameId(GameId gameId, int indexGamePack)
    {
        GameData.GameId = gameId;
        GameData.IndexInListTopic = indexGamePack;
    }
    public void OpenSceneGame()
    {
        Debug.Log("LoadScene");
        // Both players' power IDs are copied into GameData before the scene loads, and
        // CurrentIndexCharacter must be a valid index into ListCharacters.
        GameData.SelectedPowerTop = assetData.ListCharacters[GameData.Instance.UserPlayerTop.CurrentIndexCharacter].ListIDPower;
        GameData.SelectedPowerBottom = assetData.ListCharacters[GameData.Instance.UserPlayerBottom.CurrentIndexCharacter].ListIDPower;

        if (GameData.IsOfflineMode)
        {
            
            SceneManager.LoadScene("BrainVsBrain");
        }
        else
        {
            SceneManager.LoadScene("BrainVsBrain");
        }
    }
    /// <summary>
    /// This unlocks the character and all its powers, then makes it the bottom player's character.
    /// </summary>
    public void SaveCurrentCharacter(int currentIndex)
    {
        OneDataCharacter charac = assetData.ListCharacters[currentIndex];
        charac.IsActive = true;
        for (int j = 0; j < charac.ListPowerActive.Count; j++)
        {
            charac.ListPowerActive[j] = true;
        }
        // The copy is stored back, because if OneDataCharacter is a value type only this write
        // keeps the change.
        assetData.ListCharacters[currentIndex] = charac;
        OMOneUserData temp = GameData.Instance.UserPlayerBottom;
        temp.CurrentIndexCharacter = currentIndex;
        GameData.Instance.UserPlayerBottom = temp;
    }

    #endregion

    #region POWER FOR CHARACTER ACTIVE
    public void ActiveOnePowerOfCharacter(int currentIndex, int indexPower = 0)
    {
        OneDataCharacter charac = assetData.ListCharacters[currentIndex];
        charac.ListPowerActive[indexPower] = true;
        assetData.ListCharacters[currentIndex] = charac;
    }
    /// <summary>
    /// This unlocks the lowest-index inactive power. It returns -1 and writes nothing back when
    /// every power is already active.
    /// </summary>
    public int ActiveOnePowerOfCharacterRandom(int currentIndex)
    {
        OneDataCharacter charac = assetData.ListCharacters[currentIndex];
        int random = -1;
        for (int i = 0; i < charac.ListPowerActive.Count; i++)
        {
            if (charac.ListPowerActive[i] == false)
            {
                random = i;
                charac.ListPowerActive[i] = true;
                break;
            }
        }
        if (random != -1)
        {
            assetData.ListCharacters[currentIndex] = charac;
        }
        return random;
    }

    #endregion

    #region POWER FOR STORE
    public int GetCostToBuyGacharNormal(int numberGN)
    {
        for (int i = 1; i < ListPowersNormalCollected.Count; i++)
        {
            // Each count falls in a band [threshold i-1, threshold i) and gets that band's price.
            // Example: 20 collected sits in [15, 30), so the price is 400. Counts of 60 or more,
            // and negative counts, get the last price, 7000.
            if (numberGN >= ListPowersNormalCollected[i - 1] && numberGN < ListPowersNormalCollected[i])
            {
                return ListCostToBuyGacharNormal[i - 1];
            }
        }
        return ListCostToBuyGacharNormal[ListCostToBuyGacharNormal.Count - 1];
    }
    public int GetCostToBuyGacharDiamond(int numberGN)
    {
        for (int i = 1; i < ListPowerSpecialCollected.Count; i++)
        {
            // Same banding as the normal price: 10 collected sits in [9, 18) and costs 8, and 36
            // or more costs 28.
            if (numberGN >= ListPowerSpecialCollected[i - 1] && numberGN < ListPowerSpecialCollected[i])
            {
                return ListCostToBuyGacharSpecial[i - 1];
            }
        }
        return ListCostToBuyGacharSpecial[ListCostToBuyGacharSpecial.Count - 1];
    }
    #endregion

    #region CHARACTER - AVATAR
    public Sprite GetAvatar(int index)
    {
        return assetData.ListCharacters[index].SpriteCharacter;
    }
    /// <summary>
    /// This stores the character's sprite, not an index.
    /// </summary>
    public void SaveIndexAvatar(OneDataCharacter charac)
    {
        OMOneUserData temp = GameData.Instance.UserPlayerBottom;
        temp.Avatar = charac.SpriteCharacter;
        GameData.Instance.UserPlayerBottom = temp;
    }
    public List<OneDataCharacter> GetListAvatarPlayerStats()
    {
        List<OneDataCharacter> All = assetData.ListCharacters;
        List<OneDataCharacter> listAvaStats = new List<OneDataCharacter>();
        for (int i = 0; i < All.Count; i++)
        {
            if (All[i].IsActive)
            {
                listAvaStats.Add(All[i]);
            }
        }
        return listAvaStats;
    }
    #endregion

    #region TROPHY
    /// <summary>
    /// tra ve vi tri nam trong list Order (index in list)
    /// </summary>
    /// <param name="order"></param>
    /// <returns></returns>
    public int GetIndexLeague(int order)
    {
        for (int i = 1; i < ListOrderTopAtTrophy.Count; i++)
        {
            // Both ends are inclusive and lower bands are tested first, so a shared boundary goes
            // to the lower band. Order 10 gives 0 and order 11 gives 1. Orders above 100 or below
            // 1 give 4.
            if (ListOrderTopAtTrophy[i - 1] <= order && order <= ListOrderTopAtTrophy[i])
            {
                return i - 1;
            }
        }
        return ListOrderTopAtTrophy.Count - 1;
    }

    /// <summary>
    /// get ve order tuong ung tu gia tri win match
    /// </summary>
    /// <param name="winMatch"></param>
    /// <returns></returns>
    public ObjectTempTrophy GetOrderTropy(int winMatch)
    {
        ObjectTempTrophy objTemp = new ObjectTempTrophy();
        List<int> s;
        int lower = int.MinValue;
        for (int i = 0; i < ListOrderWinAMatchAtTrophy.Count; i++)
        {
            s = ListOrderWinAMatchAtTrophy[i];

            for (int j = 0; j < s.Count; j++)
            {
                // A count matches between two neighbouring values across all lists in sequence:
                // above the lower one and at or below the upper one. Order is the upper one. Example: 30
                // wins fall in 28 < 30 <= 48 of list 1, giving Order 48 and IndexColor 1.
                if (lower < winMatch && winMatch <= s[j])
                {
                    objTemp.Order = s[j];
                    objTemp.IndexColor = i;
                    objTemp.IconSprite = OMManagerMain.Instance.assetData.ListSpriteTrophyCup[i];
                    return objTemp;
                }
                lower = s[j];
            }
        }
        // Any count above the last value ends here with the last value of the last
        // list (88888) and the last colour and cup.
        int lastIndex = ListOrderWinAMatchAtTrophy.Count - 1;
        
        s = ListOrderWinAMatchAtTrophy[lastIndex];
        objTemp.Order = s[s.Count - 1];
        objTemp.IndexColor = lastIndex;
        objTemp.IconSprite = OMManagerMain.Instance.assetData.ListSpriteTrophyCup[lastIndex];
        return objTemp;
    }
    #endregion

    #region LIST TOPIC GAMEPACK
    public void GetListTopicLocalMode()
    {
        // The list is cleared first so repeated calls rebuild it instead of appending.
        GameData.Instance.ListTopicTemp.Clear();
        List<EnumIAP> listHaveIAPForTopic = new List<EnumIAP> { EnumIAP.NONE, EnumIAP.UNLOCK_TOPIC_2_NUMBER, EnumIAP.UNLOCK_TOPIC_3_ANIMAL, EnumIAP.UNLOCK_TOPIC_4_SHAPE };
        OMDataIAP neverPurchaseTopic = IAPManager.ListDataIAP[0];
        List<OneTopic> listT = assetData.ListTopicPack;
        for (int i = 0; i < listT.Count; i++)
        {
            // All edits go to the Clone() result, which is what ListTopicTemp receives.
            OneTopic temp = listT[i].Clone();
            if (i == 0)
            {
                temp = SetActiveOneTopic(temp);
            }
            else
            {
                // This is indexed by topic position, so the list needs an entry for every topic in
                // ListTopicPack. Its first entry is never read, because topic 0 is always fully
                // unlocked.
                OMDataIAP IAP = IAPManager.ListDataIAP[(int)listHaveIAPForTopic[i]];
                if (neverPurchaseTopic.BoughtIAP || IAP.BoughtIAP)
                {
                    temp = SetActiveOneTopic(temp);
                }
                else
                {
                    // Locked topics keep only their first mini-game playable, and a GET_IN_SHAPE
                    // topic is left as cloned.
                    if(temp.TopicId != EnumTopicID.GET_IN_SHAPE)
                    {
                        for(int j = 0;j < temp.ListDataMiniGame.Count;j++)
                        {
                            OneMiniGame oneG = temp.ListDataMiniGame[j];
                            if (j == 0)
                            {
                                oneG.IsActive = true;
                            }
                            else
                            {
                                oneG.IsActive = false;
                            }
                            temp.ListDataMiniGame[j] = oneG;
                        }
                    }
                   
                }
            }

            GameData.Instance.ListTopicTemp.Add(temp);
        }
    }

    /// <summary>
    /// This changes the passed topic's mini-game list in place and returns the same object.
    /// </summary>
    public OneTopic SetActiveOneTopic(OneTopic one)
    {
        for (int i = 0; i < one.ListDataMiniGame.Count; i++)
        {
            OneMiniGame temp = one.ListDataMiniGame[i];
            temp.IsActive = true;
            one.ListDataMiniGame[i] = temp;
        }
        return one;
    }

    #endregion

    #region METRIX 360 DISPLAY
    public void GetListTempMetrics()
    {
        GameData.Instance.ListMetricsTemp.Clear();
        List<OneDataMetric> ListM = assetData.ListMetrics;
        for (int i = 0; i < ListM.Count; i++)
        {
            GameData.Instance.ListMetricsTemp.Add(ListM[i]);
        }
    }
    #endregion

    #region CONFIRM  ALL TOPIC OR ALL CHARACTER HAVE BEEN UNLOCKED LOCAL MODE
    /// <summary>
    /// This reads ListTopicTemp, so it reflects the last GetListTopicLocalMode call, and an empty
    /// list returns true.
    /// </summary>
    public bool CheckAllTopicUnlockedLocalMode()
    {
        List<OneTopic> ListT = GameData.Instance.ListTopicTemp;
        for (int i = 0; i < ListT.Count; i++)
        {
            OneTopic t = ListT[i];

            for (int j = 0; j < t.ListDataMiniGame.Count; j++)
            {
                if (t.ListDataMiniGame[j].IsActive == false)
                {
                    return false;
                }
            }
        }
        return true;
    }
    /// <summary>
    /// Only characters flagged IsUseForLocal count, and this reads assetData, not
    /// ListCharaterTempForLocal.
    /// </summary>
    public bool CheckAllCharacterUnlockedLocalMode()
    {
        List<OneDataCharacter> ListC = assetData.ListCharacters;
        for (int i = 0; i < ListC.Count; i++)
        {
            if (ListC[i].IsUseForLocal == true)
            {
                if (ListC[i].IsActive == false)
                {
                    return false;
                }
            }
        }
        return true;
    }

    #endregion

    #region EffectFlyMoney
    public void EffectFlyMoney(GameObject Parent, Vector3 pos, int money, TypeMoney typeOfMoney, EffectFlyMoneyEndCallBack callBack1 = null, EffectFlyMoneyEndCallBack callBackOnStart = null, int numberBean = 10, PlayerPosition player = PlayerPosition.TOP)
    {
        // The target is read once, at call time, and TopBarAvatar.Instance must exist.
        Vector3 posTarget = Vector3.zero;
        if (typeOfMoney == TypeMoney.DIAMOND)
        {
            posTarget = TopBarAvatar.Instance.DiamondObj.transform.position;
        }
        else
        {
            posTarget = TopBarAvatar.Instance.CoffeeObj.transform.position;
        }
        int beanCount = numberBean;
        // This is integer division: 25 money over 10 beans gives 2 per bean, and the remainder is
        // not passed on. A numberBean of 0 throws DivideByZeroException.
        int add = money / beanCount;
        for (int i = 0; i < beanCount; i++)
        {
            // The index is copied each iteration so each closure sees its own value. Only bean 0
            // raises the callbacks, so each callback fires once per call.
            int order = i;
            GameObject cof = Instantiate(PrefabBgCoffee, pos, Quaternion.identity);
            // Assigning parent keeps world position and scale, so the bean stays at pos and its
            // local scale is then reset to one.
            cof.transform.parent = CanvasEffectTop.transform;
            cof.transform.localScale = Vector3.one;
            if (typeOfMoney == TypeMoney.DIAMOND)
            {
                cof.GetComponent<Image>().sprite = OMManagerMain.Instance.IconDiamond;
            }
            else
            {
                cof.GetComponent<Image>().sprite = OMManagerMain.Instance.IconGold;
            }
            moveObj(cof, pos).setOnComplete(() =>
            {
                LeanTween.move(cof, posTarget, 1.1f).setOnComplete(() =>
                {
                    if (order == 0 && callBack1 != null)
                    {
                        callBack1(player, money, typeOfMoney);
                    }
                    Destroy(cof);
                }).setOnStart(() =>
                {
                    if (order == 0 && callBackOnStart != null)
                    {
                        // The start callback receives the per-bean share, while the completion
                        // callback receives the full amount.
                        callBackOnStart(player, add, typeOfMoney);
                    }
                }).setEase(LeanTweenType.easeInBack);

            }).setDelay(order * 0.03f);
        }

    }
    LTDescr moveObj(GameObject cof, Vector3 pos)
    {
        cof.AlphaCanvasGroup(1, 0.4f);
        Vector3 posRandom = pos;
        // The scatter point lies within ±1 world unit of pos on x and y. This 0.4 s tween runs
        // before the flight to the target.
        posRandom.x += UnityEngine.Random.Range(-1f, 1f);
        posRandom.y += UnityEngine.Random.Range(-1f, 1f);
        return LeanTween.move(cof, posRandom, 0.4f).setEase(LeanTweenType.easeOutQuint);
    }
    #endregion

    #region GAME NAME
    public int GetIndexOfLevelMap( int level)
    {
        // Each name covers three levels: below 4 gives 0 (negatives too), 4 to 6 gives 1, and 22
        // and above gives 7, matching the eight entries of NameOfLevelMap. Example: level 11 gives
        // 3, "Quite Hard".
        if(level < 4)
        {
            return 0;
        }else if(level >= 4 && level < 7)
        {
            return 1;
        }else if(level >= 7 && level < 10)
        {
            return 2;
        }
        else if (level >= 10 && level < 13)
        {
            return 3;
        }
        else if (level >= 13 && level < 16)
        {
            return 4;
        }
        else if (level >= 16 && level < 19)
        {
            return 5;
        }
        else if (level >= 19 && level < 22)
        {
            return 6;
        }
        else if (level >= 22)
        {
            return 7;
        }
        return 0;
    }
    #endregion

    #region CREATE LIST BOT OFFLINE
    public Sprite RandomAvatarLeaderBoard()
    {
        return assetData.ListCharacters[UnityEngine.Random.Range(0, assetData.ListCharacters.Count)].SpriteCharacter;
    }
    /// <summary>
    /// This needs at least one active character, because with none, index 0 is out of range.
    /// </summary>
    public void RandomGetMyFakeAvatar()
    {
        List<OneDataCharacter> listC = GetListAvatarPlayerStats();
        int temp = UnityEngine.Random.Range(0, listC.Count);
        SaveIndexAvatar(listC[temp]);
    }
    public void GetListCharacterLocal()
    {
        ListCharaterTempForLocal.Clear();
        List<OneDataCharacter> normalCha = new List<OneDataCharacter>();
        List<OneDataCharacter> haveIAPDefault = new List<OneDataCharacter>();
        List<string> titleDefault = new List<string> { "noob", "Dracula", "Wizard", "Samurai" };
        bool continueFor = false;
        for (int i = 0; i < assetData.ListCharacters.Count; i++)
        {
            OneDataCharacter charac = OMManagerMain.Instance.assetData.ListCharacters[i];
            continueFor = false;
            for (int j = 0; j < titleDefault.Count; j++)
            {
                // Names compare case-insensitively via ToUpper, so "NOOB" matches "noob".
                if (charac.Name.ToUpper() == titleDefault[j].ToUpper())
                {
                    haveIAPDefault.Add(charac);
                    continueFor = true;
                    break;
                }
            }
            if (continueFor == false)
            {
                normalCha.Add(charac);
            }

        }
        // Inserting at index 0 while walking backwards keeps the default characters in their asset
        // order at the front. For A, B, B is inserted first, then A, ending A, B.
        for (int i = haveIAPDefault.Count - 1; i >= 0; i--)
        {
            OneDataCharacter charac = haveIAPDefault[i];
            normalCha.Insert(0, charac);
        }
        OMDataIAP neverPurchaseCharacter = IAPManager.ListDataIAP[0];
        for (int i = 0; i < normalCha.Count; i++)
        {
            OneDataCharacter charac = normalCha[i];
            continueFor = false;
            for (int j = 0; j < titleDefault.Count; j++)
            {
                if (charac.Name.ToUpper() == titleDefault[j].ToUpper())
                {
                    // setCharacterActive writes through IndexInArray, so that field must equal the
                    // character's position in assetData.ListCharacters.
                    charac = setCharacterActive(charac.IndexInArray);
                    continueFor = true;
                    break;
                }
            }
            // Other characters unlock when entry 0 of ListDataIAP or their own IAP entry is
            // bought, and those with IAP NONE keep their stored state. ListDataIAP is indexed by
            // the EnumIAP value cast to int.
            if (!continueFor && charac.IAP != EnumIAP.NONE)
            {
                OMDataIAP IAP = IAPManager.ListDataIAP[(int)charac.IAP];
                if (neverPurchaseCharacter.BoughtIAP || IAP.BoughtIAP)
                {
                    charac = setCharacterActive(charac.IndexInArray);
                }
            }

            IAPManager.Instance.showLog(charac.Name + " active = " + charac.IsActive, true);
            ListCharaterTempForLocal.Add(charac);
        }
    }
    /// <summary>
    /// This fully unlocks the character in assetData and returns the updated copy for the caller's
    /// own list.
    /// </summary>
    OneDataCharacter setCharacterActive(int currentIndex)
    {
        OneDataCharacter chara = assetData.ListCharacters[currentIndex];
        chara.IsActive = true;
        for (int j = 0; j < chara.ListPowerActive.Count; j++)
        {
            chara.ListPowerActive[j] = true;
        }
        assetData.ListCharacters[currentIndex] = chara;
        return chara;
    }

    /// <summary>
    /// ListTopicTemp and ListCharaterTempForLocal must already be built, and character unlocks are
    /// also written into assetData.
    /// </summary>
    public void UnlockFullTopicAndCharacterLocal()
    {
        List<OneTopic> ListT = GameData.Instance.ListTopicTemp;
        for (int i = 0; i < ListT.Count; i++)
        {
            OneTopic t = ListT[i];
            t = SetActiveOneTopic(t);
            GameData.Instance.ListTopicTemp[i] = t;
        }
        for (int i = 0; i < ListCharaterTempForLocal.Count; i++)
        {
            OneDataCharacter chara = ListCharaterTempForLocal[i];
            chara = setCharacterActive(chara.IndexInArray);
            ListCharaterTempForLocal[i] = chara;
        }
    }
    #endregion

    private struct ddTest
    {
        public bool b;
        public int a;
    }
}
