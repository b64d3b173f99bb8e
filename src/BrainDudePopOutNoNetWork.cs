/*
 * Popup whose OK closes it through the base behavior; WaitAction() does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class BrainDudePopOutNoNetWork : BrainDudePopOutBase {

	public BrainDudePopOutNoNetWork()
	{
	}

	public override void WaitAction ()
	{
	}
	
	public override void clickButtonOK()
	{
		base.clickButtonOK();
	}
}
