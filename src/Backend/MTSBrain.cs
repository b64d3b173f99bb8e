/*
 * Brain for the MTS mode: Start runs the base setup and then tells MTSRouter it is ready.
 * CreateData makes a fresh MTSChallengeData tied to the MTSDataFactory pool. LoadData replaces the
 * challenge with the last one saved in the PlayerPrefs log under Id + "Log".
 */
using UnityEngine;
using Backend;
namespace Backend
{
    public class MTSBrain : Brain
    {
        public override void Start()
        {
            base.Start();
            MTSRouter.Instance.BrainReady();
        }
        public override void StartAQuestion()
        {
            base.StartAQuestion();
        }
        protected override void CreateData()
        {
            base.CreateData();
            // The new challenge shares the factory's pool list by reference, not a copy.
            ChallengeData = new MTSChallengeData();
            ((MTSChallengeData)ChallengeData).DataPool = ((MTSDataFactory)DataFactory).DataPool;

        }
        protected override void LoadData()
        {
            base.LoadData();
            string jsonString = PlayerPrefs.GetString(Id + "Log");
            if (jsonString != string.Empty)
            {
                MTSLogData logData = JsonUtility.FromJson<MTSLogData>(jsonString);
                MTSChallengeData challenge = logData.Challenges[logData.Challenges.Count - 1];
                ChallengeData = challenge;
                
            }
            else
            {
                Debug.Log("NO DATA TO LOAD");
            }
        }
    }
}
