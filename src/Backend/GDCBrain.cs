using UnityEngine;
using UnityEngine.UI;
using Backend;

namespace Backend
{
    public class GDCBrain : TimerBrain
    {
        public override void Start()
        {
            base.Start();
            GDCRouter.Instance.BrainReady();
        }
        protected override void CreateData()
        {
            base.CreateData();
            ChallengeData = new GDCChallengeData();

            (ChallengeData as GDCChallengeData).DataPool = (DataFactory as GDCDataFactory).DataPool;
        }
        protected override void LoadData()
        {
            base.LoadData();

            // The key is Id followed by "Log". The last challenge saved under it is replayed
            // instead of the freshly created one.
            var jsonLog = PlayerPrefs.GetString(Id.ToString() + "Log");

            if (jsonLog != string.Empty)
            {
                var savedData =
                JsonUtility.FromJson<GDCLogData>(jsonLog);

                // If the saved Challenges list is empty, this index is -1 and the lookup throws.
                var loadedChallenge = savedData.Challenges[savedData.Challenges.Count - 1];

                ChallengeData = loadedChallenge;
            }
            else
            {
                Debug.Log("NO DATA TO LOAD");
            }
        }

        protected override float CalculateDelayTime()
        {
            // The delay equals the set's Time, which the factory sets to the path length minus
            // one.
            return (ChallengeData as GDCChallengeData).DataPool[questionIndex].Time;
        }


    }
}
