/*
 * Brain for the country-or-city mode: it tells SICBRouter it is ready on Start and builds
 * challenge data that shares the SICBDataFactory's pool. It can also restore the last logged
 * challenge from PlayerPrefs instead.
 */
using UnityEngine;

namespace Backend
{
    public class SICBBrain : Brain
    {

        public override void Start()
        {
            base.Start();
            SICBRouter.Instance.BrainReady();
        }

        public override void StartAQuestion()
        {
            base.StartAQuestion();
        }

        protected override void CreateData()
        {
            base.CreateData();
            // The challenge receives a reference to the factory's DataPool list, not a copy, so
            // later changes to that list show through.
            ChallengeData = new SICBChallengeData();

            ((SICBChallengeData)ChallengeData).DataPool = ((SICBDataFactory)DataFactory).DataPool;
        }

        protected override void LoadData()
        {
            base.LoadData();

            // PlayerPrefs.GetString returns an empty string for a missing key, which takes the
            // else branch. Otherwise the last, most recently appended entry of Challenges becomes
            // the current challenge, so the stored log must hold at least one.
            string data = PlayerPrefs.GetString(Id.ToString() + "Log");
            if (data != string.Empty)
            {
                SICBLogData logData = JsonUtility.FromJson<SICBLogData>(data);
                SICBChallengeData logChallenge = logData.Challenges[logData.Challenges.Count - 1];

                ChallengeData = logChallenge;
            }
            else
            {
                Debug.Log("NO DATA TO LOAD");
            }
        }
    }
}
