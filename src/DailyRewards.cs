/*
 * Runs the daily-rewards popup. It first marks already claimed days on the balls, then after a
 * second asks GameData for today's reward index. If there is one, it flies a big ball from that
 * day's slot to the center, picks its look by day and plays a gold or diamond jackpot. The
 * jackpot's two end callbacks drive the rest: the first shows the Yay button and records the
 * claim, and the second returns the top bar and restores the main panel with Ok and Close.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class DailyRewards : BrainDudePopOutBase
{
	public List<DailyRewardsOneBall>  ListBalls;
	public Button ButtonYay;
	public GameObject MainObj;
	public Text TextCount;
	public GameObject ImageDailyRewardBig;
	public GameObject AnimationObj;
	public JackpotAnimation AnimationGold;
	public JackpotAnimation AnimationDiamond;
	public Sprite[] BallDailyReWard;
	int saveIndexDailyRewards;
	int bonusMoney;
	JackpotAnimation SaveCurrentJackpot;

	int rewardGold;
	int rewardDiamond;

	public override void Start ()
	{
		base.Start();

		// Int Range excludes the max: gold is 100 to 900 in steps of 100, diamond 10 to 50 in
		// steps of 10.
		rewardGold = UnityEngine.Random.Range(1,10)*100;
		rewardDiamond = UnityEngine.Random.Range(1,6)* 10;

		if(!GameData.IsOfflineMode)
		{
			TopBarAvatar.Instance.HideAll();
		}

		ButtonYay.onClick.AddListener(buttonYayOnCLick);
		// init data
		for(int i =0;i<ListBalls.Count;i++)
		{
			// ListDailyRewards must have at least ListBalls.Count entries; claimed days show their
			// icon, and the others show a day number counted from 1.
			if(GameData.Instance.ListDailyRewards[i]>0)
			{
				ListBalls[i].ShowRewarded();
			}else
			{
				ListBalls[i].SetText(i+1);
			}
		}
		updateCountDownDay();

		bonusMoney = UnityEngine.Random.Range(1,10)*100;

		StartCoroutine("waitForEffect");
	}

	void updateCountDownDay()
	{
		TextCount.text = string.Empty+ GameData.Instance.GetCountDownDays();
	}

	IEnumerator waitForEffect()
	{
		yield return new WaitForSeconds(1);
		saveIndexDailyRewards = GameData.Instance.GetDailyRewards();
		// -1 means no reward is due, and the popup stays on the balls.
		if(saveIndexDailyRewards!=-1)
		{
			ImageDailyRewardBig.transform.position = ListBalls[saveIndexDailyRewards].transform.position;

			LeanTween.moveLocal(ImageDailyRewardBig,Vector3.zero,1.5f);
			LeanTween.scale(ImageDailyRewardBig,Vector3.one,1.5f);
			GameObject ImageObj  = ImageDailyRewardBig.transform.Find("Image").gameObject;
			// Day number counted from 1: days 1-4 use sprite 0, 5-8 sprite 1, 9-11 sprite 2, and
			// 12 and later sprite 3; for index 8, day 9 gets sprite 2.
			int checkIndexDaily = saveIndexDailyRewards +1;
			if(checkIndexDaily <=4)
			{
				ImageObj.GetComponent<Image>().sprite = BallDailyReWard[0];
			}else if(checkIndexDaily > 4 && checkIndexDaily <=8) 
			{
				ImageObj.GetComponent<Image>().sprite = BallDailyReWard[1];
			}else if(checkIndexDaily > 8 && checkIndexDaily <=11) 
			{
				ImageObj.GetComponent<Image>().sprite = BallDailyReWard[2];
			}else if(checkIndexDaily > 11) 
			{
				ImageObj.GetComponent<Image>().sprite = BallDailyReWard[3];
			}

			// Flipping scaleX between 1 and -1 makes the ball spin, and the ring plays once the
			// ping-pong finishes.
			LeanTween.scaleX(ImageObj,-1,0.12f).setLoopPingPong(6).setOnComplete(()=>
			{
				SoundManager.Instance.PlaySoundWithId(SoundMenuId.daily_rewards_ring);
			});

			Ulti.AlphaCanvasGroup(MainObj,0,1.5f);

			// Two seconds covers the 1.5 s move, scale and fade-out of MainObj.
			yield return new WaitForSeconds(2);
			TopBarAvatar.Instance.ShowMeAlpha();
			TopBarAvatar.Instance.MoveMoney(true);
			TopBarAvatar.Instance.ShowHideSignAndEnableButton(false);
			Ulti.AlphaCanvasGroup(ImageDailyRewardBig.gameObject,0,0.5f).setOnComplete(()=> {
				AnimationObj.SetActive(true);
				// Only days after 11 (index 11 upward) pay diamonds; earlier days pay gold.
				if(checkIndexDaily >11)
				{ // animation diamond
					AnimationDiamond.gameObject.SetActive(true);
					AnimationDiamond.CreateAnimation(rewardDiamond);
					AnimationDiamond.StartAnimation(1.5f);
					AnimationDiamond.EndAnimation = endAnimationShowWon;
					AnimationDiamond.EndAnimation2 = endAnimation2;
					SaveCurrentJackpot = AnimationDiamond;

				}else
				{ // ani gold
					AnimationGold.gameObject.SetActive(true);
					AnimationGold.CreateAnimation(rewardGold);
					AnimationGold.StartAnimation(1.5f);
					AnimationGold.EndAnimation = endAnimationShowWon;
					AnimationGold.EndAnimation2 = endAnimation2;
					SaveCurrentJackpot = AnimationGold;
				}
			});

		}
	}

	void endAnimationShowWon()
	{
		ButtonYay.gameObject.SetActive(true);
		GameData.Instance.SetListDailyRewards(saveIndexDailyRewards,TypeDailyRewards.RECIVED);
		// Index 11 is the twelfth day; once it is recorded the list is reset, so the cycle starts
		// over.
		if(saveIndexDailyRewards == 11)
		{
			GameData.Instance.ResetListDailyReward();
		}
	}

	void endAnimation2()
	{
		TopBarAvatar.Instance.ShowHideSignAndEnableButton(true);
		TopBarAvatar.Instance.MoveMoney(false);
		TopBarAvatar.Instance.HideAll();


		// Slides the finished jackpot up out of view while its container fades out.
		LeanTween.moveLocalY(SaveCurrentJackpot.gameObject,1710,0.5f).setEase(LeanTweenType.easeOutQuint);
		Ulti.AlphaCanvasGroup(AnimationObj,0,0.5f);

		Ulti.AlphaCanvasGroup(MainObj,1,0.5f).setOnComplete( ()=>
		{
			updateCountDownDay();
			ListBalls[saveIndexDailyRewards].showIconRewards();
			// Ok and Close appear only after the main panel has faded back in.
			Ok.gameObject.SetActive(true);
			Close.gameObject.SetActive(true);
			StartCoroutine("waitToShowButton");
		});
	}

	IEnumerator waitToShowButton()
	{
		yield return new WaitForSeconds(0.3f);
	}

	void buttonYayOnCLick()
	{
		SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_ok);
		ButtonYay.gameObject.SetActive(false);
		// SaveCurrentJackpot is null if Yay is clicked before any jackpot has started.
		if(SaveCurrentJackpot != null)
		{
			SaveCurrentJackpot.FlyToTopBar();
		}
	}	

	/// <summary>
	/// Empty override, so Close does not run the base close on this popup.
	/// </summary>
	public override void clickButtonClose()
	{
	}

	public override void clickButtonOK ()
	{
		SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_ok);
		 base.clickButtonOK();
		TopBarAvatar.Instance.ShowMeAlpha();
	}
}
