/*
 * Applies the inherited palette colour to this object's Image, either at once or as a LeanTween
 * colour tween over duration. ChangeColorMessage sets any colour directly.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class ColorImageController : ColorChangeable {

    Color colorRef;
    Color temp;
    bool isStarted = false;
    Image Image;


    bool isChanged = false;

    

    internal override void ChangeColor(float duration)
    {
        base.ChangeColor(duration);
        LeanTween.color(GetComponent<RectTransform>(), GetColor(), duration);
    }

    internal override void ChangeColor()
    {
        base.ChangeColor();
        GetComponent<Image>().color = GetColor();
    }

    public void ChangeColorMessage(Color color)
    {
        GetComponent<Image>().color = color;

    }
}
