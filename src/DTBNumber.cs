/*
 * Generates data for Number rounds: numberButton values drawn from Ulti.NumberSeries(10), then 4
 * codes drawn from those values, the same way DTBCode does.
 */
using UnityEngine;

[System.Serializable]
public class DTBNumber : ScriptableObject
{
    public DTBNumberData CreateNumberData(int numberButton)
    {
        DTBNumberData data = new DTBNumberData();
        data.Values = Ulti.RandomUniqueListFromList(Ulti.NumberSeries(10), numberButton);
        data.Codes = Ulti.RandomUniqueListFromList(data.Values, 4);
        return data;
    }
}
