/*
 * Builds the character shop grid and drives the two gacha buttons, gold and diamond, that sit
 * above it. StartCreate fills Container with type headers and character buttons, through one
 * layout path online and another offline. Each button is recorded in saveObjectItem in creation
 * order, and the buy and gacha callbacks later look buttons up there by order. Gacha prices are
 * recomputed into the gold and diamond fields from the active powers, and showSuprisePopUp charges
 * from those cached values. Because of that, checkShowTextPriceGacha must run after anything that
 * changes which characters are active.
 */
using System.Collections.Generic;
using System;
using System.Collections;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public class OnlineMenuPower : MonoBehaviour
{
	public AssetData assetPower;
	public GameObject PrefabGroupButtonCharacter;
	public GameObject PrefabNameOfTypeCharacter;
	public GameObject PrefabOMPopOutShop;
	public GameObject Container;
	public ButtonFlashingGacha ButtonSockMeDiamond;
	public ButtonFlashingGacha ButtonAmazeMeGold;
	public GameObject PrefabSupriseMe;

	/// <summary>
	/// Points at assetPower's list once StartCreate runs; element 0 never gets a button, since
	/// every online index below is shifted by one.
	/// </summary>
	private List<OneDataCharacter> ListCharacters = new List<OneDataCharacter>();

	/// <summary>
	/// Buttons in creation order; saveObjectItem[order - 1] in the callbacks treats order as
	/// one-based.
	/// </summary>
	private List<OneButtonCharacterShop> saveObjectItem = new List<OneButtonCharacterShop>();

	/// <summary>
	/// Set when a shop pop-out opens; while it is non-null, showPopUpPower and
	/// waitToAutoShowPopOutShop return without opening another.
	/// </summary>
	private GameObject savePopoutPower;

	private List<int> saveListIndexUseForLocal = new List<int>();

	private float heightOneButton; 

	/// <summary>
	/// Set by StartCreate, so OnEnable refreshes nothing until the grid has been built at least
	/// once.
	/// </summary>
	private bool isFirst;

	private int gold;
	private int diamond;

	/// <summary>
	/// Vertical gap measured in callBackCreateOneItem; half of it is added to each scroll target so
	/// the bought button isn't flush with the edge.
	/// </summary>
	private float distanseBetweenGroup;
	private int percentSaleGold = 50;
	private int percentSaleDiamond = 50;

	void OnEnable()
	{
		if(isFirst)
		{
			checkCharacterActive();

			checkShowTextPriceGacha();
		}
	}

	void checkCharacterActive()
	{
		for(int i = 0; i < saveObjectItem.Count; i++)
		{
			saveObjectItem[i].CheckCharacterActive(false);
		}
	}

	/// <summary>
	/// Offline there are no gacha buttons to update. Online, it counts the true entries in
	/// ListPowerActive over active characters, split by currency; any TypeToBuy other than DIAMOND
	/// counts toward gold. For example, two active gold characters with [true, false, true] and
	/// [true] give lengthGoldCharacter = 3. These counts are turned into prices, and the labels are
	/// refreshed.
	/// </summary>
	void checkShowTextPriceGacha()
	{
		if(GameData.IsOfflineMode)
		{
			return;

		}

        checkShowButtonGacha();

		List<OneDataCharacter> list = OMManagerMain.Instance.assetData.ListCharacters;

		int lengthGoldCharacter = 0;
		int lengthDiamondChacracter = 0;
		for(int i = 0; i < list.Count; i++)
		{
			if(list[i].IsActive)
			{
				if(list[i].TypeToBuy == TypeMoney.DIAMOND)
				{
					lengthDiamondChacracter += list[i].ListPowerActive.Count(item=>item);
				}
				else
				{
					lengthGoldCharacter += list[i].ListPowerActive.Count(item=>item);
				}
			}
		}

		gold = OMManagerMain.Instance.GetCostToBuyGacharNormal(lengthGoldCharacter);
		diamond = OMManagerMain.Instance.GetCostToBuyGacharDiamond(lengthDiamondChacracter);

		ButtonAmazeMeGold.SetUpButon(TypeMoney.GOLD);
		ButtonAmazeMeGold.SetText(gold);
		ButtonAmazeMeGold.SetTextCheap(percentSaleGold); 

		ButtonSockMeDiamond.SetUpButon(TypeMoney.DIAMOND);
		ButtonSockMeDiamond.SetText(diamond);
		ButtonSockMeDiamond.SetTextCheap(percentSaleDiamond);
	}

    /// <summary>
    /// If no character is left for a currency, its button gets a caption and its Button component
    /// is disabled. The caption is "SOLD OUT" when GetLevelNeedUnlock returns -1, otherwise the
    /// level to reach. Nothing here re-enables a button.
    /// </summary>
    void checkShowButtonGacha()
    {
        List<OneDataCharacter> giftGold = OMCommon.GetAllCharacterForGacha(TypeMoney.GOLD);
        List<OneDataCharacter> giftDiamond = OMCommon.GetAllCharacterForGacha(TypeMoney.DIAMOND);

        int currentLevel = OMCommon.GetLevelNeedUnlock();

        if (giftGold.Count == 0)
        {
			if(currentLevel == -1)
			{
				ButtonAmazeMeGold.SetTextInfo("SOLD OUT");
			}
			else
			{
				ButtonAmazeMeGold.SetTextInfo("Available at\nLevel " + currentLevel);
			}
            ButtonAmazeMeGold.transform.GetComponent<Button>().enabled = false;
        }

        if (giftDiamond.Count == 0)
        {
			if(currentLevel == -1)
			{
				ButtonSockMeDiamond.SetTextInfo("SOLD OUT");
			}
			else
			{
				ButtonSockMeDiamond.SetTextInfo("Available at\nLevel " + currentLevel);
			}
            ButtonSockMeDiamond.transform.GetComponent<Button>().enabled = false;
        }
    }

	/// <summary>
	/// Offline, the gacha buttons get no click listeners and don't flash.
	/// </summary>
	void Start()
	{
		if(GameData.IsOfflineMode)
		{
			return;

		}

		ButtonSockMeDiamond.transform.GetComponent<Button>().onClick.AddListener(() => 
		{
			showSuprisePopUp(TypeMoney.DIAMOND);
		});

		ButtonAmazeMeGold.transform.GetComponent<Button>().onClick.AddListener(() => 
			{
				showSuprisePopUp(TypeMoney.GOLD);
			});

		TurnOnFlashingDisplay(TypeMoney.GOLD);
		TurnOnFlashingDisplay(TypeMoney.DIAMOND);
	}

	/// <summary>
	/// The price comes from the gold or diamond field cached by the last checkShowTextPriceGacha,
	/// not from a fresh calculation. If CheckHaveMoney reports too little money, no pop-out opens.
	/// The callback is assigned before StartSupriseMe so the pop-out can report back.
	/// </summary>
	void showSuprisePopUp(TypeMoney typeMoney)
	{
		int valueMoney;
		if(typeMoney == TypeMoney.GOLD)
		{
			valueMoney = gold;
		}
		else
		{
			valueMoney = diamond;
		}
		bool isEnoughMoney = TopBarAvatar.Instance.CheckHaveMoney(valueMoney,typeMoney, TypeToShowPurchaseNotEnough.NOT_ENOUGH_MONEY);

		if(!isEnoughMoney) return;

		GameObject obj = OMManagerMain.Instance.ShowAPopOut(PrefabSupriseMe);    

		obj.GetComponent<SupriseMePage>().callBackClickButtonYay = callBackWhenReturnGacha;
		obj.GetComponent<SupriseMePage>().StartSupriseMe(false);
		obj.GetComponent<SupriseMePage>().StartEffect(typeMoney);
		if(typeMoney == TypeMoney.GOLD)
		{
			obj.GetComponent<SupriseMePage>().SaveMoney(gold);
		}
		else
		{
			obj.GetComponent<SupriseMePage>().SaveMoney(diamond);
		}
	}

	public void StartCreate()
	{
		// The flag is set before the price refresh so that later OnEnable calls refresh too.
		isFirst = true;
		checkShowTextPriceGacha();

		ListCharacters = assetPower.ListCharacters;

		heightOneButton = PrefabGroupButtonCharacter.GetComponent<RectTransform>().sizeDelta.y;
		if(GameData.IsOfflineMode)
		{
			createScrollLocalMode(ListCharacters.Count, MAX_COL_ONE_ROW, PrefabGroupButtonCharacter, Container, callBackCreateOneItem, 0.05f);
		}
		else
		{
			// Count - 1 because the online builder reads ListCharacters[i + 1], skipping element
			// 0.
			createScrollViewVertivalWithManyColOnOneRow(ListCharacters.Count - 1, MAX_COL_ONE_ROW, PrefabGroupButtonCharacter, Container, callBackCreateOneItem, 0.05f);
		}
	}

	const int MAX_COL_ONE_ROW = 3;
	/// <summary>
	/// A type header is placed whenever TypeName changes, so characters must be ordered by type or
	/// a type gets split under two headers. Columns sit at startX + n * addX; a 900-wide container
	/// with col 3 gives x = -300, 0, 300. The height covers every row and header plus one extra
	/// header height for the title placed at y = 0.
	/// </summary>
	void createScrollViewVertivalWithManyColOnOneRow(int length, int col, GameObject prefab, GameObject container, ActionScroll action, float percentAddY = 0.09f)
	{
		objTempLocal number = getNumberType(col);

		float heightPrefab = prefab.GetComponent<RectTransform>().sizeDelta.y;
		float widthNameOfType = PrefabNameOfTypeCharacter.GetComponent<RectTransform>().sizeDelta.y;

		float addY = heightPrefab * percentAddY;
		float addY2 = widthNameOfType * percentAddY;
		int sumlength = length;
		container.GetComponent<RectTransform>().sizeDelta = new Vector2(container.GetComponent<RectTransform>().sizeDelta.x,
			(heightPrefab + addY) * number.NumberRow + ((widthNameOfType + addY2) * number.NumberOfType + widthNameOfType));

		float addX = container.GetComponent<RectTransform>().sizeDelta.x / col;
		float startX = -container.GetComponent<RectTransform>().sizeDelta.x / col;

		int countCol = 0;
		int countRow = 0;
		Vector3 localPos = container.transform.localPosition;
		localPos.y = 0;

		float tempStartY = 0;

		string nameType = string.Empty;

		for (int i = 0; i < sumlength; i++)
		{
			GameObject tempObj;
			OneDataCharacter tempData = ListCharacters[i + 1];


			// On a new type, a header is placed, countCol is forced to col so the next button
			// opens a row, and i-- makes the loop handle this same character again as a button.
			if(tempData.TypeName != nameType)
			{
				tempObj = Instantiate(PrefabNameOfTypeCharacter);
				tempObj.transform.SetParent(container.transform);
				tempObj.transform.localScale = Vector3.one;
				localPos.x = 0;
				localPos.y = tempStartY;
				tempObj.transform.localPosition = localPos;
				tempObj.GetComponent<Text>().text = tempData.TypeName;

				nameType = tempData.TypeName;
				countCol = col;
				tempStartY -= widthNameOfType + addY2;
				i--;

			}
			else
			{
				// Callers receive this zero-based index; callBackCreateOneItem adds 1 to reach the
				// character.
				int tempOrder = i;
				if (countCol == col)
				{
					countRow++;
					localPos.y = tempStartY;

					tempStartY -= heightPrefab + addY;
					countCol = 0;
				}
				tempObj = Instantiate(prefab) as GameObject;
				tempObj.transform.SetParent(container.transform);
				tempObj.transform.localScale = container.transform.localScale;
				localPos.x = startX + countCol * addX;
				tempObj.transform.localPosition = localPos;
				countCol++;

				if (action != null)
				{
					action(tempObj, tempOrder);
				}
			}

		}

		// Everything is moved down by one header height to make room for the title, which is
		// created afterwards so it stays at y = 0.
		for(int t = 0; t < container.transform.childCount; t++)
		{
			GameObject obj = container.transform.GetChild(t).gameObject;
			Vector3 temp = obj.transform.localPosition;
			temp.y -= widthNameOfType;
			obj.transform.localPosition = temp;
		}

		GameObject objText2 = Instantiate(PrefabNameOfTypeCharacter);
		objText2.transform.SetParent(container.transform);
		objText2.transform.localScale = Vector3.one;
		objText2.transform.localPosition = Vector3.zero;
		objText2.GetComponent<Text>().text = "<size=65>COLLECT THEM ALL!</size>";
	}

	/// <summary>
	/// Counts type groups and button rows from index 1, matching the online builder. When the type
	/// changes, the rows of the group just closed are added with OMCommon.GetMathCeil; the last
	/// group is added after the loop.
	/// </summary>
	objTempLocal getNumberType(int col)
	{
		objTempLocal temp = new objTempLocal();

		int countTypeOfGame = 0;
		int sumRow = 0;
		int countType = 0;

		string nameType = string.Empty;
		for (int i = 1; i < ListCharacters.Count; i++)
		{
			OneDataCharacter tempData = ListCharacters[i];

			if(tempData.TypeName != nameType)
			{
				countTypeOfGame++;
				nameType = tempData.TypeName;

				int sumcountRow = OMCommon.GetMathCeil(countType, col);
				sumRow += sumcountRow;
				countType = 0;
			}
			countType++;
		}
		sumRow += OMCommon.GetMathCeil(countType, col);

		temp.NumberOfType = countTypeOfGame;
		temp.NumberRow = sumRow;

		return temp;
	}

	private struct objTempLocal
	{
		public int NumberOfType;
		public int NumberRow;
	}

	/// <summary>
	/// The offline layout is sized from ListCharacters counts plus one extra row, but it reads its
	/// data from OMManagerMain.Instance.ListCharaterTempForLocal. The first loop places buttons
	/// with orders 1 to 3 in one row without a header. The second loop starts at
	/// MIN_CHARACTER_FOR_LOCAL and adds headers by type as the online builder does.
	/// </summary>
	void createScrollLocalMode(int length, int col, GameObject prefab, GameObject container, ActionScroll action, float percentAddY = 0.09f)
	{
		objTempLocal number = getNumberType(col);

		float heightPrefab = prefab.GetComponent<RectTransform>().sizeDelta.y;
		float widthNameOfType = PrefabNameOfTypeCharacter.GetComponent<RectTransform>().sizeDelta.y;

		float addY = heightPrefab * percentAddY;
		float addY2 = widthNameOfType * percentAddY;
		int sumlength = length;
		container.GetComponent<RectTransform>().sizeDelta = new Vector2(container.GetComponent<RectTransform>().sizeDelta.x,
			(heightPrefab + addY) * (number.NumberRow + 1) + ((widthNameOfType + addY2) * number.NumberOfType + widthNameOfType));

		float addX = container.GetComponent<RectTransform>().sizeDelta.x / col;
		float startX = -container.GetComponent<RectTransform>().sizeDelta.x / col;

		int countCol = 0;
		int countRow = 0;
		Vector3 localPos = container.transform.localPosition;
		localPos.y = 0;

		float tempStartY = 0;

		string nameType = string.Empty;

		for (int i = 0; i < MIN_CHARACTER_FOR_LOCAL; i++)
		{
			GameObject tempObj;
			OneDataCharacter tempData = OMManagerMain.Instance.ListCharaterTempForLocal[i + 1];

			// Index 0 creates nothing; setting countCol to col only makes index 1 start a new row.
			if(i == 0)
			{
				localPos.x = 0;
				localPos.y = tempStartY;
                countCol = col;
			}
			else
			{
				int tempOrder = i;
				if (countCol == col)
				{
					countRow++;
					localPos.y = tempStartY;

					tempStartY -= heightPrefab + addY;
					countCol = 0;
				}
				tempObj = Instantiate(prefab) as GameObject;
				tempObj.transform.SetParent(container.transform);
				tempObj.transform.localScale = container.transform.localScale;
				localPos.x = startX + countCol * addX;
				tempObj.transform.localPosition = localPos;
				countCol++;

				if (action != null)
				{
					action(tempObj, tempOrder);
				}
			}

		}

		for (int i = MIN_CHARACTER_FOR_LOCAL; i < length; i++)
		{
			GameObject tempObj;
			int tempOrder = i;

			// Unlike the first loop, there is no + 1 here: the order equals the list index.
			OneDataCharacter tempData = OMManagerMain.Instance.ListCharaterTempForLocal[i];

			if(tempData.TypeName != nameType)
			{
				tempObj = Instantiate(PrefabNameOfTypeCharacter);
				tempObj.transform.SetParent(container.transform);
				tempObj.transform.localScale = Vector3.one;
				localPos.x = 0;
				localPos.y = tempStartY;
				tempObj.transform.localPosition = localPos;
				tempObj.GetComponent<Text>().text = tempData.TypeName;

				nameType = tempData.TypeName;
				countCol = col;
				tempStartY -= widthNameOfType + addY2;
				i--;

			}
			else
			{
				if (countCol == col)
				{
					countRow++;
					localPos.y = tempStartY;

					tempStartY -= heightPrefab + addY;
					countCol = 0;
				}
				tempObj = Instantiate(prefab) as GameObject;
				tempObj.transform.SetParent(container.transform);
				tempObj.transform.localScale = container.transform.localScale;
				localPos.x = startX + countCol * addX;
				tempObj.transform.localPosition = localPos;
				countCol++;

				if (action != null)
				{
					action(tempObj, tempOrder);
				}
			}
		}

		for(int t = 0; t < container.transform.childCount; t++)
		{
			GameObject obj = container.transform.GetChild(t).gameObject;
			Vector3 temp = obj.transform.localPosition;
			temp.y -= widthNameOfType;
			obj.transform.localPosition = temp;
		}

		GameObject objText2 = Instantiate(PrefabNameOfTypeCharacter);
		objText2.transform.SetParent(container.transform);
		objText2.transform.localScale = Vector3.one;
		objText2.transform.localPosition = Vector3.zero;
		objText2.GetComponent<Text>().text = "<size=65>COLLECT THEM ALL!</size>";
	}
    
	/// <summary>
	/// An alternative offline layout: only characters flagged IsUseForLocal, from index 1, with no
	/// headers. Its height comes from getNumberRowLocal, and each row advances before it is placed.
	/// </summary>
	void createScrollLocalModeOLD(int length, int col, GameObject prefab, GameObject container, ActionScroll action, float percentAddY = 0.09f)
	{
		int numberRow = getNumberRowLocal(col);

		float heightPrefab = prefab.GetComponent<RectTransform>().sizeDelta.y * 0.9f;
		float sizePrefab = heightPrefab * percentAddY;
		int sumlength = length;
		container.GetComponent<RectTransform>().sizeDelta = new Vector2(container.GetComponent<RectTransform>().sizeDelta.x, (heightPrefab + sizePrefab) * numberRow);

		float addX = container.GetComponent<RectTransform>().sizeDelta.x / col;
		float startX = -container.GetComponent<RectTransform>().sizeDelta.x / col;

		int countCol = 0;
		Vector3 localPos = container.transform.localPosition;
		localPos.y = 0;

		float tempStartY = 0;
		for (int i = 1; i < OMManagerMain.Instance.ListCharaterTempForLocal.Count; i++)
		{
			GameObject tempObj;
            if (OMManagerMain.Instance.ListCharaterTempForLocal[i].IsUseForLocal)
            {
                int tempOrder = i;
                if (countCol == col)
                {
					tempStartY -= heightPrefab + sizePrefab;
					localPos.y = tempStartY;
                    countCol = 0;
                }
                tempObj = Instantiate(prefab) as GameObject;
                tempObj.transform.SetParent(container.transform);
                tempObj.transform.localScale = container.transform.localScale;
                localPos.x = startX + countCol * addX;
                tempObj.transform.localPosition = localPos;
                countCol++;

                if (action != null)
                {
                    action(tempObj, tempOrder);
                }
            }
		}

	}

	int getNumberRowLocal(int col)
	{

		int countRow = 0;
        int countOneRow = 0;
        for (int i = 1; i < ListCharacters.Count; i++)
		{
			if(ListCharacters[i].IsUseForLocal)
			{
				countOneRow++;
			}
		}

		return OMCommon.GetMathCeil(countOneRow, col);
	}

	/// <summary>
	/// Offline, order indexes ListCharaterTempForLocal directly; online it is shifted by one into
	/// ListCharacters. Offline, the click is wired through Button.onClick with a closure capturing
	/// cs, data and order; online, the OneButtonCharacterShop delegate is used instead.
	/// </summary>
	void callBackCreateOneItem(GameObject obj, int order)
	{
		OneDataCharacter data;
		if(GameData.IsOfflineMode)
		{
			data = OMManagerMain.Instance.ListCharaterTempForLocal[order];
		}
		else
		{
			data = ListCharacters[order + 1];
		}

		OneButtonCharacterShop cs = obj.GetComponent<OneButtonCharacterShop>();
		cs.SaveData(data);

		if(GameData.IsOfflineMode)
		{
			saveListIndexUseForLocal.Add(order);
			cs.GetComponent<Button>().onClick.AddListener(()=>
				{
					clickOneItemInshop(cs, data, order);
				});
		}
		else
		{
			cs.CBOnClick = clickOneItemInshop;

		}
        
		saveObjectItem.Add(cs);
        
		// Online with three columns, order 3 is the first button of the second row when no header
		// falls between, so this distance is one row pitch. Offline, orders 1 to 3 share a row,
		// which makes it 0.
		if(order == 3)
		{
			distanseBetweenGroup = Mathf.Abs(obj.transform.localPosition.y - saveObjectItem[0].transform.localPosition.y);
		}
	}

	void clickOneItemInshop(OneButtonCharacterShop cs, OneDataCharacter dataCharactor, int order)
	{
		showPopUpPower(cs, dataCharactor, order);
	}

	void showPopUpPower(OneButtonCharacterShop cs, OneDataCharacter dataCharactor, int order)
	{
		if(savePopoutPower != null)
		{
			return;
		}
		SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_popout);

		// The pop-out receives the offline temp list or ListCharacters, matching the list the
		// button's order was taken from.
		GameObject obj = OMManagerMain.Instance.ShowAPopOut(PrefabOMPopOutShop);
		List<OneDataCharacter> listCharaterRandomLocal = new List<OneDataCharacter>();
		if(GameData.IsOfflineMode)
		{
			listCharaterRandomLocal = OMManagerMain.Instance.ListCharaterTempForLocal;
		}
		else
		{
			listCharaterRandomLocal = ListCharacters;

		}
        
		obj.GetComponent<OMPopOutShop>().SetUpListPower(order, listCharaterRandomLocal, TypeOpenPopOutShopFromWhere.MENU_POWER);
		obj.GetComponent<OMPopOutShop>().ClickButtonBuyToPlay = clickButtonBuyAllPower;
		savePopoutPower = obj;
	}

	/// <summary>
	/// Both branches scroll Container over 0.2 s so the bought button, taken as
	/// saveObjectItem[order - 1], comes into view, and activate it once the tween completes. Online
	/// also refreshes gacha prices; offline reloads the local character list before scrolling.
	/// </summary>
	void clickButtonBuyAllPower(int order)
	{
		if(!GameData.IsOfflineMode)
		{

			LeanTween.moveLocalY(Container, -saveObjectItem[order - 1].transform.localPosition.y + distanseBetweenGroup / 2, 0.2f).setOnComplete(()=>
				{
					saveObjectItem[order - 1].ActiveCharacter();
					checkShowTextPriceGacha();
					SoundManager.Instance.PlaySoundWithId(SoundMenuId.shop_buddy_reveal);
				});
		}
		else
		{
			OMManagerMain.Instance.GetListCharacterLocal();
			LeanTween.moveLocalY(Container, -saveObjectItem[order - 1].transform.localPosition.y + distanseBetweenGroup / 2, 0.2f).setOnComplete(()=>
				{
					print("CurrentIndex = " + order + "  Length = " + saveObjectItem.Count);
                    SoundManager.Instance.PlaySoundWithId(SoundMenuId.shop_buddy_reveal);
					saveObjectItem[order - 1].ActiveCharacter();
				});
		}




	}


	/// <summary>
	/// Runs when the surprise pop-out returns. It always scrolls to the character, but activates it
	/// and refreshes prices only when isNewCharacter is true.
	/// </summary>
	void callBackWhenReturnGacha(int order,bool isNewCharacter)
	{
		LeanTween.moveLocalY(Container, -saveObjectItem[order - 1].transform.localPosition.y + distanseBetweenGroup / 2, 0.2f).setOnComplete(()=>
			{
				if(isNewCharacter)
                {
                    SoundManager.Instance.PlaySoundWithId(SoundMenuId.shop_buddy_reveal);
					saveObjectItem[order - 1].ActiveCharacter();
					checkShowTextPriceGacha();

				}
			});

	}
    
	/// <summary>
	/// After 0.4 s, unless a shop pop-out is already open, this shows a single-character shop;
	/// closing it activates that button.
	/// </summary>
	IEnumerator waitToAutoShowPopOutShop(int order)
	{
		yield return new WaitForSeconds(0.4f);
		if(savePopoutPower != null)
		{
			yield break;
		}
		GameObject popup = OMManagerMain.Instance.ShowAPopOut(PrefabOMPopOutShop);
		popup.GetComponent<OMPopOutShop>().OnlyShowOneCharacter(true);
		popup.GetComponent<OMPopOutShop>().SetUpListPower(order, ListCharacters, TypeOpenPopOutShopFromWhere.MENU_POWER);
		popup.GetComponent<OMPopOutShop>().onClickButtonClose = () => 
		{
			saveObjectItem[order - 1].ActiveCharacter();

		};

		savePopoutPower = popup;
	}

	public void TurnOnFlashingDisplay(TypeMoney typeMoney)
	{
		if(typeMoney == TypeMoney.DIAMOND)
		{
			ButtonSockMeDiamond.TurnOnFlashingDisplay();
		}
		else
		{
			ButtonAmazeMeGold.TurnOnFlashingDisplay();
		}
	}

    // After the full unlock purchase, refresh every character and the gacha prices
	public void actionWhenBuyFullUnlock()
	{
		OMManagerMain.Instance.GetListCharacterLocal();
		for(int i = 0; i < saveObjectItem.Count; i++)
		{
			saveObjectItem[i].CheckCharacterActive(true);

		}
		checkShowTextPriceGacha();
	}
    
	/// <summary>
	/// Size of the offline first loop: index 0 only reserves a row, and indices 1 to 3 become
	/// header-less buttons.
	/// </summary>
	private const int MIN_CHARACTER_FOR_LOCAL = 4;
}
