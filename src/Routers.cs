using Backend;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ANRouter : MathRouter
{
    private static ANRouter _instance;

    public ANRouter() { }

    public static ANRouter Instance
    {
        get
        {
            // Finds no instance in the scene, returns null and searches again on the next access.
            if (_instance == null) _instance = FindObjectOfType<ANRouter>();

            return _instance;
        }
    }
}

public class BTHRouter : Router
{
    private static BTHRouter _instance;

    private BTHBrain BTHBrain;

    public BTHRouter() { }

    public static BTHRouter Instance
    {
        get
        {
            if (_instance == null) _instance = FindObjectOfType<BTHRouter>();

            return _instance;
        }
    }

    public override void OnInitDone()
    {
        BTHBrain = BrainInstance.GetComponent<BTHBrain>();
        base.OnInitDone();
    }

    public override void SendData()
    {
        var config = new ChallengeConfig();
        config.Competitor = GameData.PlayerType;

        // Casting through object defers the check to runtime, so challenge data of any other type
        // throws InvalidCastException here.
        ReceiveData(config, (BTHChallengeData)(object)BrainInstance.GetComponent<Brain>().ChallengeData);
    }

    private void ReceiveData(ChallengeConfig config, BTHChallengeData data)
    {
        SetPlayerType(config.Competitor);
        SetDataPool(data.DataPool);

        // Only a recorded bot replays its logged questions and powers, always at the top position.
        if (config.Competitor == PlayerType.RECORD_BOT)
            SetQuestionLog(PlayerPosition.TOP, data.LogQuestions, data.LogPowers);

        // Called last, after the pool and any log are set, so nothing sees the data as ready while
        // it is incomplete.
        DataReady();
    }

    private void SetDataPool(List<RPSSet> dataPool)
    {
        foreach (var tentacle in TentacleInstances.Values)
            tentacle.GetComponent<Frontend.BTHTentacle>().SetDataPool(dataPool);
    }

    private void SetLogQuestion()
    {
    }
}
