using System.Collections;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x02000488 RID: 1160
public class OnBoardingIntro5 : MonoBehaviour
{
	// Token: 0x06002C6C RID: 11372 RVA: 0x0004C299 File Offset: 0x0004A499
	public void StartIntro(bool isFirst)
	{
		if (isFirst)
		{
			OMCommon.AlphaCanvasGroup(base.gameObject, 1f, 0.5f, 1f);
		}
		base.StartCoroutine("showEffect");
	}

	// Token: 0x06002C6E RID: 11374 RVA: 0x0010F840 File Offset: 0x0010DA40
	private void Update()
	{
		// The first two entries are treated as road and scroll at 220; the rest scroll at 100,
		// giving a parallax effect. Element order in TreeAndRoad matters.
		for (int i = 0; i < this.TreeAndRoad.Length; i++)
		{
			bool isRoad = false;
			if (i < 2)
			{
				isRoad = true;
			}
			this.runBg(this.TreeAndRoad[i], isRoad);
		}
	}

	// Token: 0x06002C6F RID: 11375 RVA: 0x0010F880 File Offset: 0x0010DA80
	private void runBg(GameObject obj, bool isRoad)
	{
		RectTransform component = obj.GetComponent<RectTransform>();
		Vector3 localPosition = component.localPosition;
		if (isRoad)
		{
			// speed is shared by all entries and set again for each one, so it is only meaningful
			// inside this call.
			this.speed = 220f;
		}
		else
		{
			this.speed = 100f;
		}
		localPosition.x += Time.deltaTime * this.speed;
		// The wrap check uses the position before this frame's step, so an element may move one
		// frame's distance past xStart before it jumps to -xStart.
		if (component.localPosition.x >= this.xStart)
		{
			localPosition.x = -this.xStart;
		}
		component.localPosition = localPosition;
	}

	// Token: 0x06002C70 RID: 11376 RVA: 0x0004C2C1 File Offset: 0x0004A4C1
	private IEnumerator showEffect()
	{
		yield return new WaitForSeconds(1.5f);
		this.Title.gameObject.SetActive(true);
		OMCommon.MoveToYEnd(this.Title, 350f, 0.5f, LeanTweenType.easeOutQuint);
		OMCommon.AlphaCanvasGroup(this.Title, 1f, 0.5f, 1f);
		yield return new WaitForSeconds(2.5f);
		// After the title shows, the 2.5 s wait lets it stay on screen before the owner is told
		// the intro ended; the owner may close the whole onboarding.
		if (this.callBackEndAnimation != null)
		{
			this.callBackEndAnimation();
		}
		yield break;
	}

	// Token: 0x04002280 RID: 8832
	public GameObject[] TreeAndRoad;

	// Token: 0x04002281 RID: 8833
	public GameObject Title;

	// Token: 0x04002282 RID: 8834
	public CallBackEndAnimation callBackEndAnimation;

	// Token: 0x04002283 RID: 8835
	private float speed = 100f;

	// Token: 0x04002284 RID: 8836
	private float xStart = 2156f;
}
