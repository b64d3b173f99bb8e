using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Backend;
using Frontend;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>What the match tests share: starting a match as the host does, tapping as --tap does,
/// playing the match out, reading the player's saved log, and a bot's clicks on its own.</summary>
public static class MatchRun
{
    public static void Launch(string commandLine) => HostRun.Start(HostRun.Parse(commandLine.Split(' ')));

    /// <summary>Starts a match against the bot as the host does and runs until the bottom player's first question is up.</summary>
    public static void StartMatch(string id)
    {
        Launch("BrainVsBrain --game " + id + " --level 5 --bot --seed 1");
        Assert.True(Engine.RunUntil(() => Bottom<Tentacle>() != null && Bottom<Tentacle>().QuestionIsActive, 10));
    }

    public static T TentacleOf<T>(PlayerPosition p) where T : Tentacle =>
        UnityEngine.Object.FindObjectsOfType<T>().SingleOrDefault(t => t.Player == p);

    public static T Bottom<T>() where T : Tentacle => TentacleOf<T>(PlayerPosition.BOTTOM);

    public static int Score(PlayerPosition p) => ScoreManager.Instance.GetScorePlayer(p);

    /// <summary>The name --tap NAME[k] gives that button: its path, k-th of the buttons of that path.</summary>
    public static string NameOf(GameObject button)
    {
        string path = HostRun.PathOf(button.transform);
        var same = UnityEngine.Object.FindObjectsOfType<Button>().Where(b => HostRun.PathOf(b.transform) == path).ToList();
        return path + "[" + same.IndexOf(button.GetComponent<Button>()) + "]";
    }

    public static string Tap(GameObject button) => HostRun.Tap(NameOf(button));

    public static void Clicked(string name) => Assert.StartsWith("clicked", HostRun.Tap(name));

    public static void Clicked(GameObject button) => Clicked(NameOf(button));

    /// <summary>Runs the action and returns what the game logged meanwhile.</summary>
    public static string Logged(System.Action run)
    {
        var shown = System.Console.Out;
        var log = new System.IO.StringWriter();
        System.Console.SetOut(log);
        try { run(); } finally { System.Console.SetOut(shown); }
        return log.ToString();
    }

    /// <summary>Plays the match out: the bot scored before GameOver, GameOver came, then the menu, with
    /// nothing thrown or logged as an error. Returns when GameOver came (time since the match scene loaded).</summary>
    public static float PlayOut(float until)
    {
        int top = 0;
        float gameOver = -1;
        string log = Logged(() =>
        {
            while (Engine.ActiveSceneName == "BrainVsBrain" && Time.realtimeSinceStartup < until)
            {
                Engine.Step();
                if (ScoreManager.Instance != null && GameData.Instance.StateGame != EnumStateGame.FINISH_GAME) top = Score(PlayerPosition.TOP);
                if (gameOver < 0 && GameData.Instance.StateGame == EnumStateGame.FINISH_GAME) gameOver = Time.timeSinceLevelLoad;
            }
            // The menu the game goes on to shows the match's results.
            Engine.Run(1f);
        });
        Assert.DoesNotContain("Error", log);
        Assert.Empty(Engine.Exceptions);
        Assert.True(gameOver >= 0, "no GameOver");
        Assert.Equal("MainMenu", Engine.ActiveSceneName);
        Assert.True(top > 0, "the bot never scored");
        return gameOver;
    }

    /// <summary>The challenges saved in the player's &lt;id&gt;Log.</summary>
    public static List<JsonElement> LoggedChallenges(string id)
    {
        using (var log = JsonDocument.Parse(PlayerPrefs.GetString(id + "Log")))
            return log.RootElement.GetProperty("Challenges").EnumerateArray().Select(c => c.Clone()).ToList();
    }

    /// <summary>The buttons tapped on a logged question, in turn.</summary>
    public static int[] Taps(JsonElement question) =>
        question.GetProperty("UserResponses").EnumerateArray().Select(r => r.GetProperty("ButtonIndex").GetInt32()).ToArray();

    /// <summary>The level's pool of that factory (the data/ asset).</summary>
    public static T Pool<T>(int level) where T : DataFactory
    {
        GameData.Instance.Level = level;
        var f = (T)Engine.Asset(typeof(T));
        f.CreateDataPool();
        return f;
    }

    /// <summary>Stands for the tentacle the bot plays on: keeps the buttons it clicks.</summary>
    class Clicks : MonoBehaviour
    {
        public List<int> Buttons = new List<int>();
        void OnButtonClick(int index) => Buttons.Add(index);
        void OnMoveHandToButton(int index) { }
    }

    /// <summary>The buttons the bot clicks on the first question (and first sub-question) of the pool.</summary>
    public static List<int> BotClicks<B>(object pool, bool subQuestions) where B : Bot
    {
        var go = Engine.Build(typeof(B).Name, typeof(B), typeof(Clicks));
        Engine.Step();
        go.SendMessage("OnSetDataPool", pool);
        go.SendMessage("OnStartAQuestion", 0);
        if (subQuestions) go.SendMessage("OnStartASubQuestion", 0);
        Engine.Run(20);
        var clicks = go.GetComponent<Clicks>().Buttons;
        UnityEngine.Object.Destroy(go);
        Engine.Step();
        return clicks;
    }

    /// <summary>A bot may miss with distinct wrong buttons, then always ends on the right one.</summary>
    public static void EndsRight(List<int> clicks, System.Func<int, bool> isRight)
    {
        Assert.True(isRight(clicks.Last()));
        Assert.All(clicks.Take(clicks.Count - 1), c => Assert.False(isRight(c)));
        Assert.Equal(clicks.Count, clicks.Distinct().Count());
    }
}
