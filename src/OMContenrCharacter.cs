/*
 * Drives a character panel. SetUp sets the image and description and fades in the name,
 * SetCharacterUnlock and ShowIconLock handle the lock visuals, SetUpPower fills up to three power
 * buttons, and FillDataBonus builds a bonus item inside a hidden metrics area. Clicking a power
 * hands it to CBOnClick, moves it under the description and fades the other text;
 * HideAllText(false) slides it back. ShowOrHideCharacter and ShowHideMetrics switch what the panel
 * shows.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class OMContenrCharacter : MonoBehaviour
{
	[System.NonSerialized]
	public string TextNameTypeCharacter;
	/// <summary>
	/// Not serialized, so other code must assign it before SetUp fades it.
	/// </summary>
	[System.NonSerialized]
	public Text TextNameCharacter;
	public Image CharacterImg;
	public Image LockIcon;
	public Image LockIconLocal;
	public Text TextLevelUnlock;
	public Text TextDescription;
	public List<ButtonIconPower> ThreeButtonPowers;
	public CanvasGroup AllTextObj;
	public GameObject ThreeButtonObj;
	public GameObject BrainObj;
	public GameObject ThreeMetricsObj;
	public GameObject PrefabBonusPre;
	private GameObject[] threeEarnMetrics;
	public CallBackClick CBOnClick;

	/// <summary>
	/// Passed to each power button in SetUpPower, so SetUp must run first; it stays -1 until then.
	/// </summary>
	private int indexCharacter = -1;
	private ButtonIconPower saveOldPower;

	/// <summary>
	/// World position of the selected power button, saved on click so HideAllText(false) can move
	/// the button back.
	/// </summary>
	private Vector3 saveOldPosPower = Vector3.zero;
	[System.NonSerialized]
	public bool isEffect = false;
	public void SetUp(Sprite sp, string nameCharacter, string textDes, string nameType, int indexCharac)
	{
		indexCharacter = indexCharac;
		CharacterImg.sprite = sp;
		TextDescription.text = textDes;
		TextNameTypeCharacter = nameType;
		Ulti.AlphaCanvasGroup(TextNameCharacter.gameObject, 0.0f, 0.2f).setOnComplete(() => {
			TextNameCharacter.text = nameCharacter;
			Ulti.AlphaCanvasGroup(TextNameCharacter.gameObject, 1.0f, 0.2f);
		});
		LockIconLocal.color = OMManagerMain.Instance.ColorLockIcon;
		LockIcon.color = OMManagerMain.Instance.ColorLockIcon;
	}
	public void ShowIconLock(bool isActive)
	{
		if (GameData.IsOfflineMode){
			LockIconLocal.gameObject.SetActive(!isActive);
		}
		else
		{
			LockIcon.gameObject.SetActive(!isActive);
		}
	}
	/// <summary>
	/// Only acts on locked characters. Offline it shows LockIconLocal; online it shows LockIcon
	/// only while the player's level is below levelUnlock. In both cases the character and the
	/// brain image are darkened.
	/// </summary>
	public void SetCharacterUnlock(int levelUnlock, bool isActive)
	{
		if (!isActive)
		{
			if (GameData.IsOfflineMode){
				LockIcon.gameObject.SetActive(false);
				LockIconLocal.gameObject.SetActive(true);
			}
			else
			{
				LockIcon.gameObject.SetActive(GameData.Instance.UserPlayerBottom.Level < levelUnlock);
				LockIconLocal.gameObject.SetActive(false);
				TextLevelUnlock.text = levelUnlock + string.Empty;

			}
			CharacterImg.color = OMManagerMain.Instance.ColorBlackOverLay;
			BrainObj.transform.Find("Image").GetComponent<Image>().color = OMManagerMain.Instance.ColorBlackOverLay;
		}
	}
	public void SetUpPower(bool isCharacterActive, List<Power.PowerInstance> ListDataPower, List<bool> ListPowerActive, List<int> ListMoneyPower, List<TypeMoney> ListTypeOfBuy, bool isShowOneCharacter)
	{
		int loop = 0;

		float widthBtn = ThreeButtonPowers[0].GetComponent<RectTransform>().sizeDelta.x * ThreeButtonObj.transform.localScale.x;
		float s = 0;
		// The parallel lists are read at index i, so each needs at least ListDataPower.Count
		// entries. Surplus slots are destroyed and removed, and i-- keeps the loop on the slot
		// that moved into position i; for example, 3 slots with 1 power leave one button.
		for (int i = 0; i < ThreeButtonPowers.Count; i++)
		{
			if (i < ListDataPower.Count)
			{
				int ii = i;
				Power.PowerInfoData data = ListDataPower[i].InfoData;

				ButtonIconPower cs = ThreeButtonPowers[i];
				cs.SetUpPowerOMPopOutShop(isCharacterActive, data.Icon, data.Name, ListPowerActive[i], ListTypeOfBuy[i], ListMoneyPower[i]);
				cs.SaveOrderPowerAndOrderCharacter(indexCharacter, ii);
				cs.IdPower = data.Id;
				cs.Duration = data.Duration;
				if (isShowOneCharacter){
					cs.ButtonBuy.gameObject.SetActive(false);
				}
				else
				{
					// The lambda captures cs, which is declared inside the loop body, so each
					// listener reports its own button.
					cs.GetComponent<Button>().onClick.AddListener(
						()=>
						{
							callBackButtonPowerClick(cs);
						}
					);
				}
				if (ListPowerActive[i])
				{
					cs.GetComponent<Button>().enabled = true;
				}
				else
				{
					cs.GetComponent<Button>().enabled = false;
				}
				loop++;
				s += loop <= 1 ? widthBtn : widthBtn * 1.2f;
			}
			else
			{
				Destroy(ThreeButtonPowers[i].gameObject);
				ThreeButtonPowers.RemoveAt(i);
				i--;
			}
		}
		// Two or three remaining buttons get fixed spacing; a single button keeps the existing
		// spacing.
		if (ThreeButtonPowers.Count == 2)
		{
			ThreeButtonObj.GetComponent<HorizontalLayoutGroup>().spacing = 390;
		}
		else if (ThreeButtonPowers.Count == 3)
		{
			ThreeButtonObj.GetComponent<HorizontalLayoutGroup>().spacing = 300;
		}
		ThreeButtonObj.SetActive(true);
	}
	/// <summary>
	/// Resets the metrics container's x to 0 and adds one bonus item at local y 0 with the
	/// container's scale. It then hides the container until ShowHideMetrics(true).
	/// </summary>
	public void FillDataBonus(bool isCharacterActive, OneDataBonusCharacter data)
	{
		OMCommon.SetNewX(ThreeMetricsObj.gameObject, 0f);
		float height = PrefabBonusPre.GetComponent<RectTransform>().sizeDelta.y;
		Vector3 pos = Vector3.zero;
		GameObject obj = Instantiate(PrefabBonusPre);
		obj.transform.SetParent(ThreeMetricsObj.transform);
		obj.transform.localScale = ThreeMetricsObj.transform.localScale;

		pos.y = 0;
		obj.transform.localPosition = pos;

		OneBonusObject cs = obj.GetComponent<OneBonusObject>();

		cs.StartOneBonusObject(data.TypeHaveBonus, data, false);

		ThreeMetricsObj.SetActive(false);
	}
	private void callBackButtonPowerClick(ButtonIconPower cs)
	{
		// Clicks are ignored while isEffect is set or when no CBOnClick is assigned.
		if (isEffect){
			return;
		}
		if (CBOnClick != null)
		{

			saveOldPower = cs;
			saveOldPosPower = cs.transform.position;
			CBOnClick(cs);
			HideAllText(true);
		}
	}
	/// <summary>
	/// Needs saveOldPower, which a power click sets. Hiding disables the layout group so it does
	/// not pull the moved button back, slides the button 0.5 world units below the description and
	/// fades AllTextObj to 0. Showing slides it back and fades to 1.
	/// </summary>
	public void HideAllText(bool isHide)
	{
		if (isEffect){
			return;
		}
		float fadeAll = 0;
		hideButtonPower(!isHide);
		if (isHide)
		{
			ThreeButtonObj.GetComponent<HorizontalLayoutGroup>().enabled = false;
			Vector3 pos = TextDescription.transform.position;
			pos.y -= 0.5f;
			LeanTween.move(saveOldPower.gameObject, pos, 0.5f).setEase(LeanTweenType.easeOutQuint);
			fadeAll = 0f;
		}
		else
		{
			LeanTween.move(saveOldPower.gameObject, saveOldPosPower, 0.5f).setEase(LeanTweenType.easeOutQuint);
			fadeAll = 1f;
		}
		saveOldPower.HideName(!isHide);
		Ulti.AlphaCanvasGroup(AllTextObj, fadeAll, 0.5f);

	}
	/// <summary>
	/// Sets every power button's active state to the argument, then keeps the selected one active.
	/// </summary>
	private void hideButtonPower(bool isHide)
	{
		for (int i = 0; i < ThreeButtonPowers.Count; i++)
		{
			ThreeButtonPowers[i].gameObject.SetActive(isHide);
		}
		saveOldPower.gameObject.SetActive(true);
	}
	/// <summary>
	/// x is scaled by 100, so -1 gives -100. Showing jumps the character and brain to that x and
	/// slides them to 0; hiding slides them from where they are to that x. Returns the character
	/// tween so callers can chain on it.
	/// </summary>
	public LTDescr ShowOrHideCharacter(bool IsShow, float x)
	{
		x *= 100f;
		Vector3 posChatacter = CharacterImg.transform.localPosition;
		posChatacter.x = x;
		Vector3 posBrainObj = BrainObj.transform.localPosition;
		posBrainObj.x = x;

		if (IsShow)
		{
			CharacterImg.transform.localPosition = posChatacter;
			BrainObj.transform.localPosition = posBrainObj;
			LeanTween.moveLocalX(BrainObj.gameObject, 0f, 0.5f).setEase(LeanTweenType.easeOutQuint);
			return LeanTween.moveLocalX(CharacterImg.gameObject, 0f, 0.5f).setEase(LeanTweenType.easeOutQuint);
		}
		else
		{
			LeanTween.moveLocalX(BrainObj.gameObject, posBrainObj.x, 0.5f).setEase(LeanTweenType.easeOutQuint);
			return LeanTween.moveLocalX(CharacterImg.gameObject, posChatacter.x, 0.5f).setEase(LeanTweenType.easeOutQuint);
		}
		
	}
	public void ShowHideMetrics(bool isShowMetrics)
	{
		if (isShowMetrics)
		{
			ThreeButtonObj.SetActive(false);
			ThreeMetricsObj.SetActive(true);
		}
		else
		{
			ThreeButtonObj.SetActive(true);
			ThreeMetricsObj.SetActive(false);
		}
	}
	public delegate void CallBackClick(ButtonIconPower cs);

}
