/*
 * Recolours the SpriteRenderer from the palette, but replaces the colour's alpha with Alpha for
 * both the instant set and the tween.
 */
using UnityEngine;

public class ColorSpriteAlphaController : ColorChangeable{


    [Range(0, 1)]
    public float Alpha;

    internal override void ChangeColor(float duration)
    {
        base.ChangeColor(duration);
        LeanTween.color(gameObject, GetColor(), duration);

    }

    internal override void ChangeColor()
    {
        base.ChangeColor();
        GetComponent<SpriteRenderer>().color = GetColor();

    }

    public override Color GetColor()
    {
        Color color = base.GetColor();
        color.a = Alpha;
        return color;
    }
}
