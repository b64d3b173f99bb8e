/*
 * Trophy popup that fills its trophy group with test data from OneDataTrophy and spins a light.
 * Close only plays a sound, and OK uses the base behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopOutNewTrophy : BrainDudePopOutBase
{

    public GameObject RotateLightObj;

    public OneGroupTrophy GroupTrophyObj;

    public override void Start()
    {
        base.Start();
        OneDataTrophy a, b;
        b = new OneDataTrophy();
        a = b.GetDataTest();
        GroupTrophyObj.StartGroupTrophy(a, true);


        LeanTween.rotateZ(RotateLightObj, 180, 4f).setLoopClamp();
    }

    /// <summary>
    /// Overrides the base close without calling it, so this button only plays a sound.
    /// </summary>
    public override void clickButtonClose()
    {
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_ok);
    }
    public override void clickButtonOK()
    {
        base.clickButtonOK();
    }
}
