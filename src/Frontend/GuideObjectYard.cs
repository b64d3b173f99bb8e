using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Frontend
{
    /// <summary>
    /// The yard of the route mini game: the player enters a route with direction buttons, then the
    /// object walks it from the first cell; the route is right when it is the question's path.
    /// </summary>
    public class GuideObjectYard : MonoBehaviour
    {
        public GameObject MovingObject;
        public float CellSize = 100f;
        public float StepTime = 0.2f;

        public Action OnCorrect;
        public Action OnWrong;

        private List<Cell> cells;
        private List<Direction> directions;
        private List<Direction> inputDirections = new List<Direction>();

        public void Setup(List<Cell> cells, List<Direction> directions)
        {
            this.cells = cells;
            this.directions = directions;
            Reset();
        }

        public void AddDirection(Direction direction)
        {
            inputDirections.Add(direction);
        }

        public void Clear()
        {
            inputDirections.Clear();
        }

        /// <summary>
        /// The object goes back to the first cell and the entered route is emptied.
        /// </summary>
        public void Reset()
        {
            StopAllCoroutines();
            LeanTween.cancel(MovingObject);
            inputDirections.Clear();
            MovingObject.transform.localPosition = CellPosition(cells[0]);
        }

        public void StartMoveObject()
        {
            StartCoroutine(MoveObject());
        }

        IEnumerator MoveObject()
        {
            Cell current = new Cell(cells[0].Row, cells[0].Column);
            foreach (Direction direction in inputDirections)
            {
                current = Step(current, direction);
                LeanTween.moveLocal(MovingObject, CellPosition(current), StepTime);
                yield return new WaitForSeconds(StepTime);
            }

            bool isCorrect = inputDirections.Count == directions.Count;
            for (int i = 0; isCorrect && i < directions.Count; i++)
            {
                isCorrect = inputDirections[i] == directions[i];
            }

            if (isCorrect)
                OnCorrect();
            else
                OnWrong();
        }

        static Cell Step(Cell cell, Direction direction)
        {
            switch (direction)
            {
                case Direction.UP:
                    return new Cell(cell.Row - 1, cell.Column);
                case Direction.DOWN:
                    return new Cell(cell.Row + 1, cell.Column);
                case Direction.LEFT:
                    return new Cell(cell.Row, cell.Column - 1);
                default:
                    return new Cell(cell.Row, cell.Column + 1);
            }
        }

        /// <summary>
        /// Rows grow downward and columns rightward (see Cell).
        /// </summary>
        Vector3 CellPosition(Cell cell)
        {
            return new Vector3(cell.Column * CellSize, -cell.Row * CellSize, 0);
        }
    }
}
