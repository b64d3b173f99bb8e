/*
 * Keeps the first instance alive across scene loads and destroys the game object of any later
 * copy.
 */
using UnityEngine;

public class DontDestroyObject : MonoBehaviour {
	private static DontDestroyObject _instance;

	private void Awake() {
		if (_instance == null) {
			DontDestroyOnLoad (gameObject);
			_instance = this;
		} else if (_instance != this) {
			Destroy (gameObject);
		}
	}
}
