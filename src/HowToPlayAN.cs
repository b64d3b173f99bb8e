/*
 * Scripts the addition tutorial. StartHTP stages the buttons, the text and the number display.
 * When the panel's canvas-group tween completes, StarthowToPlay runs a timed demo in which the
 * hand taps the right answer and the chalkboard turns happy. ResetHowToPlay puts the staged layout
 * back so StartHTP can run again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HowToPlayAN : HowToPlayGenaralMiniGame
{

    public SmallChalkboard SmallChalkBoardObj;
    public NumberAppearArea NumberAppearAreaObj;

    public override void StartHTP()
    {
        base.StartHTP();

        SmallChalkBoardObj.gameObject.SetActive(false);

        // The demo taps index 1, the "6", which is 2 + 4 from the numbers passed to SetupAndRun
        // below.
        setValueButton(new List<string> { "3", "6", "8" });
        OMCommon.SetNewY(TextDes.gameObject, -250);
        TextDes.text = "Observe the numbers, do the addition.";
        setAlphaBt(0f);
        MagicHand.Play("Normal");
        NumberAppearAreaObj.gameObject.SetActive(true);
        NumberAppearAreaObj.SetupAndRun(new List<string> { "2", "4" },0.8f, new List<int> { 0, 2 });

        // The coroutine starts only if IsSkipButton is false when the tween completes. Starting it
        // by name lets it be stopped by name.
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
        // The number area plays for 2.5 s before it is hidden and the chalkboard takes its place.
        yield return new WaitForSeconds(2.5f);

        NumberAppearAreaObj.gameObject.SetActive(false);

        SmallChalkBoardObj.gameObject.SetActive(true);
        SmallChalkBoardObj.ChangeState(SmallChalkboard.State.None);
        setAlphaBt(1f);
        LeanTween.moveLocal(MagicHand.gameObject, ThreeButton[1].transform.localPosition, 0.5f);
        TextDes.text = "Choose the correct answer.";
        // The text moves up from -250 to 90 for the answer step and must be moved back down on the
        // next StartHTP.
        OMCommon.SetNewY(TextDes.gameObject, 90);
        yield return new WaitForSeconds(1f);
        MagicHand.Play("Tap");
        yield return new WaitForSeconds(0.5f);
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

        // Hides each text slot so no number from the last run is visible when the area is shown
        // again.
        for (int i = 0;i< NumberAppearAreaObj.TextSlots.Length; i ++)
        {
            NumberAppearAreaObj.TextSlots[i].gameObject.SetActive(false);
        }
    }

}
