/*
 * Brain for the SIMB game. On start it reports ready to SIMBRouter. It builds a new challenge
 * around the factory's data pool or, when loading, restores the last challenge saved as JSON in
 * PlayerPrefs under Id plus "Log".
 */
using UnityEngine;

namespace Backend
{
	public class SIMBBrain : Brain
	{
		#region Init
		public override void Start()
		{
			base.Start();
			SIMBRouter.Instance.BrainReady();
		}

		public override void StartAQuestion()
		{
			base.StartAQuestion();
		}

		protected override void CreateData()
		{
			base.CreateData();
			this.ChallengeData = new SIMBChallengeData();
			((SIMBChallengeData)ChallengeData).DataPool = ((SIMBDataFactory)DataFactory).DataPool;
		}

		protected override void LoadData()
		{
			base.LoadData();
			string dataString = PlayerPrefs.GetString(Id + "Log");
			if (dataString != string.Empty)
			{
				SIMBLogData Data = JsonUtility.FromJson<SIMBLogData>(dataString);
				SIMBChallengeData LogChallenge = Data.Challenges[Data.Challenges.Count - 1];
				this.ChallengeData = LogChallenge;
			}
			else
			{
				Debug.Log("NO DATA TO LOAD");
			}
		}
		#endregion
	}
}
