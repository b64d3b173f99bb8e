using UnityEngine;
using Backend;
using System.Collections.Generic;
using Frontend;

/// <summary>
/// Computer opponent for the defusing game: it taps each fuse's button when that fuse's ball is at the
/// top of its swing, inside the defuse zone, now and then tapping once too early first.
/// </summary>
public class CTFBot : Bot {
	
	[System.NonSerialized]
	public List<CTFSet> DataPool = new List<CTFSet>();

	private CTFSet currentSet;

	protected override void OnSetDataPool(object data)
	{
		Debug.Log("Set DataPool");
		DataPool = (List<CTFSet>)data;
	}

	protected override void OnStartAQuestion(int index)
	{
		if (!enabled)
			return;
		base.OnStartAQuestion(index);
		// A recorded opponent already replays its logged clicks from the base.
		if (!AIMode)
			return;

		// The tentacle starts fuse i with SetValues[i] in this same frame, so times count from now.
		FuseBehaviours[] fuses = GetComponent<CTFTentacle>().Fuses;
		float t = 0;

		for (int i = 0; i < fuses.Length; i++)
		{
			CTFData data = currentSet.SetValues[i];
			// One leg of the swing, as the fuse moves its ball: 200 units at Speed percent of minSpeed.
			float leg = 200f / ((float)data.Speed / 100 * fuses[i].minSpeed);
			t += Random.Range(0.3f, 1f) + 0.3f;

			// The ball is at its highest, deepest in the zone, one leg after its delay and then every
			// two legs; the bot aims at the first top after it is ready.
			float top = data.Delay + leg;
			while (top < t)
			{
				top += 2 * leg;
			}

			// One time in ten it taps a leg too early, with the ball at the bottom, before the top.
			if (Random.Range(0, 100) < 10)
			{
				UserResponse early = new UserResponse();
				early.ButtonIndex = i;
				early.TimeFromStart = top - leg;
				UserResponses.Add(early);
			}

			UserResponse ur = new UserResponse();
			ur.ButtonIndex = i;
			ur.TimeFromStart = top;
			UserResponses.Add(ur);
			t = top;
		}

		StartResponse(currentQuestionIndex);
	}

	protected override void AILoveWork()
	{
		base.AILoveWork();
		currentSet = DataPool[currentQuestionIndex];
	}
}
