/*
 * Brain for the STB sorting game. On start it reports ready to STBRouter. It builds a new
 * challenge around the factory's pool or, when loading, restores the last challenge saved as JSON
 * in PlayerPrefs under Id plus "Log".
 */
using UnityEngine;

namespace Backend
{
	public class STBBrain : Brain
	{
		#region Init
		public override void Start()
		{
			base.Start();
			STBRouter.Instance.BrainReady();
		}

		public override void StartAQuestion()
		{
			base.StartAQuestion();
		}

		protected override void CreateData()
		{
			base.CreateData();
			this.ChallengeData = new STBChallengeData();
			((STBChallengeData)ChallengeData).DataPool = ((STBDataFactory)DataFactory).DataPool;
		}

		protected override void LoadData()
		{
			base.LoadData();
			string dataString = PlayerPrefs.GetString(Id + "Log");
			if (dataString != string.Empty)
			{
				STBLogData Data = JsonUtility.FromJson<STBLogData>(dataString);
				STBChallengeData LogChallenge = Data.Challenges[Data.Challenges.Count - 1];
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
