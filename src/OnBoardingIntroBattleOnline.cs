/*
 * Runs the online counterpart of the battle intro. It alternates two description lines every 1.5
 * seconds and shows the tapping hand while the step is ONBOARDING_SHOW_INTRO. Pressing play moves
 * onboarding from ONBOARDING_SHOW_INTRO to ONBOARDING_PLAY_GAME, which is the step the offline
 * intro's hand waits for.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class OnBoardingIntroBattleOnline : MonoBehaviour
{
	private void OnEnable()
	{
		// Each enable registers backHome for the back key, and both ways out remove one entry.
		MainMenu.Instance.AddBackButton(new CallBackTapButtonBackAndroid(this.backHome), true, false);
	}

	public void StartIntro()
	{
		this.MagicHand.gameObject.SetActive(false);
		OMCommon.AlphaCanvasGroup(base.gameObject, 1f, 0.5f, 1f).setDelay(0.5f);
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

	private void backHome()
	{
		MainMenu.Instance.RemoveOneBackButton();
		this.quitMe(true);
	}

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
				if (GameData.Instance.OnBoardingStep == EnumStepOnBoarding.ONBOARDING_SHOW_INTRO)
				{
					GameData.Instance.OnBoardingStep = EnumStepOnBoarding.ONBOARDING_PLAY_GAME;
					// The step and the bottom player data are set before clickButtonBrainItOn
					// runs, so the callback already sees the new state.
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

	/// <summary>
	/// StartIntro passes false, so the first change after 1.5 seconds shows the "Meet players"
	/// line, and each pass restarts with the flag inverted.
	/// </summary>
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
		base.StartCoroutine("changeText", isChange);
		yield break;
	}

	private IEnumerator autoShowHandHind()
	{
		this.MagicHand.gameObject.SetActive(false);
		yield return new WaitForSeconds(2f);
		if (GameData.Instance.OnBoardingStep == EnumStepOnBoarding.ONBOARDING_SHOW_INTRO)
		{
			Vector3 pos = this.ButtonBrainIton.transform.localPosition;
			// The hand is placed 217 units to the right of the button; the local position is
			// copied across, so the hand and button are expected to share a parent.
			pos.x += 217f;
			this.MagicHand.transform.localPosition = pos;
			this.MagicHand.gameObject.SetActive(true);
			this.MagicHand.Play(this.Tap2Time.name);
			yield return new WaitForSeconds(this.Tap2Time.length * 2f);
			base.StartCoroutine("autoShowHandHind");
		}
		yield break;
	}

	public Text TextDes;

	public Button ButtonBrainIton;

	public Button BackHome;

	public Animator MagicHand;

	public AnimationClip Tap2Time;

	public CallBackEndAnimation clickButtonBrainItOn;

	public CallBackEndAnimation clickButtonBackHome;
}
