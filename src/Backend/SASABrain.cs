/*
 * Game logic for the SASA mode. On Start it tells the SASA router it is ready. It shares the
 * factory's color-shape set pool with its challenge data. It restores the last challenge saved as
 * JSON in PlayerPrefs under this brain's id plus "Log".
 */
using UnityEngine;

namespace Backend
{
    public class SASABrain : Brain
    {
        public override void Start()
        {
            base.Start();
            SASARouter.Instance.BrainReady();
        }

        protected override void CreateData()
        {
            base.CreateData();
            ChallengeData = new SASAChallengeData();
            ((SASAChallengeData)ChallengeData).DataPool = ((SASADataFactory)DataFactory).DataPool;
        }
        protected override void LoadData()
        {
            base.LoadData();
            // A missing key gives an empty string, which the check below treats as no saved log.
            string jasonstring = PlayerPrefs.GetString(Id.ToString() + "Log");
            if (jasonstring != string.Empty)
            {
                SASALogData data = JsonUtility.FromJson<SASALogData>(jasonstring);

                // The last challenge is the one appended most recently, and it replaces the fresh
                // challenge data.
                SASAChallengeData challenge = data.Challenges[data.Challenges.Count - 1];

                ChallengeData = challenge;
            }
            else
            {
                Debug.Log("NO DATA TO LOAD");
            }
        }
    }
}
