using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu's top bar: the player's avatar and the two wallets (coffee, the gold money, and
/// diamonds). Spending and earning go through it, so the wallet in GameData and the shown
/// amounts stay together.
/// </summary>
public class TopBarAvatar : MonoBehaviour
{
    private static TopBarAvatar _instance;

    public Image Avatar;
    public GameObject CoffeeObj;
    public GameObject DiamondObj;
    public Text TextCoffee;
    public Text TextDiamond;
    public GameObject MoneyContainer;
    public GameObject SignCoffee;
    public GameObject SignDiamond;
    public Button ButtonBuyCoffee;
    public Button ButtonBuyDiamond;
    public Button ButtonTopBar;
    public GameObject PrefabPurchasePopOut;
    public GameObject PrefabPlayerStatsPopOut;
    public Color32 ColorMoneyNormal = new Color32(255, 255, 255, 255);
    public Color32 ColorMoneyOnPopOut = new Color32(254, 205, 108, 255);

    private Vector3 moneyRestPosition;
    private Vector3 avatarScale = Vector3.one;

    public static TopBarAvatar Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<TopBarAvatar>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        moneyRestPosition = MoneyContainer.transform.localPosition;
        avatarScale = Avatar.transform.localScale;
    }

    void Start()
    {
        LoadAvatar();
        showMoney();
        ButtonTopBar.onClick.AddListener(showProfile);
        ButtonBuyCoffee.onClick.AddListener(() => showStore(false));
        ButtonBuyDiamond.onClick.AddListener(() => showStore(true));
    }

    // The store on one money's page: as the buy buttons open it; CheckHaveMoney adds its "not enough" notice.
    PurchasePopOutOnline showStore(bool isDiamond)
    {
        PurchasePopOutOnline purchase = OMManagerMain.Instance.ShowAPopOut(PrefabPurchasePopOut).GetComponent<PurchasePopOutOnline>();
        purchase.SetUp(isDiamond);
        return purchase;
    }

    /// <summary>
    /// The player's profile picture, which the profile's picture page and the create-profile popup change.
    /// </summary>
    public void LoadAvatar()
    {
        Avatar.sprite = GameData.Instance.UserPlayerBottom.Avatar;
    }

    /// <summary>
    /// A tap on the bar: at the onboarding's profile step the create-profile popup (which ends the
    /// onboarding), otherwise the player's own profile, open to editing.
    /// </summary>
    void showProfile()
    {
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_popout);
        if (GameData.Instance.OnBoardingStep == EnumStepOnBoarding.ONBOARDING_PROFILE)
        {
            OMManagerMain.Instance.ShowError(EnumTypeError.PROFILE_CREATE, string.Empty).GetComponent<BrainDudePopOutCreateProfile>().UpdateAvatarAndFlag();
            return;
        }
        OMOneUserData me = GameData.Instance.UserPlayerBottom;
        PlayerStatsPopOut stats = OMManagerMain.Instance.ShowAPopOut(PrefabPlayerStatsPopOut).GetComponent<PlayerStatsPopOut>();
        stats.SetUpData(me.Avatar, OMManagerMain.Instance.ATWdata.Country[me.IndexFlag].FlagImage, me.Name, me.Level);
        stats.AllowEdit(true);
        stats.StartPlayerStat();
    }

    void showMoney()
    {
        TextCoffee.text = GameData.Instance.CurrentCoffee.ToString();
        TextDiamond.text = GameData.Instance.CurrentDiamond.ToString();
    }

    /// <summary>
    /// Adds amount (negative to spend) to the wallet of that kind of money.
    /// </summary>
    public void UpdateGoldAndDiamond(int amount, TypeMoney typeMoney)
    {
        if (typeMoney == TypeMoney.DIAMOND)
            UpdateDiamond(amount);
        else
            UpdateCoffee(amount);
    }

    public void UpdateCoffee(int amount)
    {
        GameData.Instance.CurrentCoffee += amount;
        showMoney();
    }

    public void UpdateDiamond(int amount)
    {
        GameData.Instance.CurrentDiamond += amount;
        showMoney();
    }

    /// <summary>
    /// Match winnings are paid in coffee.
    /// </summary>
    public void UpdateMoney(int amount)
    {
        UpdateCoffee(amount);
    }

    /// <summary>
    /// True when the wallet holds money; otherwise the purchase pop-out opens with the reason,
    /// and closeCallBack runs when it closes.
    /// </summary>
    public bool CheckHaveMoney(int money, TypeMoney typeMoney, TypeToShowPurchaseNotEnough typeNotEnough, CallBackCloseAPopOut closeCallBack = null)
    {
        int wallet = typeMoney == TypeMoney.DIAMOND ? GameData.Instance.CurrentDiamond : GameData.Instance.CurrentCoffee;
        if (wallet >= money)
            return true;

        PurchasePopOutOnline purchase = showStore(typeMoney == TypeMoney.DIAMOND);
        purchase.ShowtextMessage(typeMoney, typeNotEnough);
        purchase.CloseButtonClick = closeCallBack;
        return false;
    }

    public void HideAll()
    {
        Ulti.AlphaCanvasGroup(gameObject, 0f, 0.5f);
        EnableTapOnTopBar(false);
    }

    public void ShowMeAlpha()
    {
        gameObject.SetActive(true);
        Ulti.AlphaCanvasGroup(gameObject, 1f, 0.5f);
        EnableTapOnTopBar(true);
    }

    public void FadeInOutMe(bool isShow)
    {
        if (isShow)
            ShowMeAlpha();
        else
            HideAll();
    }

    /// <summary>
    /// Only the wallets stay, without the avatar (a full-screen page shows over the rest).
    /// </summary>
    public void OnlyShowText()
    {
        Avatar.gameObject.SetActive(false);
        ShowHideSignAndEnableButton(false);
    }

    /// <summary>
    /// Everything back in place; isAlpha fades the bar in as well.
    /// </summary>
    public void ResetAll(bool isAlpha)
    {
        ResetAllNotAlpha();
        if (isAlpha)
            ShowMeAlpha();
    }

    public void ResetAllNotAlpha()
    {
        Avatar.gameObject.SetActive(true);
        Avatar.transform.localScale = avatarScale;
        MoveAndChangeColorMoney(false);
        ShowHideSignAndEnableButton(true);
        showMoney();
    }

    public void ScaleAvatar()
    {
        Avatar.transform.localScale = Vector3.zero;
        LeanTween.scale(Avatar.gameObject, avatarScale, 0.4f).setEase(LeanTweenType.easeOutBack);
    }

    /// <summary>
    /// true brings the wallets down, in front of a pop-out; false puts them back.
    /// </summary>
    public void MoveMoney(bool isMoveDown)
    {
        Vector3 position = moneyRestPosition;
        if (isMoveDown)
            position.y -= 100f;
        LeanTween.moveLocal(MoneyContainer, position, 0.5f).setEase(LeanTweenType.easeOutQuint);
    }

    public void MoveAndChangeColorMoney(bool isMoveDown)
    {
        MoveMoney(isMoveDown);
        Color32 color = isMoveDown ? ColorMoneyOnPopOut : ColorMoneyNormal;
        TextCoffee.color = color;
        TextDiamond.color = color;
    }

    public void ShowHideSignAndEnableButton(bool isShow)
    {
        SignCoffee.SetActive(isShow);
        SignDiamond.SetActive(isShow);
        ButtonBuyCoffee.interactable = isShow;
        ButtonBuyDiamond.interactable = isShow;
    }

    public void ShowHideButtonBuy(bool isShow, bool isDiamond)
    {
        ButtonBuyCoffee.gameObject.SetActive(isShow || !isDiamond);
        ButtonBuyDiamond.gameObject.SetActive(isShow || isDiamond);
    }

    public void EnableTapOnTopBar(bool isEnable)
    {
        ButtonTopBar.interactable = isEnable;
    }
}
