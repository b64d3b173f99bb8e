/*
 * Notice popup that begins its countdown with ForceStart(100000) on Start; both buttons keep the
 * base behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class BrainDudePopOutNotice : BrainDudePopOutBase {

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
