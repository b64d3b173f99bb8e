/*
 * Fills one metric row from a OneDataMetric: SetUpDataEarn shows the name, icon and a "+earn"
 * gain, while SetUpNomarl sets the icon and an uppercased name through the parent's AlignTextIcon.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class OneEarnMetric : MonoBehaviour 
{
	public Text NameMetric;
	public Text EarnMetric;
	public Image IconImg;
	[NonSerialized]
	public OneDataMetric saveData;

	public void SetUpDataEarn(OneDataMetric data,int earn)
	{
		saveData = data;
		NameMetric.text = data.Name + string.Empty;
		// An earn of 5 displays as "+5".
		EarnMetric.text = "+" + earn;
		IconImg.sprite = data.SpriteIcon;
	}

	public void SetUpNomarl(OneDataMetric data,bool isCharacterActive)
	{
		saveData = data;
		IconImg.sprite = data.SpriteIcon;
		// EarnMetric is left as it is in this setup.
		NameMetric.transform.parent.GetComponent<AlignTextIcon>().SetText(data.Name.ToUpper());
	}
}
