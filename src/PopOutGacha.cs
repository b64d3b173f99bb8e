/*
 * Gacha popup in which the player spends gold or diamonds for a surprise character. StartPopOut
 * computes both prices from the active powers of active characters, disables a button whose pool
 * is empty, and wires the buttons. OnEnable registers a back-button handler that both exit paths
 * remove. Spending checks funds through TopBarAvatar and then hands over to a SupriseMePage, whose
 * callback closes this popup. The MENU_FINISH origin also shows the top bar, hides it on close,
 * and can play a hand hint for onboarding.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class PopOutGacha : MonoBehaviour
{
    public Button ButtonClose;

    public Button ButtonSockMe;

    public Button ButtonAmazeMe;

    public ButtonFlashingGacha ButtonSockMeDiamond;

    public ButtonFlashingGacha ButtonAmazeMeGold;

    public Text TextTopOnboarding;

    public Text TextBottomOnboarding;

    public GameObject PrefabSupriseMe;

    public Animator MagicHand;

    public AnimationClip Tap2Time;

    /// <summary>
    /// Not serialized, so the caller sets it in code before StartPopOut reads it.
    /// </summary>
    [System.NonSerialized]
    public bool IsShowGetFreeOnboarding = false;

    private OpenGaChaFromWhere fromWhere;

    /// <summary>
    /// Prices filled by checkShowTextPriceGacha; they stay 0 in offline mode because that method
    /// returns early.
    /// </summary>
    private int gold, diamond;

    public CallBackOnClickButton callBackClickButtonClose;

    private int percentSaleGold = 50;

    private int percentSaleDiamond = 50;

    public delegate void CallBackOnClickButton();

    public CallBackEndAnimation callBackBuySuccessOnCharacter;


    /// <summary>
    /// Each enable registers one back-button handler; OnClickButtonClose and
    /// callBackWhenReturnGacha each remove one.
    /// </summary>
    void OnEnable()
    {
        MainMenu.Instance.AddBackButton(OnClickButtonClose, true);
    }
    public void StartPopOut(OpenGaChaFromWhere place)
    {
        fromWhere = place;
        //turn off
        MagicHand.gameObject.SetActive(false);

        //show clas or not available or sold out
        checkShowTextPriceGacha();

        ButtonClose.onClick.AddListener(OnClickButtonClose);
        ButtonSockMe.onClick.AddListener(() => { showSuprisePopUp(TypeMoney.DIAMOND); });
        ButtonAmazeMe.onClick.AddListener(() => { showSuprisePopUp(TypeMoney.GOLD); });
        
        // Opening from MENU_FINISH shows the top bar here, and closing hides it again.
        if (fromWhere == OpenGaChaFromWhere.MENU_FINISH)
        {
            TopBarAvatar.Instance.ShowMeAlpha();
            if (IsShowGetFreeOnboarding == true)
            {
                showHandMagicOnboarding();
            }
        }
        
        TopBarAvatar.Instance.MoveAndChangeColorMoney(true);
    }

    void OnClickButtonClose()
    {
        MainMenu.Instance.RemoveOneBackButton();
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_close);
        if (callBackClickButtonClose != null)
        {
            callBackClickButtonClose();
        }

        TopBarAvatar.Instance.MoveAndChangeColorMoney(false);
        if (fromWhere == OpenGaChaFromWhere.MENU_FINISH)
        {
            TopBarAvatar.Instance.HideAll();
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// Uses the price computed for the chosen currency and stops if CheckHaveMoney reports the
    /// player cannot pay. No amount is deducted in this class; the price is passed on to the
    /// surprise page through SaveMoney.
    /// </summary>
    void showSuprisePopUp(TypeMoney typeMoney)
    {
        //check have enoght money
        int numberMoneySpend = 0;
        if (typeMoney == TypeMoney.GOLD)
        {
            numberMoneySpend = gold;
        }
        else
        {
            numberMoneySpend = diamond;
        }

        bool isEnoughMoney = TopBarAvatar.Instance.CheckHaveMoney(numberMoneySpend, typeMoney, TypeToShowPurchaseNotEnough.NOT_ENOUGH_MONEY, null);
        if (isEnoughMoney == false)
        {
            return;
        }
        
        // During free-get onboarding the top bar and money displays are hidden before the surprise
        // page opens.
        if (IsShowGetFreeOnboarding)
        {
            //hide all money and topbar
            TopBarAvatar.Instance.HideAll();
        }

        var g = Instantiate(PrefabSupriseMe);
        g.GetComponent<SupriseMePage>().callBackClickButtonYay = callBackWhenReturnGacha;
        g.GetComponent<SupriseMePage>().OpenBackground(fromWhere);
        g.GetComponent<SupriseMePage>().StartSupriseMe(IsShowGetFreeOnboarding);
        g.GetComponent<SupriseMePage>().StartEffect(typeMoney);
        if (typeMoney == TypeMoney.GOLD)
        {
            g.GetComponent<SupriseMePage>().SaveMoney(gold);
        }
        else
        {
            g.GetComponent<SupriseMePage>().SaveMoney(diamond);
        }
    }

    /// <summary>
    /// Offline mode returns before any price, label or sold-out state is set. Otherwise each
    /// currency's price is based on the count of true entries in ListPowerActive across active
    /// characters bought with that currency. Example: two active gold characters with 2 and 1
    /// active powers give c_gold = 3 for GetCostToBuyGacharNormal.
    /// </summary>
    void checkShowTextPriceGacha()
    {
        if (GameData.IsOfflineMode)
            return;

        checkShowButtonGacha();

        List<OneDataCharacter> listAllC = OMManagerMain.Instance.assetData.ListCharacters;
        int c_gold = 0, c_diamond = 0;
        for (int i = 0; i < listAllC.Count; i++)
        {
            if (listAllC[i].IsActive)
            {
                if (listAllC[i].TypeToBuy == TypeMoney.DIAMOND)
                {
                    c_diamond = c_diamond + listAllC[i].ListPowerActive.Count(item => item == true);
                }
                else
                {
                    c_gold = c_gold + listAllC[i].ListPowerActive.Count(item => item == true);
                }
            }
        }

        gold = OMManagerMain.Instance.GetCostToBuyGacharNormal(c_gold);
        diamond = OMManagerMain.Instance.GetCostToBuyGacharDiamond(c_diamond);
        ButtonAmazeMeGold.SetUpButon(TypeMoney.GOLD);
        ButtonAmazeMeGold.SetText(gold);
        // Both buttons show the same fixed 50 percent sale label.
        ButtonAmazeMeGold.SetTextCheap(percentSaleGold);

        ButtonSockMeDiamond.SetUpButon(TypeMoney.DIAMOND);
        ButtonSockMeDiamond.SetText(diamond);
        ButtonSockMeDiamond.SetTextCheap(percentSaleDiamond);
    }

    /// <summary>
    /// A currency with no characters left in its gacha pool gets an info label and a disabled
    /// Button component. The label reads SOLD OUT when GetLevelNeedUnlock returns -1, and the
    /// unlock level otherwise. The same level is used for both currencies.
    /// </summary>
    void checkShowButtonGacha()
    {
        List<OneDataCharacter> listAllNomalC = OMCommon.GetAllCharacterForGacha(TypeMoney.GOLD);
        List<OneDataCharacter> listAllDC = OMCommon.GetAllCharacterForGacha(TypeMoney.DIAMOND);

        int levelUnlock;
        levelUnlock = OMCommon.GetLevelNeedUnlock();

        if (listAllNomalC.Count == 0)
        {
            if (levelUnlock == -1)
            {
                ButtonAmazeMeGold.SetTextInfo("SOLD OUT");
            }
            else
            {
                ButtonAmazeMeGold.SetTextInfo("Available at\nLevel " + levelUnlock);
            }

            ButtonAmazeMeGold.GetComponent<Button>().enabled = false;
        }

        
        
        if (listAllDC.Count == 0)
        {
            if (levelUnlock == -1)
            {
                ButtonSockMeDiamond.SetTextInfo("SOLD OUT");
            }
            else
            {
                ButtonSockMeDiamond.SetTextInfo("Available at\nLevel " + levelUnlock);
            }

            ButtonSockMeDiamond.GetComponent<Button>().enabled = false;
        }
    }

    public void TurnOnFlashingDisplay(TypeMoney typeMoney)
    {
        if (typeMoney == TypeMoney.DIAMOND)
        {
            ButtonSockMeDiamond.TurnOnFlashingDisplay();
        }
        else
        {
            ButtonAmazeMeGold.TurnOnFlashingDisplay();
        }
    }

    /// <summary>
    /// Any result returned from the surprise page closes this popup. It notifies the caller and
    /// removes the back-button entry added in OnEnable.
    /// </summary>
    void callBackWhenReturnGacha(int currentIndex, bool isNewCharacter)
    {
        if (callBackBuySuccessOnCharacter != null)
        {
            callBackBuySuccessOnCharacter();
        }
        MainMenu.Instance.RemoveOneBackButton();
        Destroy(gameObject);
    }

    void showHandMagicOnboarding()
    {
        StartCoroutine("autoShowHandHind");
    }

    /// <summary>
    /// After a 1-second delay, the hand is placed on the gold gacha button and its tap animation is
    /// played by clip name.
    /// </summary>
    IEnumerator autoShowHandHind()
    {
        MagicHand.gameObject.SetActive(false);
        yield return new WaitForSeconds(1f);

        Vector3 pos = ButtonAmazeMe.transform.position;
        MagicHand.transform.position = pos;
        MagicHand.gameObject.SetActive(true);

        MagicHand.Play(Tap2Time.name);
    }
}
