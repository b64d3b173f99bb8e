/*
 * Sets up the challenge data for the continent question in one of two ways: CreateData links it to
 * the factory's freshly built pool, and LoadData replaces it with the newest challenge stored in
 * PlayerPrefs. Start then tells SACCRouter that this brain is ready.
 */
using UnityEngine;
using Backend;

namespace Backend
{
    public class SACCBrain : Brain
    {
        public override void Start()
        {
            base.Start();
            SACCRouter.Instance.BrainReady();
        }

        protected override void CreateData()
        {
            base.CreateData();

            // The cast on the next line assumes DataFactory is a SACCDataFactory; the pool list is
            // shared by reference, not copied.
            ChallengeData = new SACCChallengeData();
            ((SACCChallengeData)ChallengeData).DataPool = ((SACCDataFactory)DataFactory).DataPool;
        }

        protected override void LoadData()
        {
            base.LoadData();

            // PlayerPrefs returns an empty string for a missing key, which leads to the else
            // branch.
            string data = PlayerPrefs.GetString(Id.ToString() + "Log");
            if (data != string.Empty)
            {
                SACCLogData Data = JsonUtility.FromJson<SACCLogData>(data);
                // Only the last, newest logged challenge becomes the current challenge data.
                SACCChallengeData ChallengeData = Data.Challenges[Data.Challenges.Count - 1];
                this.ChallengeData = ChallengeData;
            }
            else
            {
                Debug.Log("NO DATA TO LOAD");
            }
        }
    }
}
