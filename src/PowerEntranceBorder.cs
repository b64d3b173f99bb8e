/*
 * Animates a blinking frame made of three pieces. Blink shows the bottom and straight top for a
 * second, hides them for a second, then restarts itself. Show starts the blinking, and Hide
 * deactivates the frame and stops it. GuardEffect and MirrorEffect interrupt the blink with a
 * brief pose, and DelayStartBlink resumes it after a one-second pause.
 */
using UnityEngine;
using System.Collections;

public class PowerEntranceBorder : MonoBehaviour {

    public GameObject Bottom;
    public GameObject TopStraight;
    public GameObject TopBend;

    IEnumerator Blink()
    {
        Bottom.SetActive(true);
        TopStraight.SetActive(true);
        yield return new WaitForSeconds(1);
        Bottom.SetActive(false);
        TopStraight.SetActive(false);
        yield return new WaitForSeconds(1);
        // It restarts by name rather than looping, so StopCoroutine("Blink") can halt the newest
        // instance.
        StartCoroutine("Blink");
    }

    public void Show()
    {
        gameObject.SetActive(true);
        // The bent top piece is only used by the mirror animation, so it is hidden when the border
        // is shown.
        TopBend.SetActive(false);
        StartCoroutine("Blink");
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        StopCoroutine("Blink");
    }

    public void GuardEffect()
    {
        // The guard pose holds both pieces lit for one second before the blink resumes.
        Bottom.SetActive(true);
        TopStraight.SetActive(true);
        StopCoroutine("Blink");
        StartCoroutine("DelayStartBlink");
            
    }


    IEnumerator DelayStartBlink()
    {
        yield return new WaitForSeconds(1);
        StartCoroutine("Blink");
    }

    public void MirrorEffect()
    {
        StopCoroutine("Blink");
        StartCoroutine("MirrorBorderAnimation");
    }

    /// <summary>
    /// The straight top is swapped for the bent one for 0.1 s, which reads as a flex; then the
    /// normal top returns.
    /// </summary>
    IEnumerator MirrorBorderAnimation()
    {
        Bottom.SetActive(true);
        TopStraight.SetActive(false);
        TopBend.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        TopStraight.SetActive(true);
        TopBend.SetActive(false);
        StartCoroutine("DelayStartBlink");
    }

}
