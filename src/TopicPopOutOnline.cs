/*
 * Popup for one topic's mini-games: SetUpPopOut stores the topic and fills the texts, logo and
 * list, and SetData builds the scrolling list once. Every list item and the random Play button
 * route through onClickPlayMiniGame, which charges the cost online, closes the popup and passes
 * the chosen OneMiniGame to ClickButtonPlay. Offline, a topic with any inactive mini-game is shown
 * locked with an in-app purchase button, and a successful purchase hands indexOfTopic to
 * ClickButtonBuyToPlay. A back handler is pushed on enable, and each exit path (close, play,
 * purchase) pops one before destroying the popup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using UnityEngine.SceneManagement;

public class TopicPopOutOnline :   PopOutBasic
{
    public AssetData asset;
    public Text NameCatefory;
    public Text Description;
    public Text Description2;
    public GameObject LineObj;

    public Image LogoTopic;

    public Button ButtonClose;

    public GameObject PrefabOMOneMiniGame;

    public Canvas canVas;


    public GameObject AddMiniGame;

    public GameObject ScrollTopic;
    public GameObject PrefabTextGameLoad;
    public Image LockIcon;
    public Button ButtonBuyAll;
    public Button ButtonPlay;

    public delegate void OnClickButtonMiniGame(OneMiniGame minigame);
    public OnClickButtonBuyToPlay ClickButtonBuyToPlay;
    public OnClickButtonMiniGame ClickButtonPlay;

    private GameObject currentObjAddTextGame;
    Vector3 savePosScrollTopic;
    bool IsTopicActive = false;

    OneTopic saveOneTopic;
    EnumIAP saveEnumIAP;
    /// <summary>
    /// Stays -1 until SetUpPopOut runs, and is handed to ClickButtonBuyToPlay after a purchase.
    /// </summary>
    int indexOfTopic = -1;
    /// <summary>
    /// Holds the topic's own list reference, which the item callback and the random Play button
    /// both read.
    /// </summary>
    List<OneMiniGame> dataMiniGame = new List<OneMiniGame>();
    private void OnEnable()
    {
        // Pairs with RemoveOneBackButton in every exit path, so the back key closes this popup
        // while it is open.
        MainMenu.Instance.AddBackButton(OnClickButtonClose, true);
    }

    void Start()
    {

        LockIcon.color = OMManagerMain.Instance.ColorLockIcon;
        savePosScrollTopic = ScrollTopic.transform.position;

        ButtonClose.onClick.AddListener(OnClickButtonClose);

        if (!GameData.IsOfflineMode)
        {

            // Online, the money display is moved and recoloured here and restored in
            // OnClickButtonClose.
            TopBarAvatar.Instance.MoveAndChangeColorMoney(true);

        }
    }

    public void SetUpPopOut(OneTopic one, int indexTopic)
    {
        saveOneTopic = one;
        indexOfTopic = indexTopic;
        NameCatefory.text = one.NamePack;
        Description.text = one.Description;
        LogoTopic.sprite = one.SpriteIconTopic;
        dataMiniGame = one.ListDataMiniGame;
        IsTopicActive = one.IsTopicActive;

        if (GameData.IsOfflineMode)
        {
            // Play appears only when every mini-game is active, and an empty list also counts as
            // all active.
            if (checkActiveAll(one))
            {
                Description2.text = "Select a mini-game to play!";
                ButtonBuyAll.gameObject.SetActive(false);
                LockIcon.gameObject.SetActive(false);
                ButtonPlay.gameObject.SetActive(true);
                ButtonPlay.onClick.AddListener(() =>
                {                   
                    // Integer Random.Range excludes the maximum, so id falls in 0..Count-1.
                    int id = UnityEngine.Random.Range(0, dataMiniGame.Count);
                    onClickPlayMiniGame(dataMiniGame[id]);
                });
            }
            else
            {
                Description2.text = "Buy and unlock topic to play these mini-games!";
                LogoTopic.color = OMManagerMain.Instance.ColorBlackOverLay2;
                ButtonPlay.gameObject.SetActive(false);
                LockIcon.gameObject.SetActive(true);
                setPriceBuyTopic(one.TopicId);

                // The purchase button shows only when IAP has initialised and the network check
                // passes.
                ButtonBuyAll.gameObject.SetActive(IAPManager.IsInitSuccess && OMCommon.CheckNetWork());
                ButtonBuyAll.onClick.AddListener(buyIapCharacter);
            }
        }
        else
        {
            Description2.text = "Play a specific mini-game. Gain specific brain metrics.";
        }

        SetData(false);
    }

    private bool checkActiveAll(OneTopic one)
    {
        for (int i = 0; i < one.ListDataMiniGame.Count; i++)
        {
            if (!one.ListDataMiniGame[i].IsActive)
            {
                return false;
            }
        }
        return true;
    }

    private void buyIapCharacter()
    {
        IAPManager.Instance.BuyProductID(saveEnumIAP, buySuccesIAPUnlockFull);
    }

    /// <summary>
    /// Runs as the success callback from BuyProductID and pops the back handler itself, since
    /// OnClickButtonClose is not called on this path.
    /// </summary>
    void buySuccesIAPUnlockFull()
    {
        MainMenu.Instance.RemoveOneBackButton();
        if (ClickButtonBuyToPlay!=null)
        {
            
            ClickButtonBuyToPlay(indexOfTopic);
        }
        if (GameData.IsOfflineMode)
        {
            MenuRowdyRumble.Instance.checkShowButtonBuy();
        }

        Destroy(gameObject);
    }

    /// <summary>
    /// Maps three topic IDs to their unlock products; any other ID keeps whatever saveEnumIAP
    /// already held, and the price label then uses that product.
    /// </summary>
    private void setPriceBuyTopic(EnumTopicID IdTopic)
    {
        string priceStr = string.Empty;
        switch (IdTopic)
        {
            case EnumTopicID.NUMED_BY_NUMBER:
                saveEnumIAP = EnumIAP.UNLOCK_TOPIC_2_NUMBER;
                break;
            case EnumTopicID.WILDLIFE_SAFARI:
                saveEnumIAP = EnumIAP.UNLOCK_TOPIC_3_ANIMAL;
                break;
            case EnumTopicID.GET_IN_SHAPE:
                saveEnumIAP = EnumIAP.UNLOCK_TOPIC_4_SHAPE;
                break;
        }

        priceStr = IAPManager.GetPriceIAP(saveEnumIAP);

        ButtonBuyAll.GetComponentInChildren<Text>().text = "Unlock topic for " + priceStr;
    }

    /// <summary>
    /// Builds the list only on the first call: currentObjAddTextGame is set afterwards, so later
    /// calls return at once.
    /// </summary>
    void SetData(bool isPreClick)
    {
        if (currentObjAddTextGame !=null)
        {
            return;
        }      
        CreateScroll.CreateScrollViewVertival(dataMiniGame.Count, PrefabOMOneMiniGame, AddMiniGame, callBackCreateOneItem);
        currentObjAddTextGame = ScrollTopic;
        
    }


    /// <summary>
    /// Called once per created item with its index into dataMiniGame, and wires the item's click to
    /// onClickPlayMiniGame.
    /// </summary>
    void callBackCreateOneItem(GameObject obj, int indexOfMinigame)
    {
        OneMiniGame mini1 = dataMiniGame[indexOfMinigame];
        var cs = obj.GetComponent<OMOneMiniGame>();
        cs.StartOneMiniGame(mini1, OMManagerMain.Instance.assetData.ListMetrics);
        cs.CallBackClick = onClickPlayMiniGame;
        
    }

 

    void onClickPlayMiniGame(OneMiniGame minigame)
    {
        if (!GameData.IsOfflineMode)
        {
            bool isHaveMoney = TopBarAvatar.Instance.CheckHaveMoney(minigame.CoffeeToBuyGame, minigame.TypeToBuy, TypeToShowPurchaseNotEnough.NOT_ENOUGH_M_IN_LEAGUE);

            // On a false result the method returns before charging or closing, so the popup stays
            // open.
            if (!isHaveMoney)
            {
                return;
            }
            // The cost is passed negated, so a cost of 50 in the TypeToBuy currency changes that
            // balance by -50.
            TopBarAvatar.Instance.UpdateGoldAndDiamond(-minigame.CoffeeToBuyGame, minigame.TypeToBuy);
        }

        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_change_screen);
        MainMenu.Instance.RemoveOneBackButton();

        if (ClickButtonPlay!=null)
        {
            ClickButtonPlay(minigame);
        }
        // ClickButtonPlay runs before Destroy, and Unity removes the object only at the end of the
        // current frame.
        Destroy(this.gameObject);
    }

    void OnClickButtonClose()
    {
        MainMenu.Instance.RemoveOneBackButton();
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_close);
        Destroy(gameObject);

        // Destroy is deferred to the end of the frame, so this restore still runs.
        if (!GameData.IsOfflineMode)
        {
            TopBarAvatar.Instance.MoveAndChangeColorMoney(false);
        }
    }

  
}
