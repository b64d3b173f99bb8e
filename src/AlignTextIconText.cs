/*
 * Does the same layout as AlignTextIcon but for three parts in the order TextA, icon, TextB. The
 * gap between TextA and the icon is distance, and the gap between the icon and TextB is distance2.
 * The setters change only TextB and the icon sprite, then rerun CheckAlign, which measures TextA
 * as it stands.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AlignTextIconText : MonoBehaviour
{
	private void Start()
	{
		if (this.CheckWhenStart)
		{
			this.CheckAlign();
		}
	}

	/// <summary>
	/// Each text's rect width is first set to its scaled preferred width. Example for RIGHT: TextA
	/// 60, icon 30, TextB 50 and both gaps 17 give a total of 174, so TextA starts at -174, the
	/// icon at -97 and TextB at -50, ending exactly at 0.
	/// </summary>
	public void CheckAlign()
	{
		this.oldText = this.TextA.text;
		this.TextA.rectTransform.pivot = new Vector2(0f, 0.5f);
		this.TextB.rectTransform.pivot = new Vector2(0f, 0.5f);
		this.Icon.rectTransform.pivot = new Vector2(0f, 0.5f);
		float textAWidth = this.TextA.GetComponent<Text>().preferredWidth * this.TextA.transform.localScale.x;
		this.TextA.rectTransform.sizeDelta = new Vector2(textAWidth, this.TextA.rectTransform.sizeDelta.y);
		float textBWidth = this.TextB.GetComponent<Text>().preferredWidth * this.TextB.transform.localScale.x;
		this.TextB.rectTransform.sizeDelta = new Vector2(textBWidth, this.TextB.rectTransform.sizeDelta.y);
		float iconWidth = this.Icon.rectTransform.sizeDelta.x * this.Icon.transform.localScale.x;
		float totalWidth = textAWidth + this.distance + iconWidth + this.distance2 + textBWidth;
		float newX = 0f;
		if (this.typeAlign == AlignTextIconEnum.CENTER)
		{
			newX = -totalWidth / 2f;
			this.TextA.alignment = TextAnchor.MiddleLeft;
			this.TextB.alignment = TextAnchor.MiddleLeft;
		}
		else if (this.typeAlign == AlignTextIconEnum.LEFT)
		{
			newX = 0f;
			this.TextA.alignment = TextAnchor.MiddleLeft;
			this.TextB.alignment = TextAnchor.MiddleLeft;
		}
		else if (this.typeAlign == AlignTextIconEnum.RIGHT)
		{
			newX = -totalWidth;
			this.TextA.alignment = TextAnchor.MiddleRight;
			this.TextB.alignment = TextAnchor.MiddleRight;
		}
		OMCommon.SetNewX(this.TextA, newX);
		OMCommon.SetNewX(this.Icon, newX + textAWidth + this.distance);
		OMCommon.SetNewX(this.TextB, newX + textAWidth + this.distance + iconWidth + this.distance2);
	}

	public void SetText(string textForB)
	{
		this.TextB.text = textForB;
		this.CheckAlign();
	}

	public void SetText(string textForB, TypeMoney typeOfMoney)
	{
		if (typeOfMoney == TypeMoney.DIAMOND)
		{
			this.Icon.sprite = OMManagerMain.Instance.IconDiamond;
		}
		else
		{
			this.Icon.sprite = OMManagerMain.Instance.IconGold;
		}
		// SetNativeSize can change the icon's width, so it runs before CheckAlign reads sizeDelta.
		this.Icon.SetNativeSize();
		this.TextB.text = textForB;
		this.CheckAlign();
	}

	public Text TextA;

	public Image Icon;

	public Text TextB;

	public AlignTextIconEnum typeAlign;

	public float distance = 17f;

	public float distance2 = 17f;

	private string oldText = string.Empty;

	public bool CheckWhenStart = true;
}
