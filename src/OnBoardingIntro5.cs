/*
 * Runs the final onboarding slide. Update scrolls the background pieces rightward every frame,
 * while the coroutine brings in the title. Four seconds after StartIntro the coroutine invokes
 * callBackEndAnimation, which OnboardingManager sets to end onboarding.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class OnBoardingIntro5 : MonoBehaviour
{
	public void StartIntro(bool isFirst)
	{
		if (isFirst)
		{
			OMCommon.AlphaCanvasGroup(base.gameObject, 1f, 0.5f, 1f);
		}
		base.StartCoroutine("showEffect");
	}

	private void Update()
	{
		for (int i = 0; i < this.TreeAndRoad.Length; i++)
		{
			// The first two entries of TreeAndRoad move at 220 units per second; the rest move at
			// 100.
			bool isRoad = false;
			if (i < 2)
			{
				isRoad = true;
			}
			this.runBg(this.TreeAndRoad[i], isRoad);
		}
	}

	private void runBg(GameObject obj, bool isRoad)
	{
		RectTransform component = obj.GetComponent<RectTransform>();
		Vector3 localPosition = component.localPosition;
		if (isRoad)
		{
			this.speed = 220f;
		}
		else
		{
			this.speed = 100f;
		}
		localPosition.x += Time.deltaTime * this.speed;
		// The check reads the position from before this frame's move, so a piece passes 2156 for
		// one frame before it jumps back to -2156.
		if (component.localPosition.x >= this.xStart)
		{
			localPosition.x = -this.xStart;
		}
		component.localPosition = localPosition;
	}

	private IEnumerator showEffect()
	{
		yield return new WaitForSeconds(1.5f);
		this.Title.gameObject.SetActive(true);
		OMCommon.MoveToYEnd(this.Title, 350f, 0.5f, LeanTweenType.easeOutQuint);
		OMCommon.AlphaCanvasGroup(this.Title, 1f, 0.5f, 1f);
		yield return new WaitForSeconds(2.5f);
		if (this.callBackEndAnimation != null)
		{
			this.callBackEndAnimation();
		}
		yield break;
	}

	public GameObject[] TreeAndRoad;

	public GameObject Title;

	public CallBackEndAnimation callBackEndAnimation;

	private float speed = 100f;

	private float xStart = 2156f;
}
