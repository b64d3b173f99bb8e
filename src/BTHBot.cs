/*
 * Bot for the rock-paper-scissors round. When the component is enabled and AIMode is on, each
 * sub-question it takes the hand that RPS.GetBeater gives for the shown hand, finds that hand's
 * position among the set's buttons, builds a simulated response for it and starts responding.
 * OnStartASubQuestion reads currentSet, which only AILoveWork assigns, so AILoveWork must already
 * have run for the current question.
 */
using UnityEngine;
using System.Collections.Generic;
using Backend;

public class BTHBot : MultiQuestionBot {

	RPSSet currentSet;
	/// <summary>
	/// Unity does not serialize this list, so it holds data only after OnSetDataPool assigns it at
	/// runtime.
	/// </summary>
	[System.NonSerialized]
	public  List<RPSSet> DataPool = new List<RPSSet>();

	protected override void OnSetDataPool (object data)
	{
		Debug.Log("Set DataPool");
		DataPool = (List<RPSSet>) data;
	}

	protected override void OnStartAQuestion (int index)
	{
		if(!this.enabled)
		{
			return;
		}
		base.OnStartAQuestion (index);

	}

	protected override void OnStartASubQuestion (int subQuestionIndex)
	{
		if(!this.enabled || AIMode == false)
		{
			return;
		}
		base.OnStartASubQuestion (subQuestionIndex);
		UserResponses.Clear();
		// RPS.GetBeater's result is the hand that must be tapped for the hand shown in this
		// sub-question.
		RPSId beater = RPS.GetBeater(currentSet.QuestionSet[subQuestionIndex]);
		// IndexOf gives -1 when that hand is not among the buttons, and -1 is then passed on
		// unchanged.
		int beaterIndex = currentSet.Buttons.IndexOf(beater);
		UserResponses = SimpleUserResponse(beaterIndex,currentSet.Buttons.Count);
		StartResponse(currentQuestionIndex);
	}

	// AI
	protected override void AILoveWork ()
	{
		base.AILoveWork ();
		// The round being answered is chosen by the current question index, so DataPool must hold
		// at least that many sets.
		currentSet = DataPool[currentQuestionIndex];
	}

}
