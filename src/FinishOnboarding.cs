using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// End of the onboarding after the first match: shows the metrics the player earned, then the
/// login page; closing the login page ends the effect (callBackEndEffect).
/// </summary>
public class FinishOnboarding : MonoBehaviour
{
	public delegate void CallBackEndEffect();

	public GameObject LoginPage;
	public Button ButtonClose;

	[System.NonSerialized]
	public CanvasGroup saveMachineBody;

	public CallBackEndEffect callBackEndEffect;

	private List<OneDataMetric> listMetrics;
	private OMBubbleText bubble;
	private bool isLoginPageShown = false;

	public void StartOnboarding(OMBubbleText bubble, List<OneDataMetric> listMetrics)
	{
		this.bubble = bubble;
		this.listMetrics = listMetrics;
		isLoginPageShown = false;
		LoginPage.SetActive(false);
	}

	/// <summary>
	/// Called by a tap on the cover and again by the timer; only the first call shows the page.
	/// </summary>
	public void ShowLoginPage()
	{
		if (isLoginPageShown)
			return;
		isLoginPageShown = true;
		LoginPage.SetActive(true);
		OMCommon.AlphaCanvasGroup(LoginPage, 1f, 0.5f, 0f);
		ButtonClose.onClick.AddListener(closeLoginPage);
	}

	private void closeLoginPage()
	{
		ButtonClose.onClick.RemoveListener(closeLoginPage);
		OMCommon.AlphaCanvasGroup(gameObject, 0f, 0.5f, 1f).setOnComplete(() =>
		{
			gameObject.SetActive(false);
			if (callBackEndEffect != null)
			{
				callBackEndEffect();
			}
		});
	}
}
