/*
 * Demonstrates the flag-matching luggage game. Once the panel's tween completes, the hand taps the
 * middle button, the luggage is shown winning and the belt stops. After 2 s the tutorial ends
 * itself through StopHowToPlay. ResetHowToPlay stops the belt and hides the luggage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class HowToPlayGTCT : HowToPlayGenaralMiniGame
{
    public BeltBody BeltObj;
    public Luggage LuggageObj;

    public override void StartHTP()
    {
        base.StartHTP();
        TextDes.text = "Observe flag on luggage";
        // The buttons show at partial alpha while the flag is observed, then go fully visible for
        // the choice.
        setAlphaBt(0.3f);
        MagicHand.Play("Normal");
        OMCommon.AlphaCanvasGroup(gameObject, 1f, 0.5f, 1f).setOnComplete(() => {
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

        LeanTween.moveLocal(MagicHand.gameObject, ThreeButton[1].transform.localPosition, .5f);
        setAlphaBt(1f);
        TextDes.text = "Match to correct country.";
        yield return new WaitForSeconds(1f);
        MagicHand.Play("Tap");
        yield return new WaitForSeconds(.5f);
        TextGreat.gameObject.SetActive(true);
        setAlphaBt(0f);
        // The belt stops at the moment of success so the winning luggage stays still.
        BeltObj.StopMoving();

        LuggageObj.ChangeState(Luggage.State.Win);
        MagicHand.gameObject.SetActive(false);
        yield return new WaitForSeconds(2);
        LuggageObj.gameObject.SetActive(false);

        StopHowToPlay();

    }

    public override void ResetHowToPlay()
    {
        base.ResetHowToPlay();
        // Stopping the belt and hiding the luggage on reset ensures a later start does not begin
        // mid-motion.
        BeltObj.StopMoving();
        LuggageObj.gameObject.SetActive(false);
    }
}
