using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class OnlineMenuLeaderLocked : MonoBehaviour
{
    public GameObject LockedObj;
    public GameObject CongratulationObj;
    bool IsShowLocked;
    public CallBackEndAnimation CBEndAnimation;
    bool isClick = true;

    void OnEnable()
    {
    }

    void Disable()
    {
        StopCoroutine("waitToShowUnlocked");
    }

    public void SetUp(bool isShowLocked)
    {
        IsShowLocked = isShowLocked;
        LockedObj.SetActive(isShowLocked);
        CongratulationObj.SetActive(!isShowLocked);
        if(!isShowLocked)
        {

            // Started by name so that StopCoroutine with the same string can cancel it.
            StartCoroutine("waitToShowUnlocked");
            CongratulationObj.GetComponent<Button>().onClick.AddListener(() =>
            {
                if (!isClick)
                    return;
                isClick = false;
                // Stops the timer so it cannot start a second fade after the tap.
                StopCoroutine("waitToShowUnlocked");
                quitMeAlpha();
            });
        }
    }

    IEnumerator waitToShowUnlocked()
    {
        yield return new WaitForSeconds(3);
        // Makes a later tap do nothing once the timer has begun the fade.
        isClick = false;
        quitMeAlpha();
    }

    void quitMeAlpha()
    {
        OMCommon.AlphaCanvasGroup(gameObject, 0, 0.5f, 1).setOnComplete(() =>
        {
            // Hides the panel only after the fade completes, then notifies the caller if a
            // callback is set.
            gameObject.SetActive(false);
            if (CBEndAnimation != null)
            {
                CBEndAnimation();
            }
        });
    }
}
