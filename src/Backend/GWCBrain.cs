/*
 * Timer brain for the guess-the-country game: it shares the factory's pool with a new challenge or
 * restores the latest saved challenge, and delays each question by its set's Time.
 */
using UnityEngine;

namespace Backend{
	public class GWCBrain: TimerBrain {
		public override void Start()
		{
			base.Start ();
			GWCRouter.Instance.BrainReady ();
		}

		protected override void CreateData ()
		{
			base.CreateData ();

			ChallengeData = new GWCChallengeData ();

			GWCChallengeData data = (GWCChallengeData)ChallengeData;
			// The challenge holds a reference to the factory's list, not a copy.
			data.DataPool = ((GWCDataFactory)DataFactory).DataPool;
		}

		protected override void LoadData ()
		{
			base.LoadData ();

			// A missing key reads as an empty string, so nothing is loaded.
			string jsonString = PlayerPrefs.GetString (Id + "Log");

			if (jsonString != string.Empty) {
				GWCLogData gwcLogData = JsonUtility.FromJson<GWCLogData> (jsonString);

				// The last entry in the saved history becomes the current challenge.
				GWCChallengeData gwaChallenge = gwcLogData.Challenges [gwcLogData.Challenges.Count - 1];
				ChallengeData = gwaChallenge;
			} else {
				Debug.Log ("NO DATA TO LOAD");
			}
		}

		protected override float CalculateDelayTime ()
		{
			// The delay is the Time of the current question's set.
			return ((GWCChallengeData)ChallengeData).DataPool [questionIndex].Time;
		}
	}
}
