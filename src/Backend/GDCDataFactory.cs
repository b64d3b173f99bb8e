using System.Collections.Generic;
using System;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;
using Backend;

namespace Backend
{
    /// <summary>
    /// Builds 50 route questions on a yard of NumerRow rows by 10 columns. A cell index is row * 10
    /// + column, so cell 37 is row 3, column 7.
    /// </summary>
    public class GDCDataFactory : DataFactory
    {
        public GeneralConfig GeneralConfig;
        public CountryConfig CountryConfig;
        public CountryPackage CountryPackage;

        private GeneralVariable currentGeneralVariable;

        public List<GDCSet> DataPool = new List<GDCSet>();

        private List<int> avaiableIndex = new List<int>();

        private List<string> Countries = new List<string>();

        public override void CreateDataPool()
        {
            base.CreateDataPool();

            // GameData.Instance.Level must be a valid index into both UnlockedPacks and
            // GeneralVariables.
            Countries = GetCountry(CountryConfig.UnlockedPacks[GameData.Instance.Level].Packs);
            currentGeneralVariable = GeneralConfig.GeneralVariables[GameData.Instance.Level];
            DataPool.Clear();

            for (int i = 0; i < 50; i++)
            {
                DataPool.Add(CreateSetGDC());
            }
        }

        private GDCSet CreateSetGDC()
        {
            GDCSet set = new GDCSet();

            // The upper bound of Random.Range is exclusive, so this gives 2 to 4 rows.
            set.NumerRow = UnityEngine.Random.Range(2, 1+4);

            set.StartRow = UnityEngine.Random.Range(0, set.NumerRow);

            set.Branchs = new List<int>();

            // Ten columns per row make valid cell indices run from 0 to NumerRow * 10 - 1.
            int amount = set.NumerRow * 10;

            var avaiableIndex = Ulti.NumberSeries(amount);

            // Draws 5 to 17 branch attempts. Fewer are placed if the free cells run out first.
            int maxBranchs = UnityEngine.Random.Range(5, 18);

            for (int i = 0; i < maxBranchs; i++)
            {
                int index = UnityEngine.Random.Range(0, avaiableIndex.Count);
                int branch = avaiableIndex[index];

                set.Branchs.Add(branch);
                avaiableIndex.Remove(branch);

                // Index ± 10 is the same column in the adjacent row. Dropping those cells stops
                // two branches in one column from sharing a row.
                int behindBranch = branch - 10;
                if (avaiableIndex.Contains(behindBranch))
                    avaiableIndex.Remove(behindBranch);

                int nextBranch = branch + 10;
                if (avaiableIndex.Contains(nextBranch))
                    avaiableIndex.Remove(nextBranch);

                if (avaiableIndex.Count <= 0)
                    break;
            }
            set.CorrectMovePath = CorrectMovePath(set.NumerRow, set.StartRow, set.Branchs);

            // For example, a path of 15 points gives a Time of 14.
            set.Time = set.CorrectMovePath.Count - 1;
            // The second-to-last point lies in column 10 on the final row. That row number becomes
            // the correct answer.
            set.CorrectIndex = (int)set.CorrectMovePath[set.CorrectMovePath.Count - 2].x;

            // There is one answer per row end, capped at four buttons. With 4 rows only four names
            // are drawn and DuplicateIndex reuses one of them for the fifth row.
            int buttonCount = set.NumerRow + 1;

            buttonCount = buttonCount < 4 ? buttonCount : 4;
            set.CountryNames = Ulti.RandomUniqueListFromList<string>(Countries, buttonCount);

            // A DuplicateIndex of -1 means no flag is repeated.
            set.DuplicateIndex = -1;

            if (set.NumerRow == 4)
            {
                set.DuplicateIndex = UnityEngine.Random.Range(0, set.CountryNames.Count);
                // A path ending on the fifth row ends at the repeated flag, whose button is DuplicateIndex.
                if (set.CorrectIndex == set.CountryNames.Count)
                    set.CorrectIndex = set.DuplicateIndex;
            }

            set.RowColumn = new RowColumn(1, buttonCount);
            set.ShuffledList = Ulti.ListSufferedIndex(set.RowColumn.Row * set.RowColumn.Column);

            return set;
        }

        /// <summary>
        /// Calculate the chosen person path to the yard
        /// </summary>
        private List<Vector2> CorrectMovePath(int row, int startRow, List<int> branchs)
        {
            // The path starts with an entry point at column -1, then column 0, both in the start
            // row.
            List<Vector2> ouput = new List<Vector2>();

            ouput.Add(new Vector2(startRow, -1));
            ouput.Add(new Vector2(startRow, 0));

            int currentRow = startRow;
            int currentColumn = 0;

            // In each column the walk first tries to move up through a branch, then down, and
            // otherwise steps one column right. The visited check stops it from crossing the same
            // branch back and forth forever.
            do
            {
                // On row 0 this index is negative, so it never matches a branch.
                int nextRow = currentRow - 1;
                int index = RowColumnToIndex(nextRow, currentColumn);
                Vector2 nextMove = new Vector2(nextRow, currentColumn);

                if (branchs.Contains(index) && !IsVectorInListVector(nextMove, ouput))
                {
                    ouput.Add(nextMove);
                    currentRow = nextRow;
                }
                else
                {
                    nextRow = currentRow;
                    index = RowColumnToIndex(nextRow, currentColumn);
                    // A branch stored at (row, column) links row and row + 1, so moving down uses
                    // the branch on the current row.
                    nextMove = new Vector2(nextRow + 1, currentColumn);

                    if (branchs.Contains(index) && !IsVectorInListVector(nextMove, ouput))
                    {
                        ouput.Add(nextMove);
                        currentRow = nextRow + 1;

                    }
                    else
                    {
                        currentColumn++;
                        ouput.Add(new Vector2(currentRow, currentColumn));
                    }
                }

            } while (currentColumn < 10);

            // The exit point is at column 11, one step past the last column.
            ouput.Add(new Vector2(currentRow, 11));

            return ouput;
        }

        private Vector2 IndexToVector(int index)
        {
            // Integer division already truncates, so Floor changes nothing for non-negative
            // indices. For example, 37 becomes (3, 7).
            Vector2 raw = new Vector2(index / 10, index % 10);
            Vector2 output = new Vector2(Mathf.Floor(raw.x), raw.y);

            return output;
        }

        private int VectorToIndex(Vector2 v)
        {
            return (int)(v.x * 10 + v.y);
        }

        private int RowColumnToIndex(int row, int column)
        {
            return (row * 10) + column;
        }

        private List<string> GetCountry(List<string> packs)
        {
            List<string> output = new List<string>();

            foreach (var p in packs)
            {
                foreach (var c in CountryPackage.Countries)
                {
                    // Only countries with a capital, a continent and a flag image are eligible.
                    if (c.Pack == p && c.Capital != string.Empty && c.Continent != null && c.FlagImage != null)
                    {
                        output.Add(c.Name);
                    }
                }
            }

            return output;
        }

        private bool IsVectorInListVector(Vector2 v, List<Vector2> listV)
        {
            foreach (var vv in listV)
            {
                // Exact float comparison holds here because path coordinates are always whole
                // numbers.
                if (v.x == vv.x && v.y == vv.y)
                    return true;
            }
            return false;
        }
    }
}
