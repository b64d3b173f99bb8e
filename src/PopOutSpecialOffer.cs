/*
 * Special-offer popup that moves the top bar's money display in on start and back on close; its OK
 * handler does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopOutSpecialOffer : BrainDudePopOutBase
{

    public Text TextDesciption;
    public Image Imagelogo;

    public override void Start()
    {
        base.Start();
		TopBarAvatar.Instance.MoveMoney (true);
    }

    public override void clickButtonClose()
    {
        base.clickButtonClose();
		TopBarAvatar.Instance.MoveMoney (false);
    }



    public override void clickButtonOK()
    {

    }
}
