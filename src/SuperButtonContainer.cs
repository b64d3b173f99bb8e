using System;
using System.Collections.Generic;
using UnityEngine;

public class SuperButtonContainer : MonoBehaviour
{

    public ButtonTypeConfig ButtonTypeConfig;

    [NonSerialized]
    public List<GameObject> Buttons = new List<GameObject>();

    private List<GameObject> tempList = new List<GameObject>();

    [NonSerialized]
    public ButtonType ButtonType;

    Vector2 containerSize;
    Vector2 Margin;
    Vector2 ButtonSize;
    void Awake()
    {
        // The size is read once here; later size changes are not picked up.
        containerSize = GetComponent<RectTransform>().sizeDelta;
    }

    void Start()
    {

    }

    void Setup(ButtonType type, RowColumn rowColumn, int numberButton)
    {
        GameObject prefab = ButtonTypeConfig.GetButtonPrefab(type);
        // With no prefab for this type, the container is left without buttons.
        if (prefab == null)
            return;
        ButtonSize = prefab.GetComponent<RectTransform>().sizeDelta;
        Vector3 scale = gameObject.GetComponent<RectTransform>().localScale;

        Margin = CalculateMargin(rowColumn.Row, rowColumn.Column, ButtonSize);

        {
            for (int i = 0; i < rowColumn.Row; ++i)
            {
                for (int j = 0; j < rowColumn.Column; ++j)
                {
                    GameObject tiledButton = Instantiate(prefab);
                    tiledButton.transform.parent = gameObject.transform;

                    tiledButton.GetComponent<RectTransform>().anchoredPosition = CalculateButtonPosition(i, j, ButtonSize);
                    tiledButton.GetComponent<RectTransform>().localScale = scale;

                    tiledButton.GetComponent<RectTransform>().localEulerAngles = Vector3.zero;

                    // tempList keeps creation order, so every shuffle starts from the original
                    // layout.
                    tempList.Add(tiledButton);
                    Buttons.Add(tiledButton);

                    
                }
            }
        }
    }

    /// <summary>
    /// The button created i-th goes to slot sufferedIndex[i]; the list must be a permutation of
    /// every button index.
    /// </summary>
    public void ShuffleButton(List<int> sufferedIndex)
    {
        for (int i = 0; i < Buttons.Count; ++i)
        { 
            Buttons[sufferedIndex[i]] = tempList[i];
        }

    }
    
    Vector2 CalculateButtonPosition(int rowIndex, int columnIndex, Vector2 buttonSize)
    {
        float X = -containerSize.x / 2 + buttonSize.x / 2 + Margin.x + (buttonSize.x + Margin.x) * columnIndex;
        // Row 0 sits at the bottom; positions are relative to the container centre.
        float Y = -containerSize.y / 2 + buttonSize.y / 2 + Margin.y + (buttonSize.y + Margin.y) * rowIndex;

        return new Vector2(X, Y);
    }

    Vector2 CalculateMargin(int row, int column, Vector2 buttonSize)
    {
        // Gaps are equal, edges included: 500 wide with 3 buttons of 100 gives (500-300)/4 = 50.
        return new Vector2()
        {
            x = (containerSize.x - column * buttonSize.x) / (column + 1),
            y = (containerSize.y - row * buttonSize.y) / (row + 1)
        };
    }
}
