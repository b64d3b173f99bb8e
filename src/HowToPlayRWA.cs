/*
 * Plays the right-or-wrong tutorial for animal descriptions. StartHTP dims the buttons to 0.3
 * alpha and fades the panel in, then starts StarthowToPlay unless a reset already set
 * IsSkipButton. The coroutine brings the buttons to full alpha, taps ThreeButton[1], and shows
 * success on the bulbs, host, tracker and TextGreat. After the base stop, ResetHowToPlay returns
 * those three objects to their idle state.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;


public class HowToPlayRWA : HowToPlayGenaralMiniGame
{
    public LightBulbsController LightBulbsControllerObj;
    public GameShowBody GameShowBodyObj;
    public QuestionTracker QuestionTracker1Obj;
    public override void StartHTP()
    {
        base.StartHTP();
        TextDes.text = "Check the animal description on the screen.";
        setAlphaBt(0.3f);
        MagicHand.Play("Normal");
        OMCommon.AlphaCanvasGroup(this.gameObject, 1, 0.5f).setOnComplete(() =>
        {
            if (!IsSkipButton)
            {
                // The name-based start matches the name-based StopCoroutine in the base class.
                StartCoroutine("StarthowToPlay");
            }
        });
    }
    IEnumerator StarthowToPlay()
    {
        TextDes.gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        setAlphaBt(1f);
        LeanTween.moveLocal(MagicHand.gameObject, ThreeButton[1].transform.localPosition, 0.5f);
        TextDes.text = "Choose if it’s right or wrong.";
        yield return new WaitForSeconds(1f);
        MagicHand.Play("Tap");
        yield return new WaitForSeconds(0.5f);
        // The tapped answer counts as correct, so all three scene objects show success together.
        LightBulbsControllerObj.ChangeState(LightBulbsController.State.Correct);
        GameShowBodyObj.ChangeState(GameShowBody.State.Happy);
        QuestionTracker1Obj.Fill();
        TextGreat.gameObject.SetActive(true);
        setAlphaBt(0f);
        MagicHand.gameObject.SetActive(false);
    }
    public override void ResetHowToPlay()
    {
        base.ResetHowToPlay();
        LightBulbsControllerObj.ChangeState(LightBulbsController.State.None);
        GameShowBodyObj.ChangeState(GameShowBody.State.None);
        // The tracker is reset here, undoing the Fill done by the demo.
        QuestionTracker1Obj.SetSetTracker();
    }

}
