/*
 * Runs the end-of-match results screen, in which the bottom player is the local user and the top
 * player the opponent. Start compares the two scores, fills both player panels and, online, the
 * side panel with the doubled bet. It then starts a timed chain of coroutines and delayed calls.
 * Offline the chain shows bubbles and then the buttons. Online it goes through the Yay button, the
 * money flight, an optional character bonus, the video offer and the metrics before the Home and
 * Replay buttons appear. Coroutines are started by string name so that the click handlers and
 * video callbacks can stop them by the same name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class OMFinish : MonoBehaviour
{
	/// <summary>
	/// Character list used for portraits and bonus data; read from OMManagerMain in Start.
	/// </summary>
	AssetData asset;
	/// <summary>
	/// Holds the country table indexed by each online user's IndexFlag to pick the flag sprite.
	/// </summary>
	ATWData assetATW;


	public Button ButtonBackToHome;
		
	public Button ButtonReplay;

	public Button WatchAVideo;

	public Button ButtonYay;

	public OMFinishOnePlayer PlayerTop;

	public OMFinishOnePlayer PlayerBottom;

	public OMFinishSide FinishSideObj;

	public MachineBrain MachineBrainObj;

	public AlignTextIcon MoneyOnTopGold;

	public AlignTextIcon MoneyOnTopDiamond;


	public Text TextPerformance;

	public GameObject ContainerBall;

	public PopOutBall Ball;

	public GameObject Background;

	public Animator MagicHand;

	public AnimationClip Tap2Time;

	/// <summary>
	/// CurrentRank is the bottom (local) player's result and FriendRank the mirror result for the
	/// top player; both are DRAW on equal scores.
	/// </summary>
	private TypeRankFinish CurrentRank, FriendRank;

	private int scoreTopP, scoreBottomP;

	/// <summary>
	/// Prize pool shown online: the stake multiplied by two, one stake per player.
	/// </summary>
	private int totalCoffeeBet;

	AlignTextIcon TextCoffeeTotal;

	/// <summary>
	/// Bonus result computed once in Start, and only online; offline it keeps the struct default
	/// with isShowBonus false.
	/// </summary>
	private OMFinish.ObjTempBounus bonusObj;

	/// <summary>
	/// Mini-game record of the current topic, used for the replay price and the Metric bonus
	/// condition.
	/// </summary>
	private OneMiniGame saveMiniGame;

	/// <summary>
	/// Kept out of Unity serialization; filled from the bottom player's bubble when the online Home
	/// button is pressed.
	/// </summary>
	[System.NonSerialized]
	public List<OneDataMetric> listMetrics;

	/// <summary>
	/// Becomes true once waitToShowButton has revealed Home and Replay; the video callbacks use it
	/// to fade those buttons out and back in instead of showing them again.
	/// </summary>
	private bool isShowButtonReplay;
	/// <summary>
	/// Becomes true once waitToBubbleAndMetrics has run, so checkShowMetric knows whether the
	/// bubbles still need showing.
	/// </summary>
	private bool isShowMetrics;

	// Use this for initialization
	void Start ()
	{
		// Play counts are recorded only for online matches.
		if (!GameData.IsOfflineMode) {
			GameData.Instance.CountPlayMiniGame (GameData.GameId.ToString ());
		}
		// Registers a handler that does nothing. The replay paths and the offline Home path pop it
		// again with RemoveOneBackButton.
		MainMenu.Instance.AddBackButton (new CallBackTapButtonBackAndroid (() => {

		}), false);
	
		asset = OMManagerMain.Instance.assetData;
		assetATW = OMManagerMain.Instance.ATWdata;

		OneTopic topicSave = OMCommon.GetCurrentTopic ();
		saveMiniGame = OMCommon.GetCurrentDataMiniGame (topicSave);

		scoreTopP = ScoreManager.Instance.GetScorePlayer (PlayerPosition.TOP);
		scoreBottomP = ScoreManager.Instance.GetScorePlayer (PlayerPosition.BOTTOM);

		int indexMap = OMManagerMain.Instance.GetIndexOfLevelMap (GameData.Instance.Level);
		// The high score is saved from the bottom score, as the bottom slot is the local player.
		GameData.Instance.SaveHighScoreOfMiniGame (GameData.GameId.ToString (), indexMap, scoreBottomP);
        
		string CurrentText = string.Empty;
		string FriendText = string.Empty;

		// Ranks are taken from the bottom player's view. For example, top 5 against bottom 3 gives
		// ME_LOSE, and the top panel reads "WINNER" while the bottom panel reads "TRY HARDER!".
		if (scoreTopP > scoreBottomP) {
			SoundManager.Instance.PlaySoundWithId (SoundMenuId.upon_play_lose_game);
			CurrentRank = TypeRankFinish.ME_LOSE;
			FriendRank = TypeRankFinish.ME_WIN;

			FriendText = "TRY HARDER!";
			CurrentText = "WINNER";
						
		} else if (scoreTopP < scoreBottomP) {
			SoundManager.Instance.PlaySoundWithId (SoundMenuId.upon_play_win_game);

			CurrentRank = TypeRankFinish.ME_WIN;
			FriendRank = TypeRankFinish.ME_LOSE;

			FriendText = "YOU WIN!";
			CurrentText = "TRY HARDER!";

		} else {
			SoundManager.Instance.PlaySoundWithId (SoundMenuId.upon_play_lose_game);

			CurrentRank = TypeRankFinish.DRAW;
			FriendRank = TypeRankFinish.DRAW;

			FriendText = "DRAW!";
			CurrentText = "DRAW!";
			
		}
		// Cached so the money-flight effects can update the side panel's total.
		TextCoffeeTotal = FinishSideObj.TextTotalMoney;

		// Offline panels get only the result label. Online panels get avatar, flag, name and level
		// from the two user records.
		if (GameData.IsOfflineMode) {
			PlayerTop.SetUpDataLocal (CurrentText);
			PlayerBottom.SetUpDataLocal (FriendText);
		} else {
			OMOneUserData user = GameData.Instance.UserPlayerBottom;
			Country c = assetATW.Country [user.IndexFlag];
			Sprite avatar = user.Avatar;
			string name = user.Name;
			PlayerBottom.SetUpData (avatar, c.FlagImage, name, user.Level);

			OMOneUserData userTop = GameData.Instance.UserPlayerTop;
			c = assetATW.Country [userTop.IndexFlag];
			avatar = userTop.Avatar;
			name = userTop.Name;
			PlayerTop.SetUpData (avatar, c.FlagImage, name, userTop.Level);

			TopBarAvatar.Instance.HideAll ();

			// For example, a stake of 50 gives a pool of 100. The bonus percentages in getBonus
			// are taken from this pool.
			totalCoffeeBet = GameData.Instance.BetMoneyOnlineMode * 2;
			bonusObj = getBonus (totalCoffeeBet);
			FinishSideObj.StartOMFinishSide (FriendText, CurrentRank, totalCoffeeBet);

			// Random.Range with int arguments excludes the upper bound, so the shown percentage is
			// from 0 to 98.
			TextPerformance.text = "Your score in this mini-game is better than \n" + Random.Range (0, 99) + "% of all players at this difficulty level. ";
		}
        

		ButtonBackToHome.onClick.AddListener (onclickButtonBackToHome);
		// All three buttons start hidden; the coroutine chain reveals them later.
		ButtonBackToHome.gameObject.SetActive (false);

		ButtonReplay.onClick.AddListener (onclickButtonReplay);
		ButtonReplay.gameObject.SetActive (false);

		ButtonYay.onClick.AddListener (onClickButtonYay);
		ButtonYay.gameObject.SetActive (false);


		showStep1 ();
		PlayerBottom.SetCharacter (GameData.Instance.UserPlayerBottom.CurrentIndexCharacter, asset.ListCharacters [GameData.Instance.UserPlayerBottom.CurrentIndexCharacter], CurrentRank);

		if (GameData.IsOfflineMode) {
			PlayerTop.SetCharacter (GameData.Instance.UserPlayerTop.CurrentIndexCharacter, asset.ListCharacters [GameData.Instance.UserPlayerTop.CurrentIndexCharacter], CurrentRank);
		} else {
			// Online opponents get a random character from the full list rather than their own
			// index.
			int randomIndex = Random.Range (0, asset.ListCharacters.Count);
			PlayerTop.SetCharacter (randomIndex, asset.ListCharacters [randomIndex], CurrentRank);

			MoneyOnTopDiamond.SetText (GameData.Instance.CurrentDiamond);
			MoneyOnTopDiamond.TextA.color = OMManagerMain.Instance.ColorTextDiamond;

			MoneyOnTopGold.SetText (GameData.Instance.CurrentCoffee);
			MoneyOnTopGold.TextA.color = OMManagerMain.Instance.ColorTextGold;


		}
			

	}

	/// <summary>
	/// Offline, returns to the league menu's connecting view. Online, checks funds, charges or
	/// rerolls, then reopens the online menu.
	/// </summary>
	void onclickButtonReplay ()
	{
		SoundManager.Instance.PlaySoundWithId (SoundMenuId.general_btn_ok);
	
		if (GameData.IsOfflineMode) {
			//continue
			MainMenu.Instance.RemoveOneBackButton ();
			MenuRowdyRumble.Instance.gameObject.SetActive (true);
			MenuRowdyRumble.Instance.showConnectingView (GameData.IndexInListLeague);
			// Unity defers Destroy to the end of the frame, so the lines after it in this handler
			// still run.
			Destroy (this.gameObject);
			ButtonReplay.enabled = false;
		} else {
			if (GameData.Instance.MiniGameToPlay.IsPlayFromTopicPopOut) {
				// Topic pop-out games charge their own entry price before the bet. A failed check
				// returns early, and the callback hides the top bar when the purchase prompt
				// closes.
				bool isEnougToReplay1 = TopBarAvatar.Instance.CheckHaveMoney (saveMiniGame.CoffeeToBuyGame, saveMiniGame.TypeToBuy, TypeToShowPurchaseNotEnough.NOT_ENOUGH_M_IN_LEAGUE, () => {
					TopBarAvatar.Instance.HideAll ();
				});
				if (!isEnougToReplay1) {
					return;
				}
			}
			TopBarAvatar.Instance.gameObject.SetActive (true);

			// Bet currency follows IsBetByGold. Failing this check leaves the screen as it is,
			// with no charge made.
			bool isEnougToReplay = TopBarAvatar.Instance.CheckHaveMoney 
				(GameData.Instance.BetMoneyOnlineMode, 
					GameData.Instance.IsBetByGold ? TypeMoney.GOLD : TypeMoney.DIAMOND,
					TypeToShowPurchaseNotEnough.NOT_ENOUGH_M_IN_LEAGUE, () => {
						TopBarAvatar.Instance.HideAll ();
					});
			if (!isEnougToReplay) {
				return;
			}
				
			//continue

			if (GameData.Instance.MiniGameToPlay.IsPlayFromTopicPopOut) {
				TopBarAvatar.Instance.UpdateGoldAndDiamond (-saveMiniGame.CoffeeToBuyGame, saveMiniGame.TypeToBuy);
			} else {
				OneLeague leagueCurrent = OMCommon.GetCurrentLeague ();
				OMCommon.RandomOneMiniGameAndSave (leagueCurrent, TypeRandomMiniGame.REPLAY_FROM_PAGE_RESULT);
			}

			MainMenu.Instance.RemoveOneBackButton ();
			ButtonReplay.enabled = false;
			Destroy (this.gameObject);
			// The string form of StopCoroutine only stops coroutines started by the same string.
			StopCoroutine ("changetextVideoAndWinAPrize");

			MenuOnlineMode.Instance.gameObject.SetActive (true);
			MenuOnlineMode.Instance.showConnectingView (GameData.IndexInListLeague);

		}
		
	}

	
	/// <summary>
	/// Stops the onboarding hand, then leaves. Offline it slides the screen off to the right;
	/// online it hands the bottom player's bubble to the machine-brain effect.
	/// </summary>
	void onclickButtonBackToHome ()
	{
		StopCoroutine ("autoShowHandHind");
		MagicHand.gameObject.SetActive (false);

		StopCoroutine ("changetextVideoAndWinAPrize");
		ButtonBackToHome.enabled = false; 
		if (GameData.IsOfflineMode) {
			MenuRowdyRumble.Instance.EffectMoveAllTabView (false);
			// Slides 1700 units on local X in 0.5s. The back handler is removed, the menu music
			// restored and the object destroyed only when the tween completes.
			LeanTween.moveLocalX (gameObject, 1700, 0.5f).setEase (LeanTweenType.easeOutQuint)
				.setOnComplete (() => {
					MainMenu.Instance.RemoveOneBackButton ();

					SoundManager.Instance.PlayMusicBackgroundId (SoundMenuId.music_upbeat_fun, true);
					Destroy (this.gameObject);
				});
		} else {
			
			//effect-money
			TopBarAvatar.Instance.HideAll ();
			TopBarAvatar.Instance.MoveMoney (false);

			MachineBrainObj.gameObject.SetActive (true);
			// Metrics are read before StartEffect takes over the bubble.
			listMetrics = PlayerBottom.BubbleObj.GetListMetrics ();
			MachineBrainObj.StartEffect (PlayerBottom.BubbleObj);

			//remove ball
			Destroy (Ball);
			// Because Destroy is deferred, childCount does not shrink during the loop, so every
			// child is visited.
			for (int i = 0; i < ContainerBall.transform.childCount; i++) {
				GameObject g = ContainerBall.transform.GetChild (i).gameObject;
				Destroy (g);

			}
			

		}
	
	}

	/// <summary>
	/// Shows the final scores on both panels. Online, it also slides the side panel in from -1700
	/// and fades it in before starting step 2.
	/// </summary>
	void showStep1 ()
	{
	
		PlayerTop.StartFinish (scoreTopP);
		PlayerBottom.StartFinish (scoreBottomP);

		if (GameData.IsOfflineMode) {
			FinishSideObj.gameObject.SetActive (false);
		} else {
			FinishSideObj.gameObject.SetActive (true);
			OMCommon.MoveToX (FinishSideObj.gameObject, -1700, 0, 0.5f, LeanTweenType.easeOutQuint);
			FinishSideObj.gameObject.AlphaCanvasGroup (1f, 1f).setEase (LeanTweenType.easeOutQuint);

		}
            
      

		StartCoroutine ("waitToEffectWinStep2");


	}

	/// <summary>
	/// Requests an incentivized ad ahead of time so the video offer later in the chain can use it.
	/// </summary>
	IEnumerator waitToEffectWinStep2 ()
	{
		AdHeyzapManager.FetchAd (AdType.Incentivized,AdTypeTag.Double_Reward.ToString());//preload
		// Offline: 2s of scores, then 0.5s after hiding extras before the bubbles. Online: 1s to
		// the win text, 0.5s to stickers (skipped on a draw), then 2s before the Yay button.
		if (GameData.IsOfflineMode) {
			yield return new WaitForSeconds (2f);

			PlayerTop.HideSomeThingLocal ();
			PlayerBottom.HideSomeThingLocal ();

			yield return new WaitForSeconds (0.5f);

			StartCoroutine ("waitToShowVideoButton");

		} else {
			yield return new WaitForSeconds (1f);

			FinishSideObj.ShowTextWin ();
			if (CurrentRank != TypeRankFinish.DRAW) {
				yield return new WaitForSeconds (0.5f);

				PlayerTop.ShowAnimationStickerResults (FriendRank);
				PlayerBottom.ShowAnimationStickerResults (CurrentRank);
			}

			yield return new WaitForSeconds (2f);

			PlayerTop.HideSomeThing ();
			PlayerBottom.HideSomeThing ();

			ButtonYay.gameObject.SetActive (true);
			showHandMagicOnboarding (true);

			OMCommon.AlphaCanvasGroup (ButtonYay.gameObject, 1f, 0.5f, 1f);


			// The button text is "YAY" only for a win; a loss or a draw shows "OK".
			if (CurrentRank == TypeRankFinish.ME_WIN) {
				ButtonYay.GetComponent<Text> ().text = "YAY";
			} else {
				ButtonYay.GetComponent<Text> ().text = "OK";
			}
		}
	}

	/// <summary>
	/// Fires only online, as the Yay button is shown only there. It reveals the wallet of the bet
	/// currency, then after 1.5s the reward and 1s later the money flight.
	/// </summary>
	void onClickButtonYay ()
	{
		//hide-hand-magic

		//anim-coffee
		StopCoroutine ("showMagicHandOnButtonYay");
		MagicHand.gameObject.SetActive (false);

		SoundManager.Instance.PlaySoundWithId (SoundMenuId.general_btn_ok);

		ButtonYay.gameObject.SetActive (false);
		PlayerTop.HideAnimationStickerResults ();
		PlayerBottom.HideAnimationStickerResults ();

		if (GameData.Instance.IsBetByGold) {
			MoneyOnTopDiamond.gameObject.SetActive (false);
			MoneyOnTopGold.gameObject.SetActive (true);
			Ulti.AlphaCanvasGroup (MoneyOnTopGold.gameObject, 1f, 0.5f);
		} else {
			MoneyOnTopGold.gameObject.SetActive (false);
			MoneyOnTopDiamond.gameObject.SetActive (true);
			Ulti.AlphaCanvasGroup (MoneyOnTopDiamond.gameObject, 1f, 0.5f);
		}

		FinishSideObj.ShowRewardPool ();
		LeanTween.delayedCall (1.5f, () => {
			FinishSideObj.ShowMoneyReward ();
			LeanTween.delayedCall (1f, () => {
				// When the flight ends, endEffectFlyCoffeeTotalWin continues the chain with step
				// 3.
				ShowEffectFlyMoney (TextCoffeeTotal, totalCoffeeBet, endEffectFlyCoffeeTotalWin);

				TextPerformance.gameObject.SetActive (true);
				OMCommon.AlphaCanvasGroup (TextPerformance.gameObject, 1f, 0.5f, 1f);
			});
		});
	}





	/// <summary>
	/// Chooses which panel sends coins toward the wallet of the bet currency. Only the panel given
	/// callBackEndEffect reports back, so exactly one callback fires per result.
	/// </summary>
	void ShowEffectFlyMoney (AlignTextIcon TextTotal, int money, CallBackEndEffectCB callBack)
	{
		PlayerTop.TextCoffee.gameObject.SetActive (true);
		PlayerBottom.TextCoffee.gameObject.SetActive (true);

		Vector3 PosFlyTo = Vector3.zero;

		AlignTextIcon moneyOnTop;

		if (GameData.Instance.IsBetByGold) {
			moneyOnTop = MoneyOnTopGold;
		} else {
			moneyOnTop = MoneyOnTopDiamond;
		}

        // Bean count is configured per league and indexed by the chosen league.
        int NumberBeanFly = OMManagerMain.Instance.assetData.ListLeague[GameData.IndexLeagueChoiced].NumberBeanFly;

		switch (CurrentRank) {

		case TypeRankFinish.ME_WIN:
			SoundManager.Instance.PlaySoundWithId (SoundMenuId.currency_coffee_diamond_fly_get);
			PlayerBottom.callBackEndEffect = callBack;
			PlayerBottom.EffectFlyCoffee (PosFlyTo, TextTotal, money, moneyOnTop, GameData.Instance.IsBetByGold, NumberBeanFly);
			PlayerTop.NoEffectFlyCoffee (GameData.Instance.IsBetByGold);
			break;
		case TypeRankFinish.ME_LOSE:
			SoundManager.Instance.PlaySoundWithId (SoundMenuId.currency_coffee_diamond_fly_lost);
			PlayerTop.callBackEndEffect = callBack;
			PlayerTop.EffectFlyCoffee (PosFlyTo, TextTotal, money, moneyOnTop, GameData.Instance.IsBetByGold, NumberBeanFly);
			PlayerBottom.NoEffectFlyCoffee (GameData.Instance.IsBetByGold);
			break;
		// A draw splits the pool and the bean count with integer division. For example, money 101
		// and 7 beans send 50 and 3 from each panel. Only the bottom panel's end continues the
		// chain.
		case TypeRankFinish.DRAW:
			SoundManager.Instance.PlaySoundWithId (SoundMenuId.currency_coffee_diamond_fly_lost);
			PlayerBottom.callBackEndEffect = callBack;
			PlayerBottom.EffectFlyCoffee (PosFlyTo, TextTotal, money / 2, moneyOnTop, GameData.Instance.IsBetByGold, NumberBeanFly/2);
			PlayerTop.EffectFlyCoffee (PosFlyTo, TextTotal, money / 2, moneyOnTop, GameData.Instance.IsBetByGold, NumberBeanFly/2);
			break;
		}
	}

	void endEffectFlyCoffeeTotalWin (PlayerPosition pos)
	{
		StartCoroutine ("waitToEffectWinStep3");
	}

	/// <summary>
	/// Only a win can show the bonus. A win without a bonus goes straight to the video step, and a
	/// loss or a draw goes to the character offer after 1.5s.
	/// </summary>
	IEnumerator waitToEffectWinStep3 ()
	{
		

		if (CurrentRank == TypeRankFinish.ME_WIN) {
			if (bonusObj.isShowBonus) {
				yield return new WaitForSeconds (0.5f);
				TypeMoney typeToShow = (GameData.Instance.IsBetByGold) ? TypeMoney.GOLD : TypeMoney.DIAMOND;
				// A special bonus is always shown as diamonds, whatever currency the bet used.
				if (bonusObj.isSpecial) {
					typeToShow = TypeMoney.DIAMOND;
				}
				FinishSideObj.ShowBonusObj (typeToShow);

				yield return new WaitForSeconds (1.5f);
				FinishSideObj.ShowMoneyBonusObj (bonusObj.Money);

				yield return new WaitForSeconds (1f);

				SoundManager.Instance.PlaySoundWithId (SoundMenuId.currency_coffee_diamond_fly_get);

				PlayerBottom.callBackEndEffect = endEffectWinBonus;
			
				bool showGold = GameData.Instance.IsBetByGold;
				AlignTextIcon moneyOnTop;

				if (GameData.Instance.IsBetByGold) {
					moneyOnTop = MoneyOnTopGold;
				} else {
					moneyOnTop = MoneyOnTopDiamond;
				}




                // Bonus flights use 15% of the league bean count, rounded up. For example, 20
                // beans give ceil(3.0) = 3 and 7 beans give ceil(1.05) = 2.
                int numberFly = Mathf.CeilToInt((OMManagerMain.Instance.assetData.ListLeague[GameData.IndexLeagueChoiced].NumberBeanFly)*(0.15f));

				// A special bonus fades out the gold wallet and fades in the diamond wallet if
				// needed, then flies diamonds there.
				if (bonusObj.isSpecial) {
				
					if (MoneyOnTopGold.gameObject.activeInHierarchy) {
						Ulti.AlphaCanvasGroup (MoneyOnTopGold.gameObject, 0f, 0.5f);
					}
					moneyOnTop = MoneyOnTopDiamond;
					showGold = false;
					if (!MoneyOnTopDiamond.gameObject.activeInHierarchy) {
					
						MoneyOnTopDiamond.gameObject.SetActive (true);
						Ulti.AlphaCanvasGroup (MoneyOnTopDiamond.gameObject, 1f, 0.5f);
					}
				
				
				
					PlayerBottom.EffectFlyCoffeeSpecial (Vector3.zero, moneyOnTop, bonusObj.Money, showGold, numberFly);
				} else {
					PlayerBottom.EffectFlyCoffee (Vector3.zero, TextCoffeeTotal, bonusObj.Money, moneyOnTop, showGold, numberFly);
				}
			
			} else {
				StartCoroutine ("waitToShowVideoButton");
			}
		} else {
		
			showButtonBuyCharacter (1.5f, true);

		}
	}

	/// <summary>
	/// Continues the chain once the bonus coins have landed.
	/// </summary>
	void endEffectWinBonus (PlayerPosition pos)
	{
		StartCoroutine ("waitToShowVideoButton");
	}

	/// <summary>
	/// Shows the character purchase offer. During the play-game onboarding step the metrics wait
	/// for a successful purchase; otherwise they follow after timeToWait seconds. isLose is not
	/// read here.
	/// </summary>
	void showButtonBuyCharacter (float timeToWait, bool isLose)
	{
		FinishSideObj.ShowBuyCharacter ();

		if (GameData.Instance.OnBoardingStep == EnumStepOnBoarding.ONBOARDING_PLAY_GAME) {
			FinishSideObj.callBackBuySuccessOnCharacter = () => {
				OMCommon.AlphaCanvasGroup (
					FinishSideObj.gameObject, 0f, 0.5f, 1f);
				
				StartCoroutine ("waitToBubbleAndMetrics", 1f);



			
			};
		} else {
			StartCoroutine ("waitToBubbleAndMetrics", timeToWait);
		}
	}

	/// <summary>
	/// Offline, shows bubbles and stickers, then switches both panels to their local end state
	/// before the buttons appear. Online, isShowBubble is always true, so it waits 1s and offers
	/// the video.
	/// </summary>
	IEnumerator waitToShowVideoButton ()
	{
		
		yield return new WaitForSeconds (0.5f);

		bool isShowBubble = true;

		if (GameData.IsOfflineMode) {
			SoundManager.Instance.PlaySoundWithId (SoundMenuId.general_btn_popout); 

			PlayerTop.HideAvatarAndShowBubble (isShowBubble);
			PlayerBottom.HideAvatarAndShowBubble (isShowBubble);


			if (CurrentRank != TypeRankFinish.DRAW) {
				PlayerTop.ShowAnimationStickerResults (FriendRank);
				PlayerBottom.ShowAnimationStickerResults (CurrentRank);
				
				yield return new WaitForSeconds (2f);
			}

			PlayerTop.ChangeSceneLocal ();
			PlayerBottom.ChangeSceneLocal ();
            
			StartCoroutine ("waitToShowButton", 1f);

		} else {

			if (isShowBubble) {
				yield return new WaitForSeconds (1f);

				ShowButtonVideo ();
			} else {
				
				OMCommon.MoveToX (FinishSideObj.gameObject, 0, 1700, 0.5f, LeanTweenType.easeOutQuint);
				StartCoroutine ("waitToShowButton", 1f);
			}

		}

	}



	/// <summary>
	/// Outside the play-game onboarding step, offers a video tied to the bet amount, with metrics
	/// scheduled after 2s. During that step, the character offer is shown instead.
	/// </summary>
	void ShowButtonVideo ()
	{
		//check onboard
		bool isNotOnboard = (GameData.Instance.OnBoardingStep != EnumStepOnBoarding.ONBOARDING_PLAY_GAME); 
		if (isNotOnboard) {

			StartCoroutine ("waitToBubbleAndMetrics", 2f);

			AlignTextIcon moneyOnTop;

			if (GameData.Instance.IsBetByGold) {
				moneyOnTop = MoneyOnTopGold;
			} else {
				moneyOnTop = MoneyOnTopDiamond;
			}
			FinishSideObj.ShowWatchVideo (GameData.Instance.BetMoneyOnlineMode, moneyOnTop);

			// Starting a video stops the pending metrics and buttons, and fades out Home and
			// Replay if they were already showing. The end, skip and no-video callbacks below
			// resume through checkShowMetric.
			FinishSideObj.ClickButtonShowVideo = () => {

				if (isShowButtonReplay) {
					ButtonBackToHome.enabled = false; 
					ButtonReplay.enabled = false; 

					ButtonBackToHome.gameObject.AlphaCanvasGroup (0f, 0.5f); 
					ButtonReplay.gameObject.AlphaCanvasGroup (0f, 0.5f);
				}

				StopCoroutine ("waitToShowButton");
				StopCoroutine ("waitToBubbleAndMetrics");
			
			};

			FinishSideObj.EndViewVideo = () => {

				// Only a finished video brings the character offer back before resuming.
				FinishSideObj.ShowBuyCharacter ();

				checkShowMetric ();
			};

			FinishSideObj.SkipViewVideo = () => {

				checkShowMetric ();

			};

			FinishSideObj.NoVideoToShow = () => {

				checkShowMetric ();
			};
		} else {
			showButtonBuyCharacter (2f, false);
		}
	}

	/// <summary>
	/// Resumes after the video branch. If metrics are shown and the buttons had appeared, they are
	/// re-enabled and faded in. If metrics are shown but the buttons had not appeared, they are
	/// scheduled after 0.5s. Otherwise metrics come after 0.5s and the buttons 2s after that.
	/// </summary>
	void checkShowMetric ()
	{
		if (isShowMetrics) {
			if (isShowButtonReplay) {
				ButtonBackToHome.enabled = true; 
				ButtonReplay.enabled = true; 

				ButtonBackToHome.gameObject.AlphaCanvasGroup (1f, 0.5f); 
				ButtonReplay.gameObject.AlphaCanvasGroup (1f, 0.5f);

			} else {
				StartCoroutine ("waitToShowButton", 0.5f);
			}

		} else {
			StartCoroutine ("waitToBubbleAndMetrics", 0.5f);
		}


	}

	/// <summary>
	/// Turns both panels to their bubbles, fades out the performance text and marks the metrics as
	/// shown before scheduling the buttons 2s later.
	/// </summary>
	IEnumerator waitToBubbleAndMetrics (float time)
	{
		yield return new WaitForSeconds (time);

		bool isShowBubble = true;



		PlayerTop.HideAvatarAndShowBubble (isShowBubble);
		PlayerBottom.HideAvatarAndShowBubble (isShowBubble);

		SoundManager.Instance.PlaySoundWithId (SoundMenuId.general_btn_popout); 

		OMCommon.AlphaCanvasGroup (TextPerformance.gameObject, 0f, 0.5f, 1f);
		isShowMetrics = true;

		StartCoroutine ("waitToShowButton", 2f);
	}



	/// <summary>
	/// Home always appears. Replay is activated and labelled only outside onboarding, although both
	/// buttons get the fade.
	/// </summary>
	IEnumerator waitToShowButton (float time)
	{
		yield return new WaitForSeconds (time);
		isShowButtonReplay = true;

		showHandMagicOnboarding ();

		ButtonBackToHome.gameObject.SetActive (true);
		if (!GameData.Instance.IsOnboarding) {
			ButtonReplay.gameObject.SetActive (true);
			setUpButtonReplay ();
		}

		Ulti.AlphaCanvasGroup (ButtonBackToHome.gameObject, 1f, 0.5f);
		Ulti.AlphaCanvasGroup (ButtonReplay.gameObject, 1f, 0.5f);

	}

	/// <summary>
	/// Works out the local player's character bonus against the pool. A bonus passes only if its
	/// condition holds, its reward type pays money, and its currency suits the bet. When it does
	/// not pass, Money may be -1 or a computed value, so callers check isShowBonus first.
	/// </summary>
	OMFinish.ObjTempBounus getBonus (int totalBet)
	{
		OMFinish.ObjTempBounus result = new OMFinish.ObjTempBounus ();
		OneDataCharacter character = asset.ListCharacters [GameData.Instance.UserPlayerBottom.CurrentIndexCharacter];
		OneDataBonusCharacter dataBonus = character.DataBonus;
		bool isShow = checkShowBonusObj (character);
		if (!isShow) {
			result.isShowBonus = false;
			result.Money = 0;
			result.isSpecial = false;
			return result;
		}

		int money = -1;
		TypeMoney typeMoney = TypeMoney.NONE;
		bool isSpecial = false;

		switch (dataBonus.BonusRewardType) {
		case BonusType.NA:
		case BonusType.League:
		case BonusType.Metric:
		case BonusType.FeverSpeedUp:
		case BonusType.FeverStartFilled:
			isShow = false;
			break;
		case BonusType.WinCoffee:
			// A flat percentage of the pool, floored. For example, pool 200 at RewardData 10 gives
			// 20.
			money = Mathf.FloorToInt (totalBet * (dataBonus.RewardData / 100f));
			typeMoney = TypeMoney.GOLD;
			isShow = true;
			break;
		case BonusType.WinDiamond:
			money = Mathf.FloorToInt (totalBet * (dataBonus.RewardData / 100f));
			typeMoney = TypeMoney.DIAMOND;
			isShow = true;
			break;
		case BonusType.WinCoffeeRange:
			{
				// The int Random.Range excludes RewardData2. For example, 5 to 15 picks a
				// percentage from 5 to 14, so pool 200 pays 10 to 28.
				int percent = Random.Range (dataBonus.RewardData, dataBonus.RewardData2);
				money = Mathf.FloorToInt (totalBet * (percent / 100f));
				typeMoney = TypeMoney.GOLD;
				isShow = true;
				break;
			}
		case BonusType.WinDiamondRange:
			{
				int percent = Random.Range (dataBonus.RewardData, dataBonus.RewardData2);
				money = Mathf.FloorToInt (totalBet * (percent / 100f));
				typeMoney = TypeMoney.DIAMOND;
				isShow = true;
				break;
			}
		case BonusType.WinDiamondChance:
			// Pays with a RewardData percent chance. For example, 30 passes when the roll from 0
			// to 99 is below 30. It pays the fixed amount RewardData2, not a share of the pool,
			// and is marked special.
			if (Random.Range (0, 100) < dataBonus.RewardData) {
				money = dataBonus.RewardData2;
				typeMoney = TypeMoney.DIAMOND;
				isSpecial = true;
				isShow = true;
			} else {
				isShow = false;
			}
			break;
		default:
			isShow = false;
			break;
		}

		// A gold bet accepts only gold or special bonuses. A diamond bet rejects gold, so NONE
		// would pass this filter, but those cases already set isShow to false.
		if (GameData.Instance.IsBetByGold) {
			if (typeMoney != TypeMoney.GOLD && !isSpecial) {
				isShow = false;
			}
		} else if (typeMoney == TypeMoney.GOLD) {
			isShow = false;
		}

		result.isShowBonus = isShow;
		result.Money = money;
		result.TypeM = typeMoney;
		result.isSpecial = isSpecial;
		return result;
	}

	/// <summary>
	/// Tests the bonus condition. For Metric, the current mini-game must list that metric id. For
	/// League, the condition's league must equal the chosen league index. Any other condition type
	/// always gives false.
	/// </summary>
	bool checkShowBonusObj (OneDataCharacter one)
	{
		OneDataBonusCharacter dataBonus = one.DataBonus;
		if (dataBonus.TypeHaveBonus == BonusType.Metric) {
			IDMetric idMetric = OMCommon.ConvertIDMetric (dataBonus.ConditionData);
			OneMiniGame miniGame = saveMiniGame;
			bool isFound = false;
			for (int i = 0; i < miniGame.ListIdMetric.Count; i++) {
				if (miniGame.ListIdMetric [i] == idMetric) {
					isFound = true;
					break;
				}
			}
			return isFound;
		}

		if (dataBonus.TypeHaveBonus == BonusType.League) {
			IDLeague idLeague = OMCommon.ConvertIDLeague (dataBonus.ConditionData);
			return (int)idLeague == GameData.IndexLeagueChoiced;
		}

		return false;
	}

	/// <summary>
	/// Shows the tutorial hand on Yay only during the play-game onboarding step, and on Home only
	/// during the profile onboarding step.
	/// </summary>
	void showHandMagicOnboarding (bool isShowOnButtonYay = false)
	{
	


	
	

		if (isShowOnButtonYay) {
			//yay

			if (GameData.Instance.OnBoardingStep == EnumStepOnBoarding.ONBOARDING_PLAY_GAME) {
				
				StartCoroutine ("showMagicHandOnButtonYay");
			}

		} else {
			//back

			if (GameData.Instance.OnBoardingStep == EnumStepOnBoarding.ONBOARDING_PROFILE) {

				StartCoroutine ("autoShowHandHind");
			}
		}

	}

	/// <summary>
	/// Hides the hand, waits 1s, then, online only, places it on the Home button and plays the tap
	/// clip by name.
	/// </summary>
	IEnumerator autoShowHandHind ()
	{
		MagicHand.gameObject.SetActive (false);
		
		yield return new WaitForSeconds (1f);

		if (!GameData.IsOfflineMode) {
			Vector3 pos = ButtonBackToHome.transform.localPosition;

			MagicHand.transform.localPosition = pos;
			MagicHand.gameObject.SetActive (true);
           
			MagicHand.Play (Tap2Time.name);	
		}
		
	}

	/// <summary>
	/// Waits 1.5s so the Yay fade-in can finish before the hand points at it.
	/// </summary>
	IEnumerator showMagicHandOnButtonYay ()
	{
		yield return new WaitForSeconds (1.5f);

		Vector3 pos = ButtonYay.transform.localPosition;

		MagicHand.transform.localPosition = pos;
		MagicHand.gameObject.SetActive (true);

		MagicHand.Play (Tap2Time.name);	
	}

	/// <summary>
	/// Needs children named "Text", "Icon" and "Money" under the Replay button; a missing one makes
	/// Find return null and the .gameObject access throw. Topic pop-out games show their entry
	/// price in diamond colour instead of the icon.
	/// </summary>
	void setUpButtonReplay ()
	{
		GameObject text = ButtonReplay.transform.Find ("Text").gameObject;
		GameObject icon = ButtonReplay.transform.Find ("Icon").gameObject;
		GameObject moneyText = ButtonReplay.transform.Find ("Money").gameObject;
		
		if (GameData.IsOfflineMode) {
			text.GetComponent<Text> ().text = "REPLAY\n<size=90>GAME</size>";

			icon.SetActive (true);
			moneyText.SetActive (false);


		} else {
			if (GameData.Instance.MiniGameToPlay.IsPlayFromTopicPopOut) {
				text.GetComponent<Text> ().text = "REPLAY\n<size=90>GAME</size>";
				// Moves the label to x -42 to make room for the price beside it.
				OMCommon.SetNewX (text, -42);
				icon.SetActive (false);
				moneyText.SetActive (true);
				OneMiniGame saveData = saveMiniGame;
				moneyText.GetComponent<AlignTextIcon> ().SetText (saveData.CoffeeToBuyGame);
				moneyText.GetComponent<AlignTextIcon> ().TextA.color = OMManagerMain.Instance.ColorTextDiamond;

			} else {
				text.GetComponent<Text> ().text = "REPLAY\nLEAGUE";

				icon.SetActive (true);
				moneyText.SetActive (false);

			}
		}
	}

    /// <summary>
    /// Result of getBonus: whether to show it, whether it is the special diamond bonus, the amount,
    /// and its currency.
    /// </summary>
    struct ObjTempBounus
    {
        public bool isShowBonus;
        public bool isSpecial;
        public int Money;
        public TypeMoney TypeM;
    }

    enum typeAddCoffee
    {
        NONE,
        COFFEE_WIN,
        COFFEE_BONUS
    }
}
