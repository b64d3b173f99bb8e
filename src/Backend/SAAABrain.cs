/*
 * Backend brain for the SAAA mode: it signals SAAARouter once started, creates challenge data
 * sharing the SAAADataFactory pool, or loads the newest logged challenge from PlayerPrefs.
 */
using UnityEngine;

namespace Backend
{
    public class SAAABrain : Brain
    {
        public override void Start()
        {
            base.Start();
            SAAARouter.Instance.BrainReady();
        }

        protected override void CreateData()
        {
            base.CreateData();
            // DataPool is assigned by reference, so the challenge and the factory hold the same
            // list.
            ChallengeData = new SAAAChallengeData();
            ((SAAAChallengeData)ChallengeData).DataPool = ((SAAADataFactory)DataFactory).DataPool;
        }

        protected override void LoadData()
        {
            base.LoadData();

            var rawData = PlayerPrefs.GetString(Id.ToString() + "Log");
            if (rawData != string.Empty)
            {
                var loadedData = JsonUtility.FromJson<SAAALogData>(rawData);
                // The newest challenge in the log is the last one added, and it replaces the
                // current ChallengeData.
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
