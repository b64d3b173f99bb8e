/*
 * Counts down whole seconds on a Text label and calls OnTimeOut at zero. Each Tick waits out any
 * pause, decrements, waits one second, shows the number, then starts the next Tick.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CountDownClock : MonoBehaviour {

    public Text Text;

    public int CountDownNumber;

    public delegate void OnTimeOutDelegate();

    public OnTimeOutDelegate OnTimeOut;

    bool isPause = false;

	// Use this for initialization
	void Start () {
	
	}


    public void StartCountDown(int duration,  OnTimeOutDelegate OnTimeOutCallback=null){
        CountDownNumber=duration;
        OnTimeOut=OnTimeOutCallback;
        StartCoroutine("Tick");

    }

    public void Pause()
    {
        isPause = true;
    }

    public void UnPause()
    {
        isPause = false;
    }

    IEnumerator Tick(){
        while (isPause)
            yield return new WaitForFixedUpdate();
        if (!isPause)
        {
            // The decrement comes before the wait, so starting at 3 shows 2, 1 and 0, and the
            // callback fires after three seconds.
            CountDownNumber--;
            yield return new WaitForSeconds(1.0f);
            Text.text = CountDownNumber + "";
            if (CountDownNumber <= 0)
            {
                if (OnTimeOut != null)
                    OnTimeOut();
            }
            else
                StartCoroutine("Tick");
        }
    }

  


}
