/*
 * Drives the guess-the-animal word game: a timer brain that builds its challenge from the
 * factory's question pool or restores the most recent saved challenge, then times each question by
 * that set's Time.
 */
using UnityEngine;

namespace Backend{
	public class GWABrain: TimerBrain {
		public override void Start()
		{
			base.Start ();
			GWARouter.Instance.BrainReady ();
		}

		protected override void CreateData ()
		{
			base.CreateData ();

			ChallengeData = new GWAChallengeData ();

			GWAChallengeData data = (GWAChallengeData)ChallengeData;
			// The challenge holds a reference to the factory's list rather than a copy, so a later
			// rebuild of the factory pool is visible here.
			data.DataPool = ((GWADataFactory)DataFactory).DataPool;
		}

		protected override void LoadData ()
		{
			base.LoadData ();

			// PlayerPrefs.GetString returns an empty string for a missing key, which selects the
			// no-data branch.
			string jsonString = PlayerPrefs.GetString (Id + "Log");

			if (jsonString != string.Empty) {
				GWALogData gwaLogData = JsonUtility.FromJson<GWALogData> (jsonString);

				// Only the last challenge in the saved history is restored.
				GWAChallengeData gwaChallenge = gwaLogData.Challenges [gwaLogData.Challenges.Count - 1];
				ChallengeData = gwaChallenge;
			} else {
				Debug.Log ("NO DATA TO LOAD");
			}
		}

		protected override float CalculateDelayTime ()
		{
			// The delay is the Time of the current question's set.
			return ((GWAChallengeData)ChallengeData).DataPool [questionIndex].Time;
		}
	}
}
