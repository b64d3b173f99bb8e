using UnityEngine;

public class Clock : MonoBehaviour
{
	private static Clock _instance;

	public static Clock Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<Clock> ();
			}

			return _instance;
		}
	}

	public void FadeIn ()
	{
		gameObject.SetActive (true);
		// FadeIn jumps straight to its resting position; only FadeOut is animated.
		gameObject.transform.position = new Vector2 (0, -5.28f);
	}

	public void FadeOut ()
	{
		// The object is deactivated only after the one-second slide finishes.
		LeanTween.moveX (gameObject, -8.5f, 1.0f).setOnComplete (() => {
			gameObject.SetActive (false);
		});
	}
}
