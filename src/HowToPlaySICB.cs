/*
 * Runs a scripted demo of a country/city sorting game. StartHTP labels two answer buttons, fills
 * the box queue with three entries and fades the panel in. When the fade completes, it starts
 * StarthowToPlay unless the skip flag is set. The coroutine moves the hand to each button, taps
 * it, drops the front box into the robot with a correct state, and finally takes the hidden third
 * entry and switches the robot to win. ResetHowToPlay restores the robot's default state and calls
 * Dequeue twice, destroying each result.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class HowToPlaySICB : HowToPlayGenaralMiniGame
{
    public SIRobotBehaviours SIRobotBehavioursObj;
    public QueueTextBehaviours QueueTextBehavioursObj;
    public Text HintText;
    public Text TextGreat2;


    public HowToPlaySICB() {
    }
    public override void StartHTP()
    {
        base.StartHTP();

        setValueButton(new List<string>() { "City", "Country" });
        setAlphaBt(0.3f);
        HintText.text = "Sort Country/City";
        TextDes.text = "Read the destination on the box.";

        MagicHand.Play("Normal");

        // The third entry's carton is hidden on the next line, so only two boxes show. Index 2
        // needs at least three CartonResponse children, or the lookup throws
        // IndexOutOfRangeException.
        QueueTextBehavioursObj.Setup(new List<string>() { "Washington", "Canada", "#@#empty" });
        QueueTextBehavioursObj.GetComponentsInChildren<CartonResponse>()[2].gameObject.SetActive(false);

        // IsSkipButton is read when the fade completes, so a skip pressed during the 0.5 s fade
        // keeps the demo from starting.
        OMCommon.AlphaCanvasGroup(gameObject, 1, 0.5f, 1).setOnComplete(() =>
        {
           
            if (!IsSkipButton)
            {
              // The string overload must match the coroutine's method name exactly, or nothing
              // runs.
              StartCoroutine("StarthowToPlay");

            }
        });

    }
    IEnumerator StarthowToPlay()
    {
        TextDes.gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        TextDes.text = "Sort to either country or city.";

        setAlphaBt(1);

        // The tween takes 0.5 s and the wait that follows is also 0.5 s, so the hand arrives just
        // as the tap plays.
        LeanTween.moveLocal(MagicHand.gameObject, ThreeButton[0].transform.localPosition, 0.5f);
        yield return new WaitForSeconds(0.5f);
        MagicHand.Play("Tap");
        yield return new WaitForSeconds(0.5f);
        GameObject obj = QueueTextBehavioursObj.Dequeue();
        SIRobotBehavioursObj.AddBox(obj);
        SIRobotBehavioursObj.ChangeState(SIRobotBehaviours.State.Correct);
        TextGreat2.gameObject.SetActive(true);
        // The buttons drop to alpha 0 and return to 1 half a second later, giving a blink after
        // each correct tap.
        setAlphaBt(0);
        yield return new WaitForSeconds(0.5f);
        MagicHand.Play("Normal");
        setAlphaBt(1);
        yield return new WaitForSeconds(1);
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
        // Takes the hidden third entry; the returned object is discarded rather than handed to the
        // robot.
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
        go = QueueTextBehavioursObj.Dequeue();
        Destroy(go);

        go = QueueTextBehavioursObj.Dequeue();
        Destroy(go);
    }

}
