/*
 * Gives a purchase button a press highlight and a click callback. Pointer down swaps the stroke
 * image to a highlight color, and pointer up waits 0.5 s, then tweens back to the default color
 * over 0.3 s. Clicks reach OnClickButton only while isActive is true, and SetText picks a diamond
 * or gold icon for the price.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using UnityEngine.UI;

public class ButtonBuyEffect : MonoBehaviour,IPointerDownHandler,IPointerUpHandler 
{
	public Image ImageStrokeBg;
	public Text LableText;
	public Image Icon;
	public delegate void CallBackButtonClick();

	public CallBackButtonClick OnClickButton;

	Color32 defaultColor32;
	Color32 changeColor32;

	public bool UseColorDefault = true;
	[System.NonSerialized]
	public bool isActive = true;
	// Use this for initialization
	void Start () 
	{

		GetComponent<Button>().onClick.AddListener(()=> 
		{
			if(!isActive)
			{
				return;
			}
			if(OnClickButton != null)
			{
				OnClickButton();
			}
		});
		// When UseColorDefault is false, defaultColor32 is only set by SetUpColorManual, which
		// should run before the first press so the restore has a color to return to.
		if(UseColorDefault)
		{
			defaultColor32 = OMManagerMain.Instance.ColorBlueDarkDack;
			ImageStrokeBg.color = defaultColor32;
		}
		changeColor32 = OMManagerMain.Instance.ColorTextYellow;
	}

	public void SetUpColorManual(Color32 colorStart)
	{
		defaultColor32 = colorStart;
		ImageStrokeBg.color =defaultColor32;
		LableText.color = colorStart;
	}

	public void OnPointerDown(PointerEventData data)
	{
		ChangeColorBg();
		// A quick re-press cancels the pending restore; stopping by name matches the string-based
		// start in OnPointerUp.
		StopCoroutine("autoReturnOldColor");
	}

	public void OnPointerUp(PointerEventData data)
	{
		StartCoroutine("autoReturnOldColor");
	}

	public void SetText(string text,TypeMoney type) 
	{
		if(type == TypeMoney.DIAMOND)
		{
			Icon.sprite = OMManagerMain.Instance.IconDiamond;
		}else
		{
			Icon.sprite = OMManagerMain.Instance.IconGold;
		}
		// Resizes the icon to the pixel size of the sprite just chosen.
		Icon.SetNativeSize();

		GetComponentInChildren<AlignTextIcon>().SetText(text);
	}

	void ChangeColorBg()
	{
		ImageStrokeBg.color = changeColor32;
	}

	IEnumerator autoReturnOldColor()
	{
		yield return new WaitForSeconds(0.5f);

		LeanTween.color(ImageStrokeBg.GetComponent<RectTransform>(),defaultColor32,0.3f);
	}

	public void ResetColor()
	{
		ImageStrokeBg.color = defaultColor32;
	}
}
