/*
 * Profile popup that shows the bottom user's avatar, flag and name; starting it completes the
 * profile onboarding step.
 */
using UnityEngine;
using UnityEngine.UI;

public class BrainDudePopOutCreateProfile : BrainDudePopOutBase {

	public Image AvatarImage;
	public Image FlagImage;
	public Text NameT;

	public override void Start()
	{
		base.Start();

		if (GameData.Instance.OnBoardingStep == EnumStepOnBoarding.ONBOARDING_PROFILE) {
			// Onboarding moves on to LENGTH only when it is at the profile step.
			GameData.Instance.OnBoardingStep = EnumStepOnBoarding.LENGTH;
		}
	}

	public void UpdateAvatarAndFlag()
	{
		// IndexFlag picks a country from the country list, and the flag sprite comes from that
		// country.
		Country COUNTRY = OMManagerMain.Instance.ATWdata.Country[GameData.Instance.UserPlayerBottom.IndexFlag];
		AvatarImage.sprite =  GameData.Instance.UserPlayerBottom.Avatar;
		FlagImage.sprite = COUNTRY.FlagImage; 
		OMCommon.CheckName (GameData.Instance.UserPlayerBottom.Name, NameT, 95, 75);
		// The top bar is reloaded so that it shows the same avatar.
		TopBarAvatar.Instance.LoadAvatar();
	}

	public override void clickButtonClose()
	{
		base.clickButtonClose();

	}
	public override void clickButtonOK()
	{
		base.clickButtonOK();
		
	}
}
