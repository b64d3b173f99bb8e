/*
 * Game logic for the SIAA mode. On Start it tells the SIAA router it is ready. It shares the
 * factory's set pool with its challenge data. It can restore the last challenge saved as JSON in
 * PlayerPrefs. StartAQuestion only passes through to the base brain.
 */
using UnityEngine;

namespace Backend
{
    public class SIAABrain : Brain
    {
        public override void Start()
        {
            base.Start();
            SIAARouter.Instance.BrainReady();
        }

        public override void StartAQuestion()
        {
            base.StartAQuestion();
        }

        protected override void CreateData()
        {
            base.CreateData();
            ChallengeData = new SIAAChallengeData();
            ((SIAAChallengeData)ChallengeData).DataPool = ((SIAADataFactory)DataFactory).DataPool;
        }
        protected override void LoadData()
        {
            base.LoadData();
            // A missing key returns an empty string, which the check below treats as no saved log.
            string jasonstring = PlayerPrefs.GetString(Id.ToString() + "Log");
            if (jasonstring != string.Empty)
            {
                SIAALogData data = JsonUtility.FromJson<SIAALogData>(jasonstring);

                // The last element is the challenge appended most recently, and it replaces the
                // fresh challenge data.
                SIAAChallengeData challenge = data.Challenges[data.Challenges.Count - 1];

                ChallengeData = challenge;
            }
            else
            {
                Debug.Log("NO DATA TO LOAD");
            }
        }
    }
}
