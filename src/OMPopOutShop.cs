/*
 * Runs a character shop pop-up that pages through a list of character records, one character panel
 * at a time, with its powers, bonus, and buy or select buttons. SetUpListPower must be called
 * first: it stores the list, the start index and where the pop-up was opened from, then fills the
 * view. The arrows move currentIndex with wrap-around, skip records that do not fit the current
 * mode, and let SetData swap in a fresh panel. Tapping a power starts a timed preview coroutine
 * that ends either by the cover button or by its timer, and isEffectShowDemo keeps starts and
 * stops from overlapping. Buying spends diamonds online or goes through an in-app purchase
 * offline, then saves the chosen character, calls ClickButtonBuyToPlay and destroys the pop-up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using System.Collections.Generic;
using System.Collections;

public class OMPopOutShop : PopOutBasic
{
	public GameObject PrefabButtonDemoPower;
	public GameObject PrefabOMContenrCharacter;
	/// <summary>
	/// Replaced on every page change by a new instance of PrefabOMContenrCharacter; the old
	/// instance is destroyed once its slide-out finishes.
	/// </summary>
	public OMContenrCharacter CurrentCharacter;

	public UnityEngine.UI.Button ButtonClose;
	public UnityEngine.UI.Button ButtonPre;
	public UnityEngine.UI.Button ButtonNext;
	public UnityEngine.UI.Button ButtonBuyCoffee;
	public UnityEngine.UI.Button ButtonBuyDiamond;
	public UnityEngine.UI.Button ButtonSelectedForUse;
	public GameObject SelectedObj;

	public UnityEngine.UI.Image BackgroundOnTop;
	public CanvasGroup MyCanvasG;
	public GameObject AddCharacter;

	public GameObject ButtonCover;
	public GameObject BoxDemoObj;
	public Text DesForDefend;
	public GameObject PowerDesObj;
	public GameObject TextPowerTittle;
	public GameObject IconPremium;
	public Text TextNameTypeCharacter;
	public Text TextNameCharacter;
	public GameObject[] AllButtonDemo;

	public CanvasGroup ImageTab;
	public ButtonShowBonusPopOutCharacter ButtonShowPower;
	public ButtonShowBonusPopOutCharacter ButtonShowBonus;

	public Button ButtonLockLocal;

	public PowerEffectArea PowerEffectAreaObj;

	/// <summary>
	/// Called with the list position currentIndex, while the value saved through OMManagerMain is
	/// the record's IndexInArray.
	/// </summary>
	public OnClickButtonBuyToPlay ClickButtonBuyToPlay;

	public delegate void OnClickButtonCloseCallBack();
	/// <summary>
	/// Invoked on close only when the pop-up shows one character or was opened from
	/// OBITAN_CHARACTER_POPOUT.
	/// </summary>
	public OnClickButtonCloseCallBack onClickButtonClose;





	/// <summary>
	/// The list given to SetUpListPower, held by reference; every lookup indexes it with
	/// currentIndex.
	/// </summary>
	private List<OneDataCharacter> arrListGame;
	/// <summary>
	/// Position in arrListGame, which is not the same as the record's IndexInArray returned by
	/// getCorrectIndex.
	/// </summary>
	private int currentIndex;
	/// <summary>
	/// True while a power preview is fading in or out; powerDemoClick and OnClickButtonCover both
	/// return early while it is set.
	/// </summary>
	private bool isEffectShowDemo = false;

	/// <summary>
	/// False while a page slide runs, so the power and bonus tab handlers ignore taps until the old
	/// panel is destroyed.
	/// </summary>
	private bool isClick = true;
	/// <summary>
	/// Which tab is shown; every online page change resets it to the power tab.
	/// </summary>
	private bool isShowPower = true;

	private TypeOpenPopOutShopFromWhere typeOpenFromWhere;

	private PackNameIdCharacter saveIdPackCharacter;

	void OnEnable()
	{
		// Each exit path (close or buy) removes one back-button entry to balance this
		// registration.
		MainMenu.Instance.AddBackButton(OnClickButtonClose, true);
	}

	// Use this for initialization
	void Start ()
	{
		ButtonClose.onClick.AddListener(OnClickButtonClose);
		ButtonPre.onClick.AddListener(OnClickButtonPre);
		ButtonNext.onClick.AddListener(OnClickButtonNext);

		// not offline mode
		if (!GameData.IsOfflineMode)
		{
			// The power/bonus tabs and diamond purchase are wired only online; offline uses the
			// IAP lock button instead.
			ButtonShowPower.onClickButtonCB= OnClickShowPower;
			ButtonShowBonus.onClickButtonCB= OnClickShowbonus;
			ButtonBuyDiamond.onClick.AddListener(OnClickButtonBuyDiamond);

			// mac dinh chon show power hay bonus
			effectButtonActive();
		}

		// offline mode
		if (GameData.IsOfflineMode)
		{
			ButtonLockLocal.onClick.AddListener(buyIapCharacter);
		}

		// ButtonCover must carry a Button component; tapping it ends a running power preview.
		ButtonCover.GetComponent<Button>().onClick.AddListener(OnClickButtonCover);

		// mo
		if (!GameData.IsOfflineMode)
		{
			TopBarAvatar.Instance.MoveAndChangeColorMoney(true);
		}
	}



	// button buy iap
	private void buyIapCharacter()
	{
		// Buys the product that setPriceBuyLocal last stored for a record with an IAP product;
		// success continues in buySuccesIAPUnlockFull.
		IAPManager.Instance.BuyProductID(saveEnumIAP, buySuccesIAPUnlockFull);
	}

	// buy iap thanh cong
	void buySuccesIAPUnlockFull ()
	{
		// Reuses the diamond path; offline that path skips the money check, so it only saves the
		// character and destroys the pop-up.
		OnClickButtonBuyDiamond();

		if (GameData.IsOfflineMode)
		{
			// reload lai
			MenuRowdyRumble.Instance.checkShowButtonBuy();
		}
	}

	/// <summary>
	/// Keeps its previous value when the current record's IAP is NONE, because setPriceBuyLocal
	/// returns before assigning it.
	/// </summary>
	private EnumIAP saveEnumIAP;

	// set price button Lock
	private void setPriceBuyLocal(string nameC)
	{
		// chi offlinemode
		if (!GameData.IsOfflineMode)
		{
			return;
		}

		// init sucees
		string priceStr = string.Empty;


		OneDataCharacter data = arrListGame[currentIndex];
		if (data.IAP == EnumIAP.NONE)
		{
			return;
		}

		priceStr = IAPManager.GetPriceIAP(data.IAP);

		// save enum
		saveEnumIAP = data.IAP;

		ButtonLockLocal.GetComponentInChildren<Text>().text = "Buy Buddy " + priceStr;



	}

	// get true index in game
	private int getCorrectIndex()
	{
		// Maps the list position to the character's index in the game data, so a filtered or
		// reordered list still saves the right character.
		return arrListGame[currentIndex].IndexInArray;
	}


	// click button buy diamond
	void OnClickButtonBuyDiamond()
	{
		// These run before the money check, so a failed check returns with the pop-up still open.
		MainMenu.Instance.RemoveOneBackButton();
		PowerManager.Instance.RemovePowerEffectAreas();

		SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_change_screen);

		// With no ClickButtonBuyToPlay set, nothing is charged or saved, but the pop-up is still
		// destroyed.
		if (ClickButtonBuyToPlay != null)
		{
			OneDataCharacter data = arrListGame[currentIndex];

			if (!GameData.IsOfflineMode)
			{
				bool canBuy = TopBarAvatar.Instance.CheckHaveMoney(data.DiamondUnlock, TypeMoney.DIAMOND, TypeToShowPurchaseNotEnough.NOT_ENOUGH_MONEY);
				if (!canBuy)
				{
					return;
				}
				// Diamonds are deducted only after CheckHaveMoney confirms the balance covers
				// DiamondUnlock.
				TopBarAvatar.Instance.UpdateDiamond(-data.DiamondUnlock);
				TopBarAvatar.Instance.MoveAndChangeColorMoney(false);
			}

			int IndexOfCharacter = getCorrectIndex();
			// save 
			OMManagerMain.Instance.SaveCurrentCharacter(IndexOfCharacter);

			// update current character
			ClickButtonBuyToPlay(currentIndex);


			// huy
			Debug.Log("Buy diamond CurrentIndex = " + IndexOfCharacter);
		}

		Destroy(gameObject);
	}

	// click button use
	void OnClickButtonForUse()
	{
		SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_ok);

		int IndexOfCharacter = getCorrectIndex();
		GameData.Instance.UserPlayerBottom.CurrentIndexCharacter = IndexOfCharacter;
		ButtonSelectedForUse.gameObject.SetActive(false);
	}

	// shop click into power, show demo power
	private void powerDemoClick(ButtonIconPower cs)
	{
		if (isEffectShowDemo)
		{
			return;
		}


		if (!GameData.IsOfflineMode)
		{
			TopBarAvatar.Instance.HideAll();
		}

		isEffectShowDemo = true;

		//
		fillColorButtonDemo();

		BoxDemoObj.gameObject.SetActive(true);
		DesForDefend.gameObject.SetActive(false);

		// active full screen cover
		ButtonCover.gameObject.SetActive(true);

		ShowButtonDemo(true);

		Ulti.AlphaCanvasGroup(PowerDesObj, 0, 0.5f);
		Ulti.AlphaCanvasGroup(ButtonClose.transform.parent.gameObject, 0, 0.5f);
		hideButtonBonusAndButtonPower(0);

		// Started by its string name so that OnClickButtonCover can stop it with StopCoroutine
		// using the same name.
		StartCoroutine("startPowerAndWaitToReturn", cs);
	}

	// power vitruval ,..., required to check bool in CurrentCharacter
	private void checkShowBoxDemoObj(Power.PowerID id)
	{
		List<Power.PowerID> arrCase = new List<Power.PowerID>() { Power.PowerID.VitruvianMan, Power.PowerID.PopArt, Power.PowerID.Cubism, Power.PowerID.StarryNight, Power.PowerID.DotPainting, Power.PowerID.Shanshui };

		for (int i = 0; i < arrCase.Count; i++)
		{
			if (id == arrCase[i])
			{
				break;
			}
		}
	}

	// check the power is defence?
	private bool checkPowerDefend(Power.PowerID id)
	{
		List<Power.PowerID> arrCase = new List<Power.PowerID>() { Power.PowerID.Mirror, Power.PowerID.Revitalize, Power.PowerID.Protect, Power.PowerID.Meditate, Power.PowerID.Genius };

		// lay info data
		Power.PowerInfoData InfoData = OMManagerMain.Instance.PowerPackage.GetPowerInfo(id);


		// true false
		bool isDefence = false;

		for (int i = 0; i < arrCase.Count; i++)
		{
			if (id == arrCase[i])
			{
				isDefence = true;
				break;
			}
		}

		if (isDefence)
		{
			ShowButtonDemo(false);
			DesForDefend.gameObject.SetActive(true);

			string str = string.Empty;

			switch (id)
			{
			case Power.PowerID.Mirror:
				str = "While power is active, all power attacks from opponent will be deflected back.";
				break;

			case Power.PowerID.Revitalize:
				str = "When power is activated, cancels all power effects from opponent currently affecting you.";
				break;

			case Power.PowerID.Protect:
				str = "While power is active, guards against opponent's power attacks.";
				break;

			case Power.PowerID.Meditate:
				str = "While power is active, all power attacks from opponent will be deflected back.";
				break;

			case Power.PowerID.Genius:
				str = "When power is activated, cancels all power effects from opponent currently affecting you.";
				break;

			default:
				break;
			}

			DesForDefend.text = str;
		}

		return isDefence;
	}

	// show and hide button demo
	void ShowButtonDemo(bool acti)
	{
		for (int i = 0; i < AllButtonDemo.Length; i++)
		{
			AllButtonDemo[i].SetActive(acti);
		}
	}

	// fill color button demo
	private void fillColorButtonDemo()
	{
		// Tints every demo button's background by the type of the character last shown: one colour
		// for DIAMOND, another for anything else.
		string main = CurrentTypeCharacter == TypeMoney.DIAMOND ? "CFDFE2" : "FEE0AB";

		for (int i = 0; i < AllButtonDemo.Length; i++)
		{
			// Each demo button needs a child named "Bg" with an Image component, or this lookup
			// fails.
			GameObject bg = AllButtonDemo[i].transform.Find("Bg").gameObject;

			bg.GetComponent<Image>().color = Ulti.HexToColor32(main);
		}
	}

	// show demo power effect
	IEnumerator startPowerAndWaitToReturn(ButtonIconPower cs)
	{
		PowerEffectAreaObj.gameObject.SetActive(true);

		yield return new WaitForSeconds(0.5f);

		// preview power in object
		PowerManager.Instance.IsPreviewPower = true;

		PowerManager.Instance.ActivePower(PlayerPosition.BOTTOM, cs.IdPower);

		// power vitruval ,..., required to check bool in CurrentCharacter
		checkShowBoxDemoObj(cs.IdPower);

		GameObject namePower = ButtonCover.transform.Find("NamePower").gameObject;

		bool isDefence = checkPowerDefend(cs.IdPower);
		Ulti.AlphaCanvasGroup(namePower, 1, 0.5f);
		namePower.SetActive(true);
		namePower.GetComponent<Text>().text = cs.NameIcon.text;

		Ulti.AlphaCanvasGroup(BoxDemoObj, 1, 0.5f).setOnComplete(() =>
			{
				isEffectShowDemo = false;
			});

		// auto hide
		// defence power
		if (isDefence)
		{
			yield return new WaitForSeconds(4);
		}
		else
		{
			yield return new WaitForSeconds(cs.Duration);
		}

		Debug.Log("StopPowerInstance By My time");
		// Reached only when the timer runs out; a cover tap stops this coroutine before this
		// point.
		OnClickButtonCover();
	}

	// hide demo power effect
	void OnClickButtonCover()
	{
		if (isEffectShowDemo)
		{
			return;
		}



		StopCoroutine("startPowerAndWaitToReturn");

		isEffectShowDemo = true;

		GameObject namePower = ButtonCover.transform.Find("NamePower").gameObject;
		Ulti.AlphaCanvasGroup(namePower, 0, 0.5f);

		// huy effect
		PowerManager.Instance.CancelPowerEffect();

		PowerEffectAreaObj.gameObject.SetActive(false);

		Ulti.AlphaCanvasGroup(BoxDemoObj, 0, 0.5f).setOnComplete(() =>
			{
				namePower.gameObject.SetActive(false);

				Ulti.AlphaCanvasGroup(PowerDesObj, 1, 0.5f);
				Ulti.AlphaCanvasGroup(ButtonClose.transform.parent.gameObject, 1, 0.5f);
				hideButtonBonusAndButtonPower(1);

				CurrentCharacter.HideAllText(false);

				StartCoroutine("waitToEndShowPowerDemo");
			});
	}

	// wait delay to change button
	IEnumerator waitToEndShowPowerDemo()
	{
		if (!GameData.IsOfflineMode)
		{
			TopBarAvatar.Instance.ShowMeAlpha();
		}

		yield return new WaitForSeconds(0.7f);

		// huy
		PowerManager.Instance.IsPreviewPower = false;
		ButtonCover.gameObject.SetActive(false);
		isEffectShowDemo = false;
	}



	// set data
	void SetData(bool isFirst = false, bool isLeft = false)
	{
		OneDataCharacter data = arrListGame[currentIndex];

		// set price local
		setPriceBuyLocal(data.Name);


		// not first
		if (!isFirst)
		{
			if (!GameData.IsOfflineMode)
			{
				isShowPower = true;
				resetTextPower();
			}

			float xMove = isLeft ? -12 : 12;

			Vector3 pos = CurrentCharacter.transform.position;

			// temp holds the old panel, so its completion callback can destroy it after
			// CurrentCharacter is reassigned; isClick stays false until then.
			OMContenrCharacter temp = CurrentCharacter;
			Ulti.AlphaCanvasGroup(temp.gameObject, 0, 0.5f);
			isClick = false;
			temp.isEffect = true;
			temp.ShowOrHideCharacter(false, -xMove).setOnComplete(() =>
				{
					isClick = true;

					Destroy(temp.gameObject);
				});

			// The new panel appears at the old panel's world position, under AddCharacter and with
			// its scale.
			GameObject newObj = Instantiate(PrefabOMContenrCharacter, pos, Quaternion.identity) as GameObject;
			newObj.transform.parent = AddCharacter.transform;
			newObj.transform.localScale = AddCharacter.transform.localScale;
			CurrentCharacter = newObj.GetComponent<OMContenrCharacter>();
			CurrentCharacter.isEffect = true;
			Ulti.AlphaCanvasGroup(CurrentCharacter.gameObject, 1, 0.5f).setOnComplete(() =>
				{
					CurrentCharacter.isEffect = false;
				});
			CurrentCharacter.ShowOrHideCharacter(true, xMove);

			// data texttype
			if (temp.TextNameTypeCharacter != data.TypeName)
			{
				Ulti.AlphaCanvasGroup(TextNameTypeCharacter.gameObject, 0, 0.25f).setOnComplete(() =>
					{
						TextNameTypeCharacter.text = data.TypeName;

						Ulti.AlphaCanvasGroup(TextNameTypeCharacter.gameObject, 1, 0.25f);
					});
			}
		}

		// fist open
		else
		{
			TextNameTypeCharacter.text = data.TypeName;
		}



		// set data
		CurrentCharacter.TextNameCharacter = TextNameCharacter;

		int IndexOfCharacter = getCorrectIndex();
		CurrentCharacter.SetUp(data.SpriteCharacter, data.Name, data.Description, data.TypeName, IndexOfCharacter);


		List<Power.PowerInstance> arrPowerC = data.ListDataPower;

		CurrentCharacter.SetUpPower(data.IsActive, arrPowerC, data.ListPowerActive, data.ListMoneyToBuyPower, data.ListTypeOfToBuyPower, isOnlyShowOneCharacter);

		// fill
		CurrentCharacter.FillDataBonus(data.IsActive, data.DataBonus);

		// callback click
		CurrentCharacter.CBOnClick = powerDemoClick;




		// set background
		if (data.TypeToBuy == TypeMoney.DIAMOND)
		{
			IconPremium.SetActive(true);


			if (data.TypeToBuy != CurrentTypeCharacter)
			{
				Ulti.AlphaCanvasGroup(IconPremium, 1, 0.5f);
			}

			LeanTween.color(BackgroundOnTop.GetComponent<RectTransform>(), Ulti.HexToColor32("5BB3CC"), 0.5f);
		}

		else
		{
			Ulti.AlphaCanvasGroup(IconPremium, 0, 0.5f).setOnComplete(() =>
				{
					IconPremium.SetActive(false);
				});
			LeanTween.color(BackgroundOnTop.GetComponent<RectTransform>(), Ulti.HexToColor32("FECE6C"), 0.5f);
		}

		// Read by fillColorButtonDemo and by the next SetData call to detect a change of type.
		CurrentTypeCharacter = data.TypeToBuy;

		// Hidden on every call so that only the offline locked branch below can show it.
		ButtonLockLocal.gameObject.SetActive(false);

		// Owned characters hide both buy buttons; the select button is hidden for the one already
		// in use, SelectedObj for the others.
		if (data.IsActive)
		{
			if (IndexOfCharacter == GameData.Instance.UserPlayerBottom.CurrentIndexCharacter)
			{
				ButtonBuyCoffee.gameObject.SetActive(false);
				ButtonBuyDiamond.gameObject.SetActive(false);
				ButtonSelectedForUse.gameObject.SetActive(false);
			}
			else
			{
				ButtonBuyCoffee.gameObject.SetActive(false);
				ButtonBuyDiamond.gameObject.SetActive(false);
				SelectedObj.gameObject.SetActive(false);
			}

			DesPower.GetComponent<Text>().text = "Tap on power to view effects!";
		}
		else
		{
			// A locked character with a diamond price shows the diamond button online. Offline it
			// shows the IAP button only when the store initialised and the network check passes.
			if (data.DiamondUnlock > 0)
			{
				ButtonBuyDiamond.transform.GetComponentInChildren<Text>().text = "" + data.DiamondUnlock;
				ButtonBuyCoffee.gameObject.SetActive(false);
				SelectedObj.gameObject.SetActive(false);
				ButtonSelectedForUse.gameObject.SetActive(false);

				// offline mode
				if (GameData.IsOfflineMode)
				{
					ButtonBuyDiamond.gameObject.SetActive(false);
					ButtonLockLocal.gameObject.SetActive(IAPManager.IsInitSuccess && OMCommon.CheckNetWork());
				}

				// online mode
				else
				{
					ButtonBuyDiamond.gameObject.SetActive(true);
				}
			}

			DesPower.GetComponent<Text>().text = "Buy character to view powers!";
		}

		CurrentCharacter.SetCharacterUnlock(data.LevelUnlock, data.IsActive);

		// an bonus // an ko du level
		bool isHaveBonus = false;
		// Offline never shows the bonus tabs. Online shows them only when the record's bonus type
		// is not NA, and the plain power title appears whenever the tabs are hidden.
		if (!GameData.IsOfflineMode)
		{
			isHaveBonus = data.DataBonus.TypeHaveBonus != BonusType.NA;
		}

		ButtonShowBonus.gameObject.SetActive(isHaveBonus);
		ButtonShowPower.gameObject.SetActive(isHaveBonus);
		ImageTab.gameObject.SetActive(isHaveBonus);

		// power derection falses = hien/ true = an
		TextPowerTittle.gameObject.SetActive(!isHaveBonus);
	}

	// show 1 charcter popoup
	private bool isOnlyShowOneCharacter;
	/// <summary>
	/// Must be called before SetUpListPower, because the SetData call made there passes
	/// isOnlyShowOneCharacter to SetUpPower.
	/// </summary>
	public void OnlyShowOneCharacter(bool isShowOne)
	{
		isOnlyShowOneCharacter = isShowOne;

		// error
		if (isOnlyShowOneCharacter)
		{
			ButtonPre.gameObject.SetActive(false);
			ButtonNext.gameObject.SetActive(false);
		}
	}

	private TypeMoney CurrentTypeCharacter;

	// save type character
	public void SaveTypeCharacter(PackNameIdCharacter IdPackCharacter)
	{
		saveIdPackCharacter = IdPackCharacter;
	}

	// called first
	private GameObject DesPower;
	/// <summary>
	/// Must run before anything else, since it finds DesPower and sets the list every other method
	/// reads. From MENU_HOME it counts active records from index 1 on, skipping index 0. For
	/// example, if only index 0 is active the count is 0 and both arrows are hidden. A one-record
	/// list hides the arrows too.
	/// </summary>
	public void SetUpListPower(int indexCurrent, List<OneDataCharacter> ListCharacters, TypeOpenPopOutShopFromWhere fromWhere = TypeOpenPopOutShopFromWhere.MENU_POWER)
	{
		DesPower = PowerDesObj.transform.Find("DesPower").gameObject;

		typeOpenFromWhere = fromWhere;

		arrListGame = ListCharacters;

		currentIndex = indexCurrent;

		// only main menu
		if (typeOpenFromWhere == TypeOpenPopOutShopFromWhere.MENU_HOME)
		{
			// get number of dead , xuat phat =1 
			int numberDead = 0;
			for (int i = 1; i < ListCharacters.Count; i++)
			{
				if (ListCharacters[i].IsActive)
				{
					numberDead ++;
				}
			}

			if (numberDead == 0)
			{
				ButtonPre.gameObject.SetActive(false);
				ButtonNext.gameObject.SetActive(false);
			}
		}

		if (arrListGame.Count == 1)
		{
			ButtonPre.gameObject.SetActive(false);
			ButtonNext.gameObject.SetActive(false);
		}

		SetData(true);
	}

	// click button close
	void OnClickButtonClose()
	{
		MainMenu.Instance.RemoveOneBackButton();
		PowerManager.Instance.RemovePowerEffectAreas();

		SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_close);

		if (isOnlyShowOneCharacter || typeOpenFromWhere == TypeOpenPopOutShopFromWhere.OBITAN_CHARACTER_POPOUT)
		{
			if (onClickButtonClose != null)
			{
				onClickButtonClose();
			}
		}

		Destroy(gameObject);

		if (!GameData.IsOfflineMode)
		{
			TopBarAvatar.Instance.MoveAndChangeColorMoney(false);
		}

	}

	// click button pre
	void OnClickButtonPre()
	{
		// Steps back and wraps: from 0 it goes to Count - 1. A record that does not fit the mode
		// (not IsUseForLocal offline, inactive from MENU_HOME, another pack from
		// OBITAN_CHARACTER_POPOUT) makes the method call itself for one more step, so the sound
		// and SetData run once per tap.
		currentIndex--;

		if (currentIndex < 0)
		{
			currentIndex = arrListGame.Count - 1;
		}

		// next sau co loai anh
		OneDataCharacter data = arrListGame[currentIndex];

		if (GameData.IsOfflineMode)
		{
			// bo qua cac cai k dung
			if (!data.IsUseForLocal)
			{
				OnClickButtonPre();
				return;
			}
		}
		// menu home
		else if (typeOpenFromWhere == TypeOpenPopOutShopFromWhere.MENU_HOME)
		{
			// bo qua cac cai chua chet
			if (!data.IsActive)
			{
				OnClickButtonPre();
				return;
			}
		}

		// obitan character
		else if (typeOpenFromWhere == TypeOpenPopOutShopFromWhere.OBITAN_CHARACTER_POPOUT)
		{
			// chi show cua goi do
			if (data.PackNameId != saveIdPackCharacter)
			{
				OnClickButtonPre();
				return;
			}
		}

		SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_arrow);
		SetData(false, true);
	}

	// click button next
	void OnClickButtonNext()
	{
		// Mirror of OnClickButtonPre: steps forward, wraps from Count - 1 to 0, and skips by the
		// same rules.
		currentIndex++;

		if (currentIndex >= arrListGame.Count)
		{
			currentIndex = 0;
		}

		// next sau co loai anh
		OneDataCharacter data = arrListGame[currentIndex];


		if (GameData.IsOfflineMode)
		{
			// bo qua cac cai k dung
			if (!data.IsUseForLocal)
			{
				OnClickButtonNext();
				return;
			}
		}
		// menu home
		else if (typeOpenFromWhere == TypeOpenPopOutShopFromWhere.MENU_HOME)
		{
			// bo qua cac cai chua chet
			if (!data.IsActive)
			{
				OnClickButtonNext();
				return;
			}
		}

		// obitan character
		else if (typeOpenFromWhere == TypeOpenPopOutShopFromWhere.OBITAN_CHARACTER_POPOUT)
		{
			// chi show cua goi do
			if (data.PackNameId != saveIdPackCharacter)
			{
				OnClickButtonNext();
				return;
			}
		}

		SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_arrow);
		SetData(false);
	}

	// show power
	private void OnClickShowPower()
	{
		// Ignored during a page slide or when the power tab is already shown.
		if (!isClick || isShowPower)
		{
			return;
		}

		isShowPower = true;

		SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_tab_change);

		if (CurrentCharacter != null)
		{
			CurrentCharacter.ShowHideMetrics(false);
		}

		resetTextPower();
	}

	// show bonus
	private void OnClickShowbonus()
	{
		// Ignored during a page slide or when the bonus tab is already shown; it hides the power
		// description while bonus metrics are shown.
		if (!isClick || !isShowPower)
		{
			return;
		}


		SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_tab_change);



		isShowPower = false;

		if (CurrentCharacter != null)
		{
			CurrentCharacter.ShowHideMetrics(true);
		}

		PowerDesObj.SetActive(false);




		effectButtonActive();
	}

	// show power des
	void resetTextPower()
	{
		PowerDesObj.SetActive(true);

		effectButtonActive();
	}

	// effect button
	void effectButtonActive()
	{
		// Passes isShowPower to the power tab button and its negation to the bonus tab button.
		ButtonShowPower.SetActive(isShowPower);
		ButtonShowBonus.SetActive(!isShowPower);
	}

	// khi nao click
	void hideButtonBonusAndButtonPower(float alpha)
	{
		if (GameData.IsOfflineMode)
		{
			return;
		}

		// ty le invervaled time
		float invertvalTime = alpha == 1 ? 0.5f : 0.1f;

		Ulti.AlphaCanvasGroup(ButtonShowBonus.gameObject, alpha, invertvalTime);
		Ulti.AlphaCanvasGroup(ButtonShowPower.gameObject, alpha, invertvalTime);
		Ulti.AlphaCanvasGroup(ImageTab.gameObject, alpha, invertvalTime);
	}
}
