/*
 * A scripted player for the letter-position game. On each question, it schedules one click per
 * cell in cell order with cumulative random delays, and then starts replaying them. AILoveWork
 * chooses the set for the current question from the pool supplied to the bot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GWCBBot: Bot {

	GWCBSet currentSet;

    [NonSerialized]
	public List<GWCBSet> DataPool = new List<GWCBSet>();

	protected override void OnSetDataPool (object data)
	{
        Debug.Log("Set DataPool");

		DataPool = (List<GWCBSet>) data;
	}
		
	protected override void OnStartAQuestion(int index)
	{
		if(this.enabled == false) return;

		base.OnStartAQuestion(index);

		float sumTimeChoose = 0;

		// currentSet is expected to have been set by AILoveWork for this question.
		for (int i = 0; i < currentSet.CellValues.Count; i++) {
			UserResponse userResponse = new UserResponse ();

			// Button i carries CellValues[i] in the tentacles, so the clicks run in answer order.
			userResponse.ButtonIndex = i;

			// Each click comes 0.6 to 1.3 seconds after the previous one, for example at 0.7, 1.5
			// and 2.8 seconds.
			sumTimeChoose += UnityEngine.Random.Range (0.3f, 1f) + 0.3f;

			userResponse.TimeFromStart = sumTimeChoose;

			UserResponses.Add (userResponse);
		}

		StartResponse (currentQuestionIndex);
	}

	protected void OnTimeUp()
	{
		// Cancels clicks that have been scheduled but not yet made.
		base.StopAllCoroutines ();
	}
    
	protected override void AILoveWork ()
	{
		base.AILoveWork ();

        currentSet = DataPool[currentQuestionIndex];
	}
}
