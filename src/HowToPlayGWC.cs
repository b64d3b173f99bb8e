/*
 * Runs the tutorial for the spelling mini game. StartHTP labels the three answer buttons, prepares
 * the TV, and sets up the input cells for the word "USA". It then fades the panel in and starts
 * StarthowToPlay by name, unless a reset has already set IsSkipButton. The coroutine moves the
 * hand over the buttons in the order that spells the word. After the base class has stopped the
 * demo, ResetHowToPlay restores the TV and the cells.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;


public class HowToPlayGWC : HowToPlayGenaralMiniGame
{
    public InputCellContainerBehaviours InputCellContainerBehavioursObj;
    public GWTVBehaviour GWTVBehaviourObj;
    public override void StartHTP()
    {
        base.StartHTP();
        TextDes.text = "Observe the flag on the screen";
        setAlphaBt(0.3f);
        // Button 0 shows "A", button 1 "U" and button 2 "S". The coroutine taps them as 1, 2, 0,
        // so the cells fill in the order U, S, A.
        setValueButton(new List<string>() { "A", "U", "S" });
        MagicHand.Play("Normal");
        var GWConfigVar = new GWConfigVar(GWScrollType.TypeC, 3);
        GWTVBehaviourObj.SetupTv(6, GWConfigVar);
        InputCellContainerBehavioursObj.SetUp("USA");
        OMCommon.AlphaCanvasGroup(this.gameObject, 1, 0.5f).setOnComplete(() =>
        {
            if (!IsSkipButton)
            {
                // Started by string so that the base StopHowToPlay, which stops "StarthowToPlay"
                // by name, can halt it.
                StartCoroutine("StarthowToPlay");
            }
        });
    }
    IEnumerator StarthowToPlay()
    {
        TextDes.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        TextDes.text = "Spell the country name.";
        setAlphaBt(1f);
        LeanTween.moveLocal(MagicHand.gameObject, ThreeButton[1].transform.localPosition, 0.5f);
        yield return new WaitForSeconds(0.5f);
        MagicHand.Play("Tap");
        yield return new WaitForSeconds(0.5f);
        // Each tapped button is hidden, so only the letters still to be used stay on screen as the
        // word builds.
        ThreeButton[1].gameObject.SetActive(false);
        InputCellContainerBehavioursObj.SetValueToCell("U");
        yield return new WaitForSeconds(0.3f);
        MagicHand.Play("Normal");
        LeanTween.moveLocal(MagicHand.gameObject, ThreeButton[2].transform.localPosition, 0.5f);
        yield return new WaitForSeconds(0.5f);
        MagicHand.Play("Tap");
        yield return new WaitForSeconds(0.5f);
        ThreeButton[2].gameObject.SetActive(false);
        InputCellContainerBehavioursObj.SetValueToCell("S");
        yield return new WaitForSeconds(0.3f);
        MagicHand.Play("Normal");
        LeanTween.moveLocal(MagicHand.gameObject, ThreeButton[0].transform.localPosition, 0.5f);
        yield return new WaitForSeconds(0.5f);
        MagicHand.Play("Tap");
        yield return new WaitForSeconds(0.5f);
        MagicHand.gameObject.SetActive(false);
        ThreeButton[0].gameObject.SetActive(false);
        InputCellContainerBehavioursObj.SetValueToCell("A");
        yield return new WaitForSeconds(0.2f);
        TextGreat.gameObject.SetActive(true);
        // The win state shows once the third letter is placed, and the input row is hidden at the
        // same moment.
        GWTVBehaviourObj.ChangeState(GWTVBehaviour.State.Win);
        InputCellContainerBehavioursObj.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        // After 0.7 seconds in Win, the TV goes back to None and leaves the scene idle.
        GWTVBehaviourObj.ChangeState(GWTVBehaviour.State.None);
    }

    public override void ResetHowToPlay()
    {
        base.ResetHowToPlay();
        // Calls SetUp with the same word again so the cells match what StartHTP prepared.
        InputCellContainerBehavioursObj.SetUp("USA");
        GWTVBehaviourObj.ChangeState(GWTVBehaviour.State.None);
    }
}
