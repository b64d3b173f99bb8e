/*
 * Pre-builds 200 hand sets for the minigame and hands them out in a cycle. Each set holds three
 * distinct real hands as questions, plus a shuffled button list made of those three and decoys up
 * to the level's button count.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class BeatThatHandDataFactory : ScriptableObject
{
    public GeneralConfig GeneralConfig;

    public RPSPackage RPSPackage;

	private int DataIndex;

	private List<RPSId> RealId = new List<RPSId>
	{
		RPSId.Paper,
		RPSId.Rock,
		RPSId.Scissors
	};

	private List<RPSId> FakeId = new List<RPSId>
	{
		RPSId.RockOn,
		RPSId.Salute
	};

    public List<RPSSetValue> DataPool = new List<RPSSetValue>();

	public void CreateDataPool()
	{
		DataPool.Clear();
		for (int i = 0; i < 200; i++)
		{
			DataPool.Add(CreateSetRPS());
		}
	}

	private RPSSetValue CreateSetRPS()
	{
        RPSSetValue rPSSetValue = new RPSSetValue();
		rPSSetValue.QuestionSet = new List<RPS>();
		rPSSetValue.Buttons = new List<RPS>();
        List<RPSId> handIds = new List<RPSId>();

        handIds = Ulti.RandomUniqueListFromList(RealId, 3);

        for (int i = 0; i < handIds.Count; i++)
        {
            rPSSetValue.QuestionSet.Add(GetRPS(handIds[i]));
        }

        // For example, a level count of 5 leaves 2 decoys and a 2x3 grid; 8 is capped at 6 for 3
        // decoys; 3 or less adds none and gives a 2x2 grid.
        int buttonCount = GeneralConfig.GeneralVariables[GameData.Instance.Level].G_BtnCount1;        buttonCount = buttonCount > 6 ? 6 : buttonCount;
        buttonCount -= 3;
		if (buttonCount > 0)
		{
			for (int j = 0; j < buttonCount; j++)
			{
				// Each decoy is drawn on its own, so the same one can appear more than once.
				RPSId item = Ulti.RandomFromList(FakeId);
				handIds.Add(item);
			}
		}
		for (int k = 0; k < handIds.Count; k++)
		{
			RPSId rPSId = handIds[k];
			// Random.Range with ints excludes the upper bound, so slot k swaps with a position
			// from k to the end; the question order was already fixed above.
			int index = Random.Range(k, handIds.Count);
			handIds[k] = handIds[index];
			handIds[index] = rPSId;
		}
		for (int l = 0; l < handIds.Count; l++)
		{
			rPSSetValue.Buttons.Add(GetRPS(handIds[l]));
		}
		rPSSetValue.RowColumn = CalRowColumn(rPSSetValue.Buttons.Count);
		return rPSSetValue;
	}

	public RPSSetValue GetData()
	{
        // Wraps modulo the pool size, so call 201 returns the first set again.
        RPSSetValue result = DataPool[DataIndex % DataPool.Count];
		DataIndex++;
		return result;
	}

	private RowColumn CalRowColumn(int number)
	{
        RowColumn rowColumn = new RowColumn();
		if (number <= 4)
		{
			rowColumn.Row = 2;
			rowColumn.Column = 2;
		}
		else
		{
			rowColumn.Row = 2;
			rowColumn.Column = 3;
		}
		return rowColumn;
	}

    private RPS GetRPS(RPSId id)
    {
        foreach (RPS rps in RPSPackage.Values)
        {
            if (id == rps.ID)
            {
                return rps;
            }
        }

        return null;
    }
}
