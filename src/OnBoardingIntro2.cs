/*
 * Plays a looping slide animation: after a pause both arrow images fill from 0 to 1 and a power
 * object fades in. Then both fade out, and StartIntro(false) resets the state and starts the next
 * cycle, about every 4.5 seconds. The coroutine drives the timing, and Update drives the fill
 * while isPlay is set.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class OnBoardingIntro2 : MonoBehaviour
{
	public void StartIntro(bool isFirst)
	{
		if (isFirst)
		{
			OMCommon.AlphaCanvasGroup(base.gameObject, 1f, 0.5f, 1f);
		}
		this.isPlay = false;
		this.lerpControlValue = 0f;
		this.ArrowTop.fillAmount = 0f;
		this.ArrowBottom.fillAmount = 0f;
		this.PowerObj.gameObject.SetActive(false);
		this.PowerObj.GetComponent<CanvasGroup>().alpha = 0f;
		this.ContainerArrow.gameObject.SetActive(false);
		this.ContainerArrow.GetComponent<CanvasGroup>().alpha = 0f;
		base.StartCoroutine("showEffect");
	}

	private IEnumerator showEffect()
	{
		yield return new WaitForSeconds(1.5f);
		this.isPlay = true;
		this.timeToPlay = 0.5f;
		this.ContainerArrow.GetComponent<CanvasGroup>().alpha = 1f;
		this.ContainerArrow.gameObject.SetActive(true);
		yield return new WaitForSeconds(this.timeToPlay);
		this.PowerObj.gameObject.SetActive(true);
		OMCommon.AlphaCanvasGroup(this.PowerObj, 1f, 0.5f, 1f);
		yield return new WaitForSeconds(2f);
		OMCommon.AlphaCanvasGroup(this.PowerObj, 0f, 0.5f, 1f);
		OMCommon.AlphaCanvasGroup(this.ContainerArrow, 0f, 0.5f, 1f);
		yield return new WaitForSeconds(0.5f);
		this.StartIntro(false);
		yield break;
	}

	private void Update()
	{
		if (!this.isPlay)
		{
			return;
		}
		// Example: with timeToPlay 0.5 at 60 frames per second, each frame adds about 0.033, so
		// the fill takes about 30 frames. Mathf.Lerp clamps any value above 1, so the fill stays
		// full.
		this.lerpControlValue += Time.deltaTime / this.timeToPlay;
		float fillAmount = Mathf.Lerp(0f, 1f, this.lerpControlValue);
		this.ArrowBottom.fillAmount = fillAmount;
		this.ArrowTop.fillAmount = fillAmount;
		if (this.lerpControlValue > 1f)
		{
			this.isPlay = false;
		}
	}

	public Image ArrowTop;

	public Image ArrowBottom;

	public GameObject PowerObj;

	public GameObject ContainerArrow;

	private bool isPlay;

	private float lerpControlValue;

	private float timeToPlay = 1f;
}
