/*
 * Sets up the math quiz's timer brain. On start it reports ready to MathRouter. It creates
 * challenge data that shares the factory's question pool, then can swap in the newest challenge
 * saved in PlayerPrefs under the id plus "Log". Each question's delay is read from that pool
 * entry's Time.
 */
using UnityEngine;

namespace Backend
{
    public class MathBrain : TimerBrain
    {
        public override void Start()
        {
            base.Start();
            MathRouter.Instance.BrainReady();
        }

        protected override void CreateData()
        {
            base.CreateData();
            ChallengeData = new MathChallengeData();
            ((MathChallengeData)ChallengeData).DataPool =  ((MathDataFactory) DataFactory).DataPool;
        }

        protected override void LoadData()
        {
            base.LoadData();
            string jsonData = PlayerPrefs.GetString(Id.ToString() + "Log");
            if (jsonData != string.Empty)
            {
                var data = JsonUtility.FromJson<MathLogData>(jsonData);

                // Only the last entry of Challenges becomes the active data; older saved
                // challenges stay unused.
                MathChallengeData challenges = (MathChallengeData)data.Challenges[data.Challenges.Count - 1];
                ChallengeData = challenges;
            }
            else
            {
                Debug.Log("NO DATA TO LOAD");
            }
        }

        protected override float CalculateDelayTime()
        {
            // The delay in seconds is whatever Time the current question's pool entry holds.
            return ((MathChallengeData)ChallengeData).DataPool[questionIndex].Time;
        }
    }
}
