/*
 * Shows an intro panel for offline battle. After fading in, it alternates Show1Obj and Show2Obj
 * every 1.5 seconds and scrolls the background pieces. It also points a tapping hand at the play
 * button while the onboarding step is ONBOARDING_PLAY_GAME. Either button, or the Android back
 * key, fades the panel out, runs the matching callback and destroys the panel, which also ends its
 * coroutines.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class OnBoardingIntroBattleOffline : MonoBehaviour
{
	private void OnEnable()
	{
		// Registers backHome for the Android back key; backHome or the play button removes one entry,
		// so each enable should be matched by exactly one of them.
		MainMenu.Instance.AddBackButton(new CallBackTapButtonBackAndroid(this.backHome), true, false);
	}

	public void StartIntro()
	{
		// The swapping loop starts only once the delayed fade-in has completed.
		OMCommon.AlphaCanvasGroup(base.gameObject, 1f, 0.5f, 1f).setDelay(0.5f).setOnComplete(delegate
		{
			base.StartCoroutine("changeObj", false);
		});
		this.Show1Obj.SetActive(true);
		this.Show2Obj.SetActive(false);
		this.ButtonBrainIton.onClick.AddListener(delegate()
		{
			// The play button removes the back-key entry itself because it calls quitMe directly,
			// not through backHome.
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
		// The callback runs only after the fade-out, and the panel is destroyed right after it.
		OMCommon.AlphaCanvasGroup(base.gameObject, 0f, 0.5f, 1f).setOnComplete(delegate
		{
			if (isBackHome)
			{
				if (this.clickButtonBackHome != null)
				{
					this.clickButtonBackHome();
				}
			}
			else if (this.clickButtonBrainItOn != null)
			{
				this.clickButtonBrainItOn();
			}
			UnityEngine.Object.Destroy(base.gameObject);
		});
	}

	/// <summary>
	/// Restarts itself with the flag inverted, so the first pass (false) shows Show2Obj and the
	/// next one brings Show1Obj back, forever.
	/// </summary>
	private IEnumerator changeObj(bool isChange)
	{
		yield return new WaitForSeconds(1.5f);
		if (isChange)
		{
			this.Show1Obj.SetActive(true);
			OMCommon.AlphaCanvasGroup(this.Show1Obj, 1f, 0.5f, 1f);
			OMCommon.AlphaCanvasGroup(this.Show2Obj, 0f, 0.5f, 1f).setOnComplete(delegate
			{
				this.Show2Obj.SetActive(false);
			});
		}
		else
		{
			OMCommon.AlphaCanvasGroup(this.Show2Obj, 1f, 0.5f, 1f);
			this.Show2Obj.SetActive(true);
			OMCommon.AlphaCanvasGroup(this.Show1Obj, 0f, 0.5f, 1f).setOnComplete(delegate
			{
				this.Show1Obj.SetActive(false);
			});
		}
		isChange = !isChange;
		base.StartCoroutine("changeObj", isChange);
		yield break;
	}

	private void Update()
	{
		for (int i = 0; i < this.TreeAndRoad.Length; i++)
		{
			this.runBg(this.TreeAndRoad[i]);
		}
	}

	private void runBg(GameObject obj)
	{
		RectTransform component = obj.GetComponent<RectTransform>();
		Vector3 localPosition = component.localPosition;
		localPosition.x += Time.deltaTime * this.speed;
		if (component.localPosition.x >= this.xStart)
		{
			localPosition.x = -this.xStart;
		}
		component.localPosition = localPosition;
	}

	/// <summary>
	/// Each cycle waits 2 seconds, then plays the tap clip and waits twice its length before
	/// restarting. Once the step is anything else, the loop ends with the hand hidden.
	/// </summary>
	private IEnumerator autoShowHandHind()
	{
		this.MagicHand.gameObject.SetActive(false);
		yield return new WaitForSeconds(2f);
		if (GameData.Instance.OnBoardingStep == EnumStepOnBoarding.ONBOARDING_PLAY_GAME)
		{
			Vector3 pos = this.ButtonBrainIton.transform.localPosition;
			this.MagicHand.transform.localPosition = pos;
			this.MagicHand.gameObject.SetActive(true);
			this.MagicHand.Play(this.Tap2Time.name);
			yield return new WaitForSeconds(this.Tap2Time.length * 2f);
			base.StartCoroutine("autoShowHandHind");
		}
		yield break;
	}

	public GameObject Show1Obj;

	public GameObject Show2Obj;

	public Button ButtonBrainIton;

	public Button BackHome;

	public GameObject[] TreeAndRoad;

	public Animator MagicHand;

	public AnimationClip Tap2Time;

	public CallBackEndAnimation clickButtonBrainItOn;

	public CallBackEndAnimation clickButtonBackHome;

	private float speed = 220f;

	private float xStart = 2156f;
}
