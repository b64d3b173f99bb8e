/*
 * Builds the numeric button grid for a Number round and checks presses against the codes, in
 * order. A correct press moves currentIndex forward. A wrong press locks every grid button for one
 * second. The callback receives the pressed button and the result either way.
 */
using UnityEngine;

public class DTBNumberType : MonoBehaviour
{
    public delegate void NumberTypeDeletage(GameObject button, bool isCorrect);
    public NewButtonContainer ButtonContainer;
    private NumberTypeDeletage NumberTypeCallback;
    private DTBNumberData dataValue;
    private int currentIndex;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    internal void Initialize(DTBNumberData data, NumberTypeDeletage callback)
    {
        dataValue = data;
        currentIndex = 0;
        NumberTypeCallback = callback;
        RowColumn row = Ulti.CalculateRowColumn(data.Values.Count);
        // Rows and columns come from the value count; at G_BtnCount1 = 4 the factory supplies 6
        // values and so 6 buttons.
        ButtonContainer.CreateButtons(row.Row, row.Column, data.Values.Count);
        for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
        {
            ButtonContainer.Buttons[i].GetComponent<DTBNumberButton>().Initialize(data.Values[i], OnButtonClick);
        }
    }

    private void OnButtonClick(int data, GameObject button)
    {
        // With codes [a, b, c, d], only a is accepted first and then only b; pressing a again
        // after it counts as wrong.
        int validateData = dataValue.Codes[currentIndex];
        bool isCorrect = false;
        if (data == validateData)
        {
            currentIndex++;
            isCorrect = true;
        }
        else
        {
            isCorrect = false;
            Debug.Log(ButtonContainer.Buttons.Count);
            // Every button is locked, the pressed one included, and each needs a
            // ButtonResponseComponent.
            for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
            {
                ButtonContainer.Buttons[i].GetComponent<ButtonResponseComponent>().DisableInAWhile(1f);
            }
        }
        NumberTypeCallback(button, isCorrect);
    }
}
