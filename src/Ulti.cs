using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared helpers: random picks from lists and enums, shuffled index lists, answer grids, colours
/// and canvas fades. Every random draw goes through UnityEngine.Random, so a seeded run repeats.
/// </summary>
public static class Ulti
{
    /// <summary>
    /// 0, 1, ..., count - 1 in order.
    /// </summary>
    public static List<int> NumberSeries(int count)
    {
        List<int> result = new List<int>();
        for (int i = 0; i < count; i++)
        {
            result.Add(i);
        }
        return result;
    }

    /// <summary>
    /// 0 .. count - 1 in a random order (each index once).
    /// </summary>
    public static List<int> ListSufferedIndex(int count)
    {
        List<int> result = NumberSeries(count);
        Shuffle(result);
        return result;
    }

    /// <summary>
    /// One element picked at random.
    /// </summary>
    public static T RandomFromList<T>(IList<T> list)
    {
        return list[UnityEngine.Random.Range(0, list.Count)];
    }

    /// <summary>
    /// One element picked at random among those that differ from exceptedValue; default(T) when
    /// every element equals it.
    /// </summary>
    public static T RandomFromList<T>(IList<T> list, T exceptedValue)
    {
        List<T> candidates = new List<T>();
        EqualityComparer<T> comparer = EqualityComparer<T>.Default;
        foreach (T item in list)
        {
            if (!comparer.Equals(item, exceptedValue))
            {
                candidates.Add(item);
            }
        }
        if (candidates.Count == 0)
        {
            return default(T);
        }
        return candidates[UnityEngine.Random.Range(0, candidates.Count)];
    }

    /// <summary>
    /// count elements at distinct positions of the list, in random order. Asking for more than the
    /// list holds gives the whole list shuffled.
    /// </summary>
    public static List<T> RandomUniqueListFromList<T>(IList<T> list, int count)
    {
        List<int> indexes = ListSufferedIndex(list.Count);
        List<T> result = new List<T>();
        for (int i = 0; i < count && i < indexes.Count; i++)
        {
            result.Add(list[indexes[i]]);
        }
        return result;
    }

    /// <summary>
    /// count distinct elements that are not in addedValues, followed by addedValues.
    /// </summary>
    public static List<T> RandomUniqueListFromListThenAdd<T>(IList<T> list, int count, List<T> addedValues)
    {
        List<T> others = new List<T>();
        foreach (T item in list)
        {
            if (!addedValues.Contains(item))
            {
                others.Add(item);
            }
        }
        List<T> result = RandomUniqueListFromList(others, count);
        result.AddRange(addedValues);
        return result;
    }

    /// <summary>
    /// count elements, each drawn at random from the whole list, so repeats are allowed.
    /// </summary>
    public static List<T> RandomListFromList<T>(IList<T> list, int count)
    {
        List<T> result = new List<T>();
        for (int i = 0; i < count; i++)
        {
            result.Add(RandomFromList(list));
        }
        return result;
    }

    /// <summary>
    /// A random value of the enum.
    /// </summary>
    public static T RandomEnum<T>()
    {
        Array values = Enum.GetValues(typeof(T));
        return (T)values.GetValue(UnityEngine.Random.Range(0, values.Length));
    }

    /// <summary>
    /// A random value of the enum other than exceptedValue.
    /// </summary>
    public static T RandomEnum<T>(T exceptedValue)
    {
        List<T> values = new List<T>();
        foreach (T value in Enum.GetValues(typeof(T)))
        {
            values.Add(value);
        }
        return RandomFromList(values, exceptedValue);
    }

    /// <summary>
    /// count integers drawn between range.Min and range.Max, both included.
    /// </summary>
    public static List<int> ListIntInRange(RangeInt range, int count)
    {
        List<int> result = new List<int>();
        for (int i = 0; i < count; i++)
        {
            result.Add(UnityEngine.Random.Range(range.Min, range.Max + 1));
        }
        return result;
    }

    /// <summary>
    /// count distinct values: centerValue first, then values at most distance away from it (the
    /// distance widens when there are not enough of them).
    /// </summary>
    public static List<int> ListSatelliteValue(int centerValue, int count, int distance)
    {
        List<int> offsets = new List<int>();
        for (int d = 1; offsets.Count < count - 1 || d <= distance; d++)
        {
            offsets.Add(-d);
            offsets.Add(d);
        }
        List<int> result = new List<int>();
        result.Add(centerValue);
        List<int> picked = RandomUniqueListFromList(offsets, count - 1);
        foreach (int offset in picked)
        {
            result.Add(centerValue + offset);
        }
        return result;
    }

    public static List<string> ListIntToListString(List<int> values)
    {
        List<string> result = new List<string>();
        foreach (int value in values)
        {
            result.Add(value.ToString());
        }
        return result;
    }

    /// <summary>
    /// A grid of exactly count cells (the DTB panels build one button per cell), as square as
    /// possible, no more rows than columns. For example 2 gives 1 x 2, 4 gives 2 x 2, 5 gives
    /// 1 x 5, 6 gives 2 x 3.
    /// </summary>
    public static RowColumn CalculateRowColumn(int count)
    {
        int row = Mathf.Max(1, Mathf.FloorToInt(Mathf.Sqrt(count)));
        while (count % row != 0)
        {
            row--;
        }
        return new RowColumn(row, count / row);
    }

    /// <summary>
    /// "RRGGBB" (an optional leading '#' is skipped) with the given alpha.
    /// </summary>
    public static Color32 HexToColor32(string hex, byte alpha = 255)
    {
        hex = hex.TrimStart('#');
        byte r = Convert.ToByte(hex.Substring(0, 2), 16);
        byte g = Convert.ToByte(hex.Substring(2, 2), 16);
        byte b = Convert.ToByte(hex.Substring(4, 2), 16);
        return new Color32(r, g, b, alpha);
    }

    /// <summary>
    /// Fades the object's CanvasGroup to alpha over time seconds (one is added when the object has
    /// none).
    /// </summary>
    public static LTDescr AlphaCanvasGroup(GameObject obj, float alpha, float time = 0.5f)
    {
        CanvasGroup canvasGroup = obj.GetComponent<CanvasGroup>();
        if (canvasGroup == null)
        {
            canvasGroup = obj.AddComponent<CanvasGroup>();
        }
        return LeanTween.alphaCanvas(canvasGroup, alpha, time);
    }

    public static LTDescr AlphaCanvasGroup(Component component, float alpha, float time = 0.5f)
    {
        return AlphaCanvasGroup(component.gameObject, alpha, time);
    }

    static void Shuffle<T>(List<T> list)
    {
        for (int i = list.Count - 1; i > 0; i--)
        {
            int j = UnityEngine.Random.Range(0, i + 1);
            T temp = list[i];
            list[i] = list[j];
            list[j] = temp;
        }
    }
}
