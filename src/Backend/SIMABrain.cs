/*
 * Brain for the odd-or-even mode: it tells SIMARouter it is ready on Start and builds challenge
 * data that shares the SIMADataFactory's pool. It can also restore the last logged challenge from
 * PlayerPrefs instead.
 */
using UnityEngine;

namespace Backend
{
    public class SIMABrain : Brain
    {

        public override void Start()
        {
            base.Start();
            SIMARouter.Instance.BrainReady();
        }

        public override void StartAQuestion()
        {
            base.StartAQuestion();
        }

        protected override void CreateData()
        {
            base.CreateData();
            // The challenge receives a reference to the factory's DataPool list, not a copy.
            ChallengeData = new SIMAChallengeData();

            ((SIMAChallengeData)ChallengeData).DataPool = ((SIMADataFactory)DataFactory).DataPool;
        }

        protected override void LoadData()
        {
            base.LoadData();

            // An empty string, which is also what GetString returns for a missing key, takes the
            // else branch. Otherwise the last entry of Challenges is restored, so the log must
            // hold at least one.
            string data = PlayerPrefs.GetString(Id.ToString() + "Log");
            if (data != string.Empty)
            {
                SIMALogData logData = JsonUtility.FromJson<SIMALogData>(data);
                SIMAChallengeData logChallenge = logData.Challenges[logData.Challenges.Count - 1];

                ChallengeData = logChallenge;
            }
            else
            {
                Debug.Log("NO DATA TO LOAD");
            }
        }
    }
}
