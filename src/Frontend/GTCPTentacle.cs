/*
 * Starts a country question. Each button shows the capital of one answer country, and the luggage
 * shows the target country's name. Belt and luggage speeds come from the set's Time.
 */
using UnityEngine;
using Text = UnityEngine.UI.Text;
using Button = UnityEngine.UI.Button;

namespace Frontend
{
    public class GTCPTentacle : CountryTentacle
    {
        public override void StartAQuestion(int questionIndex)
        {
            base.StartAQuestion(questionIndex);
            currentSet = DataPool[questionIndex];
            BeltBody.SetSpeed(currentSet.Time);
            Luggage.SetSpeed(currentSet.Time);
            //Create Buttons
            ButtonContainer.CreateButtonsWithoutShuffer(currentSet.RowColumn.Row, currentSet.RowColumn.Column, currentSet.Answers.Count);
            for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
            {
                Country country = GetCountry(currentSet.Answers[i]);
                ButtonContainer.Buttons[i].GetComponent<ChangeTextComponent>().SetText(country.Capital);
                // Copies i so each listener keeps its own button index. Capturing the loop
                // variable would give every button the final value.
                int index = i;
                ButtonContainer.Buttons[i].GetComponent<Button>().onClick.AddListener(() => OnButtonClick(index));
            }
            Luggage.LuggageContentObject.GetComponent<Text>().text =
                currentSet.CountryName;
        }
    }
}
