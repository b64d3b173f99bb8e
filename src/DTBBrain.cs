/*
 * Runs the DTB challenge loop for all players. It shows a two-second instruction screen for the
 * current topic, then starts a round by taking data from DTBDataFactory and sending the same data
 * to every DTBTentacle. When a player finishes a round, that player is scored, win and lose
 * end-set panels are shown, and after a second either the next round starts or, once the 30-second
 * timer has set topicChanging, the topic switches and the cycle restarts at the instruction
 * screen. A power clicked by one player is applied to every other player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DTBBrain : Brain<DTBTentacle, DTBBrain>
{
    public DTBDataFactory DataFactory;

    private void Start()
    {
        // The factory picks the first topic and fills its data pool when the brain starts.
        DataFactory.Setup();
    }

    public override void StartChallenge()
    {
        ShowInstructionScene();
        StartCoroutine("ChangeTopicInterval");
    }

    IEnumerator ChangeTopicInterval()
    {
        // After 30 s this only raises a flag; the current round carries on, and the switch happens
        // when a round ends in DelayStartARound.
        yield return new WaitForSeconds(30);
        topicChanging = true;
    }

    private void ShowInstructionScene()
    {
        string topicText = string.Empty;
        string instructionText = string.Empty;
        switch (DataFactory.Topic)
        {
            case DTBTopic.Fuse:
                topicText = "Cut the Fuse";
                instructionText = "Defuse 3 wires!";
                break;
            case DTBTopic.Number:
                topicText = "Match the Number";
                instructionText = "Enter the right code!";
                break;
            case DTBTopic.ColorShape:
                topicText = "Match the Color";
                instructionText = "Enter the right code!";
                break;
            case DTBTopic.Code:
                topicText = "Guess the Code";
                instructionText = "Guess the right code!";
                break;
        }
        foreach (var player in Players.Values)
        {
            player.ShowInstructionScene(topicText, instructionText);
        }
        GameSceneBehaviours.Instance.ShowInstructionScene();
        // ShowMiniGameScene is invoked by name after 2 seconds, while the instruction screen is
        // showing.
        Invoke("ShowMiniGameScene", 2f);
    }

    private void ShowMiniGameScene()
    {
        // The flag is cleared as play resumes, so the timer started alongside the instruction
        // screen is what raises it next.
        topicChanging = false;
        foreach (var player in Players.Values)
        {
            player.ShowMiniGameScence();
        }
        StartARound();
    }

    private void StartARound()
    {
        switch (DataFactory.Topic)
        {
            case DTBTopic.Fuse:
                StartAFuseRound();
                break;
            case DTBTopic.Number:
                StartNumberRound();
                break;
            case DTBTopic.ColorShape:
                StartColorShapeRound();
                break;
            case DTBTopic.Code:
                StartCodeRound();
                break;
        }
        // questionIndex grows by one per round whatever the topic; the factory wraps it modulo the
        // pool size, so with 200 entries round 205 reuses entry 5.
        questionIndex++;
    }

    void StartAFuseRound()
    {
        DTBDefuseData data = DataFactory.GetDefuseData();
        // All players receive the same data object for the round.
        foreach (PlayerPosition player in Players.Keys)
            Players[player].StartAFuseRound(data);
    }

    void StartNumberRound()
    {
        DTBNumberData data = DataFactory.GetNumberData(questionIndex);
        foreach (PlayerPosition player in Players.Keys)
            Players[player].StartNumberRound(data);
    }

    void StartColorShapeRound()
    {
        DTBColorShapeData data = DataFactory.GetColorShapeData(questionIndex);
        foreach (PlayerPosition player in Players.Keys)
            Players[player].StartColorShapeRound(data);
    }

    void StartCodeRound()
    {
        DTBNumberData data = DataFactory.GetNumberData(questionIndex);
        foreach (PlayerPosition player in Players.Keys)
            Players[player].StartCodeRound(data);
    }

    public void FinishARound(PlayerPosition player)
    {
        // The finishing player scores 15, or 50 in Code rounds; no other player is scored here.
        int score = 15;
        if (DataFactory.Topic == DTBTopic.Code) score = 50;
        GameSceneBehaviours.Instance.UpdateScore(player, score, true, 1f);
        // Every player's round is ended, the winner's included.
        foreach (PlayerPosition position in Players.Keys)
            Players[position].FinishARound();

        StartCoroutine(ShowEndSet(player));
    }

    IEnumerator ShowEndSet(PlayerPosition player)
    {
        // After half a second, the finishing player gets the win panel and all others get the lose
        // panel.
        yield return new WaitForSeconds(.5f);
        Players[player].ShowEndSet(true);
        foreach (PlayerPosition pos in Players.Keys)
        {
            if (pos != player)
            {
                Players[pos].ShowEndSet(false);
            }
        }
        StartCoroutine("DelayStartARound");
    }

    IEnumerator DelayStartARound()
    {
        yield return new WaitForSeconds(1f);
        foreach (DTBTentacle player in Players.Values)
        {
            player.HideEndSet();
        }
        // topicChanging is only checked at this point, between rounds.
        if (topicChanging)
        {
            ChangeTopic();
        }
        else
        {
            StartARound();
        }
    }

    void ChangeTopic()
    {
        DataFactory.ChangeTopic();
        ShowInstructionScene();
        // ChangeTopic is never followed by StopCoroutine of the timer; the finished
        // ChangeTopicInterval is started again here.
        StartCoroutine("ChangeTopicInterval");
        foreach (DTBTentacle player in Players.Values)
        {
            player.ChangeTopic();
        }
    }

    internal void OnPowerClick(PlayerPosition player, Power.PowerID power)
    {
        foreach (var pos in Players.Keys)
        {
            if (player != pos)
            {
                Debug.Log("shitttt");
                // The clicking player is skipped; every other player has the power activated and
                // the sabotage shown on the scene.
                PowerManager.Instance.ActivePower(pos, power);
                GameSceneBehaviours.Instance.GetSabo(pos, power);
            }
        }
    }

    public override void StopChallege()
    {
        base.StopChallege();
        foreach (DTBTentacle player in Players.Values)
        {
            player.StopChallenge();
        }
    }
}
