using UnityEngine;

public class ChallengeManagerData : MonoBehaviour {
	private static ChallengeManagerData _instance;

	public static ChallengeManagerData Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<ChallengeManagerData>();
			}

			return _instance;
		}
	}

	/// <summary>
	/// Each call picks independently, so repeats are possible.
	/// </summary>
	public ChallengeType GetChallenge () {
		return Ulti.RandomEnum<ChallengeType>();
	}
}
