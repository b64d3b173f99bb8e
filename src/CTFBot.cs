using UnityEngine;
using Backend;
using Frontend;

/// <summary>
/// Computer opponent for the defusing game: it taps each fuse's button when that fuse's ball is at the
/// top of its swing, inside the defuse zone, now and then tapping once too early first.
/// </summary>
public class CTFBot : PoolBot<CTFSet> {
	
	protected override void AddResponses()
	{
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
				AddResponse(i, top - leg);
			}

			AddResponse(i, top);
			t = top;
		}
	}
}
