/*
 * Fills a trophy card's images and labels from one OneDataTrophy, choosing what to show by its
 * TypeTrophy. Year and month trophies take a background sprite and league icon from the shared
 * asset data. Personal trophies take their sprite, colour and number from the object
 * OMManagerMain.GetOrderTropy returns for QuantityWined. StartTrophy writes separate bottom
 * labels, while StartTrophyPopOut puts a two-line caption into TxtBLMonth; both store the data in
 * SaveDataTrophy, and any other TypeTrophy changes nothing else.
 */
using UnityEngine;
using UnityEngine.UI;

public class OneItemTrophy : MonoBehaviour
{
	/// <summary>
	/// Set only by the two Start methods; NonSerialized keeps it out of Unity's serialized
	/// inspector data.
	/// </summary>
	[System.NonSerialized]
	public OneDataTrophy SaveDataTrophy;

	public Image BgImage;

	public Image IconLeague;

	public Image IconSpecial;

	public Text TextOrder;

	public Text TextType;

	public Text TxtBLTop;

	public Text TxtBLMonth;

	public Text TxtBLYear;

	/// <summary>
	/// Labels a branch does not write keep their earlier values, e.g. a year trophy leaves
	/// TxtBLYear untouched and a personal one leaves TextType and both league icons as they were.
	/// </summary>
	public void StartTrophy(OneDataTrophy data)
	{
		SaveDataTrophy = data;
		if (data.TypeTrophy == TypeOfTrophy.YEAR)
		{
			TextOrder.text = string.Empty + data.Rank;
			BgImage.sprite = OMManagerMain.Instance.assetData.ListSpriteTrophyBrain[data.IndexSprite];
			TextType.text = string.Empty + data.Year;
			showIconLeague(data.IndexLeague);
			TxtBLTop.text = "Top " + data.Rank;
			TxtBLMonth.text = string.Empty + data.Year;
		}
		else if (data.TypeTrophy == TypeOfTrophy.MONTH)
		{
			TextOrder.text = string.Empty + data.Rank;
			BgImage.sprite = OMManagerMain.Instance.assetData.ListSpriteTrophyBrain[data.IndexSprite];
			string nameOfMonth = getNameOfMonth(data.Month);
			// Keeps the last two characters of the year, so month 3 of 2024 reads "MAR' 24"; a
			// year printing fewer than two characters makes Substring throw.
			TextType.text = nameOfMonth + "' " + data.Year.ToString().Substring(data.Year.ToString().Length - 2);
			showIconLeague(data.IndexLeague);
			TxtBLTop.text = "Top " + data.Rank;
			TxtBLMonth.text = nameOfMonth;
			TxtBLYear.text = data.Year + string.Empty;
		}
		else if (data.TypeTrophy == TypeOfTrophy.PERSONAL)
		{
			ObjectTempTrophy orderTropy = OMManagerMain.Instance.GetOrderTropy(data.QuantityWined);
			BgImage.sprite = orderTropy.IconSprite;
			// IndexColor from the returned object must be a valid index into ColorTrophys.
			TextOrder.color = (Color)OMManagerMain.Instance.ColorTrophys[orderTropy.IndexColor];
			TextOrder.text = orderTropy.Order + string.Empty;
			TxtBLTop.text = string.Empty + orderTropy.Order;
		}
	}

	public void StartTrophyPopOut(OneDataTrophy data)
	{
		SaveDataTrophy = data;
		if (data.TypeTrophy == TypeOfTrophy.YEAR)
		{
			TextOrder.text = string.Empty + data.Rank;
			BgImage.sprite = OMManagerMain.Instance.assetData.ListSpriteTrophyBrain[data.IndexSprite];
			TextType.text = string.Empty + data.Year;
			showIconLeague(data.IndexLeague);
			TxtBLMonth.text = "Top " + data.Rank + " Players \nYear " + data.Year;
		}
		else if (data.TypeTrophy == TypeOfTrophy.MONTH)
		{
			TextOrder.text = string.Empty + data.Rank;
			BgImage.sprite = OMManagerMain.Instance.assetData.ListSpriteTrophyBrain[data.IndexSprite];
			string nameOfMonth = getNameOfMonth(data.Month);
			TextType.text = nameOfMonth + "' " + data.Year.ToString().Substring(data.Year.ToString().Length - 2);
			showIconLeague(data.IndexLeague);
			TxtBLMonth.text = "Top " + data.Rank + " Players \n" + nameOfMonth + " " + data.Year;
		}
		else if (data.TypeTrophy == TypeOfTrophy.PERSONAL)
		{
			ObjectTempTrophy orderTropy = OMManagerMain.Instance.GetOrderTropy(data.QuantityWined);
			BgImage.sprite = orderTropy.IconSprite;
			TextOrder.color = (Color)OMManagerMain.Instance.ColorTrophys[orderTropy.IndexColor];
			TextOrder.text = orderTropy.Order + string.Empty;
			TxtBLMonth.text = orderTropy.Order + " Battles Won";
		}
	}

	/// <summary>
	/// Hides only TxtBLTop and TxtBLMonth; TxtBLYear keeps its current state.
	/// </summary>
	public void HideAllTextBelow()
	{
		TxtBLTop.gameObject.SetActive(false);
		TxtBLMonth.gameObject.SetActive(false);
	}

	/// <summary>
	/// Indexes below 5 go on IconLeague and hide IconSpecial; higher ones set IconSpecial's sprite
	/// without touching IconLeague or activating IconSpecial, so it shows only if already active.
	/// Either way indexLeague must lie within ListLeague.
	/// </summary>
	private void showIconLeague(int indexLeague)
	{
		if (indexLeague < 5)
		{
			IconLeague.sprite = OMManagerMain.Instance.assetData.ListLeague[indexLeague].SpriteIcon;
			IconSpecial.gameObject.SetActive(false);
		}
		else
		{
			IconSpecial.sprite = OMManagerMain.Instance.assetData.ListLeague[indexLeague].SpriteIcon;
		}
	}

	/// <summary>
	/// Values 1 to 12 map to upper-case three-letter names, e.g. 9 gives "SEP"; any other value
	/// yields "NONE".
	/// </summary>
	private string getNameOfMonth(int month)
	{
		switch (month)
		{
		case 1:
			return "JAN";
		case 2:
			return "FEB";
		case 3:
			return "MAR";
		case 4:
			return "APR";
		case 5:
			return "MAY";
		case 6:
			return "JUN";
		case 7:
			return "JUL";
		case 8:
			return "AUG";
		case 9:
			return "SEP";
		case 10:
			return "OCT";
		case 11:
			return "NOV";
		case 12:
			return "DEC";
		default:
			return "NONE";
		}
	}
}
