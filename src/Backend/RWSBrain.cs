/*
 * Backend brain for the RWS mode: after the base start it tells RWSRouter it is ready, then either
 * builds new challenge data tied to the factory's set pool or restores the newest challenge saved
 * in PlayerPrefs.
 */
using UnityEngine;

namespace Backend
{
    public class RWSBrain : Brain
    {
        public override void Start()
        {
            base.Start();
            RWSRouter.Instance.BrainReady();
        }

        public override void StartAQuestion()
        {
            base.StartAQuestion();
        }


        protected override void CreateData()
        {
            base.CreateData();
            // The new challenge holds the factory's DataPool list by reference, so refilling that
            // list is seen here too.
            ChallengeData = new RWSChallengeData();
            ((RWSChallengeData)ChallengeData).DataPool = ((RWSDataFactory)DataFactory).DataPool;
        }

        protected override void LoadData()
        {
            base.LoadData();

            var rawData = PlayerPrefs.GetString(Id.ToString() + "Log");
            if (rawData != string.Empty)
            {
                var loadedData = JsonUtility.FromJson<RWSLogData>(rawData);
                // The last entry is the most recently appended challenge, and it replaces any
                // ChallengeData set earlier.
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
