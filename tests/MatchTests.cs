using System;
using System.Collections.Generic;
using System.Linq;
using Backend;
using Frontend;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MatchRun;

/// <summary>One whole MN match against the bot, started as the host starts it, and the scene rules it rests on.</summary>
public class MatchTests : World
{
    [Fact]
    public void BotMatchScoresEachRightAnswerOnlyAndGoesBackToTheMenu()
    {
        Launch("BrainVsBrain --game MN --level 5 --bot --seed 1");
        var scoreConfig = (ScoreConfig)Engine.Asset(typeof(ScoreConfig));
        var pool = ((MNDataFactory)Engine.Asset(typeof(MNDataFactory))).DataPool;
        Assert.True(Engine.RunUntil(() => UnityEngine.Object.FindObjectsOfType<MNTentacle>().Count(t => t.Player == PlayerPosition.BOTTOM
            && t.ButtonContainer.gameObject.activeSelf) == 1, 10));
        Assert.Equal(50, pool.Count);

        // The bottom player taps a wrong answer, at once the right one (the buttons are still
        // disabled after the miss), and the right one again when they are back.
        var bottom = TentacleOf<MNTentacle>(PlayerPosition.BOTTOM);
        float answersShown = Time.realtimeSinceStartup;
        var buttons = bottom.ButtonContainer.Buttons;
        int right = pool[0].Answers.IndexOf(pool[0].CorrectAnswer);
        Func<int, string> name = i => HostRun.PathOf(buttons[i].transform) + "[" + buttons[i].transform.GetSiblingIndex() + "]";
        Clicked(name(right == 0 ? 1 : 0));
        Assert.Equal("not interactable, nothing happens", HostRun.Tap(name(right)));
        Assert.Equal(0, Score(PlayerPosition.BOTTOM));
        Engine.Run(0.5f);
        Clicked(name(right));
        int bottomExpected = scoreConfig.CalScore(GameId.MN, Time.realtimeSinceStartup - answersShown, false);
        Assert.Equal(bottomExpected, Score(PlayerPosition.BOTTOM));
        // The top player's board names the bottom one as the winner of the question.
        Assert.Equal("Brain-1\nbeat you to it!", TentacleOf<MNTentacle>(PlayerPosition.TOP).ResultBoard.GetComponent<ResultBoard>().EndSetText.text);

        // The bot answers every later question; each of its right answers scores by the time it
        // took from the moment its answers were shown.
        var top = TentacleOf<MNTentacle>(PlayerPosition.TOP);
        int topExpected = 0, topScore = 0, bottomScore = 0, wins = 0;
        bool shown = top.ButtonContainer.gameObject.activeInHierarchy;
        float topShown = 0, gameOver = -1;
        string log = Logged(() =>
        {
            while (Engine.ActiveSceneName == "BrainVsBrain" && Time.realtimeSinceStartup < 60)
            {
                Engine.Step();
                if (ScoreManager.Instance == null) continue;
                bool now = top.ButtonContainer.gameObject.activeInHierarchy;
                if (now && !shown) topShown = Time.realtimeSinceStartup;
                shown = now;
                int score = ScoreManager.Instance.GetScorePlayer(PlayerPosition.TOP);
                if (score != topScore)
                {
                    topExpected += scoreConfig.CalScore(GameId.MN, Time.realtimeSinceStartup - topShown, false);
                    wins++;
                }
                topScore = score;
                bottomScore = ScoreManager.Instance.GetScorePlayer(PlayerPosition.BOTTOM);
                if (gameOver < 0 && GameData.Instance.StateGame == EnumStateGame.FINISH_GAME) gameOver = Time.timeSinceLevelLoad;
            }
        });
        // No question starts on the hidden mini-game after GameOver.
        Assert.DoesNotContain("Error", log);

        // GameOver 45 s after the start (the first frames set the match up), then the menu.
        Assert.InRange(gameOver, 45f, 45.5f);
        Assert.Equal(bottomExpected, bottomScore);
        Assert.InRange(wins, 3, 20);
        Assert.Equal(topExpected, topScore);
        Assert.Equal("MainMenu", Engine.ActiveSceneName);
        Engine.Step();
        // The menu of the mode just played (online, against the bot) has opened.
        Assert.Equal(EnumStateGame.MENU_PLAY_ONLINE, GameData.Instance.StateGame);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void RouterPrefabsStayOutOfTheSceneUntilTheMatchCopiesTheChosenOne()
    {
        GameData.GameId = GameId.MN;
        Scenes.Register();
        Engine.LoadNow("BrainVsBrain");
        var package = UnityEngine.Object.FindObjectOfType<BrainVsBrain>().RouterPackage;

        // Every game has its router prefab, joined by the names; none of them is alive yet.
        Assert.Equal(Enum.GetValues(typeof(GameId)).Cast<GameId>(), package.Routers.Select(r => r.Id));
        var mn = package.Routers.Single(r => r.Id == GameId.MN);
        Assert.IsType<MNRouter>(mn);
        Assert.IsType<MNBrain>(mn.Brain.GetComponent<Brain>());
        Assert.IsType<MNDataFactory>(mn.Brain.GetComponent<Brain>().DataFactory);
        Assert.NotNull(mn.Tentacle.GetComponent<MathBot>());
        Engine.Step();
        Engine.Step();

        // The match copied the MN router, its brain and one tentacle per player; the prefabs stay unstarted.
        Assert.Single(UnityEngine.Object.FindObjectsOfType<Router>(), r => r is MNRouter);
        Assert.IsType<MNBrain>(Assert.Single(UnityEngine.Object.FindObjectsOfType<Brain>()));
        Assert.Equal(new[] { PlayerPosition.TOP, PlayerPosition.BOTTOM },
            UnityEngine.Object.FindObjectsOfType<MNTentacle>().Select(t => t.transform.parent.GetComponent<PlayerController>().Player));
        Assert.DoesNotContain(mn.Tentacle.GetComponent<MNTentacle>(), UnityEngine.Object.FindObjectsOfType<MNTentacle>());
        Assert.Empty(Engine.Exceptions);
    }
}
