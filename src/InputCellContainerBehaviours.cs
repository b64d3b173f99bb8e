/*
 * Manages the row of answer cells for one word. SetUp shows a cell per character of the answer,
 * hides space cells and lists the other positions in ActiveCells. activeIndex counts filled
 * letters and indexes into ActiveCells. SetValueToCell fills the next letter cell, ClearLastFill
 * blanks the latest one and ClearFill blanks them all, skipping spaces.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class InputCellContainerBehaviours : MonoBehaviour
{
    public InputCellBehaviours[] InputCells;

    private int activeIndex;

    public List<int> ActiveCells = new List<int>();
    void Start()
    {

    }

    public void SetUp(string result)
    {
        HideInputCells();
        ClearFill();
        ActiveCells.Clear();
        activeIndex = 0;

        // InputCells must have at least as many entries as result has characters. For "NEW YORK",
        // cells 0 to 7 show, cell 3 becomes a space and ActiveCells reads 0, 1, 2, 4, 5, 6, 7.
        char[] cells = result.ToCharArray();
        for (int i = 0; i < cells.Length; i++)
        {
            InputCells[i].gameObject.SetActive(true);
            InputCells[i].Unfill();
            if (cells[i] == ' ')
            {
                InputCells[i].SpaceInstance();
            }
            else
            {
                ActiveCells.Add(i);
            }
        }
    }

    private void HideInputCells()
    {
        for (int i = 0; i < InputCells.Length; i++)
        {
            InputCells[i].gameObject.SetActive(false);
        }
    }

    public void ClearFill()
    {
        // Resets the fill count and blanks every cell, shown or hidden.
        activeIndex = 0;
        for (int i = 0; i < InputCells.Length; i++)
        {
            InputCells[i].Unfill();
        }
    }

    public void ClearLastFill()
    {
        // With three letters in, activeIndex is 3, so cell ActiveCells[2] is blanked and the count
        // drops to 2.
        int lastIndex = activeIndex - 1;

        InputCells[ActiveCells[lastIndex]].Unfill();
        activeIndex--;
    }

    public void CorrectResponse()
    {
        for (int i = 0; i < InputCells.Length; i++)
        {
            // Only the cells SetUp showed react; spare hidden cells are skipped.
            if (InputCells[i].gameObject.activeInHierarchy)
            {
                InputCells[i].CorrectResponse();
            }
        }
    }

    public void IncorrectResponse()
    {
        for (int i = 0; i < InputCells.Length; i++)
        {
            if (InputCells[i].gameObject.activeInHierarchy)
            {
                InputCells[i].InCorrectResponse();
            }
        }
    }

    public InputCellBehaviours GetInputCell()
    {
        return InputCells[GetNearestEmptyCellIndex()];
    }

    public List<InputCellBehaviours> GetAllInputCellFilled()
    {
        List<InputCellBehaviours> result = new List<InputCellBehaviours>();
        // Returns the filled cells in entry order, which are the first activeIndex entries of
        // ActiveCells.
        for(int i = 0; i < activeIndex; i ++)
        {
            result.Add(InputCells[ActiveCells[i]]);
        }
        return result;
    }

    public void SetValueToCell(string value)
    {
        // With ActiveCells 0, 1, 2, 4 and three letters entered, the fourth letter goes to cell 4,
        // past the space.
        int index = activeIndex;

        InputCells[ActiveCells[index]].Fill(value);


        activeIndex++;
    }

    IEnumerator DelayFillCell(int index, string value)
    {
        yield return new WaitForSeconds(0.3f);

        InputCells[ActiveCells[index]].Fill(value);
    }

    private int GetNearestEmptyCellIndex()
    {

        // Same position SetValueToCell would fill next.
        return ActiveCells[activeIndex];
    }

}
