/*
 * Fills a large character card from one character record and opens the shop pop-up for that
 * character when the name button is tapped, allowing one open pop-up at a time.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;

public class ObitanCharacterBig : MonoBehaviour
{
	public Image BodyCharacterBigObj;
	public Text NameCharacterBigObj;

	public List<ButtonIconPower> ArrPowerCharacterBigObj;

	public Button ButtonName;

	public GameObject PrefabOMPopOutShop;


	// save

	private GameObject savePopOut;


	private OneDataCharacter saveDataCharacter;
	private int saveIndexInList;


	/// <summary>
	/// Power slots beyond the record's power count are destroyed; e.g. 4 slots and 3 powers removes
	/// the fourth. ListPowerActive, ListTypeOfToBuyPower and ListMoneyToBuyPower are read at the
	/// same index as ListDataPower. order must be the record's position in OMManagerMain's
	/// ListCharacters, since the shop uses it as its start index.
	/// </summary>
	public void SetCharacterBig(OneDataCharacter obj, int order)
	{
		BodyCharacterBigObj.sprite = obj.SpriteCharacter;
		NameCharacterBigObj.text = obj.Name;

		for (int i = 0; i < ArrPowerCharacterBigObj.Count; i++)
		{
			// neu character co du < obitancharacter
			if (i < obj.ListDataPower.Count)
			{
				Power.PowerInfoData data = obj.ListDataPower[i].InfoData;

				// fill durantion and icon
				ButtonIconPower cs = ArrPowerCharacterBigObj[i];
				cs.SetUpPowerForGacha(obj.IsActive, data.Icon, data.Name, obj.ListPowerActive[i], obj.ListTypeOfToBuyPower[i], obj.ListMoneyToBuyPower[i]);
				cs.IdPower = data.Id;
				cs.Duration = data.Duration;
			}
			// character it power
			else
			{
				Destroy(ArrPowerCharacterBigObj[i].gameObject);
			}
		}

		saveIndexInList = order;
		saveDataCharacter = obj;

		ButtonName.onClick.AddListener(showPopOutShop);
	}




	// popout shop// show  popout
	void showPopOutShop()
	{
		// check if null  
		if (savePopOut != null)
		{
			return;
		}

		TopBarAvatar.Instance.ShowMeAlpha();

		GameObject obj = Instantiate(PrefabOMPopOutShop) as GameObject;

		obj.GetComponent<OMPopOutShop>().SaveTypeCharacter(saveDataCharacter.PackNameId);
		obj.GetComponent<OMPopOutShop>().SetUpListPower(saveIndexInList, OMManagerMain.Instance.assetData.ListCharacters, TypeOpenPopOutShopFromWhere.OBITAN_CHARACTER_POPOUT);
		obj.GetComponent<OMPopOutShop>().SelectedObj.SetActive(false);

		// callback button  close
		obj.GetComponent<OMPopOutShop>().onClickButtonClose = () =>
		{
			TopBarAvatar.Instance.HideAll();
		};

		savePopOut = obj;
	}
}
