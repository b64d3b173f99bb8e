/*
 * Runs once per StartIntro call: after 1.5 seconds it slides the two texts to fixed X positions
 * with LeanTween easing, then half a second later activates and fades the background container.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class OnBoardingIntro3 : MonoBehaviour
{
	public void StartIntro(bool isFirst)
	{
		if (isFirst)
		{
			OMCommon.AlphaCanvasGroup(base.gameObject, 1f, 0.5f, 1f);
		}
		base.StartCoroutine("showEffect");
	}

	private IEnumerator showEffect()
	{
		yield return new WaitForSeconds(1.5f);
		OMCommon.MoveToXEnd(this.TextFriend.gameObject, -415f, 0.5f, LeanTweenType.easeOutQuint);
		OMCommon.MoveToXEnd(this.TextShownDown.gameObject, 315f, 0.5f, LeanTweenType.easeOutQuint);
		yield return new WaitForSeconds(0.5f);
		this.ContainerBg.gameObject.SetActive(true);
		OMCommon.AlphaCanvasGroup(this.ContainerBg, 0.5f, 2f, 0f);
		yield break;
	}

	public Text TextFriend;

	public Text TextShownDown;

	public GameObject ContainerBg;
}
