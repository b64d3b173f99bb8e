/*
 * Demonstrates the symbol-guessing bomb game, with each guess a colour and shape pair taken from
 * the packs. The first guess marks slot 0 correct and slot 1 wrong. Both slots are reset, and the
 * second guess reuses the first pair and changes the second, so both turn correct. Then the slots
 * are hidden and the end panel shows a win. StartHTP and ResetHowToPlay put the two slots back to
 * their starting state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Frontend;

public class HowToPlayGTCS : HowToPlayGenaralMiniGame
{
    public ColorPack colorPack;
    public ShapePack shapePack;

    public GTCSBombSlot[] BombSlotObj;
    public EndSetBomb EndSetBombObj;

    public override void StartHTP()
    {
        base.StartHTP();
        // Only indices 0 and 1 are set up, so BombSlotObj needs at least two entries. The hiding
        // loop near the end walks the whole array.
        for (int i = 0; i < 2; i++)
        {
            BombSlotObj[i].Init(null);
        }

        BombSlotObj[0].SetFocus();
        TextDes.text = "Guess the secret symbols.";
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
        LeanTween.moveLocal(MagicHand.gameObject, ThreeButton[0].transform.localPosition, .3f);
        yield return new WaitForSeconds(.3f);
        MagicHand.Play("Tap");
        yield return new WaitForSeconds(.5f);
        // The tapped button is hidden until the second round shows it again.
        ThreeButton[0].gameObject.SetActive(false);
        // ColorShapeCore must be a struct, since its fields are set without new. Each SetValue
        // therefore gets its own copy, and reusing value later does not change a slot already
        // filled.
        ColorShapeCore value;
        // Pair (5, 4) is the right first symbol. It is used again in the second round, so both
        // places must change together.
        value.Color = colorPack.ColorValues[5].Color;
        value.Shape = shapePack.ShapeVariables[4].Shape;
        BombSlotObj[0].SetValue(value);
        BombSlotObj[0].RemoveFocus();
        BombSlotObj[1].SetFocus();
        MagicHand.Play("Normal");
        yield return new WaitForSeconds(.5f);
        LeanTween.moveLocal(MagicHand.gameObject, ThreeButton[2].transform.localPosition, .3f);
        yield return new WaitForSeconds(.3f);
        MagicHand.Play("Tap");
        yield return new WaitForSeconds(.5f);

        TextDes.text = "Correct inputs will show green indicators.";
        setAlphaBt(0f);
        // Pair (0, 2) is the wrong second symbol. Pair (1, 3), used later, is the right one.
        value.Color = colorPack.ColorValues[0].Color;
        value.Shape = shapePack.ShapeVariables[2].Shape;
        BombSlotObj[1].SetValue(value);
        BombSlotObj[1].RemoveFocus();
        BombSlotObj[1].SetWrong();
        BombSlotObj[0].SetCorrect();
        yield return new WaitForSeconds(1.5f);
        // Both slots are cleared and slot 0 gets focus again so the second guess starts from the
        // first symbol.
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
        value.Color = colorPack.ColorValues[5].Color;
        value.Shape = shapePack.ShapeVariables[4].Shape;
        BombSlotObj[0].SetValue(value);
        BombSlotObj[0].RemoveFocus();
        BombSlotObj[1].SetFocus();
        MagicHand.Play("Normal");
        yield return new WaitForSeconds(.5f);
        LeanTween.moveLocal(MagicHand.gameObject, ThreeButton[1].transform.localPosition, .3f);
        yield return new WaitForSeconds(.3f);
        MagicHand.Play("Tap");
        yield return new WaitForSeconds(.5f);
        setAlphaBt(0f);
        value.Color = colorPack.ColorValues[1].Color;
        value.Shape = shapePack.ShapeVariables[3].Shape;
        BombSlotObj[1].SetValue(value);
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
