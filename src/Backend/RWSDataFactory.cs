/*
 * Builds a pool of 50 RWS sets of five color-shape items each for the current GameData level, then
 * hands the sets out one by one and wraps around to the start.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Backend
{
    public class RWSDataFactory : DataFactory
    {
        public ColorShape ColorShape;
        /// <summary>
        /// Kept out of Unity serialization; the list is refilled in place by CreateDataPool.
        /// </summary>
        [NonSerialized]
        public List<RWSSet> DataPool = new List<RWSSet>();

        public override void CreateDataPool()
        {
            base.CreateDataPool();
            DataPool.Clear();

            for (int i = 0; i < 50; i++)
            {
                DataPool.Add(CreateRWSSet());
            }
        }

        RWSSet CreateRWSSet()
        {
            var set = new RWSSet();
            set.SetValues = new List<ColorShapeSimple>();
            for (int i = 0; i < 5; i++)
            {
                if (i == 0)
                {
                    set.SetValues.Add(ColorShape.GetAColorShapeSimple(GameData.Instance.Level));
                }
                else
                {
                    // Each item after the first passes the previous item's color and shape ids, so
                    // every pick depends on the one before it.
                    set.SetValues.Add(ColorShape.GetAColorShapeSimple(GameData.Instance.Level, set.SetValues[i - 1].ColorId, set.SetValues[i - 1].ShapeId));
                }


            }

            return set;
        }

        public RWSSet GetData()
        {
            // DataIndex wraps modulo the pool size, so with 50 sets a DataIndex of 52 returns set
            // 2. CreateDataPool must have filled the pool first, because the modulo of an empty
            // list's count throws.
            var set = DataPool[DataIndex % DataPool.Count];
            DataIndex += 1;
            return set;
        }
    }
}
