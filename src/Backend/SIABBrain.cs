/*
 * Game brain for the SIAB mode. Start tells SIABRouter the brain is ready. CreateData gives a new
 * challenge the same pool list the factory built. LoadData restores the most recently saved
 * challenge from PlayerPrefs when a log exists.
 */
using UnityEngine;

namespace Backend
{
    public class SIABBrain : Brain
    {
        public override void Start()
        {
            base.Start();
            SIABRouter.Instance.BrainReady();
        }

        public override void StartAQuestion()
        {
            base.StartAQuestion();
        }

        protected override void CreateData()
        {
            base.CreateData();
            this.ChallengeData = new SIABChallengeData();
            ((SIABChallengeData)this.ChallengeData).DataPool = ((SIABDataFactory)this.DataFactory).DataPool;
        }

        protected override void LoadData()
        {
            base.LoadData();
            // The saved log is stored under this brain's Id followed by "Log". GetString returns
            // an empty string when the key is missing.
            string PlayerPrefString = PlayerPrefs.GetString(this.Id + "Log");
            if (PlayerPrefString != string.Empty)
            {
                SIABLogData log = JsonUtility.FromJson<SIABLogData>(PlayerPrefString);
                // Takes the last element, which is the challenge appended most recently.
                SIABChallengeData challengeData = log.Challenges[log.Challenges.Count - 1];
                this.ChallengeData = challengeData;
            }
            else
            {
                Debug.Log("NO DATA TO LOAD");
            }

        }
    }
}
