/*
 * Sets up the challenge data for the wing question in one of two ways: CreateData links it to the
 * factory's freshly built pool, and LoadData replaces it with the newest challenge stored in
 * PlayerPrefs. Start then tells SAADRouter that this brain is ready.
 */
using UnityEngine;
using Backend;

namespace Backend
{
    public class SAADBrain : Brain
    {
        public override void Start()
        {
            base.Start();
            SAADRouter.Instance.BrainReady();
        }

        protected override void CreateData()
        {
            base.CreateData();

            // The cast on the next line assumes DataFactory is a SAADDataFactory; the pool list is
            // shared by reference, not copied.
            ChallengeData = new SAADChallengeData();
            ((SAADChallengeData)ChallengeData).DataPool = ((SAADDataFactory)DataFactory).DataPool;
        }

        protected override void LoadData()
        {
            base.LoadData();

            // PlayerPrefs returns an empty string when the key is missing, which sends control to
            // the else branch.
            string data = PlayerPrefs.GetString(Id.ToString() + "Log");
            if (data != string.Empty)
            {
                SAADLogData Data = JsonUtility.FromJson<SAADLogData>(data);
                // Only the newest challenge, the last one in the log, is restored.
                SAADChallengeData ChallengeData = Data.Challenges[Data.Challenges.Count - 1];
                this.ChallengeData = ChallengeData;
            }
            else
            {
                Debug.Log("NO DATA TO LOAD");
            }
        }
    }
}
