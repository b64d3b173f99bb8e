/*
 * A scripted player for the guess-the-country game. When a question starts, it queues one click
 * per cell of the current set, in order, with randomly growing timestamps, and then runs them. The
 * set comes from the pool through AILoveWork, indexed by the current question.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GWCBot: Bot {

	GWCSet currentSet;

    [NonSerialized]
	public List<GWCSet> DataPool = new List<GWCSet>();

	protected override void OnSetDataPool (object data)
	{
        Debug.Log("Set DataPool");

		DataPool = (List<GWCSet>) data;
	}
		
	protected override void OnStartAQuestion(int index)
	{
		if(this.enabled == false) return;

		base.OnStartAQuestion(index);

		float sumTimeChoose = 0;

		// currentSet must already have been assigned by AILoveWork.
		for (int i = 0; i < currentSet.CellValues.Count; i++) {
			UserResponse userResponse = new UserResponse ();

			// Clicking button i selects CellValues[i], so the clicks follow the answer order.
			userResponse.ButtonIndex = i;

			// Each click lands 0.6 to 1.3 seconds after the previous one, for example at 1.0, 1.7
			// and 2.9 seconds.
			sumTimeChoose += UnityEngine.Random.Range (0.3f, 1f) + 0.3f;

			userResponse.TimeFromStart = sumTimeChoose;

			UserResponses.Add (userResponse);
		}

		StartResponse (currentQuestionIndex);
	}

	protected void OnTimeUp()
	{
		// Any clicks still scheduled are cancelled.
		base.StopAllCoroutines ();
	}
    
	protected override void AILoveWork ()
	{
		base.AILoveWork ();

        currentSet = DataPool[currentQuestionIndex];
	}
}
