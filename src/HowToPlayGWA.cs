/*
 * Demonstrates the word-spelling game. StartHTP sets the clue text, the buttons, the screen scroll
 * and the input cells. The coroutine then taps buttons 1, 2 and 0, filling "D", "O", "G", and
 * shows a short win state on the screen. ResetHowToPlay sets the screen back to None and sets up
 * the cells again so another run starts empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class HowToPlayGWA : HowToPlayGenaralMiniGame
{
    public InputCellContainerBehaviours InputCellContainerBehavioursObj;
    public GWTVBehaviour GWTVBehaviourObj;
    public MovingInMask MovingInMaskObj;
    public override void StartHTP()
    {
        base.StartHTP();
        TextDes.text = "Observe the animal clue on the screen";
        // The moving object must carry a Text component, or this line throws.
        MovingInMaskObj.MovingObject.GetComponent<Text>().text = "Man’s best friend.";
        setAlphaBt(0.3f);
        // The button order differs from the spelling, so the hand jumps between indices 1, 2 and 0
        // to build the word.
        setValueButton(new List<string> { "G", "D", "O" });
        MagicHand.Play("Normal");

        var configVar = new GWConfigVar(GWScrollType.TypeC, 3f);
        GWTVBehaviourObj.SetupTv(6f, configVar);
        // ResetHowToPlay passes the same argument, so a reset leaves the cells as they are set
        // here.
        InputCellContainerBehavioursObj.SetUp("USA");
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
        yield return new WaitForSeconds(1f);
        TextDes.text = "Spell the animal name.";
        setAlphaBt(1f);
        LeanTween.moveLocal(MagicHand.gameObject, ThreeButton[1].transform.localPosition, .5f);
        yield return new WaitForSeconds(.5f);
        MagicHand.Play("Tap");
        yield return new WaitForSeconds(.5f);
        // Each tapped button is hidden so the used letters disappear, and all three are gone once
        // the word is complete.
        ThreeButton[1].gameObject.SetActive(false);
        InputCellContainerBehavioursObj.SetValueToCell("D");
        yield return new WaitForSeconds(.3f);
        MagicHand.Play("Normal");
        LeanTween.moveLocal(MagicHand.gameObject, ThreeButton[2].transform.localPosition, .5f);

        yield return new WaitForSeconds(.5f);
        MagicHand.Play("Tap");
        yield return new WaitForSeconds(.5f);
        ThreeButton[2].gameObject.SetActive(false);
        InputCellContainerBehavioursObj.SetValueToCell("O");
        yield return new WaitForSeconds(.3f);
        MagicHand.Play("Normal");
        LeanTween.moveLocal(MagicHand.gameObject, ThreeButton[0].transform.localPosition, .5f);

        yield return new WaitForSeconds(.5f);
        MagicHand.Play("Tap");
        yield return new WaitForSeconds(.5f);
        MagicHand.gameObject.SetActive(false);
        ThreeButton[0].gameObject.SetActive(false);
        InputCellContainerBehavioursObj.SetValueToCell("G");
        yield return new WaitForSeconds(.2f);
        TextGreat.gameObject.SetActive(true);
        // The Win state is held for 0.7 s, then set back to None.
        GWTVBehaviourObj.ChangeState(GWTVBehaviour.State.Win);
        InputCellContainerBehavioursObj.gameObject.SetActive(false);
        yield return new WaitForSeconds(.7f);
        GWTVBehaviourObj.ChangeState(GWTVBehaviour.State.None);
    }

    public override void ResetHowToPlay()
    {
        base.ResetHowToPlay();
        GWTVBehaviourObj.ChangeState(GWTVBehaviour.State.None);
        InputCellContainerBehavioursObj.SetUp("USA");
    }

}
