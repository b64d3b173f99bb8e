/*
 * Runs a scripted demo of an even/odd sorting game, built the same way as the city/country demo.
 * The queue holds "6", "11" and a hidden third entry. After the fade-in, unless skipped, the hand
 * taps button 0 for the first box and button 1 for the second. Each tap adds the box to the robot
 * and sets it to Correct, and the last Dequeue sets it to Win. Reset sets the robot back to
 * Default and destroys two dequeued objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class HowToPlaySIMA : HowToPlayGenaralMiniGame
{
    public SIRobotBehaviours SIRobotBehavioursObj;
    public QueueTextBehaviours QueueTextBehavioursObj;
    public Text HintText;
    public Text TextGreat2;


    public HowToPlaySIMA() {
    }
    public override void StartHTP()
    {
        base.StartHTP();

        setValueButton(new List<string>() { "Even","Odd" });
        setAlphaBt(0.3f);
        HintText.text = "Sort Numbers";
        TextDes.text = "Read the number on the box.";

        MagicHand.Play("Normal");

        QueueTextBehavioursObj.Setup(new List<string>() { "6", "11", "#@#empty" });
        // Hides the carton at child index 2 so the third entry never shows; this needs at least
        // three carton children.
        QueueTextBehavioursObj.GetComponentsInChildren<CartonResponse>()[2].gameObject.SetActive(false);
        OMCommon.AlphaCanvasGroup(gameObject, 1, 0.5f, 1).setOnComplete(() =>
        {
            // This checks the skip flag only after the fade-in finishes, not when StartHTP is
            // called.
            if (!IsSkipButton)
            {
                StartCoroutine("StarthowToPlay");
            }
        });
    }

    IEnumerator StarthowToPlay()
    {
        TextDes.gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        TextDes.text = "Sort number to either even or odd.";
        setAlphaBt(1);
        // The first tap goes to ThreeButton[0], labelled "Even", for the box "6".
        LeanTween.moveLocal(MagicHand.gameObject, ThreeButton[0].transform.localPosition, 0.5f);
        yield return new WaitForSeconds(0.5f);
        MagicHand.Play("Tap");
        yield return new WaitForSeconds(0.5f);
        GameObject obj = QueueTextBehavioursObj.Dequeue();
        SIRobotBehavioursObj.AddBox(obj);
        SIRobotBehavioursObj.ChangeState(SIRobotBehaviours.State.Correct);
        TextGreat2.gameObject.SetActive(true);
        // The buttons blink off for 0.5 s, then return before the second tap.
        setAlphaBt(0);
        yield return new WaitForSeconds(0.5f);
        MagicHand.Play("Normal");
        setAlphaBt(1);
        yield return new WaitForSeconds(1);
        // "11" is odd, so the hand moves to ThreeButton[1]; the 1 s wait outlasts the 0.5 s tween.
        LeanTween.moveLocal(MagicHand.gameObject, ThreeButton[1].transform.localPosition, 0.5f);
        yield return new WaitForSeconds(1);
        MagicHand.Play("Tap");
        yield return new WaitForSeconds(0.5f);
        TextGreat.gameObject.SetActive(true);

        setAlphaBt(0);

        MagicHand.gameObject.SetActive(false);

        obj = QueueTextBehavioursObj.Dequeue();
        SIRobotBehavioursObj.AddBox(obj);
        SIRobotBehavioursObj.ChangeState(SIRobotBehaviours.State.Correct);
        yield return new WaitForSeconds(0.5f);
        // The placeholder entry is dequeued only so the robot can switch to Win; its object is
        // ignored.
        QueueTextBehavioursObj.Dequeue();
        SIRobotBehavioursObj.ChangeState(SIRobotBehaviours.State.Win);
    }
    public override void ResetHowToPlay()
    {
        base.ResetHowToPlay();
        HintText.gameObject.SetActive(false);
        TextGreat2.gameObject.SetActive(false);

        SIRobotBehavioursObj.ChangeState(SIRobotBehaviours.State.Default);

        GameObject go;
        // Two objects are dequeued and destroyed here, one after the other.
        go = QueueTextBehavioursObj.Dequeue();
        Destroy(go);

        go = QueueTextBehavioursObj.Dequeue();
        Destroy(go);
    }

}
