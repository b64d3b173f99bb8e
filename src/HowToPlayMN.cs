/*
 * Runs the tutorial for the multiplication game. StartHTP shows the numbers 3 and 5 through
 * NumberAppearAreaObj, with the chalkboard hidden and the answer buttons invisible. It then fades
 * in and starts StarthowToPlay unless a reset came first. The coroutine swaps the numbers for the
 * chalkboard, shows the buttons and taps the right product. ResetHowToPlay hides the board and
 * empties the number slots.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;


public class HowToPlayMN : HowToPlayGenaralMiniGame
{
    public SmallChalkboard SmallChalkBoardObj;
    public NumberAppearArea NumberAppearAreaObj;
    public override void StartHTP()
    {
        base.StartHTP();
        SmallChalkBoardObj.gameObject.SetActive(false);
        // Button 1 carries "15", the product 3 × 5 of the numbers shown, which is why the
        // coroutine taps ThreeButton[1].
        setValueButton(new List<string>() { "8", "15", "17" });
        // The description sits at y -250 while the numbers show, and moves to y 90 once the
        // question appears.
        OMCommon.SetNewY(TextDes.gameObject, -250);
        TextDes.text = "Observe the numbers, do the multiplication\t.";
        setAlphaBt(0f);
        MagicHand.Play("Normal");
        NumberAppearAreaObj.gameObject.SetActive(true);
        NumberAppearAreaObj.SetupAndRun(new List<string>() { "3", "5" }, 0.6f, new List<int>() { 0, 2 });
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
        // Leaves 2.5 seconds for the numbers to appear before they are hidden.
        yield return new WaitForSeconds(2.5f);
        NumberAppearAreaObj.gameObject.SetActive(false);
        SmallChalkBoardObj.gameObject.SetActive(true);
        SmallChalkBoardObj.ChangeState(SmallChalkboard.State.None);
        setAlphaBt(1f);
        LeanTween.moveLocal(MagicHand.gameObject, ThreeButton[1].transform.localPosition, 0.5f);
        TextDes.text = "Choose the correct answer.";
        OMCommon.SetNewY(TextDes.gameObject, 90);
        yield return new WaitForSeconds(1f);
        MagicHand.Play("Tap");
        yield return new WaitForSeconds(0.5f);
        // The chalkboard turns Happy at the tap, and the buttons fade out along with the hand.
        SmallChalkBoardObj.ChangeState(SmallChalkboard.State.Happy);
        TextGreat.gameObject.SetActive(true);
        setAlphaBt(0f);
        MagicHand.gameObject.SetActive(false);
    }
    public override void ResetHowToPlay()
    {
        base.ResetHowToPlay();
        SmallChalkBoardObj.gameObject.SetActive(false);
        NumberAppearAreaObj.gameObject.SetActive(true);
        // Each slot is hidden on its own while the area itself stays active, ready for StartHTP to
        // show the numbers again.
        for (int i = 0; i < NumberAppearAreaObj.TextSlots.Length; i++)
        {
            NumberAppearAreaObj.TextSlots[i].gameObject.SetActive(false);
        }
    }
}
