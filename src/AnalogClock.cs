using UnityEngine;

public class AnalogClock : MonoBehaviour
{

    public GameObject ClockHand;
    public int TimeToCount = 45;
    public bool RunAtStart = true;

    private static AnalogClock _instance;

    public static AnalogClock Instance
    {
        get
        {
            if (_instance == null)
            {
                // Searched again on every access until one is found.
                _instance = GameObject.FindObjectOfType<AnalogClock>();
            }

            return _instance;
        }
    }

    void Start()
    {
        if (RunAtStart)
        {
            StartClock(TimeToCount);
        }
    }
    public void StartClock(int second)
    {
        // One negative full turn about local Z over second seconds: 45 gives 8 degrees per second.
        LeanTween.rotateAroundLocal(ClockHand, Vector3.forward, -360, second);
    }
}
