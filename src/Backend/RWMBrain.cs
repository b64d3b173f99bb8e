/*
 * Brain for the math round: on Start it reports to RWMRouter, and it either shares the factory's
 * set list by reference as new challenge data or restores the last saved challenge from
 * PlayerPrefs.
 */
using UnityEngine;

namespace Backend {
	public class RWMBrain : Brain {

		public RWMBrain () {}
		
		public override void Start () {
			base.Start ();

			RWMRouter.Instance.BrainReady();
		}

		

		public override void StartAQuestion () {
			base.StartAQuestion ();
		}		

		protected override void CreateData () {
			base.CreateData ();
			ChallengeData=new RWMChallengeData();
			((RWMChallengeData)ChallengeData).DataPool=((RWMDataFactory)DataFactory).DataPool;
		}

		protected override void LoadData () {
			base.LoadData ();
			// A missing key returns an empty string, which takes the else branch.
			string logInformation=PlayerPrefs.GetString(Id.ToString()+"Log");
			if (logInformation!=string.Empty) {
				RWMLogData lData=JsonUtility.FromJson<RWMLogData>(logInformation);
				RWMChallengeData data=lData.Challenges[lData.Challenges.Count-1];
				ChallengeData=data;
			}
			else {
				Debug.Log("NO DATA TO LOAD");
			}
		}
	}
}
