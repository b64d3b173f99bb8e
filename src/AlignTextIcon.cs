/*
 * Lays out an icon followed by a text label on one horizontal line, and keeps that layout right
 * whenever the text changes. CheckAlign measures both parts, then places them with left pivots
 * around X = 0 according to typeAlign. Every text setter calls it either directly or, for animated
 * numbers, when the DOTween text tween completes. The score field holds the running number that
 * AddScore and the int setters write. The NoNeedAlign variants change the text without moving
 * anything.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AlignTextIcon : MonoBehaviour
{
	private void Start()
	{
		if (this.CheckWhenStart)
		{
			this.CheckAlign();
		}
	}

	/// <summary>
	/// Both pivots are forced to the left edge, so the X passed to SetNewX is each element's left
	/// side, and the widths include localScale.x. Example for CENTER: text 100, icon 40 and
	/// distance 17 give a total of 157, so the icon is placed at -78.5 and the text at -78.5 + 40 +
	/// 17 = -21.5, centring the pair on 0.
	/// </summary>
	public void CheckAlign()
	{
		this.oldText = this.TextA.text;
		this.TextA.rectTransform.pivot = new Vector2(0f, 0.5f);
		this.Icon.rectTransform.pivot = new Vector2(0f, 0.5f);
		float textWidth = this.TextA.GetComponent<Text>().preferredWidth * this.TextA.transform.localScale.x;
		float iconWidth = this.Icon.rectTransform.sizeDelta.x * this.Icon.transform.localScale.x;
		float totalWidth = textWidth + iconWidth + this.distance;
		float newX = 0f;
		if (this.typeAlign == AlignTextIconEnum.CENTER)
		{
			newX = -totalWidth / 2f;
			this.TextA.alignment = TextAnchor.MiddleLeft;
		}
		else if (this.typeAlign == AlignTextIconEnum.LEFT)
		{
			newX = 0f;
			this.TextA.alignment = TextAnchor.MiddleLeft;
		}
		else if (this.typeAlign == AlignTextIconEnum.RIGHT)
		{
			newX = -totalWidth;
			this.TextA.alignment = TextAnchor.MiddleLeft;
		}
		OMCommon.SetNewX(this.Icon, newX);
		OMCommon.SetNewX(this.TextA, newX + iconWidth + this.distance);
	}

	public void SetText(string textForA)
	{
		this.TextA.text = textForA;
		this.CheckAlign();
	}

	public void SetText(int textForA, bool isShowEffet = false)
	{
		this.score = textForA;
		if (isShowEffet)
		{
			this.scaleAddScore(this.score);
		}
		else
		{
			this.TextA.text = string.Empty + textForA;
			this.CheckAlign();
		}
	}

	/// <summary>
	/// A zero amount is ignored, so no tween or layout runs for it; any other amount is added and
	/// the sum goes through SetText(int, bool).
	/// </summary>
	public void AddScore(int textForA, bool isShowEffet = false)
	{
		if (textForA == 0)
		{
			return;
		}
		this.score += textForA;
		this.SetText(this.score, isShowEffet);
	}

	public void AddScoreNoNeedAlign(int textForA, bool isShowEffet = false)
	{
		if (textForA == 0)
		{
			return;
		}
		this.score += textForA;
		if (isShowEffet)
		{
			this.TextA.DOText(string.Empty + this.score, 0.3f, true, ScrambleMode.Numerals, null).SetEase(Ease.Linear).SetAutoKill(false).Pause<Tweener>();
			this.TextA.DOPlay();
		}
		else
		{
			this.TextA.text = string.Empty + this.score;
		}
	}

	/// <summary>
	/// Alignment waits for OnComplete because the label's preferredWidth keeps changing while
	/// DOText reveals the digits.
	/// </summary>
	private void scaleAddScore(int scoreS)
	{
		this.TextA.DOText(string.Empty + scoreS, 0.3f, true, ScrambleMode.Numerals, null).SetEase(Ease.Linear).SetAutoKill(false).Pause<Tweener>().OnComplete(delegate
		{
			this.CheckAlign();
		});
		this.TextA.DOPlay();
	}

	public void SetText(string textForA, TypeMoney typeOfMoney)
	{
		if (typeOfMoney == TypeMoney.DIAMOND)
		{
			this.TextA.color = OMManagerMain.Instance.ColorTextDiamond;
			this.Icon.sprite = OMManagerMain.Instance.IconDiamond;
		}
		else
		{
			this.TextA.color = OMManagerMain.Instance.ColorTextGold;
			this.Icon.sprite = OMManagerMain.Instance.IconGold;
		}
		this.Icon.SetNativeSize();
		this.TextA.text = textForA;
		this.CheckAlign();
	}

	public void SetTextNoNeedAlign(int textForA, bool isAnimation = true)
	{
		this.score = textForA;
		if (isAnimation)
		{
			this.TextA.DOText(string.Empty + this.score, 0.3f, true, ScrambleMode.Numerals, null).SetEase(Ease.Linear).SetAutoKill(false).Pause<Tweener>();
			this.TextA.DOPlay();
		}
		else
		{
			this.TextA.text = string.Empty + textForA;
		}
	}

	public Text TextA;

	public Image Icon;

	public AlignTextIconEnum typeAlign;

	[NonSerialized]
	public int score;

	public float distance = 17f;

	private string oldText = string.Empty;

	public bool CheckWhenStart = true;
}
