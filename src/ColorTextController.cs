/*
 * Applies the palette colour to the Text on this object, instantly or via LeanTween. Awake caches
 * the Text for ChangeColorMessage.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class ColorTextController : ColorChangeable
{

    Color colorRef;
    Color temp;
    bool isStarted = false;

    Text Text;
    
    bool isChanged = false;

	void Awake()
	{
		Text=GetComponent<Text>();
	}

    internal override void ChangeColor(float duration)
    {
        base.ChangeColor(duration);
        LeanTween.colorText(gameObject.GetComponent<RectTransform>(), GetColor(), duration);
    }

    internal override void ChangeColor()
    {
        base.ChangeColor();
        GetComponent<Text>().color=GetColor();
    }

    public void ChangeColorMessage(Color color)
    {
        Text.color = color;
	}
}
