/*
 * Server-maintenance popup that slides its background in and runs a countdown from the time it is
 * given.
 */
using UnityEngine;

public class ServerMaintenance : BrainDudePopOutBase
{
	public GameObject BackgroundObj;
	public StopWatch CounDownObj;

	public override void Start ()
	{
		base.Start ();
		if(!GameData.IsOfflineMode)
		{
			TopBarAvatar.Instance.HideAll();
		}

		LeanTween.moveLocalY (BackgroundObj, 585, 1).setEase (LeanTweenType.easeOutQuint);
	
	}

	public override void WaitAction(string time){
		// time must be a whole-number string; int.Parse throws FormatException otherwise.
		CounDownObj.ForceStart (int.Parse(time));
	}

	public override void clickButtonClose ()
	{
		base.clickButtonClose ();
		if(!GameData.IsOfflineMode)
		{
			TopBarAvatar.Instance.ShowMeAlpha();
		}
	}

	public override void clickButtonOK ()
	{
	}
}
