/*
 * Shows one day slot of the daily rewards in one of two states: the day number, or the reward icon
 * and stick. The icon state is either animated in by showIconRewards after a fresh claim or set at
 * once by ShowRewarded for days already claimed.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardsOneBall : MonoBehaviour
{

	public Image ImageBg;
	public Image ImageIcon;
	public Image ImageStick;
	public Text TextDay;
	// Use this for initialization
	void Start ()
	{
	
	}

	public void SetText(int order)
	{
		TextDay.text = order+string.Empty;
	}

	public void showIconRewards()
	{
		TextDay.gameObject.SetActive(false);
		ImageIcon.gameObject.SetActive(true);
		ImageStick.gameObject.SetActive(true);
		ImageIcon.transform.localScale = Vector3.zero;
		ImageStick.transform.localScale = Vector3.zero;
		// Both start at zero scale and grow with an overshooting ease.
		LeanTween.scale(ImageIcon.gameObject,Vector3.one,0.5f).setEase(LeanTweenType.easeOutBack);
		LeanTween.scale(ImageStick.gameObject,Vector3.one,0.5f).setEase(LeanTweenType.easeOutBack);
	}

	public void ShowRewarded()
	{
		ImageIcon.gameObject.SetActive(true);
		ImageStick.gameObject.SetActive(true);
		TextDay.gameObject.SetActive(false);
	}
}
