/*
 * Plays the sorting tutorial for flags by continent. StartHTP labels two buttons, fills the image
 * queue from SpriteArr, and hides the third carton. It then fades in and starts StarthowToPlay
 * unless a reset came first. The coroutine taps button 0 and then button 1, handing each dequeued
 * box to the robot with a correct reaction, then ends in Win. After the base stop, ResetHowToPlay
 * destroys two dequeued objects.
 */
using System;
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;


public class HowToPlaySICA : HowToPlayGenaralMiniGame
{
    public SIRobotBehaviours SIRobotBehavioursObj;
    public QueueImageBehaviours QueueTextBehavioursObj;
    public Text HintText;
    public Text TextGreat2;
    /// <summary>
    /// Sprites fill the queue in list order, so the first two must match "Asia" and "Americas" in
    /// that order.
    /// </summary>
    public List<Sprite> SpriteArr;
    public override void StartHTP()
    {
        base.StartHTP();
        // Only two labels are given, so ThreeButton here must hold no more than two entries.
        setValueButton(new List<string> { "Asia", "Americas" });
        setAlphaBt(0.3f);
        HintText.text = "Sort Flags";
        TextDes.text = "Observe the flag on the box.";
        MagicHand.Play("Normal");
        QueueTextBehavioursObj.Setup(SpriteArr);
        // GetComponentsInChildren skips inactive children, so at least three cartons must be
        // active here for index 2 to exist.
        QueueTextBehavioursObj.GetComponentsInChildren<CartonResponse>()[2].gameObject.SetActive(false);
        OMCommon.AlphaCanvasGroup(this.gameObject, 1, 0.5f).setOnComplete(() =>
        {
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
        TextDes.text = "Sort to the correct continent.";
        setAlphaBt(1f);
        LeanTween.moveLocal(MagicHand.gameObject, ThreeButton[0].transform.localPosition, 0.5f);
        yield return new WaitForSeconds(0.5f);
        MagicHand.Play("Tap");
        yield return new WaitForSeconds(0.5f);
        // The first flag goes to "Asia" on button 0, and TextGreat2 marks this first correct sort.
        GameObject GO = QueueTextBehavioursObj.Dequeue();
        SIRobotBehavioursObj.AddBox(GO);
        SIRobotBehavioursObj.ChangeState(SIRobotBehaviours.State.Correct);
        TextGreat2.gameObject.SetActive(true);
        setAlphaBt(0f);
        yield return new WaitForSeconds(0.5f);
        MagicHand.Play("Normal");
        setAlphaBt(1f);
        yield return new WaitForSeconds(1f);
        LeanTween.moveLocal(MagicHand.gameObject, ThreeButton[1].transform.localPosition, 0.5f);
        yield return new WaitForSeconds(1f);
        MagicHand.Play("Tap");
        yield return new WaitForSeconds(0.5f);
        TextGreat.gameObject.SetActive(true);
        setAlphaBt(0f);
        MagicHand.gameObject.SetActive(false);
        // The second flag goes to "Americas" on button 1, and TextGreat marks this second sort.
        GO = QueueTextBehavioursObj.Dequeue();
        SIRobotBehavioursObj.AddBox(GO);
        SIRobotBehavioursObj.ChangeState(SIRobotBehaviours.State.Correct);
        yield return new WaitForSeconds(0.5f);
        // A third dequeue clears the hidden slot, and its result is not used, before the robot
        // switches to Win.
        QueueTextBehavioursObj.Dequeue();
        SIRobotBehavioursObj.ChangeState(SIRobotBehaviours.State.Win);
    }
    public override void ResetHowToPlay()
    {
        base.ResetHowToPlay();
        HintText.gameObject.SetActive(false);
        TextGreat2.gameObject.SetActive(false);
        SIRobotBehavioursObj.ChangeState(SIRobotBehaviours.State.Default);
        // Each of the two dequeued objects is destroyed rather than returned to the queue.
        var Go = QueueTextBehavioursObj.Dequeue();
        Destroy(Go);
        Go = QueueTextBehavioursObj.Dequeue();
        Destroy(Go);
    }
}
