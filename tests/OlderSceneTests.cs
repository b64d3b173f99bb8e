using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Frontend;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MatchRun;

/// <summary>The config scene and the older challenge scene, started as the host starts them, and the rules of their brains.</summary>
public class OlderSceneTests : World
{
    static void StartGame(string type, int seed) => Launch("GameScene --challenge " + type + " --seed " + seed);

    static T View<T>(PlayerPosition p) where T : OlderScene.Tentacle =>
        UnityEngine.Object.FindObjectsOfType<T>().Single(t => t.Player == p);

    static object Private(object o, string field) =>
        o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

    static int Score(PlayerPosition p) => GameSceneBehaviours.Instance.PlayerScores[p];

    static bool Shown(PlayerPosition p, ResultState state) => UnityEngine.Object.FindObjectsOfType<PlayerController>()
        .Single(c => c.Player == p).Result.TextObjects[(int)state].activeSelf;

    static List<GameObject> Buttons(Component view) =>
        view.GetComponentsInChildren<Button>().Where(b => b.tag == "BUTTON" && b.interactable).Select(b => b.gameObject).ToList();

    static string Text(GameObject button) => button.GetComponentInChildren<Text>().text;

    // Waits until the question's right answer is on screen (before that, the brain's data or the views aren't there).
    static void AwaitAnswer(string type, float seconds = 4) =>
        Assert.True(Engine.RunUntil(() => { try { return RightAnswer(type) != null; } catch (Exception) { return false; } }, seconds));

    // A player's right answer to the question on screen (the bottom player's unless told), by each brain's own data.
    static GameObject RightAnswer(string type, PlayerPosition p = PlayerPosition.BOTTOM)
    {
        switch (type)
        {
            case "ATW":
                var atw = ATWBrain.Instance.Data;
                return Buttons(View<ATWTentacle>(p)).Single(b => ((Country)Private(b.GetComponent<ATWButtonClick>(), "country")).Name == atw.Answer.Name);
            case "MATH":
                var math = MathBrain.Instance;
                int result = math.DataFactory.Topic == MathTopic.EQUATION_ACE_1 ? math.Data.EquationAce1ChosenOne : math.Data.Result;
                return Buttons(View<MathTentacle>(p)).Single(b => Text(b) == result.ToString());
            case "ROW":
                bool right = ((Dictionary<PlayerPosition, bool>)Private(ROWBrain.Instance, "PlayerCorrect"))[p];
                return Buttons(View<ROWTentacle>(p)).Single(b => b.name == (right ? "CorrectButton(Clone)" : "WrongButton(Clone)"));
            case "DTB" when DTBBrain.Instance.DataFactory.Topic == DTBTopic.Code:
                // A code round of five values: one button each; the right one types the code's next digit.
                var keys = View<DTBTentacle>(p).UserInteractiveArea.TopicObjects[(int)DTBTopic.Code].GetComponent<DTBCodeType>();
                var digits = (DTBNumberData)Private(keys, "dataValue");
                Assert.Equal(5, digits.Values.Count);
                Assert.Equal(5, keys.ButtonContainer.Buttons.Count);
                int typed = (int)Private(View<DTBTentacle>(p), "BombIndex");
                return keys.ButtonContainer.Buttons[digits.Values.IndexOf(digits.Codes[typed])];
            case "DTB":
                var bombs = View<DTBTentacle>(p);
                Assert.Equal(DTBTopic.ColorShape, DTBBrain.Instance.DataFactory.Topic);
                var code = bombs.BombContainer.GetCurrentColorShapeCode();
                var panel = bombs.UserInteractiveArea.TopicObjects[(int)DTBTopic.ColorShape].GetComponent<DTBColorShapeType>();
                var values = ((DTBColorShapeData)Private(panel, "dataValue")).ColorShapeValues;
                return panel.ButtonContainer.Buttons[values.FindIndex(v => v.ColorId == code.ColorId && v.ShapeId == code.ShapeId)];
            case "SEP" when SEPBrain.Instance.MiniGameID == MiniGameID.BTH:
                var set = (RPSSetValue)Private(BTHBrain.Instance, "CurrentSetValue");
                var shown = set.QuestionSet[((Dictionary<PlayerPosition, int>)Private(BTHBrain.Instance, "QuestionIndex"))[p]].ID;
                return View<BTHTentacle>(p).ButtonContainer.Buttons[set.Buttons.FindIndex(r => RPS.IsBeat(r.ID, shown))];
            default:
                var sort = View<STNTentacle>(p);
                int next = ((STNSetValue)Private(sort, "SetValue")).SortedValue[((Dictionary<PlayerPosition, int>)Private(STNBrain.Instance, "QuestionIndex"))[p]];
                return Buttons(sort).Single(b => Text(b) == next.ToString());
        }
    }

