/*
 * Drives one power icon in two screens, the shop and the gacha screen. The setup methods set the
 * sprite, the name and the dimmed or full-colour look, and they store the price and currency.
 * ShowUnlockPower uses those stored values with the character and power indices from
 * SaveOrderPowerAndOrderCharacter to pay, mark the power active in OMManagerMain and reveal the
 * icon. Colours come from OMManagerMain.Instance, so that instance must exist before any setup
 * call.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ButtonIconPower : MonoBehaviour
{
    public Image Icon;
    public Image ImageBg;
    public Text NameIcon;
    public ButtonBuyEffect ButtonBuy;
    public bool isNotActive = false;
    public GameObject IconCover;


    [System.NonSerialized]
    public int Level;
    [System.NonSerialized]
    public Power.PowerID IdPower;
    [System.NonSerialized]
    public float Duration;

    /// <summary>
    /// These fields are filled by the setup methods and by SaveOrderPowerAndOrderCharacter, and
    /// they are read only when the buy button is clicked.
    /// </summary>
    TypeMoney SaveTypeBuy;
    int SaveMoneyToBuy;
    int SaveOrderPower;
    int SaveOrderCharacter;

    /// <summary>
    /// Makes EffectUnlockForGacha run its animation only once for each instance.
    /// </summary>
    bool isShowEffectUnlock = false;
	// Use this for initialization
	void Start () {
		
	}
	
    public void SetUpButton(Sprite sprite, string text, int playerPosition)
    {

        
        NameIcon.text = text;

        // Buttons marked inactive get the dark overlay colour on their background.
        if(isNotActive)
        {
            SetButtonIsNotActive(false);
        }
    }

    public void SetButtonIsNotActive(bool active)
    {
        // true gives a white background and false gives the overlay colour.
        Color32 c = active ? Color.white : OMManagerMain.Instance.ColorBlackOverLay;
        ImageBg.color = c;
    }
    public void SetUpSpriteIcon(Sprite sp, int level)
    {
        Level = level;
        Icon.sprite = sp;
    }

    public void SaveOrderPowerAndOrderCharacter(int indexCharacter, int indexPower)
    {
        SaveOrderPower = indexPower;
        SaveOrderCharacter = indexCharacter;
    }


    //Save
    public void SetUpPowerOMPopOutShop(bool isCharacterActive, Sprite icon, string textName, bool isActive, TypeMoney typeBuy, int moneyBuy)
    {
        SaveTypeBuy = typeBuy;
        SaveMoneyToBuy = moneyBuy;


        Icon.sprite = icon;
        NameIcon.text = textName.ToUpper();

        // Three looks are possible. An active power is shown in full colour with its name. An
        // inactive power on an active character is dimmed with a buy button. An inactive character
        // shows a dimmed icon with its name and no buy button.
        if(isCharacterActive)
        {
            if (isActive)
            {
                Icon.transform.localScale = Vector3.one * 0.6f;
                Icon.color = Color.white;
                NameIcon.gameObject.SetActive(true);
                ButtonBuy.gameObject.SetActive(false);
            }
            else
            {
                Icon.color = OMManagerMain.Instance.ColorBlackOverLay;
                Icon.transform.localScale = Vector3.one * 0.6f;
                NameIcon.gameObject.SetActive(false);
                ButtonBuy.gameObject.SetActive(true);
                ButtonBuy.SetText(moneyBuy + "", typeBuy);
                // The lambda calls ShowUnlockPower, which reads the stored price and type, not the
                // arguments of this call.
                ButtonBuy.OnClickButton = () => ShowUnlockPower();
            }
        }
        else
        {
            Icon.color = OMManagerMain.Instance.ColorBlackOverLay;
            Icon.transform.localScale = Vector3.one * 0.6f;
            NameIcon.gameObject.SetActive(true);
            ButtonBuy.gameObject.SetActive(false);
        }


        // The price is tinted gold for GOLD and with the diamond colour for any other currency.
        if (typeBuy == TypeMoney.GOLD)
        {
            ButtonBuy.SetUpColorManual(OMManagerMain.Instance.ColorTextGold);
        }
        else
        {
            ButtonBuy.SetUpColorManual(OMManagerMain.Instance.ColorTextDiamond);
        }
    }

    public void HideName(bool isShow)
    {
        NameIcon.gameObject.SetActive(isShow);
    }

    public void ShowUnlockPower()
    {
        // Stops without any change when the player cannot afford the price. The check is given the
        // not-enough-money reason.
        bool isOk = TopBarAvatar.Instance.CheckHaveMoney(SaveMoneyToBuy, SaveTypeBuy, TypeToShowPurchaseNotEnough.NOT_ENOUGH_MONEY);
        if(!isOk)
        {
            return;
        }

        // The price is passed as a negative value, so the balance drops. For example, a price of
        // 100 GOLD becomes an update of -100.
        TopBarAvatar.Instance.UpdateGoldAndDiamond(-SaveMoneyToBuy, SaveTypeBuy);

        // Uses the indices stored by SaveOrderPowerAndOrderCharacter, so that call must come
        // before a purchase.
        OMManagerMain.Instance.ActiveOnePowerOfCharacter(SaveOrderCharacter, SaveOrderPower);

        // Fades the buy button out over 0.3 seconds and deactivates it only when the fade ends.
        // isActive is cleared at once.
        Ulti.AlphaCanvasGroup(ButtonBuy.gameObject, 0, 0.3f).setOnComplete(() =>
        {
            ButtonBuy.gameObject.SetActive(false);
        });

        ButtonBuy.isActive = false;
        #region set anh de mau
        // Tweens the icon from its dimmed overlay colour back to white to show that it is
        // unlocked.
        LeanTween.color(Icon.GetComponent<RectTransform>(), Color.white, 0.4f);

        NameIcon.gameObject.SetActive(true);
        OMCommon.SetNewY(NameIcon, -156);

        GetComponent<Button>().enabled = true;
        #endregion

    }



    //for gachaMode -Show in character
    //Save
    public void SetUpPowerForGacha(bool isCharacterActive, Sprite icon, string textName, bool isActive, TypeMoney typeBuy, int moneyBuy)
    {
        SaveTypeBuy = typeBuy;
        SaveMoneyToBuy = moneyBuy;


        Icon.sprite = icon;
        IconCover.GetComponent<Image>().sprite = icon;
        NameIcon.text = textName.ToUpper();

        ButtonBuy.gameObject.SetActive(false);

        // Fades the whole button in to full alpha over 0.5 seconds.
        Ulti.AlphaCanvasGroup(this.gameObject, 1f, 0.5f);

        if (isCharacterActive)
        {
            if (isActive)
            {
                Icon.transform.localScale = Vector3.one * 0.6f;
                Icon.color = Color.white;
                NameIcon.gameObject.SetActive(true);
            }
            else
            {
                // In gacha mode, locked powers never show a buy button. They only stay dimmed with
                // the name hidden.
                Icon.color = OMManagerMain.Instance.ColorBlackOverLay;
                Icon.transform.localScale = Vector3.one * 0.6f;
                NameIcon.gameObject.SetActive(false);
            }
        }
        else
        {
            Icon.color = OMManagerMain.Instance.ColorBlackOverLay;
            Icon.transform.localScale = Vector3.one * 0.6f;
            NameIcon.gameObject.SetActive(false);
        }

    }



    //for gachaMode--Show in power preparedtaion
    public void EffectUnlockForGacha()
    {
        if (isShowEffectUnlock == true)
        {
            return;
        }

        isShowEffectUnlock = true;

        // The cover image carries the same sprite as the icon. It scales up to full size, then
        // hides and lets the name appear.
        LeanTween.color(Icon.GetComponent<RectTransform>(), Color.white, 0.4f);

        IconCover.SetActive(true);


        LeanTween.scale(IconCover.gameObject, Vector3.one, 0.5f).setEase(LeanTweenType.easeOutQuint).setOnComplete(()=> {
            NameIcon.gameObject.SetActive(true);
            IconCover.SetActive(false);
        });

    }
}
