/*
 * Starts a country question. The buttons show the answer country names in answer order, and the
 * luggage image shows the target country's flag. Belt and luggage speeds come from the set's Time.
 */
using UnityEngine;
using Text = UnityEngine.UI.Text;
using Button = UnityEngine.UI.Button;

namespace Frontend
{
    public class GTCTTentacle : CountryTentacle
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
                Country q = GetCountry(currentSet.Answers[i]);
                ButtonContainer.Buttons[i].GetComponent<ChangeTextComponent>().SetText(q.Name);
                int index = i;
                ButtonContainer.Buttons[i].GetComponent<Button>().onClick.AddListener(() => OnButtonClick(index));
            }

            // The target country is looked up by name again to reach its FlagImage sprite.
            Luggage.LuggageContentObject.GetComponent<UnityEngine.UI.Image>().sprite = GetCountry(currentSet.CountryName).FlagImage;
        }
    }
}
