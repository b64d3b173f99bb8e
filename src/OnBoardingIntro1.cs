using UnityEngine;

/// <summary>
/// First onboarding slide: it only fades in on the first pass, like the other intro slides.
/// </summary>
public class OnBoardingIntro1 : MonoBehaviour
{
	public void StartIntro(bool isFirst)
	{
		if (isFirst)
		{
			OMCommon.AlphaCanvasGroup(base.gameObject, 1f, 0.5f, 1f);
		}
	}
}
