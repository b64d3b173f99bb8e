/*
 * Brain for the MTN mode: Start runs the base setup and then tells MTNRouter it is ready.
 * CreateData makes a fresh MTNChallengeData tied to the MTNDataFactory pool. LoadData replaces the
 * challenge with the last one saved in the PlayerPrefs log under Id + "Log".
 */
using UnityEngine;
using Backend;
namespace Backend
{
    public class MTNBrain : Brain
    {
        public override void Start()
        {
            base.Start();
            MTNRouter.Instance.BrainReady();
        }
        public override void StartAQuestion()
        {
            base.StartAQuestion();
        }
        protected override void CreateData()
        {
            base.CreateData();
            // The new challenge shares the factory's pool list by reference, not a copy.
            ChallengeData = new MTNChallengeData();
            ((MTNChallengeData)ChallengeData).DataPool = ((MTNDataFactory)DataFactory).DataPool;

        }
        protected override void LoadData()
        {
            base.LoadData();
            string jsonString = PlayerPrefs.GetString(Id + "Log");
            if (jsonString != string.Empty)
            {
                MTNLogData logData = JsonUtility.FromJson<MTNLogData>(jsonString);
                MTNChallengeData challenge = logData.Challenges[logData.Challenges.Count - 1];
                ChallengeData = challenge;
                
            }
            else
            {
                Debug.Log("NO DATA TO LOAD");
            }
        }
    }
}
