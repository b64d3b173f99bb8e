/*
 * Push-notification popup that hides the top bar, slides its background to y 585 and blinks a
 * light; close and OK both restore the top bar after the base handling.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MobilePushNotification : BrainDudePopOutBase
{
	public GameObject BackgroundObj;
	public Image LightBlink;
	// Use this for initialization
	public override void Start ()
	{
		base.Start ();
		TopBarAvatar.Instance.HideAll();
		LeanTween.moveLocalY (BackgroundObj, 585, 1).setEase (LeanTweenType.easeOutQuint);
		StartCoroutine ("blink", false);
	}

	IEnumerator blink(bool isActive)
	{
		yield return new WaitForSeconds (0.5f);
		// The first call passes false, so the light is off after 0.5 s and toggles every 0.5 s
		// after that; the coroutine restarts itself by name and runs until the object is disabled
		// or destroyed.
		LightBlink.gameObject.SetActive (isActive);
		isActive = !isActive;
		StartCoroutine ("blink", isActive);
	}

	public override void clickButtonClose ()
	{
		base.clickButtonClose ();
		TopBarAvatar.Instance.ShowMeAlpha ();
	}

	public override void clickButtonOK ()
	{
		base.clickButtonOK ();
		TopBarAvatar.Instance.ShowMeAlpha ();
	}
}
