/*
 * Runs a scripted demo of a subtraction game. StartHTP hides the chalkboard, labels three buttons,
 * places the hint low and runs the number area with "8" and "-3". After the panel fades in, and
 * unless skipped, the coroutine swaps the number area for the chalkboard. It then raises the hint,
 * moves the hand to the middle button and taps it, which sets the chalkboard to Happy.
 * ResetHowToPlay reverses the swap and hides every text slot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class HowToPlaySN : HowToPlayGenaralMiniGame
{
    public SmallChalkboard SmallChalkBoardObj;
    public NumberAppearArea NumberAppearAreaObj;

    public HowToPlaySN() {
    }
    public override void StartHTP()
    {
        base.StartHTP();

        SmallChalkBoardObj.gameObject.SetActive(false);

        setValueButton(new List<string>() { "4", "5", "7" });
        // The hint sits at y = -250 while the numbers show, and moves to y = 90 once the answer
        // buttons appear.
        OMCommon.SetNewY(TextDes.gameObject, -250);
        TextDes.text = "Observe the numbers, do the subtraction.";
        setAlphaBt(0);
        MagicHand.Play("Normal");

        NumberAppearAreaObj.gameObject.SetActive(true);
        NumberAppearAreaObj.SetupAndRun(new List<string>() { "8", "-3" }, 0.8f, new List<int>() { 0, 2 });
        OMCommon.AlphaCanvasGroup(gameObject, 1, 0.5f, 1).setOnComplete(() =>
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
        // The number area stays visible for 2.5 s before the chalkboard replaces it.
        yield return new WaitForSeconds(2.5f);
        NumberAppearAreaObj.gameObject.SetActive(false);
        SmallChalkBoardObj.gameObject.SetActive(true);
        SmallChalkBoardObj.ChangeState(SmallChalkboard.State.None);

        
        setAlphaBt(1);

        // ThreeButton[1] holds "5", which is 8 - 3, so the hand taps the middle button.
        LeanTween.moveLocal(MagicHand.gameObject, ThreeButton[1].transform.localPosition, 0.5f);
        TextDes.text = "Choose the correct answer.";
        OMCommon.SetNewY(TextDes.gameObject, 90);

        yield return new WaitForSeconds(1);
        MagicHand.Play("Tap");
        yield return new WaitForSeconds(0.5f);

        SmallChalkBoardObj.ChangeState(SmallChalkboard.State.Happy);

        TextGreat.gameObject.SetActive(true);

        setAlphaBt(0);

        MagicHand.gameObject.SetActive(false);
    }
    public override void ResetHowToPlay()
    {
        base.ResetHowToPlay();

        SmallChalkBoardObj.gameObject.SetActive(false);
        NumberAppearAreaObj.gameObject.SetActive(true);
       

        // Hides each slot one by one while the area object itself stays active.
        for (int i = 0; i < NumberAppearAreaObj.TextSlots.Length ; i++)
        {
            NumberAppearAreaObj.TextSlots[i].gameObject.SetActive(false);
        }

    }

}
