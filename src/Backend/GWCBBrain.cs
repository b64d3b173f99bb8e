/*
 * Timer brain for the letter-position game: it builds its challenge from the factory's pool or
 * restores the most recent saved challenge, and times each question by that set's Time.
 */
using UnityEngine;

namespace Backend{
	public class GWCBBrain: TimerBrain {
		public override void Start()
		{
			base.Start ();
			GWCBRouter.Instance.BrainReady ();
		}

		protected override void CreateData ()
		{
			base.CreateData ();

			ChallengeData = new GWCBChallengeData ();

			GWCBChallengeData data = (GWCBChallengeData)ChallengeData;
			// The challenge holds a reference to the factory's list, not a copy.
			data.DataPool = ((GWCBDataFactory)DataFactory).DataPool;
		}

		protected override void LoadData ()
		{
			base.LoadData ();

			// A missing key reads as an empty string, which selects the no-data branch.
			string jsonString = PlayerPrefs.GetString (Id + "Log");

			if (jsonString != string.Empty) {
				GWCBLogData gwcbLogData = JsonUtility.FromJson<GWCBLogData> (jsonString);

				// Only the latest challenge in the saved history is used.
				GWCBChallengeData gwcbChallenge = gwcbLogData.Challenges [gwcbLogData.Challenges.Count - 1];
				ChallengeData = gwcbChallenge;
			} else {
				Debug.Log ("NO DATA TO LOAD");
			}
		}

		protected override float CalculateDelayTime ()
		{
			// The delay is the Time of the current question's set.
			return ((GWCBChallengeData)ChallengeData).DataPool [questionIndex].Time;
		}

	}
}
