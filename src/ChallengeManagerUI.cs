using UnityEngine;

public class ChallengeManagerUI : MonoBehaviour {
	private static ChallengeManagerUI _instance;

	/// <summary>
	/// Searches the scene until found; returns null while none exists.
	/// </summary>
	public static ChallengeManagerUI Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<ChallengeManagerUI>();
			}

			return _instance;
		}
	}

	void Start () {
	
	}
	
	void Update () {
	
	}
}
