/*
 * Sets up the country quiz's timer brain. On start it reports ready to CountryRouter. It builds
 * challenge data that shares the factory's question pool, then can replace it with the newest
 * challenge saved in PlayerPrefs. Each question's delay is read from that pool entry's Time.
 */
using UnityEngine;

namespace Backend
{
    public class CountryBrain : TimerBrain
    {
        public override void Start()
        {
            base.Start();
            CountryRouter.Instance.BrainReady();
        }

        protected override void CreateData()
        {
            base.CreateData();
            ChallengeData = new CountryChallengeData();
            ((CountryChallengeData)ChallengeData).DataPool = ((CountryDataFactory)DataFactory).DataPool;
        }

        protected override void LoadData()
        {
            base.LoadData();

            // The key is the id text plus "Log". GetString gives an empty string when the key is
            // absent, which leads to the else branch.
            string jsonData = PlayerPrefs.GetString(Id.ToString() + "Log");
            if (jsonData != string.Empty)
            {
                var data = JsonUtility.FromJson<CountryLogData>(jsonData);

                // Only the last saved challenge is restored; earlier ones in the log are ignored.
                CountryChallengeData challenges = (CountryChallengeData)data.Challenges[data.Challenges.Count - 1];
                ChallengeData = challenges;
            }
            else
            {
                Debug.Log("NO DATA TO LOAD");
            }
        }

        protected override float CalculateDelayTime()
        {
            return ( (CountryChallengeData) ChallengeData ).DataPool[questionIndex].Time;
        }
    }
}
