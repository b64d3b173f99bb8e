/*
 * Holds a grid size as a row count and a column count, as used when laying out answer buttons.
 */
using System;

[Serializable]
public struct RowColumn
{
    public int Row;
    public int Column;

    public RowColumn(int row, int column)
    {
        Row = row;
        Column = column;
    }
}
