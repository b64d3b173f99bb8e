using UnityEngine;

public class DatabaseSample : MonoBehaviour
{
	private static DatabaseSample _instance;

	/// <summary>
	/// The first DatabaseSample in the scene is found and cached. If none exists, the search
	/// repeats on every access.
	/// </summary>
	public static DatabaseSample Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<DatabaseSample> ();
			}
			
			return _instance;
		}
	}
}
