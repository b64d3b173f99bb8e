/*
 * Builds the button grid for a ColorShape round and checks each press against the next expected
 * code, in order. A correct press moves currentColorShapeIndex forward. A wrong press disables
 * every button for one second. Either way, the callback receives the pressed button and the
 * result.
 */
using UnityEngine;

public class DTBColorShapeType : MonoBehaviour
{

    public delegate void ColorShapeTypeDeletage(GameObject button, bool isCorrect);
    private ColorShapeTypeDeletage ColorShapeTypeCallback;

    public NewButtonContainer ButtonContainer;
    private DTBColorShapeData dataValue;
    private int currentColorShapeIndex;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    internal void Initialize(DTBColorShapeData data, ColorShapeTypeDeletage callback)
    {
        dataValue = data;
        currentColorShapeIndex = 0;
        ColorShapeTypeCallback = callback;
        RowColumn row = Ulti.CalculateRowColumn(data.ColorShapeValues.Count);
        ButtonContainer.CreateButtons(row.Row, row.Column, data.ColorShapeValues.Count);
        for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
        {
            ButtonContainer.Buttons[i].GetComponent<DTBColorShapeButton>().Initialize(data.ColorShapeValues[i], OnButtonClick);
        }
    }

    private void OnButtonClick(ColorShapeVariable data, GameObject button)
    {
        // Matching is sequential: a press is compared only with the code at
        // currentColorShapeIndex, which Initialize resets to 0.
        ColorShapeVariable validateData = dataValue.ColorShapeCodes[currentColorShapeIndex];
        Debug.Log(data.ColorId + " " + data.ShapeId);

        bool isCorrect = false;
        // Shape and colour must both match; the right shape in the wrong colour counts as wrong.
        if (data.ShapeId == validateData.ShapeId && data.ColorId == validateData.ColorId)
        {
            currentColorShapeIndex++;
            isCorrect = true;
        }
        else
        {
            isCorrect = false;
            // The lockout covers the whole grid, not just the pressed button, and needs a
            // ButtonResponseComponent on each button.
            foreach (GameObject go in ButtonContainer.Buttons)
            {
                go.GetComponent<ButtonResponseComponent>().DisableInAWhile(1f);
            }
        }
        ColorShapeTypeCallback(button, isCorrect);
    }
}
