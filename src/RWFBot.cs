/*
 * Automated player for the flag round: it keeps the set list and, in AI mode, answers each pairing
 * as it starts by choosing the button that matches its IsCorrect value.
 */
using UnityEngine;
using System.Collections.Generic;

public class RWFBot : MultiQuestionBot {
	
	RWFSet currentSet;
	[System.NonSerialized]
	public List<RWFSet> DataPool = new List<RWFSet>();

	public RWFBot() {}

	protected override void OnSetDataPool (object data) {
		Debug.Log("Set DataPool");
		DataPool=(List<RWFSet>)data;
	}

	protected override void OnStartAQuestion (int index) {
		if (!enabled) {
			return;
		}
		base.OnStartAQuestion (index);
	}

	protected override void OnStartASubQuestion (int subQuestionIndex) {
		if ((!enabled)||(!AIMode)) {
			return;
		}
		base.OnStartASubQuestion (subQuestionIndex);
		UserResponses.Clear();
		bool correct=currentSet.SetValues[subQuestionIndex].IsCorrect;
		// 1 is the True button and 0 the False one, matching the tentacle's click indices.
		int i=correct?1:0;
		UserResponses=SimpleUserResponse(i,2,50f);
		StartResponse(currentQuestionIndex);
	}

	protected override void AILoveWork () {
		base.AILoveWork ();
		currentSet=DataPool[currentQuestionIndex];
	}
}
