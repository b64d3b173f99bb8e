using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x0200048A RID: 1162
public class OnBoardingIntroBattleOnline : MonoBehaviour
{
	// Token: 0x06002C7D RID: 11389 RVA: 0x0004C3E1 File Offset: 0x0004A5E1
	private void OnEnable()
	{
		MainMenu.Instance.AddBackButton(new CallBackTapButtonBackAndroid(this.backHome), true, false);
	}

	// Token: 0x06002C7E RID: 11390 RVA: 0x0010FA94 File Offset: 0x0010DC94
	public void StartIntro()
	{
		this.MagicHand.gameObject.SetActive(false);
		OMCommon.AlphaCanvasGroup(base.gameObject, 1f, 0.5f, 1f).setDelay(0.5f);
		// Sets the first caption before changeText starts; changeText(false) then switches to the
		// other text after 1.5 s.
		this.TextDes.text = "Versus other players\nof similar level.";
		base.StartCoroutine("changeText", false);
		this.ButtonBrainIton.onClick.AddListener(delegate()
		{
			MainMenu.Instance.RemoveOneBackButton();
			this.quitMe(false);
		});
		this.BackHome.onClick.AddListener(delegate()
		{
			this.backHome();
		});
		base.StartCoroutine("autoShowHandHind");
	}

	// Token: 0x06002C7F RID: 11391 RVA: 0x0004C2E9 File Offset: 0x0004A4E9
	private void backHome()
	{
		MainMenu.Instance.RemoveOneBackButton();
		this.quitMe(true);
	}

	// Token: 0x06002C80 RID: 11392 RVA: 0x0010FB38 File Offset: 0x0010DD38
	private void quitMe(bool isBackHome)
	{
		this.MagicHand.gameObject.SetActive(false);
		OMCommon.AlphaCanvasGroup(base.gameObject, 0f, 0.5f, 1f).setOnComplete(delegate
		{
			if (isBackHome)
			{
				if (this.clickButtonBackHome != null)
				{
					this.clickButtonBackHome();
				}
			}
			else
			{
				// Only the play button moves the step forward, and only from
				// ONBOARDING_SHOW_INTRO, so a later pass never moves the step back.
				if (GameData.Instance.OnBoardingStep == EnumStepOnBoarding.ONBOARDING_SHOW_INTRO)
				{
					GameData.Instance.OnBoardingStep = EnumStepOnBoarding.ONBOARDING_PLAY_GAME;
					GameData.Instance.UserPlayerBottom = GameData.Instance.CreaterFakeDataUseBottomOnBoarding();
				}
				if (this.clickButtonBrainItOn != null)
				{
					this.clickButtonBrainItOn();
				}
			}
			UnityEngine.Object.Destroy(base.gameObject);
		});
	}

	// Token: 0x06002C81 RID: 11393 RVA: 0x0004C383 File Offset: 0x0004A583
	private IEnumerator changeText(bool isChange)
	{
		yield return new WaitForSeconds(1.5f);
		if (isChange)
		{
			this.TextDes.text = "Versus other players\nof similar level.";
		}
		else
		{
			this.TextDes.text = "Meet players from\nall over the world!";
		}
		isChange = !isChange;
		// Alternates the two captions every 1.5 s until the object is destroyed.
		base.StartCoroutine("changeText", isChange);
		yield break;
	}

	// Token: 0x06002C82 RID: 11394 RVA: 0x0004C397 File Offset: 0x0004A597
	private IEnumerator autoShowHandHind()
	{
		this.MagicHand.gameObject.SetActive(false);
		yield return new WaitForSeconds(2f);
		// The hint shows only during ONBOARDING_SHOW_INTRO; it stops once quitMe has moved the
		// step forward.
		if (GameData.Instance.OnBoardingStep == EnumStepOnBoarding.ONBOARDING_SHOW_INTRO)
		{
			Vector3 pos = this.ButtonBrainIton.transform.localPosition;
			// The hand is placed 217 units to the right of the button's local position.
			pos.x += 217f;
			this.MagicHand.transform.localPosition = pos;
			this.MagicHand.gameObject.SetActive(true);
			this.MagicHand.Play(this.Tap2Time.name);
			yield return new WaitForSeconds(this.Tap2Time.length * 2f);
			base.StartCoroutine("autoShowHandHind");
		}
		yield break;
	}

	// Token: 0x04002290 RID: 8848
	public Text TextDes;

	// Token: 0x04002291 RID: 8849
	public Button ButtonBrainIton;

	// Token: 0x04002292 RID: 8850
	public Button BackHome;

	// Token: 0x04002293 RID: 8851
	public Animator MagicHand;

	// Token: 0x04002294 RID: 8852
	public AnimationClip Tap2Time;

	// Token: 0x04002295 RID: 8853
	public CallBackEndAnimation clickButtonBrainItOn;

	// Token: 0x04002296 RID: 8854
	public CallBackEndAnimation clickButtonBackHome;
}
