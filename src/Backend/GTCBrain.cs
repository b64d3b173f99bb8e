/*
 * Brain for the digit code game. On Start it tells GTCRouter it is ready. It wraps the factory's
 * pool in GTCChallengeData and can restore the last saved challenge from PlayerPrefs.
 */
using UnityEngine;

namespace Backend
{
    public class GTCBrain : Brain
    {
        public override void Start()
        {
            base.Start();
            GTCRouter.Instance.BrainReady();
        }

        public override void StartAQuestion()
        {
            base.StartAQuestion();
        }


        protected override void CreateData()
        {
            base.CreateData();
            // Assigns the factory's list itself, so the challenge data and the factory share one
            // pool. DataFactory must be a GTCDataFactory or the cast throws.
            ChallengeData = new GTCChallengeData();
            ((GTCChallengeData)ChallengeData).DataPool = ((GTCDataFactory)DataFactory).DataPool;
        }

        protected override void LoadData()
        {
            base.LoadData();
            string savedData = PlayerPrefs.GetString(Id + "Log");
            if (savedData !=string.Empty)
            {
               var response = JsonUtility.FromJson<GTCLogData>(savedData);
                GTCChallengeData challengeData = response.Challenges[response.Challenges.Count-1];
                ChallengeData = challengeData;
            }
            else
            {
                Debug.Log("NO DATA TO LOAD");
            }
        }
    }
}
