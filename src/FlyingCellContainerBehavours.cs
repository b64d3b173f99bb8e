/*
 * Pools the flying cell animations. Start marks every index free and hands each cell OnEndFly
 * along with its own index. Each move request takes the first free cell, and a cell puts its index
 * back when its flight ends.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class FlyingCellContainerBehavours : MonoBehaviour
{
    public FlyingCellBehavours[] FlyingCells;
    private List<int> avaiableIndex;
    List<int> flyingCellIndex;
    List<FlyingCellBehavours> FlyingCellActived;
    void Start()
    {
        avaiableIndex = Ulti.NumberSeries(FlyingCells.Length);
        for (int i = 0; i < FlyingCells.Length; i++)
        {
            FlyingCells[i].SetUp(OnEndFly, i);
        }
    }

    public void MoveToInput(string value, Vector2 from, Vector2 to)
    {
        Debug.Log("Move to inout");
        var flyingCell = SummonAFlyingCell();
        // With every cell in flight the request is dropped and nothing flies.
        if (flyingCell == null) return;

        flyingCell.MoveToInput(value, from, to);
    }

    public void MoveToButton(string value, Vector2 from, Vector2 to)
    {
        var flyingCell = SummonAFlyingCell();
        if (flyingCell == null) return;

        flyingCell.MoveToButton(value, from, to);
    }

    FlyingCellBehavours SummonAFlyingCell()
    {
        // Returns null if every cell is in flight, since the pool has no spare to hand out.
        if (avaiableIndex.Count == 0) return null;
        FlyingCellBehavours flyingCell = FlyingCells[avaiableIndex[0]];
        // Cells are taken from the front and returned at the back, so they are reused in the order
        // they landed. If the free list reads 1, 2 and cell 0 lands, it becomes 1, 2, 0.
        avaiableIndex.RemoveAt(0);
        return flyingCell;
    }

    void OnEndFly(int index)
    {
        Debug.Log("End fly");
        // The index comes from the value given to SetUp, so it maps back to the same slot in
        // FlyingCells.
        avaiableIndex.Add(index);
    }


}
