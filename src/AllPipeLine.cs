/*
 * Sends ball animations through an array of pipe emitters and fills a matching brain image for
 * each pipe. Pipe i, FullBrain[i] and PipeImage[i] are paired by index. Start wires each emitter's
 * callbacks so that every ball that lands raises its brain's fill by AddPer. When a pipe reports
 * its whole run finished, every pipe image tweens back to white and the outer callback fires.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AllPipeLine : MonoBehaviour {

    public CreateBallMoveArray[] AllPipe;

    public Image[] FullBrain, PipeImage;

    public List<IDMetric> listMetric = new List<IDMetric>();

    [System.NonSerialized]
    public float AddPer = 0.05f;

    public CreateBallMoveArray.CallBackEndEffect callBackEndEffect;

    // Use this for initialization
    void Start () {

        addListener();
    }

    void addListener() {

        for (int i = 0; i < AllPipe.Length; i++) {
            // Copied per iteration so each closure keeps its own pipe index. A for-loop variable
            // is shared, so capturing i directly would make every callback see AllPipe.Length.
            int order = i;
            CreateBallMoveArray c = AllPipe[i];
            c.callBackEndEffect = () => {
                endEffectOneBall(order);
            };
            c.callBackEndAllEffect = () => {
                resetAllColorPipe();

                if (callBackEndEffect != null) {
                    callBackEndEffect();
                }

            };
        }
    }

    /// <summary>
    /// listMetrics needs at least as many entries as AllPipe. A pipe whose metric earned nothing
    /// stays idle and keeps its current colour.
    /// </summary>
    public void StartCreateBall(List<OneDataMetric> listMetrics, int number) {
        for (int i = 0; i < AllPipe.Length; i++) {
            CreateBallMoveArray c = AllPipe[i];
            if (listMetrics[i].MoneyEarn > 0) {
                c.colorB = listMetrics[i].ColorIcon;
                c.scale = 0.3f;
                c.StartCreateBall(number);
                PipeImage[i].color = listMetrics[i].ColorIcon;
            }
        }
    }

    public void StopCreateBall() {
        for (int i = 0; i < AllPipe.Length; i++) {
            CreateBallMoveArray c = AllPipe[i];
            c.StopCreateBall();
        }
    }

    public void UpdateAllBrain() {
        for (int i = 0; i < FullBrain.Length; i++) {
            // Overwrites each fill with a random value between 0.1 and 0.9 instead of adding to
            // it.
            UpdateFullBrain(i,Random.Range(0.1f, 0.9f));
        }
    }

    public float GetFillAmount(int index) {
        return FullBrain[index].fillAmount;
    }

    void endEffectOneBall(int order) {
        UpdateFullBrain(order);
    }

    public void CreateEffectBall(int index, int numberBall) {
        AllPipe[index].StartCreateBall(numberBall);
        RectTransform r = PipeImage[index].GetComponent<RectTransform>();
        LeanTween.color(r, OMManagerMain.Instance.assetData.ListMetrics[index].ColorIcon, 0.4f);
    }

    void UpdateFullBrain(int index) {
        // Image clamps fillAmount to 0–1, so with AddPer at 0.05 an empty brain is full after 20
        // landed balls and later balls change nothing.
        FullBrain[index].fillAmount += AddPer;
    }

    void UpdateFullBrain(int index,float fill) {
        FullBrain[index].fillAmount = fill;
    }

    void resetAllColorPipe() {
        for (int i = 0; i < PipeImage.Length; i++) {
            RectTransform r = PipeImage[i].GetComponent<RectTransform>();
            LeanTween.color(r, Color.white, 0.4f);
        }
    }
}
