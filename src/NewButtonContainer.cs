/*
 * Lays out a grid of button instances inside a UI container and keeps them in a list. The
 * container size is read once in Awake. CreateButtons first spreads the space left over by
 * prefab-sized cells evenly as margins, then instantiates one child per cell, row by row. The
 * other overloads then reorder the list with a caller-given permutation and trim it from its end
 * to the wanted count. tempList keeps creation order, so shuffling can read from it while writing
 * into Buttons.
 */
using System.Collections.Generic;
using UnityEngine;

public class NewButtonContainer : MonoBehaviour
{
    public GameObject ButtonPrefab;
    public Vector3 Scale = new Vector3(0.7f, 0.7f, 1);
    [System.NonSerialized]
    public List<GameObject> Buttons = new List<GameObject>();
    /// <summary>
    /// Holds the buttons in creation order and matches Buttons until a shuffle rewrites Buttons.
    /// </summary>
    private List<GameObject> tempList = new List<GameObject>();

    private float verticalMargin;
    private float horizontalMargin;
    private Vector2 currentSize;
    private ButtonType currentType;

    private void Awake()
    {
        // Cached once, so a later change to the container's size does not affect the layout.
        currentSize = GetComponent<RectTransform>().sizeDelta;
    }

    private void Start()
    {

    }
    public void CreateButtons(int row, int column, int numberButton)
    {
        // A rebuild first destroys every button from the previous call.
        foreach (GameObject button in Buttons)
        {
            Destroy(button);
        }
        Buttons.Clear();
        tempList.Clear();
        // Example: container 800x600, prefab 200x100, 2 rows and 3 columns give a horizontal
        // margin of (800-600)/4 = 50 and a vertical one of (600-200)/3 ≈ 133.3.
        var margin = CalculateMargin(row, column, ButtonPrefab.GetComponent<RectTransform>().sizeDelta);
        horizontalMargin = margin.x;
        verticalMargin = margin.y;
        for (int j = 0; j < row; j++)
        {
            for (int i = 0; i < column; i++)
            {
                var position = CalculateButtonPosition(j, i, ButtonPrefab.GetComponent<RectTransform>().sizeDelta);
                var button = CreateAButton(ButtonPrefab, position);
                tempList.Add(button);
                Buttons.Add(button);
            }
        }

    }
    public void CreateButtons(int row, int column, int numberButton, List<int> listSuffered)
    {
        CreateButtons(row, column, numberButton);
        ShuffleButton(listSuffered);
        // Surplus buttons are destroyed from the end of the shuffled list, so the permutation
        // decides which grid cells end up empty.
        int limit = Buttons.Count - numberButton;
        for (int i = 0; i < limit; i++)
        {
            int index = Buttons.Count - 1;
            Destroy(Buttons[index]);
            Buttons.RemoveAt(index);
            tempList.RemoveAt(index);
        }
    }
    public void CreateButtonsWithoutShuffer(int row, int column, int numberButton)
    {
        CreateButtons(row, column, numberButton);
        int limit = Buttons.Count - numberButton;
        for (int i = 0; i < limit; i++)
        {
            int index = Buttons.Count - 1;
            Destroy(Buttons[index]);
            Buttons.RemoveAt(index);
            tempList.RemoveAt(index);
        }
    }
    private GameObject CreateAButton(GameObject prefab, Vector2 position)
    {
        var button = Instantiate(prefab);
        // Assigning parent keeps the world pose, so scale, rotation and anchored position are then
        // reset relative to the container.
        button.transform.parent = gameObject.transform;
        button.transform.localScale = Scale;
        button.transform.localEulerAngles = Vector3.zero;
        button.GetComponent<RectTransform>().anchoredPosition = position;
        return button;
    }
    public void ShuffleButton(List<int> sufferedIndex)
    {
        // The index list needs at least Buttons.Count entries, each used once, or some slots keep
        // stale entries. Only the list order changes, not the positions on screen.
        for (int i = 0; i < Buttons.Count; i++)
        {
            Buttons[sufferedIndex[i]] = tempList[i];
        }
    }

    private Vector2 CalculateButtonSize(int row, int column)
    {
        var width = (currentSize.x - horizontalMargin * (column + 1)) / column;
        var height = (currentSize.y - verticalMargin * (row + 1)) / row;
        return new Vector2(width, height);
    }

    private Vector2 CalculateButtonPosition(int rowIndex, int columnIndex, Vector2 buttonSize)
    {

        // The origin is the container centre, with x growing right and y growing up. With the
        // example above, column 1 lands at -400 + 150 + 250 = 0 and row 0 at 300 - 183.3 ≈ 116.7.
        var posX = -currentSize.x / 2 + (buttonSize.x / 2 + horizontalMargin)
                                   + (buttonSize.x + horizontalMargin) * columnIndex;
        var posY = currentSize.y / 2 - (buttonSize.y / 2 + verticalMargin)
                                  - (buttonSize.y + verticalMargin) * rowIndex;
        return new Vector2(posX, posY);

    }

    public void SetEnableAllButton(bool enable)
    {
        for (int i = 0; i < Buttons.Count; i++)
        {
            // Each button must carry a ButtonCanvasBehaviours component.
            Buttons[i].GetComponent<ButtonCanvasBehaviours>().SetEnable(enable);
        }
    }

    private Vector2 CalculateMargin(int row, int column, Vector2 buttonSize)
    {
        // Gaps are equal: column+1 of them, one at each edge and one between each pair of cells.
        var width = (currentSize.x - column * buttonSize.x) / (column + 1);
        var height = (currentSize.y - row * buttonSize.y) / (row + 1);
        return new Vector2()
        {
            x = width,
            y = height

        };

    }
    private List<Vector2> CreateListPosition(int row, int column, Vector2 buttonSize)
    {
        List<Vector2> listPos = new List<Vector2>();


        for (int j = 0; j < row; j++)
        {
            for (int i = 0; i < column; i++)
            {
                listPos.Add(CalculateButtonPosition(j, i, buttonSize));
            }
        }
        return listPos;
    }
}
