/*
 * Brain for the RWA mode: Start runs the base setup and then tells RWARouter it is ready.
 * CreateData makes a fresh RWAChallengeData tied to the RWADataFactory pool. LoadData replaces the
 * challenge with the last one saved in the PlayerPrefs log under Id + "Log".
 */
using UnityEngine;
using Backend;
namespace Backend
{
    public class RWABrain : Brain
    {
        public override void Start()
        {
            base.Start();
            RWARouter.Instance.BrainReady();
        }
        public override void StartAQuestion()
        {
            base.StartAQuestion();
        }
        protected override void CreateData()
        {
            base.CreateData();
            // The new challenge shares the factory's pool list by reference, not a copy.
            ChallengeData = new RWAChallengeData();
            ((RWAChallengeData)ChallengeData).DataPool = ((RWADataFactory)DataFactory).DataPool;

        }
        protected override void LoadData()
        {
            base.LoadData();
            string jsonString = PlayerPrefs.GetString(Id + "Log");
            if (jsonString != string.Empty)
            {
                RWALogData logData = JsonUtility.FromJson<RWALogData>(jsonString);
                RWAChallengeData challenge = logData.Challenges[logData.Challenges.Count - 1];
                ChallengeData = challenge;
                
            }
            else
            {
                Debug.Log("NO DATA TO LOAD");
            }
        }
    }
}
