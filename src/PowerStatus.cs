/*
 * Shows an icon for a power with a limited lifetime. Initialize clears any earlier run, sets the
 * icon from the power package and scales and fades it in over 0.5 s. After the given duration it
 * scales and fades out, and deactivates 0.5 s later. StopGetPower starts that exit early.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class PowerStatus : MonoBehaviour {

    public Image Image;
    public Sprite[] Sprites;

    Vector3 OrX = new Vector3(-442, 297, 0); 

    void Start () {
	
	}
	
	void Update () {
	
	}

    public void Initialize(Power.PowerID power, float duration)
    {
        // Resetting pending coroutines, invokes and tweens lets a new Initialize during an active
        // display restart its timer. Otherwise an older exit could hide the new icon.
        StopAllCoroutines();
        CancelInvoke("Invisible");
        LeanTween.cancel(gameObject);
        gameObject.SetActive(true);
        Image.sprite = AssetContainer.Instance.PowerPackage.GetPowerInfo(power).Icon;
        StartCoroutine(AutoGetOut(duration));
        GetIn();
    }


    IEnumerator AutoGetOut(float duration)
    {
        yield return new WaitForSeconds(duration);
        GetOut();
    }

    void GetIn()
    {
        // Scale runs from zero to one while alpha runs from 0 to 1, both over 0.5 s.
        GetComponent<RectTransform>().localScale = new Vector3(0,0, 1);
        LeanTween.scale(gameObject,new Vector3(1,1,1),0.5f);
        GetComponent<CanvasGroup>().alpha = 0;
        LeanTween.alphaCanvas(GetComponent<CanvasGroup>(), 1 , 0.5f);
    }
    void GetOut()
    {
        GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        LeanTween.scale(gameObject, new Vector3(0, 0, 1), 0.5f);
        GetComponent<CanvasGroup>().alpha = 1;
        LeanTween.alphaCanvas(GetComponent<CanvasGroup>(), 0, 0.5f);
        // Deactivation waits until the 0.5 s shrink and fade have finished.
        Invoke("Invisible", 0.5f);
    }

    public void StopGetPower()
    {
        // The timer is stopped first so its own GetOut does not run a second exit later.
        StopAllCoroutines();
        GetOut();
    }

    void Invisible()
    {
        gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        StopAllCoroutines();
        CancelInvoke();
    }

}
