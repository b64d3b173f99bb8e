/*
 * Plays LeanTween feedback on a UI button: a pop that then shrinks and fades for a correct answer,
 * a short shake for a wrong one, and a temporary half-transparent disable. Start caches the
 * RectTransform, CanvasGroup and starting scale, so the other methods rely on Start having run.
 * Scale and fade tween ids go into Tweens, where CancelTween can stop them. Shake tweens are
 * stopped by the StopAnimation coroutine after a delay, or by OnDisable. Each variant differs in
 * what happens to the object afterwards: it is destroyed, it stays hidden, or it is restored.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class ButtonResponseComponent : MonoBehaviour {

    RectTransform                  rectTransform;
    CanvasGroup                    canvasGroup;
    Vector3                        scale;
    /// <summary>
    /// Holds the ids of the pop, shrink and fade tweens only; shake tween ids are never added here.
    /// </summary>
    List<int>                      Tweens=new List<int>();

    public delegate void CallbackDelegate(float delay);

    void Start () {
        rectTransform   = gameObject.GetComponent<RectTransform>();
        canvasGroup     = gameObject.GetComponent<CanvasGroup>();
        // The starting scale is kept so the button can be restored after the shrink-to-zero tween.
        scale=transform.localScale;
       
    }

    public void SimpleCorrectResponse()
    {
        CancelTween();
        // Grows to 1.2 over 0.2s; from 0.2s it shrinks to zero while alpha fades to 0, so the
        // animation ends at 0.4s.
        int eventId= LeanTween.scale(gameObject, new Vector3(1.2f, 1.2f, 1), 0.2f).setEase(LeanTweenType.easeOutElastic).id;
        Tweens.Add(eventId);
        eventId = LeanTween.scale(gameObject, new Vector3(0, 0, 1), 0.2f).setDelay(0.2f).id;
        Tweens.Add(eventId);
        eventId = LeanTween.alphaCanvas(canvasGroup, 0, 0.2f).setDelay(0.2f).id;
        Tweens.Add(eventId);
    }

    public void SimpleWrongResponse()
    {
        var rect = rectTransform.localEulerAngles;
        // Tilting back 7 degrees first makes the 14-degree ping-pong swing between -7 and +7
        // around the start angle.
        rectTransform.localEulerAngles = new Vector3(rect.x, rect.y, rect.z - 7);
        int eventId = LeanTween.rotateAroundLocal(gameObject, Vector3.forward, 14, 0.01f).setLoopPingPong().id;
        // A coroutine cannot start on an inactive object, so in that case no timed stop is
        // scheduled.
        if(gameObject.activeInHierarchy)
            StartCoroutine(StopAnimation(eventId, 0.5f));
    }

    public void ResetButton(){
        gameObject.transform.localScale=scale;
        canvasGroup.alpha=1;
    }


    public void CorrectResponse(CallbackDelegate callback=null){
        canvasGroup.interactable=false;
        CorrectResponseAndHide(callback);
        // Destroying at 0.4s matches the end of the shrink-and-fade.
        Destroy(gameObject,0.4f);
    }

    public void WrongResponse(CallbackDelegate callback=null){
        canvasGroup.interactable=false;
        WrongResponseNoDestroy(callback,0.3f);
        // Destruction at 0.2s ends the shake, although the callback is passed 0.3.
        Destroy(gameObject,0.2f);
    }

    public void CorrectResponseAndHide(CallbackDelegate callback=null){
        int eventId = LeanTween.scale(gameObject, new Vector3(1.2f, 1.2f, 1), 0.2f).setEase(LeanTweenType.easeOutElastic).id;
        Tweens.Add(eventId);
        eventId = LeanTween.scale(gameObject, new Vector3(0, 0, 1), 0.2f).setDelay(0.2f).id;
        Tweens.Add(eventId);
        eventId = LeanTween.alphaCanvas(canvasGroup, 0, 0.2f).setDelay(0.2f).id;
        Tweens.Add(eventId);

        if(callback!=null)
            callback.Invoke(0);
    }

    public void CorrectResponseNoDestroy(){
        // Stops earlier tracked tweens so they don't compete with the new ones.
        CancelTween();
       
        CorrectResponseAndHide();

        // At 0.5s the 0.4s hide animation has finished, so scale and alpha can then be restored.
        Invoke("ShowButtonAgain",0.5f);
    }

    void ShowButtonAgain(){
        gameObject.transform.localScale = scale;
        canvasGroup.alpha=1;
    }

    void CancelTween(){
        foreach( int  t in Tweens){
            LeanTween.cancel(t);
        }
        Tweens.Clear();
    }

    public void DisableInAWhile(float duration=0.5f){
        // Cancels a pending restore so it can't override the disabled look.
        CancelInvoke("ShowButtonAgain");
        CancelTween();
        transform.localScale=scale;
        canvasGroup.interactable=false;
        canvasGroup.alpha=0.5f;
        StartCoroutine(AutoEnable(duration));
    }

    IEnumerator AutoEnable(float duration){
        yield return new WaitForSeconds(duration);
        canvasGroup.interactable=true;
        canvasGroup.alpha=1f;
    }

     public void WrongResponseNoDestroy(CallbackDelegate callback=null,float duration=0.3f)
    {
        var rect = rectTransform.localEulerAngles;
        rectTransform.localEulerAngles = new Vector3(rect.x, rect.y, rect.z - 7);
        int eventId = LeanTween.rotateAroundLocal(gameObject, Vector3.forward, 14, 0.01f).setLoopPingPong().id;
        StartCoroutine(StopAnimation(eventId, duration));
        if(callback!=null)
            callback.Invoke(duration);
       
    }

    IEnumerator StopAnimation(int id, float duration)
    {
        yield return new WaitForSeconds(duration);
        canvasGroup.interactable=true;
        if (gameObject != null && gameObject.activeInHierarchy)
        {
            rectTransform.localEulerAngles = Vector3.zero;
            LeanTween.cancel(id);
        }
    }

    /// <summary>
    /// Orders false before true: it returns 1 for (true, false), -1 for (false, true) and 0 when
    /// the two are equal.
    /// </summary>
    int compare(bool a, bool b)
    {
        if (a == b)
            return 0;
        else if(a ==true && b==false)
        {
            return 1;
        }
        else if(a==false && b == true)
        {
            return -1;
        }
        return 0;
    }

    void OnDisable()
    {
        // rectTransform is still null if the object is disabled before Start runs.
        if (rectTransform != null)
        {
            rectTransform.localEulerAngles = Vector3.zero;
        }
        // Cancels every tween on the object, including shakes not tracked in Tweens.
        LeanTween.cancel(gameObject);
    }
}
