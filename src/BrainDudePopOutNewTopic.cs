/*
 * Popup for a topic: StartPopOut copies the topic's name, description and icon into the view, and
 * both buttons keep the base behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class BrainDudePopOutNewTopic : BrainDudePopOutBase {

	public Text TextNameGame;
	public Text TextDescription;
	public Image LogoTopic;
	
	public override void Start()
	{
		base.Start();
		
	}
	public void StartPopOut(OneTopic oneTopic)
	{
		TextNameGame.text = oneTopic.NamePack;
		TextDescription.text = oneTopic.Description;
		LogoTopic.sprite = oneTopic.SpriteIconTopic;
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
