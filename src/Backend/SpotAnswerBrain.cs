/*
 * A timed brain for the country challenge that reports itself ready to CountryRouter after
 * starting. New data shares the factory's country pool; loaded data is the last challenge saved
 * under the brain's Id plus "Log". Each question's time limit comes from its set's Time value.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Backend
{
    public class SpotAnswerBrain : TimerBrain
    {
        public override void Start()
        {
            base.Start();

            CountryRouter.Instance.BrainReady();
        }

        protected override void CreateData()
        {
            base.CreateData();
            
            // The challenge data points to the same list as the factory's pool, not to a copy, so
            // both use one set of questions.
            ChallengeData = new CountryChallengeData();
            ((CountryChallengeData)ChallengeData).DataPool = ((CountryDataFactory)DataFactory).DataPool;
        }

        protected override void LoadData()
        {
            base.LoadData();

            string jsonString = PlayerPrefs.GetString(Id.ToString() + "Log");
            if (jsonString != string.Empty)
            {
                CountryLogData Data = JsonUtility.FromJson<CountryLogData>(jsonString);
                
                // Only the most recent saved challenge is restored, and it replaces the data built
                // in CreateData.
                var ch = Data.Challenges[Data.Challenges.Count-1];
                ChallengeData = ch;
            }
            else
            {
                Debug.Log("NO DATA TO LOAD");
            }

        }

        protected override float CalculateDelayTime()
        {
            // questionIndex picks the current set, so the countdown uses that question's own Time.
            return ((CountryChallengeData) ChallengeData).DataPool[questionIndex].Time;

        }
    }
}
