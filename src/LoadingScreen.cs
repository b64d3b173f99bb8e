/*
 * Loads the MainMenu scene in the background. Each frame it writes the load progress as a percent,
 * and about every 0.3 seconds it steps the preparing label through zero to three dots.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingScreen : MonoBehaviour
{
    public Text PreparingBrain;
    public Text ProgressText;

    AsyncOperation async;
    float time = 0;
    int countIndex = 0;
    string dotFull = "...";
    string preparingText = "Preparing brain";

	// Use this for initialization
	void Start ()
    {
        StartCoroutine(LoadALevel("MainMenu"));
    }

    IEnumerator LoadALevel(string levelName) {
        async = SceneManager.LoadSceneAsync(levelName);
        yield return async;
    }

    // Update is called once per frame
    void Update () {
        if(async != null)
        {
            // Progress runs from 0 to 1 and is cut to a whole percent. For example, 0.456 shows as
            // "45%".
            ProgressText.text = ((int)(async.progress * 100)).ToString() + "%";
            Debug.Log((int)(async.progress * 100));

        }

        time += Time.deltaTime;
        if(time > 0.3f)
        {
            countIndex++;
            // countIndex modulo 4 picks 0 to 3 dots. For example, when countIndex is 6, length is
            // 2 and the label reads "Preparing brain..".
            int length = countIndex % 4;
            string newdot = dotFull.Substring(0, length) ;

            PreparingBrain.text = preparingText + newdot;
            time = 0;
        }
	}
}
