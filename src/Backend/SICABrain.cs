/*
 * Game brain for the SICA mode, following the same pattern as the other brains. Start reports
 * readiness to SICARouter. CreateData links a new challenge to the factory's pool list. LoadData
 * replaces the challenge with the last one stored in the PlayerPrefs log for this brain's Id, and
 * logs either the load or the absence of saved data.
 */
using Frontend;
using UnityEngine;

namespace Backend
{
    public class SICABrain : Brain
    {

        public override void Start()
        {
            base.Start();
            SICARouter.Instance.BrainReady();
        }

        public override void StartAQuestion()
        {
            base.StartAQuestion();
        }

        protected override void CreateData()
        {
            base.CreateData();
            this.ChallengeData = new SICAChallengeData();
            ((SICAChallengeData)this.ChallengeData).DataPool = ((SICADataFactory)this.DataFactory).DataPool;
        }

        protected override void LoadData()
        {
            base.LoadData();
            // The key is Id followed by "Log". A missing key yields an empty string, which leads
            // to the else branch.
            string PlayerPrefString = PlayerPrefs.GetString(this.Id + "Log");
            if (PlayerPrefString != string.Empty)
            {
                UnityEngine.Debug.Log("Load Data " + this.Id);
                SICALogData log = JsonUtility.FromJson<SICALogData>(PlayerPrefString);
                // Uses the final entry of the saved challenge list, the one appended last.
                SICAChallengeData challengeData = log.Challenges[log.Challenges.Count - 1];
                this.ChallengeData = challengeData;
            }
            else
            {
                Debug.Log("NO DATA TO LOAD");
            }
        }
    }

}
