/*
 * Update-available popup with a spinning icon; it hides and restores the top bar only when not in
 * offline mode.
 */
using UnityEngine;
using UnityEngine.UI;
public class NewContenUpdateNow : BrainDudePopOutBase
{
	public Image Icon;

	public override void Start ()
	{
		base.Start ();

		if(!GameData.IsOfflineMode)
		{
			TopBarAvatar.Instance.HideAll();
		}
		// Clamp looping restarts the 0-to-180 turn every 2 s.
		LeanTween.rotateZ(Icon.gameObject,180,2).setLoopClamp();
	}

	public override void WaitAction ()
	{
	}

	public void clickButtonCloseNormarl()
	{
		SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_close);
		if(!GameData.IsOfflineMode)
		{
			TopBarAvatar.Instance.ShowMeAlpha();
		}
		// The normal close destroys the popup directly, without the base close.
		Destroy(this.gameObject);
	}
	public void clickButtonCloseWhenPauseApp()
	{
		SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_close);
		// The pause-app close only hides the close button and leaves the popup in place.
		Close.gameObject.SetActive(false);
		if(!GameData.IsOfflineMode)
		{
			TopBarAvatar.Instance.ShowMeAlpha();
		}
	}

	public override void clickButtonClose ()
	{
		base.clickButtonClose ();
	
	}

	/// <summary>
	/// OK plays its sound and restores the top bar but does not call the base OK.
	/// </summary>
	public override void clickButtonOK ()
	{
		SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_ok);
		if(!GameData.IsOfflineMode)
		{
			TopBarAvatar.Instance.ShowMeAlpha();
		}
	}
}