    [Theory]
    [InlineData("ATW", 15, 1)]
    [InlineData("MATH", 15, 1)]
    [InlineData("ROW", 5, 1)]
    [InlineData("DTB", 5, 1)]
    [InlineData("DTB", 50, 2)]
    [InlineData("SEP", 5, 1)]
    public void EachChallengePlaysAgainstThePlayersTapsUntilGameTimeoutThenGoesBackToTheMenu(string type, int points, int seed)
    {
        StartGame(type, seed);
        Assert.Equal("GameScene", Engine.ActiveSceneName);
        // Both players' views start from the brain's instruction screen (2 s), then the first question.
        Assert.True(Engine.RunUntil(() => UnityEngine.Object.FindObjectsOfType<OlderScene.Tentacle>().Count(v => !(v is SEPTentacle)) == 2, 1));
        AwaitAnswer(type, 12);

        // A wrong tap scores nothing; the right one scores for the bottom player only.
        var right = RightAnswer(type);
        if (type != "DTB" && type != "ATW" && type != "MATH")
        {
            var wrong = Buttons(right.transform.parent.GetComponentInParent<OlderScene.Tentacle>()).First(b => b != right);
            Clicked(wrong);
            Assert.Equal(0, Score(PlayerPosition.BOTTOM));
            Assert.True(Shown(PlayerPosition.BOTTOM, ResultState.INCORRECT));
            Engine.Run(1.1f);
        }
        Clicked(right);
        // A code round scores once its four digits are typed.
        for (int digit = 1; type == "DTB" && DTBBrain.Instance.DataFactory.Topic == DTBTopic.Code && digit < 4; digit++)
        {
            Assert.Equal(0, Score(PlayerPosition.BOTTOM));
            Clicked(RightAnswer(type));
        }
        Assert.Equal(points, Score(PlayerPosition.BOTTOM));
        Assert.Equal(0, Score(PlayerPosition.TOP));
        // The point sends a ball into the ball world.
        Assert.Equal(1, UnityEngine.Object.FindObjectOfType<BackgroundWorld>().transform.childCount);

        // The absent scene's game clock ends the game: every player shows GAMEOVER, and 4 s later the menu.
        Engine.Run(60 - Time.timeSinceLevelLoad);
        Assert.Equal("called GameSceneBehaviours.GameTimeout()", HostRun.Tap("GameSceneBehaviours.GameTimeout"));
        Assert.True(Shown(PlayerPosition.TOP, ResultState.GAMEOVER) && Shown(PlayerPosition.BOTTOM, ResultState.GAMEOVER));
        Engine.Run(3.8f);
        Assert.Equal("GameScene", Engine.ActiveSceneName);
        Engine.Run(0.3f);
        Assert.Equal("MainMenu", Engine.ActiveSceneName);
        Assert.Empty(Engine.Exceptions);
    }
    [Fact]
    public void ConfigScenePickAndLevelThenItsButtonPlayThatMiniGame()
    {
        Launch("ConfigScene --bot --seed 1");
        Engine.Step();
        // The player picks MN in the dropdown, types a level over the top, and presses the scene's button.
        int mn = Array.IndexOf(Enum.GetValues(typeof(GameId)), GameId.MN);
        Assert.StartsWith("called", HostRun.Tap("ConfigSceneBehaviours.ChallgengeSelect.value:" + mn));
        Assert.StartsWith("called", HostRun.Tap("ConfigSceneBehaviours.Level.text:30"));
        Assert.Equal("called ConfigSceneBehaviours.OnClick()", HostRun.Tap("ConfigSceneBehaviours.OnClick"));
        Assert.Equal("BrainVsBrain", Engine.ActiveSceneName);
        Assert.Equal(24, GameData.Instance.Level);

        // BrainVsBrain copies the MN router and plays MN: its questions come, and the bot answers them.
        Assert.True(Engine.RunUntil(() => { try { return ScoreManager.Instance.GetScorePlayer(PlayerPosition.TOP) > 0; } catch (Exception) { return false; } }, 20));
        Assert.IsType<Backend.MNBrain>(Assert.Single(UnityEngine.Object.FindObjectsOfType<Backend.Brain>()));
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<MNTentacle>().Length);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheFirstToAnswerTheWholeSetWinsItAndTheOtherIsLockedOut()
    {
        StartGame("ROW", 1);
        for (int answered = 0; answered < 5; answered++)
        {
            AwaitAnswer("ROW");
            Clicked(RightAnswer("ROW"));
        }
        // Five right answers win the set, 5 x 5, and 0.8 s later the set's 20; the loser's buttons take no more taps.
        Assert.Equal(25, Score(PlayerPosition.BOTTOM));
        Assert.All(Buttons(View<ROWTentacle>(PlayerPosition.TOP)), b => Assert.Equal("not interactable, nothing happens", Tap(b)));
        Engine.Run(0.9f);
        Assert.Equal(45, Score(PlayerPosition.BOTTOM));
        Assert.Equal("You got it!", View<ROWTentacle>(PlayerPosition.BOTTOM).EndingSetScene.GetComponent<EndSetBehaviours>().EndSetText.text);
        Assert.Equal("Brain-1\nbeat you to it!", View<ROWTentacle>(PlayerPosition.TOP).EndingSetScene.GetComponent<EndSetBehaviours>().EndSetText.text);
        Assert.Equal(0, Score(PlayerPosition.TOP));

        // A second later both start the next set from its first question.
        Engine.Run(1.1f);
        Assert.Equal(new[] { 1, 1 }, ((Dictionary<PlayerPosition, int>)Private(ROWBrain.Instance, "QuestionIndex")).Values);
        Assert.NotEmpty(Buttons(View<ROWTentacle>(PlayerPosition.TOP)));
        Assert.Empty(Engine.Exceptions);
    }

