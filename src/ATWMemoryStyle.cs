using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The memory layout of the older Around-the-World scene: the country buttons are shown first,
/// the question only after MemorizeTime, when the buttons' faces are hidden.
/// </summary>
public class ATWMemoryStyle : ATWSpeedStyle
{
	public float MemorizeTime = 2f;

	public override void StartAQuestion(ATWDataProduct data, ATWButtonClick.OnClickDelegate onClick, List<int> sufferedIndex)
	{
		Question.SetText(string.Empty);
		CreateButtons(data, onClick, sufferedIndex);
		StopCoroutine("HideFaces");
		StartCoroutine("HideFaces", data.Question);
	}

	IEnumerator HideFaces(string question)
	{
		yield return new WaitForSeconds(MemorizeTime);
		foreach (GameObject button in ButtonContainer.Buttons)
		{
			if (button != null)
			{
				button.GetComponent<ChangeImageComponent>().Image.enabled = false;
				button.SendMessage("SetTextMessage", "?", SendMessageOptions.DontRequireReceiver);
			}
		}
		Question.SetText(question);
	}
}
