/*
 * A grid position compared by value. It can give the direction from one cell to another and the
 * neighbouring cell in a direction. Rows grow downward: UP lowers Row.
 */
using UnityEngine;
using System;

public class Cell: IEquatable<Cell>{

    public int Row;
    public int Column;

    public Cell()
    {

    }

    public Cell(int row, int column)
    {
        this.Row = row;
        this.Column = column;
    }

    public static bool IsEqual(Cell cell1, Cell cell2)
    {
        return (cell1.Row == cell2.Row) && (cell1.Column == cell2.Column);
    }

    /// <summary>
    /// Rows are checked before columns, so a diagonal pair gives UP or DOWN, and equal cells give
    /// RIGHT; from (3,1) to (2,5) the result is UP.
    /// </summary>
    public static Direction GetDirection(Cell cell1, Cell cell2)
    {
        if (cell1.Row > cell2.Row)
            return Direction.UP;
        else if (cell1.Row < cell2.Row)
            return Direction.DOWN;
        else if (cell1.Column > cell2.Column)
            return Direction.LEFT;
        else
            return Direction.RIGHT;
    }

    public bool Equals(Cell other)
    {
        // other must not be null.
        return Row == other.Row && Column == other.Column;
    }

    public  Cell GetNeighbor(Direction direction)
    {
        switch(direction)
        {
            case Direction.UP:
                return new Cell(Row - 1, Column);
            case Direction.DOWN:
                return new Cell(Row + 1, Column);
            case Direction.LEFT:
                return new Cell(Row, Column - 1);
            case Direction.RIGHT:
                return new Cell(Row, Column + 1);
            default:
                // An unrecognised direction yields a copy of the same cell.
                return new Cell(Row, Column);
        }
    }
}
