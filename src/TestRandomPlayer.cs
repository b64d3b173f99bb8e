/*
 * A test component that logs "Counting" every 5 s through a coroutine that restarts itself. The
 * pause button swaps Time.timeScale between 1 and 0, and leaves any other scale unchanged.
 * WaitForSeconds uses scaled time, so the logging stops while paused.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class TestRandomPlayer : MonoBehaviour {
    public Text Description;
    public Button Pause;
    public GameObject Menu0Obj;
    static UnityEngine.Events.UnityAction ard;

	// Use this for initialization
	void Start () {
        StartCoroutine("PauseRoutine");
        Pause.onClick.AddListener(() => 
        {
            if (Time.timeScale == 1)
            {
                Time.timeScale = 0;
            }
            else if (Time.timeScale == 0)
            {
                Time.timeScale = 1;
            }
                
        });
	}
    IEnumerator PauseRoutine()
    {
        yield return new WaitForSeconds(5);
        Debug.Log("Counting");
        StartCoroutine("PauseRoutine");
    }
}
