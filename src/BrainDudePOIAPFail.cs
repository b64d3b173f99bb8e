/*
 * A popup whose WaitAction(string) puts the given text into TextDes.
 */
using UnityEngine;
using UnityEngine.UI;

public class BrainDudePOIAPFail : BrainDudePopOutBase {

	public Text TextDes;

	public override void WaitAction (string text)
	{
		TextDes.text = text;
	}
}
