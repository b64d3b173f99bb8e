using UnityEngine;
using UnityEngine.UI;

public class DigitalClock : MonoBehaviour
{
	private static DigitalClock _instance;

	public Text DisplayText;
	public Color StartColor;
	public Color EndingColor;

	float miliSecond;

	public bool IsPause;
	public int TimeToCount = 45;
	public bool RunAtStart = true;

	int second = 99;

	public static DigitalClock Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<DigitalClock> ();
			}

			return _instance;
		}
	}

	void Start ()
	{
		if (RunAtStart) {
			StartClock (TimeToCount);
		}
	}

	public void StartClock (int time)
	{
		IsPause = false;
		second = time;
	}

	public void SetClockAndPause (int time)
	{
		second = time;
		IsPause = true;
		// A paused clock always shows zero hundredths.
		DisplayText.text = TwoDigits (second) + ":" + "00";
	}

	void Update ()
	{
		if (IsPause) {
			return;
		}

		if (second > 0) {
			if (miliSecond > 0) {
				// Hundredths count down at deltaTime times 100, so a 0.016 s frame removes 1.6.
				miliSecond -= Time.deltaTime * 100f;
				if (miliSecond < 0) {
					miliSecond = 0;
				}
			} else {
				// Each borrowed second refills the hundredths to 99. At zero seconds they stay at
				// 0, so the display reads "00:00".
				miliSecond = 99;
				second--;
				if (second < 1) {
					miliSecond = 0;
				}
			}
		}

		DisplayText.text = TwoDigits (second) + ":" + TwoDigits ((int)miliSecond);

		// At 8 seconds or fewer the text uses EndingColor. This is checked on every frame while
		// not paused.
		if (second <= 8) {
			DisplayText.color = EndingColor;
		} else {
			DisplayText.color = StartColor;
		}
	}

	string TwoDigits (int value)
	{
		// Negative values display as 00.
		if (value < 0) {
			value = 0;
		}

		return value < 10 ? "0" + value : value.ToString ();
	}
}
