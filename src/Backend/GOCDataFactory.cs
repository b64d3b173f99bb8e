using System.Collections.Generic;
using System;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;
using Backend;

namespace Backend
{
    public class GOCDataFactory : DataFactory
    {
        private const int MAX_ROW = 4;
        private const int MAX_COLUMN = 10;

        public List<GOCSet> DataPool = new List<GOCSet>();

        /// <summary>
        /// The two ends of row 0 are never part of a path.
        /// </summary>
        private List<Cell> EliminatedCells = new List<Cell>()
        {
            new Cell(0,0),
            new Cell(0,MAX_COLUMN -1)
        };

        public override void CreateDataPool()
        {
            base.CreateDataPool();

            DataPool.Clear();

            for (int i = 0; i < 50; i++)
            {
                DataPool.Add(CreateSetGOC());
            }
        }

        private GOCSet CreateSetGOC()
        {
            GOCSet set = new GOCSet();

            // Aims for 4 to 10 cells. The walk stops early when the last cell has no free
            // neighbour.
            int count = UnityEngine.Random.Range(4, MAX_COLUMN+1);

            // The start column is 2 to 7, because the upper bound of Random.Range is exclusive.
            Cell startCell = new Cell(UnityEngine.Random.Range(0, MAX_ROW), UnityEngine.Random.Range(2, MAX_COLUMN - 2));

            List<Cell> cells = new List<Cell>();
            List<Direction> directions = new List<Direction>();

            cells.Add(startCell);

            for (int i = 1; i < count; i++)
            {
                Direction direction;
                Cell c = GetNextCell(cells,out direction);
                // Row -1 means the walk is stuck. Directions therefore always has exactly one
                // entry fewer than Cells.
                if (c.Row == -1)
                    break;

                directions.Add(direction);
                cells.Add(c);
            }


            set.Cells = cells;
            set.Directions = directions;

            // The buttons keep this fixed order. Only their on-screen placement is shuffled,
            // through ShuffledList.
            set.Buttons = new List<Direction>() {
                Direction.LEFT,
                Direction.UP,
                Direction.RIGHT,
                Direction.DOWN
            };

            set.RowColumn = new RowColumn(1,4);
            set.ShuffledList = Ulti.ListSufferedIndex(set.RowColumn.Row * set.RowColumn.Column);

            return set;
        }

        private Cell GetACell()
        {
            Cell  c;

            do
            {
                c = new Cell(UnityEngine.Random.Range(0, MAX_ROW), UnityEngine.Random.Range(0, MAX_COLUMN));
            } while (!EliminatedCells.Contains(c));

            return c;
        }

        private Cell GetNextCell(List<Cell> filledCells, out Direction direction)
        {
            Cell lastCell = filledCells[filledCells.Count - 1];

            List<int> directPool = Ulti.ListSufferedIndex(4);

            List<Cell> freeWay = new List<Cell>()
            {
                new Cell(lastCell.Row, lastCell.Column-1),
                new Cell(lastCell.Row, lastCell.Column+1),
                new Cell(lastCell.Row-1, lastCell.Column),
                new Cell(lastCell.Row+1, lastCell.Column)
            };

            // Removing an item shifts the next one into slot i, so i is stepped back to check it.
            for (int i = 0; i < freeWay.Count; i++)
            {
                var cell = freeWay[i];
                // A cell is rejected if it lies outside rows 0 to 3 or columns 0 to 9, is already
                // on the path, or is excluded.
                if (cell.Row < 0 || cell.Row > MAX_ROW - 1 || cell.Column < 0 || cell.Column > MAX_COLUMN - 1 || filledCells.Contains(cell) || EliminatedCells.Contains(cell))
                {
                    freeWay.Remove(cell);
                    i--;
                }
            }

            if(freeWay.Count == 0)
            {
                // When no cell is found the direction has no meaning. Callers must test Row == -1
                // before using it.
                direction = Direction.RIGHT;
                return new Cell(-1, -1);
            }


            Cell nextCell = Ulti.RandomFromList<Cell>(freeWay);

            direction = Cell.GetDirection(lastCell, nextCell);

            return nextCell;
        }

        
    }
}
