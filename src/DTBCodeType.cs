/*
 * Builds the button grid for a Code round and passes each press straight to the callback as
 * (button, number), with no check against the codes. The grid size comes from
 * Ulti.CalculateRowColumn for the number of values, and each button is bound to its own value.
 */
using UnityEngine;

public class DTBCodeType : MonoBehaviour
{
    public delegate void CodeTypeDeletage(GameObject button, int number);
    public NewButtonContainer ButtonContainer;
    private CodeTypeDeletage CodeTypeCallback;
    private DTBNumberData dataValue;
    private int currentIndex;

    void Start()
    {

    }

    void Update()
    {

    }

    internal void Initialize(DTBNumberData data, CodeTypeDeletage callback)
    {
        dataValue = data;
        currentIndex = 0;
        CodeTypeCallback = callback;
        RowColumn row = Ulti.CalculateRowColumn(data.Values.Count);
        ButtonContainer.CreateButtons(row.Row, row.Column, data.Values.Count);
        for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
        {
            // Button i takes Values[i], so the container must not create more buttons than there
            // are values.
            ButtonContainer.Buttons[i].GetComponent<DTBNumberButton>().Initialize(data.Values[i], OnButtonClick);
        }
    }

    private void OnButtonClick(int data, GameObject button)
    {
        // Unlike DTBNumberType, no comparison with the codes happens here; judging the entry is
        // left to the receiver.
        CodeTypeCallback.Invoke(button, data);
    }
}
