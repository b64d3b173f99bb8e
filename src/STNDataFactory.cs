/*
 * Pre-builds 200 number sets and hands them out in a cycle, wrapping modulo the pool size. Each
 * set is a random sample of the level's button count drawn from the level's number series, plus a
 * sorted copy and a grid size.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class STNDataFactory : ScriptableObject
{
    public GeneralConfig GeneralConfig;

    public SortNumberConfig NumberConfig;

    private int DataIndex;

    private List<STNSetValue> DataPool = new List<STNSetValue>();

	public void CreateDataPool()
	{
		DataPool.Clear();
		for (int i = 0; i < 200; i++)
		{
			DataPool.Add(CreateASetData());
		}
	}

	private STNSetValue CreateASetData()
	{
        STNSetValue sTNSetValue = new STNSetValue();
        sTNSetValue.Values = Ulti.RandomUniqueListFromList(Ulti.NumberSeries(NumberConfig.NumCeiling[GameData.Instance.Level]), GeneralConfig.GeneralVariables[GameData.Instance.Level].G_BtnCount1);
        Debug.Log(sTNSetValue.Values.Count);

        sTNSetValue.SortedValue = new List<int>();
		for (int i = 0; i < sTNSetValue.Values.Count; i++)
		{
			sTNSetValue.SortedValue.Add(sTNSetValue.Values[i]);
		}
		// Sorting a copy keeps Values in display order, while SortedValue gives the tap order.
		sTNSetValue.SortedValue.Sort();
		sTNSetValue.RowColumn = Ulti.CalculateRowColumn(sTNSetValue.Values.Count);
		return sTNSetValue;
	}

    public STNSetValue GetData()
    {
        STNSetValue data = DataPool[DataIndex % DataPool.Count];
		DataIndex++;
		return data;
	}
}
