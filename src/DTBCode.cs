/*
 * Generates data for Code rounds: numberButton values drawn from Ulti.NumberSeries(10), and 4
 * codes drawn from those values.
 */
using UnityEngine;

[System.Serializable]
public class DTBCode : ScriptableObject
{
    public DTBNumberData CreateNumberData(int numberButton)
    {
        DTBNumberData data = new DTBNumberData();
        data.Values = Ulti.RandomUniqueListFromList(Ulti.NumberSeries(10), numberButton);
        data.Codes = Ulti.RandomUniqueListFromList(data.Values, 4);
        return data;
    }
}
