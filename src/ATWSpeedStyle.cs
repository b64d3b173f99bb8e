using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The speed layout of the older Around-the-World scene: the question (a country's name or
/// capital) and the country buttons are shown at once.
/// </summary>
public class ATWSpeedStyle : MonoBehaviour
{
	public ATWTextQuestion Question;
	public NewButtonContainer ButtonContainer;

	/// <summary>
	/// sufferedIndex is the brain's shuffled order of the grid, the same for every player.
	/// </summary>
	public virtual void StartAQuestion(ATWDataProduct data, ATWButtonClick.OnClickDelegate onClick, List<int> sufferedIndex)
	{
		Question.SetText(data.Question);
		CreateButtons(data, onClick, sufferedIndex);
	}

	protected void CreateButtons(ATWDataProduct data, ATWButtonClick.OnClickDelegate onClick, List<int> sufferedIndex)
	{
		RowColumn rowColumn = Ulti.CalculateRowColumn(data.Options.Count);
		ButtonContainer.CreateButtons(rowColumn.Row, rowColumn.Column, data.Options.Count, sufferedIndex);
		for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
		{
			ButtonContainer.Buttons[i].GetComponent<ATWButtonClick>().Setup(onClick, data.Options[i], data.ButtonType);
		}
	}
}
