/*
 * Game logic for the SAMA mode. On Start it tells the SAMA router it is ready. It gives its
 * challenge data the same number pool list that the data factory fills. It can also restore the
 * last challenge saved as JSON under this brain's id in PlayerPrefs.
 */
using UnityEngine;

namespace Backend
{
    public class SAMABrain : Brain
    {
        public override void Start()
        {
            base.Start();
            SAMARouter.Instance.BrainReady();
        }

        protected override void CreateData()
        {
            base.CreateData();
            // The assignment below passes a list reference. Because of that, the challenge data
            // shares the factory's DataPool, and the factory's Clear and Add calls on it show up
            // here.
            this.ChallengeData = new SAMAChallengeData();
            ((SAMAChallengeData)ChallengeData).DataPool = ((SAMADataFactory)DataFactory).DataPool;
        }
        protected override void LoadData()
        {
            base.LoadData();
            // PlayerPrefs.GetString returns an empty string for a missing key, and the check below
            // reads that as no saved log.
            string jasonstring = PlayerPrefs.GetString(Id.ToString() + "Log");
            if (jasonstring != string.Empty)
            {
                SAMALogData data = JsonUtility.FromJson<SAMALogData>(jasonstring);

                // Only the last element is restored, which is the challenge appended most
                // recently.
                SAMAChallengeData challenge = data.Challenges[data.Challenges.Count - 1];

                ChallengeData = challenge;
            }
            else
            {
                Debug.Log("NO DATA TO LOAD");
            }
        }
    }
}
