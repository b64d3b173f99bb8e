/*
 * Drives the end-of-match result panel through public Show steps that outside code calls in
 * sequence: the win text slides in, then the reward pool, total money and bonus are revealed, and
 * finally either a rewarded-video offer or a character-gacha button appears. Each step fades parts
 * in or out with canvas-group alpha tweens. Fields carry state between steps: saveTypeBonus picks
 * the video reward kind, isRecevied marks a doubled reward waiting to be collected, and MoneyOnTop
 * is the top-bar counter credited later. Blinking labels and the character silhouette run as
 * coroutines that restart themselves, and the CallBackEndAnimation fields tell the caller when a
 * video finishes, fails or a character is obtained.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;

public class OMFinishSide : MonoBehaviour 
{
	public Text TextWin;
	public GameObject BgCirle;
	public GameObject RewardObj;
	public Image RewardSideLeft;
	public Image RewardSideRight;
	public Image RewardPool;
	public GameObject TextRewardPoolObj;
	public Image IconTextRewardPool;
	public AlignTextIcon TextTotalMoney;
	public GameObject BonusObj;
	public GameObject ConfettiCoffeeAnimation;
	public GameObject ConfettiDiamondAnimation;
	public Image NorObj;
	public Button ButtonVideo;
	public Image WatchVideoImage;
	public Text TextWatchVideo;
	public GameObject AnimationLightRay;
	public Image ImageBag;
	public Button ButtonBuyCharacter;
	public Text TextBuyCharacter;
	public GameObject BlackCharacter;
	public GameObject CharacterFull;
	public Image ImageCharacter;
	public Sprite SpriteSideGold;
	public Sprite SpriteSideDiamond;
	public Sprite SpriteRewardGold;
	public Sprite SpriteewardDiamond;
	public Sprite SpriteNorGold;
	public Sprite SpriteNorDiamond;
	public Sprite SpriteBagGold;
	public Sprite SpriteBagDiamond;
	public GameObject PrefabWinAPrice;
	public GameObject PrefabPopOutGacha;
	public ChefQuestEffect ChefQuestEffectObj;
	public Animator MagicHand;
	public AnimationClip Tap2Time;
	public GameObject PrefabSupriseMe;
	public CallBackEndAnimation ClickButtonShowVideo;
	public CallBackEndAnimation EndViewVideo;
	public CallBackEndAnimation SkipViewVideo;
	public CallBackEndAnimation NoVideoToShow;
	public CallBackEndAnimation callBackBuySuccessOnCharacter;
	[NonSerialized]
	public TypeWatchViewBonus TypeReward;

	private AlignTextIcon MoneyOnTop;
	private TypeRankFinish saveRank;
	/// <summary>
	/// Reward kind rolled in ShowWatchVideo; it selects the branches taken in onClickButtonVideo
	/// and EndShowVideo.
	/// </summary>
	private TypeWatchViewBonus saveTypeBonus;
	private bool isBlinkColor2;
	private bool isBlinkColor;
	/// <summary>
	/// Set once a doubled reward has been shown on the table, turning the next video-button click
	/// into a collect action instead of another ad.
	/// </summary>
	private bool isRecevied;
	private int saveTotalBet;
	private int saveMoneyBonus;
	/// <summary>
	/// True while onboarding offers the character for free; it changes the button label and routes
	/// the click to the free gacha page.
	/// </summary>
	private bool isShowGetFreeOnboarding;

	void Start ()
	{
		ButtonVideo.onClick.AddListener(onClickButtonVideo);
		ButtonBuyCharacter.onClick.AddListener(onClickButtonBuyCharacter);
		TextWin.color = OMManagerMain.Instance.ColorBlueDarkDack;
	}

	public void StartOMFinishSide(string win,TypeRankFinish rank,int totalBet)
	{
		saveRank = rank;
		TextWin.text = win;
		saveTotalBet = totalBet;
		TextWin.gameObject.SetActive(false);
		RewardObj.gameObject.SetActive(false);
		ButtonVideo.gameObject.SetActive(false);
		ButtonBuyCharacter.gameObject.SetActive(false);
		TextTotalMoney.SetTextNoNeedAlign(totalBet, true);
		// Skins the panel for the bet currency: betting by gold passes false and selects the gold
		// sprites.
		changeImageSide(!GameData.Instance.IsBetByGold);
	}

	public void ShowTextWin()
	{
		TextWin.gameObject.SetActive(true);
		// Slides the win text in from x −1700 to 0; ShowRewardPool later moves it from 0 to 1700,
		// off the other side.
		OMCommon.MoveToX(TextWin.gameObject,-1700,0,0.5f,LeanTweenType.easeOutQuint);
	}

	public void ShowRewardPool()
	{
		BgCirle.gameObject.SetActive(true);
		Ulti.AlphaCanvasGroup(BgCirle,1, 0.5f);
		OMCommon.MoveToX(TextWin.gameObject,0,1700,0.5f,LeanTweenType.easeOutQuint);
		RewardObj.gameObject.SetActive(true);
		Ulti.AlphaCanvasGroup(RewardObj,1,0.5f);
		Ulti.AlphaCanvasGroup(TextRewardPoolObj,1,0.5f);
		TextRewardPoolObj.SetActive(true);
	}

	public void ShowMoneyReward()
	{
		TextTotalMoney.gameObject.SetActive(true);
		Ulti.AlphaCanvasGroup(TextRewardPoolObj,0,0.5f);
		Ulti.AlphaCanvasGroup(TextTotalMoney.gameObject,1,0.5f);
	}

	public void ShowBonusObj(TypeMoney typeMoney)
	{
		BonusObj.gameObject.SetActive(true);
		Ulti.AlphaCanvasGroup(TextTotalMoney.gameObject,0,0.5f);
		// The sprites switch to the bonus currency only after the bonus has faded in.
		Ulti.AlphaCanvasGroup(BonusObj,1,0.5f).setOnComplete(()=>{
			changeImageSide(typeMoney == TypeMoney.DIAMOND);
		});
		// The confetti follows the bet currency, not the typeMoney argument.
		if(GameData.Instance.IsBetByGold)
		{
			ConfettiCoffeeAnimation.SetActive(true);
		}
		else
		{
			ConfettiDiamondAnimation.SetActive(true);
		}
	}

	public void ShowMoneyBonusObj(int money)
	{
		TextTotalMoney.gameObject.SetActive(true);
		TextTotalMoney.SetTextNoNeedAlign(money, true);
		Ulti.AlphaCanvasGroup(BonusObj,0,0.5f);
		Ulti.AlphaCanvasGroup(TextTotalMoney.gameObject,1,0.5f);
	}

	public void ShowWatchVideo(int money,AlignTextIcon moneyOnTop)
	{
		saveMoneyBonus = money;
		MoneyOnTop = moneyOnTop;
		Ulti.AlphaCanvasGroup(RewardObj,0,0.5f);
		// The integer Range excludes its maximum, so ran is 0, 1 or 2. Only DOUBLE_REWARD and
		// POP_AND_WIN set a label; for any other value the label keeps its current text.
		int ran = UnityEngine.Random.Range(0,3);
		saveTypeBonus = (TypeWatchViewBonus)ran;
		if(saveTypeBonus == TypeWatchViewBonus.DOUBLE_REWARD)
		{
			TextWatchVideo.text = "Double            Reward";
		}
		else if(saveTypeBonus == TypeWatchViewBonus.POP_AND_WIN)
		{
			TextWatchVideo.text = "  POP &              Win";
		}
		ButtonVideo.gameObject.SetActive(true);
		TextWatchVideo.color = OMManagerMain.Instance.ColorBlueDarkDack;
		// Blinking starts only after the button has finished fading in.
		Ulti.AlphaCanvasGroup(ButtonVideo.gameObject,1,0.5f).setOnComplete(()=>{
			StartCoroutine("blinkTextVideo");
		});
		moveImageVideo();
	}

	public void ShowBuyCharacter()
	{
		// Stops here when no character is available for gacha; in that case checkShowButtonGacha
		// has already begun fading the whole panel out.
		if (!checkShowButtonGacha())
			return;
		if (GameData.Instance.OnBoardingStep == EnumStepOnBoarding.ONBOARDING_PLAY_GAME)
		{
			isShowGetFreeOnboarding = true;
		}
		showHandMagicOnboarding();
		Ulti.AlphaCanvasGroup(RewardObj,0,0.5f);
		ButtonBuyCharacter.gameObject.SetActive(true);
		TextBuyCharacter.color = OMManagerMain.Instance.ColorBlueDarkDack;
		TextBuyCharacter.text = " Brain           Buddy";
		// Both blink loops start once the fade-in completes; blinkCharacter begins with a reveal.
		Ulti.AlphaCanvasGroup(ButtonBuyCharacter.gameObject,1,0.5f).setOnComplete(()=>{
			StartCoroutine("blinkTextBuyCharacter");
			StartCoroutine("blinkCharacter",true);
		});
	}

	/// <summary>
	/// Every second this alternates between revealing a character (silhouette fades out, full image
	/// fades in with a random sprite) and hiding it again. It relaunches itself with the flag
	/// inverted rather than looping, so the cycle runs until the object is disabled.
	/// </summary>
	IEnumerator blinkCharacter(bool isShowCharacter)
	{
		yield return new WaitForSeconds(1.0f);
		if (isShowCharacter)
		{
			OMCommon.AlphaCanvasGroup(BlackCharacter,0,0.5f,1.0f);
			OMCommon.AlphaCanvasGroup(CharacterFull,1,0.5f,1.0f);
            List<OneDataCharacter> listCharacters = OMManagerMain.Instance.assetData.ListCharacters;
            // The integer Range excludes Count, so the index is always valid while the list is
            // non-empty.
            OneDataCharacter data = listCharacters[UnityEngine.Random.Range(0, listCharacters.Count)];
            ImageCharacter.sprite = data.SpriteCharacter;
		}
		else
		{
			OMCommon.AlphaCanvasGroup(BlackCharacter,1,0.5f,1.0f);
			OMCommon.AlphaCanvasGroup(CharacterFull,0,0.5f,1.0f);
		}
		isShowCharacter = !isShowCharacter;
		StartCoroutine("blinkCharacter",isShowCharacter);
	}

	IEnumerator blinkTextBuyCharacter()
	{
		yield return new WaitForSeconds(1.0f);
		// isBlinkColor2 starts false, so the first change after one second shows the orange Buy
		// (or Get Free) label, then alternates with the blue Brain Buddy label.
		if (isBlinkColor2) {
			TextBuyCharacter.color = OMManagerMain.Instance.ColorBlueDarkDack;
			TextBuyCharacter.text = " Brain           Buddy";
		} else {
			string buyText = "Buy               Buy";
			if (isShowGetFreeOnboarding)
				buyText = "Get               Free";
			TextBuyCharacter.text = buyText;
			TextBuyCharacter.color = Ulti.HexToColor32 ("e2a271", 255);
		}

		isBlinkColor2 = !isBlinkColor2;
		StartCoroutine("blinkTextBuyCharacter");
	}


	/// <summary>
	/// Bobs the video icon 40 local units above its current y and back, one second each way,
	/// ping-ponging with no end.
	/// </summary>
	void moveImageVideo()
	{
		float lastY = WatchVideoImage.transform.localPosition.y;
		LeanTween.moveLocalY(WatchVideoImage.gameObject,lastY+40,1.0f).setLoopPingPong();
	}

	IEnumerator blinkTextVideo()
	{
		yield return new WaitForSeconds(1.0f);
		// The same one-second relaunch pattern as blinkTextBuyCharacter, but only the colour
		// alternates here.
		if (isBlinkColor) {
			TextWatchVideo.color = OMManagerMain.Instance.ColorBlueDarkDack;
		} else {
			TextWatchVideo.color = Ulti.HexToColor32 ("e2a271", 255);
		}

		isBlinkColor = !isBlinkColor;
		StartCoroutine("blinkTextVideo");
	}


	void onClickButtonBuyCharacter()
	{
		// During free onboarding, the surprise page opens directly with a saved money amount of 0.
		// Otherwise the paid gacha pop-out opens and reports a purchase through its own callback.
		if(isShowGetFreeOnboarding)
		{
			GameObject objGacha = Instantiate(PrefabSupriseMe);
			objGacha.GetComponent<SupriseMePage>().callBackClickButtonYay = callBackWhenReturnGacha;
			objGacha.GetComponent<SupriseMePage>().OpenBackground(OpenGaChaFromWhere.MENU_FINISH);
			objGacha.GetComponent<SupriseMePage>().StartSupriseMe(isShowGetFreeOnboarding);
			objGacha.GetComponent<SupriseMePage>().StartEffect(TypeMoney.GOLD);
			objGacha.GetComponent<SupriseMePage>().SaveMoney(0);
        }
		else
		{
			GameObject objGacha = OMManagerMain.Instance.ShowAPopOut(PrefabPopOutGacha,true);
			objGacha.GetComponent<PopOutGacha>().IsShowGetFreeOnboarding = isShowGetFreeOnboarding;
			objGacha.GetComponent<PopOutGacha>().StartPopOut(OpenGaChaFromWhere.MENU_FINISH);
			objGacha.GetComponent<PopOutGacha>().callBackBuySuccessOnCharacter = ()=>
			{
				isShowGetFreeOnboarding = false;
				MagicHand.gameObject.SetActive(false);
				if(callBackBuySuccessOnCharacter != null)
				{
					callBackBuySuccessOnCharacter();
				}
			};
		}
	}
		
	/// <summary>
	/// Runs when the free gacha page returns. Disabling the Button stops a second free claim, and
	/// the onboarding hand is hidden.
	/// </summary>
	void callBackWhenReturnGacha(int currentIndex, bool isNewCharacter)
	{
		ButtonBuyCharacter.enabled = false;
		isShowGetFreeOnboarding = false;
		MagicHand.gameObject.SetActive(false);
		if(callBackBuySuccessOnCharacter != null)
		{
			callBackBuySuccessOnCharacter();
		}
	}

	void onClickButtonVideo()
	{
		// Disabled to block repeated taps; the ad callbacks or the collect animation decide when
		// clicks work again.
		ButtonVideo.enabled = false;
		if(saveTypeBonus == TypeWatchViewBonus.DOUBLE_REWARD)
		{
			// A doubled reward takes two clicks: the first plays the ad, and after EndShowVideo
			// sets isRecevied the second flies the money to the top bar.
			if(isRecevied)
			{
				ChefQuestEffectObj.FlyToTopBar ();
				ChefQuestEffectObj.EndAnimationFirst = ()=>{
					// The saved bonus is added to the top-bar counter when the first fly animation
					// ends.
					MoneyOnTop.AddScore (saveMoneyBonus, true);
				};
				ChefQuestEffectObj.EndAnimation2 = ()=>{
					Ulti.AlphaCanvasGroup(ButtonVideo.gameObject,0,0.5f);
					Ulti.AlphaCanvasGroup (BgCirle, 0, 0.5f);
					ChefQuestEffectObj.gameObject.SetActive (false);
					if(EndViewVideo != null)
					{
						EndViewVideo();
					}
				};
			}
			else
			{
				if(ClickButtonShowVideo != null)
				{
					ClickButtonShowVideo();
				}
				// Both reward kinds request the same incentivized ad tagged Double_Reward;
				// EndShowVideo filters on that tag.
				AdHeyzapManager.ShowAd (AdType.Incentivized,new CallBackEndOneVideoAds(CantShowVideo),new CallBackEndOneVideoAds(EndShowVideo),AdTypeTag.Double_Reward.ToString());
			}
		}
		else
		{
			if(ClickButtonShowVideo != null)
			{
				ClickButtonShowVideo();
			}
			AdHeyzapManager.ShowAd (AdType.Incentivized,new CallBackEndOneVideoAds(CantShowVideo),new CallBackEndOneVideoAds(EndShowVideo),AdTypeTag.Double_Reward.ToString());
		}
	}

	/// <summary>
	/// Shows the no-video error; when it is dismissed, the caller is notified and the button
	/// becomes clickable again.
	/// </summary>
	void CantShowVideo(AdTypeCallBack type,string tag)
	{
		Debug.LogError ("Can not show video.");
		OMManagerMain.Instance.ShowError(EnumTypeError.NO_VIDEO_TO_SHOW, OMManagerMain.StrNoVideoToShow, ()=>
		{
			if(NoVideoToShow != null)
			{
				NoVideoToShow();
			}
			ButtonVideo.enabled = true;
		}, false);

	}

	void EndShowVideo(AdTypeCallBack type,string tag)
	{
		string logV = "End Videos " + type.ToString () + " with " + tag + "\n";
		Debug.Log (logV);
		// Ad results with any other tag are ignored.
		if(tag == AdTypeTag.Double_Reward.ToString())
		{
			if(type == AdTypeCallBack.Incentivized_result_complete)
			{
				Debug.Log ("The ad was successfully shown.");
				if(saveTypeBonus == TypeWatchViewBonus.DOUBLE_REWARD)
				{
					// The league's NumberBeanFly count is passed to the table animation.
					int numberBeanFly = OMManagerMain.Instance.assetData.ListLeague [GameData.IndexLeagueChoiced].NumberBeanFly;
					ChefQuestEffectObj.gameObject.SetActive (true);
					// The table shows the online bet amount in gold or MONEY, depending on the bet
					// currency.
					float timeDelay = ChefQuestEffectObj.ShowMoneyOntable (GameData.Instance.BetMoneyOnlineMode,GameData.Instance.IsBetByGold?TypeMoney.GOLD:TypeMoney.MONEY,numberBeanFly);
					ChefQuestEffectObj.EndAnimationShow = ()=>{
						TextWatchVideo.text = "Collect          Reward";
						WatchVideoImage.gameObject.SetActive (false);
						AnimationLightRay.gameObject.SetActive (true);
						// The next click on the video button now takes the collect branch.
						isRecevied = true;
						ButtonVideo.enabled = true;
					};
				}
				else
				{
					// Any reward kind other than DOUBLE_REWARD opens the win-a-prize pop-out,
					// which receives the top-bar counter to credit.
					GameObject objWinAPrize = (GameObject)Instantiate (PrefabWinAPrice);
					objWinAPrize.GetComponent<WinAPrizePopOut>().MoneyOnTop = MoneyOnTop;
					objWinAPrize.GetComponent<WinAPrizePopOut>().CreateStart ();
					objWinAPrize.GetComponent<WinAPrizePopOut>().EndEffectCB = ()=>{
						Ulti.AlphaCanvasGroup(ButtonVideo.gameObject,0,0.5f);
						Ulti.AlphaCanvasGroup(BgCirle,0,0.5f);
						if(EndViewVideo != null)
						{	
							EndViewVideo();
						}
					};
				}
			}
			// On an incomplete ad, the caller is notified and the button is re-enabled so the
			// player can try again.
			if(type == AdTypeCallBack.Incentivized_result_incomplete)
			{
				Debug.LogError ("The ad failed to be shown.");
				if(NoVideoToShow != null)
				{
					NoVideoToShow();
				}
				ButtonVideo.enabled = true;
			}

		}
	}




	/// <summary>
	/// Swaps every currency-dependent sprite between the diamond and gold sets, including the icon
	/// of the total-money text.
	/// </summary>
	void changeImageSide(bool isDiamond)
	{
		if(isDiamond)
		{
			RewardPool.sprite = SpriteewardDiamond;
			RewardSideLeft.sprite = SpriteSideDiamond;
			RewardSideRight.sprite = SpriteSideDiamond;
			NorObj.sprite = SpriteNorDiamond;
			IconTextRewardPool.sprite = OMManagerMain.Instance.IconDiamond;
			TextTotalMoney.Icon.sprite = OMManagerMain.Instance.IconDiamond;
			ImageBag.sprite = SpriteBagDiamond;
		}
		else
		{
			RewardPool.sprite = SpriteRewardGold;
			RewardSideLeft.sprite = SpriteSideGold;
			RewardSideRight.sprite = SpriteSideGold;
			NorObj.sprite = SpriteNorGold;
			IconTextRewardPool.sprite = OMManagerMain.Instance.IconGold;
			TextTotalMoney.Icon.sprite = OMManagerMain.Instance.IconGold;
			ImageBag.sprite = SpriteBagGold;
		}
	}

	void showHandMagicOnboarding()
	{
		if (GameData.Instance.OnBoardingStep == EnumStepOnBoarding.ONBOARDING_PLAY_GAME)
		{
			StartCoroutine("autoShowHandHind");
		}
	}

	/// <summary>
	/// Hides the hand, then after one second places it at the buy button's local position and plays
	/// the Tap2Time clip by name.
	/// </summary>
	IEnumerator autoShowHandHind()
	{
		MagicHand.gameObject.SetActive(false);
		yield return new WaitForSeconds(1);
		Vector3 pos = ButtonBuyCharacter.transform.localPosition;
		MagicHand.transform.localPosition = pos;
		MagicHand.gameObject.SetActive(true);
		MagicHand.Play(Tap2Time.name);
	}

	/// <summary>
	/// Returns false when neither the gold nor the diamond gacha list has a character. In that case
	/// it also disables the buy button and fades the panel out before deactivating it.
	/// </summary>
	bool checkShowButtonGacha()
	{
		List<OneDataCharacter> goldList = OMCommon.GetAllCharacterForGacha(TypeMoney.GOLD);
		List<OneDataCharacter> diamondList = OMCommon.GetAllCharacterForGacha(TypeMoney.DIAMOND);
		if (goldList.Count == 0 && diamondList.Count == 0)
		{
			ButtonBuyCharacter.enabled = false;
			OMCommon.AlphaCanvasGroup(this.gameObject, 0, 0.5f, 1.0f).setOnComplete(() => {
				this.gameObject.SetActive(false);
			});
            return false;
        }
        return true;
	}
}
