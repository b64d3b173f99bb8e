/*
 * Shows one shop offer from a OneDataPurchase, colouring the row for a diamond or a gold reward
 * and filling in its price text, icon and best-value badge.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnePurchaseRow : MonoBehaviour
{
	public AlignTextIcon TextMoneyReceiveGold;

	public Image ImageGold;

	public AlignTextIcon TextMoneyReceiveDiamond;

	public Text TextMoneyToBuy;

	public Image IconPurchase;

	public Text BestValue;

	public Button ButtonBuy;

	private OneDataPurchase saveData;

	/// <summary>
	/// The click handler reads saveData, so setUpData must run before the button is pressed; it
	/// plays a sound and logs the formatted price.
	/// </summary>
	private void Start()
	{
		ButtonBuy.onClick.AddListener(delegate
		{
			SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_change_screen);
			Debug.Log(OMManagerMain.ShowMoneyUnit(saveData.MoneyToBuy));
		});
	}

	public void setUpData(OneDataPurchase data)
	{
		saveData = data;
		// Special offers are stored in saveData but leave every widget as it was.
		if (!data.IsSpecial)
		{
			if (data.TypeBuy == TypeMoney.DIAMOND)
			{
				TextMoneyReceiveGold.gameObject.SetActive(false);
				TextMoneyReceiveDiamond.gameObject.SetActive(true);
				TextMoneyReceiveDiamond.SetText(string.Empty + data.DiamondRecieve);
				TextMoneyReceiveDiamond.TextA.color = OMManagerMain.Instance.ColorTextDiamond;
				ButtonBuy.GetComponent<Image>().color = OMManagerMain.Instance.ColorTextDiamond;
				TextMoneyToBuy.color = OMManagerMain.Instance.ColorOffWhite;
			}
			else
			{
				TextMoneyReceiveDiamond.gameObject.SetActive(false);
				TextMoneyReceiveGold.gameObject.SetActive(true);
				TextMoneyReceiveGold.SetText(string.Empty + data.GoldRecieve);
				TextMoneyReceiveGold.TextA.color = OMManagerMain.Instance.ColorTextGold;
				ButtonBuy.GetComponent<Image>().color = OMManagerMain.Instance.ColorTextYellow;
				TextMoneyToBuy.color = OMManagerMain.Instance.ColorBlueDarkDack;
			}
			ImageGold.SetNativeSize();
			TextMoneyToBuy.text = OMManagerMain.ShowMoneyUnit(data.MoneyToBuy);
			if (data.IsBestValue)
			{
				BestValue.gameObject.SetActive(true);
			}
			else
			{
				// Destroyed rather than hidden, so if this row is set up again with a best-value
				// offer the badge is no longer there to show.
				Object.Destroy(BestValue.gameObject);
			}
			IconPurchase.sprite = data.SpriteImage;
		}
	}
}
