using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EffectScaleBlink : MonoBehaviour {

    public Image ImageObj;
    Vector3 saveStartScale;
    Vector3 saveImageScale;
    void OnEnable()
    {
        // This scale is what StopEffect restores.
        saveStartScale = transform.localScale;
        StartCoroutine("startAnimation", 0f);
    }
    private void OnDisable()
    {
        LeanTween.cancel(gameObject);
        StopCoroutine("startAnimation");
    }

    public void ForceStart()
    {
        StartCoroutine("startAnimation", 0f);
    }

    public void StopEffect()
    {
        LeanTween.cancel(gameObject);
        if (ImageObj != null)
        {
            if (LeanTween.isTweening(ImageObj.gameObject))
                ImageObj.transform.localScale = saveImageScale;
            LeanTween.cancel(ImageObj.gameObject);
        }
        StopCoroutine("startAnimation");
        transform.localScale = saveStartScale;
    }

    IEnumerator startAnimation(float time)
    {
        yield return new WaitForSeconds(time);
        GameObject obj;
        if (ImageObj != null)
        {
            obj = ImageObj.gameObject;
            saveImageScale = obj.transform.localScale;
        }
        else
        {
            obj = gameObject;
        }
        // Pulses 0.06 above the current scale in six 0.2 s ping-pong legs, then repeats after 2 s:
        // scale 1 peaks at 1.06.
        var sc = obj.transform.localScale.x + 0.06f;

        var sl = new Vector3(sc, sc, sc);
        LeanTween.scale(obj, sl, 0.2f).setLoopPingPong(6).setOnComplete(() => {
            StartCoroutine("startAnimation", 2f);
        });

    }
}