    [Theory]
    [InlineData("ROW", 1)]
    [InlineData("SEP", 1)] // Beat That Hand
    [InlineData("SEP", 3)] // Sort The Number
    public void AMissJustBeforeTheOtherWinsTheSetStaysLockedOutTillTheNextSet(string type, int seed)
    {
        // The bottom player answers the whole set; the top player misses just before its last answer, so the
        // miss's one-second lockout ends after the set is won, and must leave the top player's buttons off.
        StartGame(type, seed);
        AwaitAnswer(type);
        int answers = type == "ROW" ? 5 : SEPBrain.Instance.MiniGameID == MiniGameID.BTH ? 3 : ((STNSetValue)Private(STNBrain.Instance, "CurrentSetValue")).SortedValue.Count;
        var top = RightAnswer(type, PlayerPosition.TOP).transform.parent.GetComponentInParent<OlderScene.Tentacle>();
        for (int answer = 1; answer <= answers; answer++)
        {
            if (answer == answers) Clicked(Buttons(top).First(b => b != RightAnswer(type, PlayerPosition.TOP)));
            // The next question shows 0.8 s after a right answer (STN's numbers stay up).
            Engine.Run(0.85f);
            Clicked(RightAnswer(type));
        }
        Engine.Run(0.5f);
        Assert.All(Buttons(top), b => Assert.Equal("not interactable, nothing happens", Tap(b)));
        Assert.Empty(Engine.Exceptions);
    }

    // Each brain's topic, and whether its 30 s timer has raised the change.
    static (object topic, bool due) Topic(string type)
    {
        switch (type)
        {
            case "ATW": return (ATWBrain.Instance.DataFactory.Topic, ATWBrain.Instance.topicChanging);
            case "MATH": return (MathBrain.Instance.DataFactory.Topic, MathBrain.Instance.topicChanging);
            case "ROW": return (ROWBrain.Instance.DataFactory.Topic, ROWBrain.Instance.topicChanging);
            default: return (DTBBrain.Instance.DataFactory.Topic, DTBBrain.Instance.topicChanging);
        }
    }

