/*
 * Applies the palette colour to this object's SpriteRenderer, instantly or as a LeanTween tween.
 */
using UnityEngine;

public class ColorSpriteController : ColorChangeable {

    internal override void ChangeColor(float duration)
    {
        base.ChangeColor(duration);
        LeanTween.color(gameObject, GetColor(), duration);

    }

    internal override void ChangeColor()
    {
        base.ChangeColor();
        GetComponent<SpriteRenderer>().color=GetColor();
    }
}
