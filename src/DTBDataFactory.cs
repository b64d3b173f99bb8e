/*
 * Chooses the current DTB topic and prepares round data for it. Setup and ChangeTopic pick a
 * random topic and refill a 200-entry pool for Number, ColorShape or Code, while Fuse data is read
 * straight from DefuseConfig by level. The getters index the pools modulo their size, so any
 * non-negative round index maps to an entry. Number and Code topics share ListNumberData.
 */
using System.Collections.Generic;
using UnityEngine;
using Backend;

public class DTBDataFactory : DataFactory
{
    public DTBColorShape ColorShape;
    public DTBNumber Number;
    public DTBCode Code;
    public DTBDefuseConfig DefuseConfig;
    public GeneralConfig GeneralConfig;
    [System.NonSerialized]
    public DTBTopic Topic;

    const int MAX_ITEMS_POOL = 200;
    List<DTBNumberData> ListNumberData = new List<DTBNumberData>();
    List<DTBColorShapeData> ListColorShapeData = new List<DTBColorShapeData>();

    public override void ChangeTopic()
    {
        Topic = SelectTopic();
        CreateDataPool();
    }

    public override void CreateDataPool()
    {
        switch (Topic)
        {
            case DTBTopic.Fuse:
                break;
            case DTBTopic.Number:
                CreateNumberData();
                break;
            case DTBTopic.ColorShape:
                CreateColorShapeData();
                break;
            case DTBTopic.Code:
                CreateCodeData();
                break;
        }
    }

    void CreateNumberData()
    {
        // The button count is G_BtnCount1 × 1.5, truncated and capped at 9: 4 gives 6, 5 gives 7,
        // and 7 gives 10, which is capped to 9.
        int numberButton = (int)(GeneralConfig.GeneralVariables[GameData.Instance.Level].G_BtnCount1 * 1.5f);
        numberButton = numberButton > 9 ? 9 : numberButton;
        ListNumberData.Clear();
        for (int i = 0; i < MAX_ITEMS_POOL; i++)
        {
            ListNumberData.Add(Number.CreateNumberData(numberButton));
        }
    }

    void CreateCodeData()
    {
        // Code rounds use G_BtnCount1 + 1, capped at 5: 3 gives 4, and 6 gives 7, which is capped
        // to 5.
        int numberButton = GeneralConfig.GeneralVariables[GameData.Instance.Level].G_BtnCount1 + 1;
        numberButton = numberButton > 5 ? 5 : numberButton;
        Debug.Log(numberButton);
        ListNumberData.Clear();
        for (int i = 0; i < MAX_ITEMS_POOL; i++)
        {
            ListNumberData.Add(Code.CreateNumberData(numberButton));
        }
    }

    public DTBNumberData GetNumberData(int index)
    {
        // Index 203 with 200 entries returns entry 3; if the pool is still empty, the modulo by
        // zero throws.
        return ListNumberData[index % ListNumberData.Count];
    }

    void CreateColorShapeData()
    {
        // The colour/shape pool is rebuilt for the current level before sampling.
        ColorShape.Initialize(GameData.Instance.Level);
        int numberButton = (int)(GeneralConfig.GeneralVariables[GameData.Instance.Level].G_BtnCount1 * 1.5f);
        numberButton = numberButton > 9 ? 9 : numberButton;
        ListColorShapeData.Clear();
        for (int i = 0; i < MAX_ITEMS_POOL; i++)
        {
            ListColorShapeData.Add(ColorShape.CreateColorShapeData(numberButton));
        }
    }

    public DTBColorShapeData GetColorShapeData(int index)
    {
        return ListColorShapeData[index % ListColorShapeData.Count];
    }

    public DTBDefuseData GetDefuseData()
    {
        // The level indexes DefuseValues directly, so no pool is built for fuse rounds.
        return DefuseConfig.DefuseValues[GameData.Instance.Level];
    }

    public override void Setup()
    {
        Topic = SelectTopic();
        CreateDataPool();
    }

    DTBTopic SelectTopic()
    {
        return Ulti.RandomEnum(Topic);
    }
}
