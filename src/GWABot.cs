/*
 * A scripted player for the guess-the-animal game. When a question starts, it queues one click per
 * letter cell in order, with cumulative random timings, and then replays them. AILoveWork picks
 * the current set from the pool that the bot was given.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GWABot: Bot {
	
	GWASet currentSet;

    [NonSerialized]
	public List<GWASet> DataPool = new List<GWASet>();

	protected override void OnSetDataPool (object data)
	{
        Debug.Log("Set DataPool");

		DataPool = (List<GWASet>) data;
	}
		
	protected override void OnStartAQuestion(int index)
	{
		if(this.enabled == false) return;

		base.OnStartAQuestion(index);

		float sumTimeChoose = 0;

		// currentSet must already have been assigned by AILoveWork for this question.
		for (int i = 0; i < currentSet.CellValues.Count; i++) {
			UserResponse userResponse = new UserResponse ();

			// Clicking button i, whose value in the tentacle is CellValues[i], makes the clicks
			// follow the answer order.
			userResponse.ButtonIndex = i;

			// Each step adds 0.6 to 1.3 seconds, so three letters might fire at 0.8, 1.9 and 2.6
			// seconds.
			sumTimeChoose += UnityEngine.Random.Range (0.3f, 1f) + 0.3f;

			userResponse.TimeFromStart = sumTimeChoose;

			UserResponses.Add (userResponse);
		}

		StartResponse (currentQuestionIndex);
	}

	protected void OnTimeUp()
	{
		// Stopping all coroutines cancels any scheduled clicks that have not yet fired.
		base.StopAllCoroutines ();
	}
    
	protected override void AILoveWork ()
	{
		base.AILoveWork ();

        currentSet = DataPool[currentQuestionIndex];
	}
}
