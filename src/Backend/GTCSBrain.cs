/*
 * Brain for the shape code game. On Start it tells GTCSRouter it is ready. It wraps the factory's
 * pool in GTCSChallengeData and can restore saved data from PlayerPrefs.
 */
using UnityEngine;

namespace Backend
{
    public class GTCSBrain : Brain
    {
        public override void Start()
        {
            base.Start();
            GTCSRouter.Instance.BrainReady();
        }

        public override void StartAQuestion()
        {
            base.StartAQuestion();
        }


        protected override void CreateData()
        {
            base.CreateData();
            ChallengeData = new GTCSChallengeData();
            ((GTCSChallengeData)ChallengeData).DataPool = ((GTCSDataFactory)DataFactory).DataPool;
        }


        protected override void LoadData()
        {
            base.LoadData();
            string savedData = PlayerPrefs.GetString(Id + "Log");
            // PlayerPrefs.GetString returns an empty string for a missing key, which leads to the
            // else branch.
            if (savedData != string.Empty)
            {
                var response = JsonUtility.FromJson<GTCSLogData>(savedData);
                
                // Takes the last entry of Challenges, so at least one entry must be saved under Id
                // + "Log".
                GTCSChallengeData challengeData = response.Challenges[response.Challenges.Count - 1];
                ChallengeData = challengeData;
            }
            else
            {
                Debug.Log("NO DATA TO LOAD");
            }
        }
    }
}
