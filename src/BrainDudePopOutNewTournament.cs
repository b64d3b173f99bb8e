/*
 * Tournament popup whose Start begins its countdown with ForceStart(100000); both buttons keep the
 * base behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class BrainDudePopOutNewTournament : BrainDudePopOutBase {

	public Image IconTournament;
	public StopWatch CountDownObj;
	
	public override void Start()
	{
		base.Start();
		CountDownObj.ForceStart(100000);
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
