/*
 * Brain for the flag round: on Start it reports to RWFRouter, and it either shares the factory's
 * set list by reference as new challenge data or restores the last saved challenge from
 * PlayerPrefs.
 */
using UnityEngine;

namespace Backend {
	public class RWFBrain : Brain {

		public RWFBrain () {}
		
		public override void Start () {
			base.Start ();

			RWFRouter.Instance.BrainReady();
		}

		

		public override void StartAQuestion () {
			base.StartAQuestion ();
		}		

		protected override void CreateData () {
			base.CreateData ();
			ChallengeData=new RWFChallengeData();
			((RWFChallengeData)ChallengeData).DataPool=((RWFDataFactory)DataFactory).DataPool;
		}

		protected override void LoadData () {
			base.LoadData ();
			// A missing key returns an empty string, which takes the else branch.
			string logInformation=PlayerPrefs.GetString(Id.ToString()+"Log");
			if (logInformation!=string.Empty) {
				RWFLogData lData=JsonUtility.FromJson<RWFLogData>(logInformation);
				RWFChallengeData data=lData.Challenges[lData.Challenges.Count-1];
				ChallengeData=data;
			}
			else {
				Debug.Log("NO DATA TO LOAD");
			}
		}
	}
}
