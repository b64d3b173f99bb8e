/*
 * Sets up the unlocked leaderboard panel from tournament flags. It shows the live-tour or
 * coming-tour object, seeds the countdown and sizes the scroll area. The scroll is full height
 * with a new tour, shorter with only previous results, and hidden when neither exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnlineMenuLeaderUnlocked : MonoBehaviour {

    public GameObject HaveTourObj;
    public GameObject ComingTourObj;
    public StopWatch TimeCount;
    public RectTransform ScrollObj;
    float heightMax = 1075;
    float heightMin = 925;

    public void SetUp(bool isHaveNewTour, bool isHavePrevious, int times)
    {
        Debug.Log("isHaveNewTour = " + isHaveNewTour + "   isHavePrevious = " + isHavePrevious);
        HaveTourObj.SetActive(isHaveNewTour);
        ComingTourObj.SetActive(!isHaveNewTour);
        // Resets to full height first so a shorter size from an earlier call does not persist.
        ScrollObj.sizeDelta = new Vector3(ScrollObj.sizeDelta.x, heightMax);
        TimeCount.CurrentTime = times;
        if (!isHaveNewTour)
        {
            if (isHavePrevious)
            {
                ScrollObj.sizeDelta = new Vector3(ScrollObj.sizeDelta.x, heightMin);
            }
            else
            {
                ScrollObj.gameObject.SetActive(false);
            }
        }
        else
        {
            ScrollObj.gameObject.SetActive(true);
        }
    }
}
