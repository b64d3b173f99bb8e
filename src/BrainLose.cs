/*
 * Plays a looping lose animation. The first body shows for 1.5 seconds, then the second body shows
 * while ten tear prefabs drop one after another under the Tear holder. The cycle then restarts
 * itself. Disabling the object stops the loop and destroys any tears still alive. IsFlip mirrors
 * the tears vertically.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BrainLose : MonoBehaviour
{

    public GameObject Body;
    public GameObject Body2;
    public Image Brain;
    public Image Brain2;
    public GameObject Tear;
    public bool IsFlip;
    public GameObject PrefabTear;

    private void OnEnable()
    {
        StartCoroutine("startAnimation");
    }

    private void OnDisable()
    {
        StopCoroutine("startAnimation");

        // Destroy takes effect at the end of the frame, so childCount stays the same while this
        // loop runs and every child gets removed.
        for (int i = 0; i < Tear.transform.childCount; i++)
            Destroy(Tear.transform.GetChild(i).gameObject);
    }

    IEnumerator startAnimation()
    {
        Body.SetActive(true);
        Body2.SetActive(false);
        yield return new WaitForSeconds(1.5f);
        Body.SetActive(false);
        Body2.SetActive(true);

        // Tears alternate sides by index: even indices spawn at x 0.4 and odd ones at x -0.4, with
        // one tear every 0.2 seconds. A full cycle lasts 1.5 + 10 × 0.2 + 0.2 = 3.7 seconds.
        for (int i = 0; i < 10; i++)
        {
            Vector3 pos;
            if (i % 2 == 0)
            {
                pos = new Vector3(0.4f, IsFlip ? 5.7f : -5.7f, 90);
            }
            else
            {
                pos = new Vector3(-0.4f, IsFlip ? 5.7f : -5.7f, 90);
            }
            createTear(pos, i * 0.2f);
            yield return new WaitForSeconds(0.2f);
        }
        yield return new WaitForSeconds(0.2f);

        // The loop restarts by name, so the string-based StopCoroutine in OnDisable can still stop
        // it.
        StartCoroutine("startAnimation");
    }

    void createTear(Vector3 pos, float delay)
    {
        GameObject go = Instantiate(PrefabTear, pos, Quaternion.identity);
        go.transform.parent = Tear.transform;
        go.transform.localScale = Tear.transform.localScale;
        // The target lies 0.7 units further in the falling direction. The tear moves there in 0.4
        // seconds and is then destroyed.
        pos.y = pos.y + (IsFlip ? 0.7f : -0.7f);
        LeanTween.move(go, pos, 0.4f).setOnComplete(()=> {
            Destroy(go);
        });
    }

    public void UpdateScaleBrain(Vector3 sc)
    {
        Brain.transform.localScale = sc;
        Brain2.transform.localScale = sc;
    }
}
