using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// A one-second countdown. Each tick lowers currentTime, reports it to OnTimeTickCallback, updates
/// the text and, on reaching zero or below, calls CustomCallback once and stops. For example, from
/// 3 the ticks report 2, 1 and 0, then CustomCallback gets 0. Starting at the default 0 gives one
/// tick of -1 instead.
/// </summary>
public class TimeCount : MonoBehaviour
{
    public delegate void CountDownDelegate(int currentTime);

    public GameObject textTime;

    public int Count;

    public CountDownDelegate OnTimeTickCallback;

    public CountDownDelegate CustomCallback;

    int totalTime;

    int currentTime;

    public int CurrentTime
    {
        get { return currentTime; }
        // Setting the property refreshes the text at once. Writing the field directly does not.
        set { currentTime = value; showText(); }
    }

    [System.NonSerialized]
    public bool isMaster = true;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(timeIsCount());
        showText();
    }

    void showText()
    {
        if (textTime != null)
        {
            textTime.GetComponent<Text>().text = "" + currentTime;
        }
    }

    IEnumerator timeIsCount()
    {
        yield return new WaitForSeconds(1.0f);
        currentTime -= 1;

        if (OnTimeTickCallback != null)
        {
            OnTimeTickCallback(currentTime);
        }

        showText();

        if (currentTime <= 0)
        {
            if (CustomCallback != null)
            {
                CustomCallback(currentTime);
            }
        }
        else
        {
            // A new coroutine is started for each second instead of looping inside one, so it
            // cannot be stopped by name.
            StartCoroutine(timeIsCount());
        }
    }
}
