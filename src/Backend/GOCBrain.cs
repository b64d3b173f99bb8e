using UnityEngine;
using Backend;

namespace Backend
{
    /// <summary>
    /// Derives from Brain rather than TimerBrain, so it has no per-question delay override.
    /// </summary>
    public class GOCBrain : Brain
    {
        public override void Start()
        {
            base.Start();
            GOCRouter.Instance.BrainReady();
        }
        protected override void CreateData()
        {
            base.CreateData();
            ChallengeData = new GOCChallengeData();

            (ChallengeData as GOCChallengeData).DataPool = (DataFactory as GOCDataFactory).DataPool;
        }
        protected override void LoadData()
        {
            base.LoadData();

            // Uses the same Id + "Log" key as the log writer and replays its last saved challenge.
            var jsonLog = PlayerPrefs.GetString(Id.ToString() + "Log");

            if (jsonLog != string.Empty)
            {
                var savedData =
                JsonUtility.FromJson<GOCLogData>(jsonLog);

                // If the saved Challenges list is empty, this index is -1 and the lookup throws.
                var loadedChallenge = savedData.Challenges[savedData.Challenges.Count - 1];

                ChallengeData = loadedChallenge;
            }
            else
            {
                Debug.Log("NO DATA TO LOAD");
            }
        }


    }
}
