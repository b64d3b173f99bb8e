/*
 * Computer player for the average round. At each subquestion it chooses button 0 when the value is
 * below the average and button 1 otherwise, matching SIMBTentacle's buttons, and starts that
 * response.
 */
using System.Collections.Generic;
using UnityEngine;

public class SIMBBot : MultiQuestionBot {
	private SIMBSet currentSet;
	[System.NonSerialized]
	public List<SIMBSet> DataPool =	new List<SIMBSet>();

	protected override void OnSetDataPool(object data) {
		Debug.Log("Set DataPool");
		DataPool = (List<SIMBSet>) data;
	}

	protected override void OnStartAQuestion (int index) {
		if (!this.enabled)
			return;
		base.OnStartAQuestion (index);
	}
	protected override void OnStartASubQuestion(int subQuestionIndex) {
		if (!this.enabled || !AIMode)
			return;

		base.OnStartASubQuestion(subQuestionIndex);
		UserResponses.Clear();
		var isLessThan = currentSet.IsLessThan[subQuestionIndex];
		var buttonNumber= 0;
		if (isLessThan) {
			buttonNumber = 0;
		} else {
			buttonNumber = 1;
		}
		UserResponses = SimpleUserResponse(buttonNumber, 2, 50);
		StartResponse(currentQuestionIndex);
	}

	protected override void AILoveWork () {
		base.AILoveWork ();
		// Sets the set that OnStartASubQuestion reads, using the current question index.
		currentSet = DataPool[currentQuestionIndex];
	}
}