    [Theory]
    [InlineData("ATW")]
    [InlineData("MATH")]
    [InlineData("ROW")]
    [InlineData("DTB")]
    public void TheTopicChangesAtTheFirstBreakAfterEachThirtySeconds(string type)
    {
        // At 30 s the change is due; the bottom player answers what it can (ATW's and MATH's rounds also time out),
        // and the first break after it shows the next topic.
        StartGame(type, 1);
        Engine.Run(29.9f);
        var first = Topic(type);
        Assert.False(first.due);
        Engine.Run(0.2f);
        Assert.True(Topic(type).due);
        Assert.True(Engine.RunUntil(() =>
        {
            try { if (Tap(RightAnswer(type)).StartsWith("clicked")) Engine.Run(0.85f); } catch (Exception) { }
            return !Topic(type).topic.Equals(first.topic);
        }, 10));
        Assert.True(type != "ATW" || View<ATWTentacle>(PlayerPosition.BOTTOM).InstructionScene.gameObject.activeSelf);

        // The change starts the 30 s again.
        Engine.Run(28f);
        Assert.False(Topic(type).due);
        Assert.True(Engine.RunUntil(() => Topic(type).due, 3));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void SEPSwitchesItsMiniGameWhenTheSetRunningAtThirtySecondsIsWon()
    {
        StartGame("SEP", 1);
        Engine.Run(29.9f);
        var first = SEPBrain.Instance.MiniGameID;
        Assert.Equal(MiniGameID.BTH, first);
        Assert.False(SEPBrain.Instance.topicChanging);
        Engine.Run(0.2f);
        Assert.True(SEPBrain.Instance.topicChanging);
        for (int hand = 0; hand < 3; hand++)
        {
            AwaitAnswer("SEP");
            Clicked(RightAnswer("SEP"));
            // The next hand shows 0.8 s later (the buttons take taps meanwhile: see the report).
            Engine.Run(0.85f);
        }
        Assert.True(Engine.RunUntil(() => SEPBrain.Instance.MiniGameID != first, 3));
        Assert.True(Engine.RunUntil(() => UnityEngine.Object.FindObjectsOfType<STNTentacle>().Length == 2, 1));
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<BTHTentacle>());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void EachMathPlayerAddsUpTheirOwnPicksAndOnlyTheFirstRightAnswerScores()
    {
        // Add Em' Up II (seed 4): two of 21, 22, 30 and 15 add up to 36; the top player's pick stays out of the bottom player's sum.
        StartGame("MATH", 4);
        GameObject Pick(PlayerPosition p, int n) => Buttons(View<MathTentacle>(p)).Single(b => Text(b) == n.ToString());
        Assert.True(Engine.RunUntil(() => { try { return Pick(PlayerPosition.TOP, 21) != null; } catch (Exception) { return false; } }, 4));
        Assert.Equal(36, MathBrain.Instance.Data.Result);
        Clicked(Pick(PlayerPosition.TOP, 21));
        Clicked(Pick(PlayerPosition.BOTTOM, 21));
        Clicked(Pick(PlayerPosition.BOTTOM, 15));
        Assert.Equal(15, Score(PlayerPosition.BOTTOM));
        Assert.Equal("not interactable, nothing happens", Tap(Pick(PlayerPosition.TOP, 15)));

        // Equation Ace (seed 2): once the bottom player has answered right, the top player's right answer takes no tap.
        Relaunch();
        StartGame("MATH", 2);
        AwaitAnswer("MATH");
        Assert.Equal(MathTopic.EQUATION_ACE_1, MathBrain.Instance.DataFactory.Topic);
        var late = RightAnswer("MATH", PlayerPosition.TOP);
        Clicked(RightAnswer("MATH"));
        Assert.Equal("not interactable, nothing happens", Tap(late));
        Assert.Equal(0, Score(PlayerPosition.TOP));
        Assert.Empty(Engine.Exceptions);
    }
}
