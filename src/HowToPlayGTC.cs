/*
 * Demonstrates the code-guessing bomb game with two slots. The first guess is 3 then 8: slot 0 is
 * marked correct and slot 1 wrong. Both slots are reset and the second guess, 3 then 6, marks both
 * correct. Then the slots are hidden and the end panel shows a win. StartHTP and ResetHowToPlay
 * both put the two slots back to their starting state, and focus moves from slot to slot to show
 * where the next tap lands.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Frontend;

public class HowToPlayGTC : HowToPlayGenaralMiniGame
{
    public GTCBombSlot[] BombSlotObj;
    public EndSetBomb EndSetBombObj;

    public override void StartHTP()
    {
        base.StartHTP();
        // The demo taps index 0 ("3"), then index 2 ("8") for the wrong guess, then index 1 ("6")
        // for the right one.
        setValueButton(new List<string> { "3", "6", "8" });
        // Only indices 0 and 1 are set up, so BombSlotObj needs at least two entries. The hiding
        // loop near the end walks the whole array.
        for (int i = 0; i < 2; i++)
        {
            BombSlotObj[i].Init(null);
        }

        BombSlotObj[0].SetFocus();
        TextDes.text = "Guess the secret code.";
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
        yield return new WaitForSeconds(.1f);
        LeanTween.moveLocal(MagicHand.gameObject ,ThreeButton[0].transform.localPosition, .3f);
        yield return new WaitForSeconds(.3f);
        MagicHand.Play("Tap");
        yield return new WaitForSeconds(.5f);
        // The tapped button is hidden until the second round shows it again.
        ThreeButton[0].gameObject.SetActive(false);

        BombSlotObj[0].SetValue(3);
        BombSlotObj[0].RemoveFocus();
        BombSlotObj[1].SetFocus();
        MagicHand.Play("Normal");
        yield return new WaitForSeconds(.5f);
        LeanTween.moveLocal(MagicHand.gameObject, ThreeButton[2].transform.localPosition, .3f);
        yield return new WaitForSeconds(.3f);
        MagicHand.Play("Tap");
        yield return new WaitForSeconds(.5f);

        // The buttons fade out while the first result shows: slot 1 holds the wrong 8 and slot 0
        // holds the right 3.
        TextDes.text = "Correct inputs will turn green.";
        setAlphaBt(0f);
        BombSlotObj[1].SetValue(8);
        BombSlotObj[1].RemoveFocus();
        BombSlotObj[1].SetWrong();
        BombSlotObj[0].SetCorrect();
        yield return new WaitForSeconds(1.5f);
        // Both slots are cleared and slot 0 gets focus again so the second guess starts over from
        // the first digit.
        BombSlotObj[0].Reset();
        BombSlotObj[1].Reset();
        BombSlotObj[0].SetFocus();
        TextDes.text = "Keep guessing to defuse the bomb.";
        setAlphaBt(1f);
        ThreeButton[0].gameObject.SetActive(true);
        MagicHand.Play("Normal");
        yield return new WaitForSeconds(.2f);
        LeanTween.moveLocal(MagicHand.gameObject, ThreeButton[0].transform.localPosition, .3f);
        yield return new WaitForSeconds(.3f);
        MagicHand.Play("Tap");
        yield return new WaitForSeconds(.5f);
        ThreeButton[0].gameObject.SetActive(false);

        BombSlotObj[0].SetValue(3);
        BombSlotObj[0].RemoveFocus();
        BombSlotObj[1].SetFocus();
        MagicHand.Play("Normal");
        yield return new WaitForSeconds(.5f);
        LeanTween.moveLocal(MagicHand.gameObject, ThreeButton[1].transform.localPosition, .3f);
        yield return new WaitForSeconds(.3f);
        MagicHand.Play("Tap");
        yield return new WaitForSeconds(.5f);
        setAlphaBt(0f);
        BombSlotObj[1].SetValue(6);
        BombSlotObj[1].SetCorrect();
        BombSlotObj[0].SetCorrect();
        BombSlotObj[1].RemoveFocus();
        MagicHand.gameObject.SetActive(false);
        yield return new WaitForSeconds(.2f);
        // All slots are hidden before SetWin so only the end panel remains.
        for (int i = 0; i < BombSlotObj.Length; i++)
        {
            BombSlotObj[i].gameObject.SetActive(false);
        }

        EndSetBombObj.SetWin();
    }

    public override void ResetHowToPlay()
    {
        base.ResetHowToPlay();
        for (int i = 0; i < 2; i++)
        {
            BombSlotObj[i].Init(null);
        }
    }

}
