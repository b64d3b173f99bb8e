/*
 * Starts a country question. The buttons, laid out with the set's ShuffledList, show the answer
 * country names, and the Capital text shows the target country's capital.
 */
using UnityEngine;
using Button = UnityEngine.UI.Button;

namespace Frontend
{
    public class GTCT2Tentacle : CountryTentacle
    {
        public UnityEngine.UI.Text Capital;

        public override void StartAQuestion(int questionIndex)
        {
            base.StartAQuestion(questionIndex);
            currentSet = DataPool[questionIndex];
            //Create Buttons
            ButtonContainer.CreateButtons(currentSet.RowColumn.Row, currentSet.RowColumn.Column, currentSet.Answers.Count,currentSet.ShuffledList);
            for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
            {
                Country q = GetCountry(currentSet.Answers[i]);
                ButtonContainer.Buttons[i].GetComponent<ChangeTextComponent>().SetText(q.Name);
                // Each listener captures its own copy of the index, so button i reports i.
                int index = i;
                ButtonContainer.Buttons[i].GetComponent<Button>().onClick.AddListener(() => OnButtonClick(index));
            }

            Capital.text = GetCountry(currentSet.CountryName).Capital;
        }
    }
}
