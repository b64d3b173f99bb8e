/*
 * Demonstrates the luggage capital-city game. Once the panel's tween completes, the hand moves to
 * the middle button and taps it. The luggage is shown winning, the belt stops and the tutorial
 * ends by itself. ResetHowToPlay stops the belt and hides the luggage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class HowToPlayGTCP : HowToPlayGenaralMiniGame
{
    public BeltBody BeltObj;
    public Luggage LuggageObj;
    public Text TextName;

    public override void StartHTP()
    {
        base.StartHTP();
        TextDes.text = "Read country name on luggage.";
        // The buttons show at partial alpha while the player reads the luggage, then go fully
        // visible when the choice starts.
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
        TextDes.text = "Match to correct capital city.";
        yield return new WaitForSeconds(1f);
        MagicHand.Play("Tap");
        yield return new WaitForSeconds(.5f);
        // The name text is hidden as the success text appears.
        TextName.gameObject.SetActive(false);
        TextGreat.gameObject.SetActive(true);
        setAlphaBt(0f);
        BeltObj.StopMoving();

        LuggageObj.ChangeState(Luggage.State.Win);
        MagicHand.gameObject.SetActive(false);
        yield return new WaitForSeconds(2);
        LuggageObj.gameObject.SetActive(false);

        // Unlike the chalkboard and bomb tutorials, this one calls StopHowToPlay itself after the
        // 2 s win display.
        StopHowToPlay();

    }

    public override void ResetHowToPlay()
    {
        base.ResetHowToPlay();
        BeltObj.StopMoving();
        LuggageObj.gameObject.SetActive(false);
    }
}
