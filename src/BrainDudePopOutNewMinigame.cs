/*
 * Popup showing one minigame of a topic: StartPopOut copies the topic name, game name, description
 * and icon, and Start fills the metric labels from the asset data.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BrainDudePopOutNewMinigame : BrainDudePopOutBase {

	public Text TextNameTopic;
	public Text TextNameGame;

	public Text TextDescription;
	public Image LogoTopic;
	public Text[] AllTextMetric;
	
	public override void Start()
	{
		base.Start();
		List<OneDataMetric> list = OMManagerMain.Instance.assetData.ListMetrics;
		// Labels are paired with ListMetrics by index, so that list needs at least as many entries
		// as AllTextMetric.
		for(int i = 0 ; i < AllTextMetric.Length ; i++)
		{
			AllTextMetric[i].text = list[i].Name;
		}
	}
	public void StartPopOut(OneTopic oneTopic , int indexGame)
	{
		TextNameTopic.text = oneTopic.NamePack;
		// indexGame selects from the topic's ListDataMiniGame.
		OneMiniGame OMg = oneTopic.ListDataMiniGame[indexGame];
		TextNameGame.text = OMg.Name;
		TextDescription.text = OMg.Description;
		LogoTopic.sprite = OMg.SpriteIcon;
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
