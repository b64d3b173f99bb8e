/*
 * Backend brain for the SAAB mode: on start it reports readiness to SAABRouter, builds challenge
 * data linked to the SAABDataFactory pool, or loads the last challenge from the PlayerPrefs log.
 */
using UnityEngine;

namespace Backend
{
    public class SAABBrain : Brain
    {
        public override void Start()
        {
            base.Start();
            SAABRouter.Instance.BrainReady();
        }
        

        protected override void CreateData()
        {
            base.CreateData();
            // The challenge shares the factory's DataPool list object instead of holding its own
            // copy.
            ChallengeData = new SAABChallengeData();
            ((SAABChallengeData)ChallengeData).DataPool = ((SAABDataFactory)DataFactory).DataPool;
        }

        protected override void LoadData()
        {
            base.LoadData();

            var rawData = PlayerPrefs.GetString(Id.ToString() + "Log");
            if (rawData != string.Empty)
            {
                var loadedData = JsonUtility.FromJson<SAABLogData>(rawData);
                // The last challenge in the log is the newest one, and it overwrites the
                // ChallengeData built before.
                var challenge = loadedData.Challenges[loadedData.Challenges.Count - 1];
                ChallengeData = challenge;
            }
            else
            {
                Debug.Log("NO DATA TO LOAD");
            }
        }


    }
}
