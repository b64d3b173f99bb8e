/*
 * Shows the end-of-set bomb row. SetWin marks every slot Correct. SetLose plays the bomb sound,
 * puts the slots back into fuse state, fades the panel out and spawns a burst of tweened circles
 * that are destroyed after one second. Both first call Reset, which restores full opacity, so each
 * result starts visible.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DTBEndSetBombContainer : MonoBehaviour
{
    public DTBSlotBehaviours[] Slots;
    public GameObject Circle;
    public AudioClip BombSound;

    CanvasGroup canvasGroup;
    List<GameObject> circleList = new List<GameObject>();

    public void SetWin()
    {
        Reset();
        for (int i = 0; i < Slots.Length; i++)
        {
            Slots[i].ChangeState(SlotState.Correct);
        }
    }

    public void SetLose()
    {
        AudioHelper.CreatePlayAudioObject(BombSound);
        Reset();
        for (int i = 0; i < Slots.Length; i++)
        {
            Slots[i].FuseInitialize();
        }
        // Fades to 0 over 0.5 s; opacity comes back only when the next SetWin or SetLose calls
        // Reset.
        LeanTween.alphaCanvas(canvasGroup, 0f, .5f);
        circleList.Clear();

        float x;
        float y;

        // Large circles form 11 columns (i from −5 to 5) by 3 rows (j from −1 to 1), 33 in total,
        // spaced 50 units around (0, 285); i = −5, j = 1 lands at (−250, 335).
        for (int i = -5; i <= 5; i++)
        {
            x = i * 50;
            for (int j = -1; j <= 1; j++)
            {
                y = j * 50 + 285f;
                GameObject bigObject = Instantiate(Circle);
                // Each circle is parented to this object's parent, so the fade of this object's
                // CanvasGroup does not hide it.
                bigObject.transform.parent = this.transform.parent;
                float scale = UnityEngine.Random.Range(0.25f, 0.5f);
                bigObject.transform.localScale = new Vector2(scale, scale);
                bigObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);

                float scaleTo = UnityEngine.Random.Range(1f, 2f);
                LeanTween.scale(bigObject, new Vector3(scaleTo, scaleTo), UnityEngine.Random.Range(.2f, .5f)).setDelay(UnityEngine.Random.Range(.2f, .7f));
                LeanTween.alpha(bigObject, 0f, UnityEngine.Random.Range(.3f, .5f)).setDelay(UnityEngine.Random.Range(.4f, .5f));

                circleList.Add(bigObject);
            }
        }
        // The integer overload of Random.Range excludes the maximum, giving 15 to 29 small
        // circles.
        int count = UnityEngine.Random.Range(15, 30);
        for (int i = 0; i < count; i++)
        {
            GameObject smallObject = Instantiate(Circle);
            smallObject.transform.parent = this.transform.parent;
            float scale = UnityEngine.Random.Range(0.25f, 0.3f);
            smallObject.transform.localScale = new Vector2(scale, scale);
            // The integer ranges give x from −310 to 309 and y from 200 to 359.
            x = UnityEngine.Random.Range(-310, 310);
            y = UnityEngine.Random.Range(200, 360);
            smallObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);

            float scaleTo = UnityEngine.Random.Range(0.5f, 0.7f);
            LeanTween.scale(smallObject, new Vector3(scaleTo, scaleTo), UnityEngine.Random.Range(.1f, .3f)).setDelay(UnityEngine.Random.Range(.3f, .5f));
            LeanTween.alpha(smallObject, 0f, UnityEngine.Random.Range(.1f, .2f)).setDelay(UnityEngine.Random.Range(.3f, .4f));
            circleList.Add(smallObject);
        }

        Invoke("RemoveCircle", 1f);
    }

    void RemoveCircle()
    {
        foreach (GameObject ob in circleList)
        {
            Destroy(ob);
        }
        circleList.Clear();
    }

    void OnDestroy()
    {
        // Cancels the pending RemoveCircle call if this object is destroyed first.
        CancelInvoke();
    }

    void Reset()
    {
        // The CanvasGroup is looked up here, and SetLose's fade tween depends on it being set.
        canvasGroup = gameObject.GetComponent<CanvasGroup>();
        canvasGroup.alpha = 1.0f;
    }

}
