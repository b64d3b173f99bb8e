/*
 * Brain for the rock-paper-scissors game. On Start it tells BTHRouter it is ready. CreateData
 * wraps the factory's data pool in a fresh challenge record, and LoadData instead takes the most
 * recent challenge saved in the log whose key is Id followed by "Log".
 */
using UnityEngine;

using Backend;

namespace Backend
{
    public class BTHBrain : Brain
    {
		public override void Start ()
		{
			base.Start ();
			BTHRouter.Instance.BrainReady();
		}

        public override void StartAQuestion()
        {
            base.StartAQuestion();
        }

		protected override void CreateData ()
		{
			base.CreateData ();
			ChallengeData = new BTHChallengeData();
			(ChallengeData as BTHChallengeData).DataPool = (DataFactory as BTHDataFactory).DataPool;
		}

		protected override void LoadData ()
		{
			base.LoadData ();
			// This key matches the one the log component writes its history under, provided
			// dataName is built the same way.
			string json = PlayerPrefs.GetString(Id.ToString()+"Log");
			if(json != string.Empty)
			{
				BTHLogData logData = JsonUtility.FromJson<BTHLogData>(json);
				// Count-1 picks the newest challenge; an empty Challenges list would throw here.
				BTHChallengeData challenge = logData.Challenges[logData.Challenges.Count-1];
				ChallengeData = challenge;
			}
			else
			{
				Debug.Log("NO DATA TO LOAD");
			}
		}
    }
}
