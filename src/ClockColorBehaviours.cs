using UnityEngine;

public class ClockColorBehaviours : MonoBehaviour
{
	public delegate void OnTimeOutDelegate ();

	private static ClockColorBehaviours _instance;

	public OnTimeOutDelegate OnTimeOut;

	public UnityEngine.UI.Image ProgressBar;

	float currentTime;
	bool isWorking;
	float duration;

	public static ClockColorBehaviours Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<ClockColorBehaviours> ();
			}

			return _instance;
		}
	}

	public void StartCountDown (float durationWorking)
	{
		isWorking = true;
		currentTime = 0;
		duration = durationWorking;
		ProgressBar.fillAmount = 1.0f;
	}

	void Update ()
	{
		if (!isWorking) {
			return;
		}

		if (currentTime < duration) {
			currentTime += Time.deltaTime;
			// The fill drops linearly from 1 to 0. For example, 3 s into a 10 s countdown it reads
			// 0.7.
			ProgressBar.fillAmount = Mathf.Lerp (1.0f, 0, currentTime / duration);
		} else {
			// Runs once, on the first frame at or past duration, before the bar is cleared. With a
			// duration of 0 it fires on the next frame.
			if (OnTimeOut != null) {
				OnTimeOut ();
			}
		
			StopCountDown ();
		}
	}

	public void StopCountDown ()
	{
		isWorking = false;
		ProgressBar.fillAmount = 0;
	}

}
