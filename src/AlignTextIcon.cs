using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x020004EA RID: 1258
public class AlignTextIcon : MonoBehaviour
{
	// Token: 0x06002EDA RID: 11994 RVA: 0x0004E33F File Offset: 0x0004C53F
	private void Start()
	{
		if (this.CheckWhenStart)
		{
			this.CheckAlign();
		}
	}

	// Token: 0x06002EDB RID: 11995 RVA: 0x001171E4 File Offset: 0x001153E4
	public void CheckAlign()
	{
		// Assumes TextA and Icon share a parent that anchors x = 0 at the alignment point; both
		// pivots are moved to the left edge so SetNewX places left edges.
		this.oldText = this.TextA.text;
		this.TextA.rectTransform.pivot = new Vector2(0f, 0.5f);
		this.Icon.rectTransform.pivot = new Vector2(0f, 0.5f);
		// Widths include the local scale. Example: text 100 wide at scale 0.5 gives 50, with icon
		// 40 and distance 17, a total of 107.
		float num = this.TextA.GetComponent<Text>().preferredWidth * this.TextA.transform.localScale.x;
		float num2 = this.Icon.rectTransform.sizeDelta.x * this.Icon.transform.localScale.x;
		float num3 = num + num2 + this.distance;
		float newX = 0f;
		if (this.typeAlign == AlignTextIconEnum.CENTER)
		{
			// With a total of 107, center puts the icon at -53.5 and the text at -53.5 + 40 + 17 =
			// 3.5.
			newX = -num3 / 2f;
			this.TextA.alignment = TextAnchor.MiddleLeft;
		}
		else if (this.typeAlign == AlignTextIconEnum.LEFT)
		{
			newX = 0f;
			this.TextA.alignment = TextAnchor.MiddleLeft;
		}
		else if (this.typeAlign == AlignTextIconEnum.RIGHT)
		{
			newX = -num3;
			this.TextA.alignment = TextAnchor.MiddleLeft;
		}
		OMCommon.SetNewX(this.Icon, newX);
		// The icon is placed first and the text to its right.
		OMCommon.SetNewX(this.TextA, newX + num2 + this.distance);
	}

	// Token: 0x06002EDC RID: 11996 RVA: 0x0004E34E File Offset: 0x0004C54E
	public void SetText(string textForA)
	{
		this.TextA.text = textForA;
		this.CheckAlign();
	}

	// Token: 0x06002EDD RID: 11997 RVA: 0x0004E362 File Offset: 0x0004C562
	public void SetText(int textForA, bool isShowEffet = false)
	{
		// score is stored even when animating, so AddScore builds on the target value, not the
		// number currently shown.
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

	// Token: 0x06002EDE RID: 11998 RVA: 0x0004E39F File Offset: 0x0004C59F
	public void AddScore(int textForA, bool isShowEffet = false)
	{
		// Zero is ignored so no tween or realign runs for a no-op.
		if (textForA == 0)
		{
			return;
		}
		this.score += textForA;
		this.SetText(this.score, isShowEffet);
	}

	// Token: 0x06002EDF RID: 11999 RVA: 0x00117314 File Offset: 0x00115514
	public void AddScoreNoNeedAlign(int textForA, bool isShowEffet = false)
	{
		if (textForA == 0)
		{
			return;
		}
		this.score += textForA;
		if (isShowEffet)
		{
			// DOText reaches the new string in 0.3 s, scrambling with numerals, but the layout is
			// not realigned, so a longer number can overlap the icon.
			this.TextA.DOText(string.Empty + this.score, 0.3f, true, ScrambleMode.Numerals, null).SetEase(Ease.Linear).SetAutoKill(false).Pause<Tweener>();
			this.TextA.DOPlay();
		}
		else
		{
			this.TextA.text = string.Empty + this.score;
		}
	}

	// Token: 0x06002EE0 RID: 12000 RVA: 0x00117390 File Offset: 0x00115590
	private void scaleAddScore(int scoreS)
	{
		// Realigns only when the tween completes, since preferredWidth is only final once the full
		// text is shown.
		this.TextA.DOText(string.Empty + scoreS, 0.3f, true, ScrambleMode.Numerals, null).SetEase(Ease.Linear).SetAutoKill(false).Pause<Tweener>().OnComplete(delegate
		{
			this.CheckAlign();
		});
		this.TextA.DOPlay();
	}

	// Token: 0x06002EE1 RID: 12001 RVA: 0x0004E3C3 File Offset: 0x0004C5C3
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
		// SetNativeSize changes sizeDelta, so it must run before CheckAlign measures the icon.
		this.Icon.SetNativeSize();
		this.TextA.text = textForA;
		this.CheckAlign();
	}

	// Token: 0x06002EE2 RID: 12002 RVA: 0x0004E405 File Offset: 0x0004C605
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

	// Token: 0x040024BD RID: 9405
	public Text TextA;

	// Token: 0x040024BE RID: 9406
	public Image Icon;

	// Token: 0x040024BF RID: 9407
	public AlignTextIconEnum typeAlign;

	// Token: 0x040024C0 RID: 9408
	[NonSerialized]
	public int score;

	// Token: 0x040024C1 RID: 9409
	public float distance = 17f;

	// Token: 0x040024C2 RID: 9410
	private string oldText = string.Empty;

	// Token: 0x040024C3 RID: 9411
	public bool CheckWhenStart = true;
}
