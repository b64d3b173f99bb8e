/*
 * Counts down whole seconds into a Text label, using InvokeRepeating so the first tick comes one
 * second after starting and one per second after that. It starts on enable when isRunAtStart is
 * set, or through ForceStart with a given time. Each tick decrements, redraws, and at zero or
 * below calls CustomCallback and stops. showText formats the remaining seconds in one of several
 * styles, prefixed by TextAdd.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class StopWatch : MonoBehaviour
{

    public FormatTimeCountDown FormatTime = FormatTimeCountDown.NONE;

    public Text TextTime;
    public int TimeStart = 60;
    public string TextAdd = string.Empty;
    public bool isRunAtStart = true;
    public bool isLeaderBoard = false;

    public delegate void CountDownDelegate(int currentTime);

    public CountDownDelegate CustomCallback;


    /// <summary>
    /// Setting this redraws the label at once without starting or stopping the count.
    /// </summary>
    public int CurrentTime { get { return currentTime; } set { currentTime = value;   showText();} }
    private int currentTime;

    void OnEnable()
    {

        if (isRunAtStart)
        {
            InvokeRepeating("timeIsCount", 1, 1);
            showText();
        }
    }

    public void ForceStart(int time)
    {
        CurrentTime = time;
        InvokeRepeating("timeIsCount", 1, 1);
        showText();
    }

    void timeIsCount()
    {
        currentTime--;
        showText();
        // The callback receives the current value, 0 when counting down from a positive time, and
        // the repeat is then cancelled.
        if (currentTime <= 0)
        {
            if (CustomCallback != null)
                CustomCallback(currentTime);
            
            this.StopCount();
        }

    }

    void showText()
    {
        if (TextTime != null)
        {
            

            // Hours, Minutes and Seconds are components of the TimeSpan, so formats without days
            // drop whole days: 90000 seconds shows as 01:00:00.
            TimeSpan timespan = TimeSpan.FromSeconds(currentTime);

            string time = string.Empty;

            switch (FormatTime)
            {
                case FormatTimeCountDown.NONE:
                case FormatTimeCountDown.DOT_HOUR_MINUTE_SECOND:
                    time = getStringNumber(timespan.Hours) + ":" + getStringNumber(timespan.Minutes) + ":" + getStringNumber(timespan.Seconds);
                    break;
                
                case FormatTimeCountDown.DOT_MINUTE_SECOND_FreeBie:
                    // Hours are dropped as well: 3725 seconds gives 02:05.
                    time = getStringNumber(timespan.Minutes) + ":" + getStringNumber(timespan.Seconds);
                    break;
                
                    // time remain 3d 12h 9m
                case FormatTimeCountDown.D_H_M_LeaderBoard:
                    // For example, 273540 seconds gives 3d 03h 59m.
                    time = timespan.Days + "d " + getStringNumber(timespan.Hours) + "h " + getStringNumber(timespan.Minutes) + "m";
                    break;


                // time remain ## Day ## Hr ## Min
                case FormatTimeCountDown.DAY_HR_MIN_PopOutNotice:
                    time = timespan.Days + " Day " + getStringNumber(timespan.Hours) + " Hr " + getStringNumber(timespan.Minutes) + " Min";
                    break;
            }

            if (isLeaderBoard)
            {
                // The leaderboard style colors only the time with a rich-text tag, leaving the
                // TextAdd prefix uncolored.
                TextTime.GetComponent<Text>().text = TextAdd + "<color=#FCD0C5>" + time + "</color>";
            }
            else
            {
                TextTime.GetComponent<Text>().text = TextAdd + time;
            }

        }
    }

    /// <summary>
    /// Pads single digits with a leading zero: 7 gives 07, 12 stays 12.
    /// </summary>
    string getStringNumber(int hour)
    {
        return hour < 10 ? "0" + hour : string.Empty + hour;
    }

    public void StopCount()
    {
        CancelInvoke("timeIsCount");
    }


    void Test()
    {
        Debug.Log("TestRepeat");
    }


}
