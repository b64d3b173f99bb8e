using System;
using System.Collections.Generic;
using System.Linq;
using Backend;
using Frontend;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MatchRun;

/// <summary>
/// The country, flag and capital mini-games, each played as a whole match from the start as the host
/// starts it (the bottom player taps, the bot plays the top), then the rules of their data factories
/// and bots that the matches rest on.
/// </summary>
public class CountryGamesTests : World
{
    // ---- the matches ----

    static TSet First<TSet>(Type factory) => ((IList<TSet>)factory.GetField("DataPool").GetValue(Engine.Asset(factory)))[0];

    /// <summary>A wrong tap scores nothing; the right one, once the buttons are back, scores by the time taken.</summary>
    static void WrongThenRight(string id, GameObject wrong, GameObject right)
    {
        float shown = Time.realtimeSinceStartup;
        Clicked(wrong);
        Assert.Equal(0, Score(PlayerPosition.BOTTOM));
        Engine.Run(0.5f);
        Clicked(right);
        var config = (ScoreConfig)Engine.Asset(typeof(ScoreConfig));
        Assert.Equal(config.CalScore((GameId)Enum.Parse(typeof(GameId), id), Time.realtimeSinceStartup - shown, false), Score(PlayerPosition.BOTTOM));
    }

    /// <summary>Plays the match out: the bot scores, GameOver at 45 s, then the menu; the bottom
    /// player's log holds the taps of the first question. Returns them.</summary>
    static int[] FinishMatch(string id)
    {
        Assert.InRange(PlayOut(60), 45f, 45.5f);
        return Taps(LoggedChallenges(id).Single().GetProperty("LogQuestions")[0]);
    }

    [Theory]
    [InlineData("GTF")]
    [InlineData("GTCT")]
    [InlineData("GTCT2")]
    [InlineData("GTCP")]
    public void CountryQuizMatch(string id)
    {
        StartMatch(id);
        var set = First<CountrySet>(typeof(CountryDataFactory));
        var buttons = Bottom<CountryTentacle>().ButtonContainer.Buttons;
        int right = set.Answers.IndexOf(set.CountryName), wrong = right == 0 ? 1 : 0;
        WrongThenRight(id, buttons[wrong], buttons[right]);
        Assert.Equal(new[] { wrong, right }, FinishMatch(id));
    }

    [Fact]
    public void GDCMatch()
    {
        StartMatch("GDC");
        var set = First<GDCSet>(typeof(GDCDataFactory));
        var buttons = Bottom<GDCTentacle>().ButtonContainer.Buttons;
        int right = set.CorrectIndex, wrong = right == 0 ? 1 : 0;
        WrongThenRight("GDC", buttons[wrong], buttons[right]);
        Assert.Equal(new[] { wrong, right }, FinishMatch("GDC"));
    }

    [Fact]
    public void RWFMatch()
    {
        StartMatch("RWF");
        var claim = First<RWFSet>(typeof(RWFDataFactory)).SetValues[0];
        var t = Bottom<RWFTentacle>();
        Assert.Equal(claim.CountryName, t.CountryName.text);
        Assert.Equal(claim.FlagName, t.FlagImage.sprite.name);
        WrongThenRight("RWF", claim.IsCorrect ? t.FalseButton : t.TrueButton, claim.IsCorrect ? t.TrueButton : t.FalseButton);
        // Once the bot has ended the question, the next claim's right answer does nothing.
        int score = Score(PlayerPosition.BOTTOM);
        Assert.True(Engine.RunUntil(() => !t.QuestionIsActive, 30));
        Clicked(First<RWFSet>(typeof(RWFDataFactory)).SetValues[1].IsCorrect ? t.TrueButton : t.FalseButton);
        Assert.Equal(score, Score(PlayerPosition.BOTTOM));
        Assert.Equal(claim.IsCorrect ? new[] { 0, 1 } : new[] { 1, 0 }, FinishMatch("RWF"));
    }

    [Fact]
    public void SICAMatch()
    {
        StartMatch("SICA");
        var set = First<SICASet>(typeof(SICADataFactory));
        var package = (CountryPackage)Engine.Asset(typeof(CountryPackage));
        int right = set.Continents.IndexOf(package.GetCountryByName(set.Countries[0]).Continent), wrong = right == 0 ? 1 : 0;
        var buttons = Bottom<SICATentacle>().ButtonContainer.Buttons;
        WrongThenRight("SICA", buttons[wrong], buttons[right]);
        Assert.Equal(new[] { wrong, right }, FinishMatch("SICA"));
    }

    [Fact]
    public void SICBMatch()
    {
        StartMatch("SICB");
        var set = First<SICBSet>(typeof(SICBDataFactory));
        // Button 0 says "is a country", button 1 "is a city".
        int right = set.IsCountry[0] ? 0 : 1;
        var buttons = Bottom<SICBTentacle>().ButtonContainer.Buttons;
        WrongThenRight("SICB", buttons[1 - right], buttons[right]);
        Assert.Equal(new[] { 1 - right, right }, FinishMatch("SICB"));
    }

    [Fact]
    public void SACCMatch()
    {
        StartMatch("SACC");
        var subset = First<SACCSet>(typeof(SACCDataFactory)).SubSets[0];
        int right = subset.IsAnswerCorrect.IndexOf(true), wrong = subset.IsAnswerCorrect.IndexOf(false);
        var buttons = Bottom<SACCTentacle>().ButtonContainer.Buttons;
        WrongThenRight("SACC", buttons[wrong], buttons[right]);
        Assert.Equal(new[] { wrong, right }, FinishMatch("SACC"));
    }

    [Fact]
    public void GWCMatch()
    {
        StartMatch("GWC");
        var set = First<GWCSet>(typeof(GWCDataFactory));
        var t = Bottom<GWCTentacle>();
        var buttons = t.ButtonContainer.Buttons.ToList();
        float shown = Time.realtimeSinceStartup;
        // Spelt backwards the name is wrong (it is no palindrome): nothing scores, and the letters come back.
        for (int i = buttons.Count - 1; i >= 0; i--) Clicked(buttons[i]);
        Assert.Equal(0, Score(PlayerPosition.BOTTOM));
        Engine.Run(0.5f);
        // Spelt in order it is right, and scores by the time taken per letter.
        for (int i = 0; i < buttons.Count; i++) Clicked(buttons[i]);
        var config = (ScoreConfig)Engine.Asset(typeof(ScoreConfig));
        Assert.Equal(config.CalScore(GameId.GWC, (Time.realtimeSinceStartup - shown) / set.CellValues.Count, false), Score(PlayerPosition.BOTTOM));
        var taps = Enumerable.Range(0, buttons.Count);
        Assert.Equal(taps.Reverse().Concat(taps), FinishMatch("GWC"));
    }

    [Fact]
    public void CTFMatch()
    {
        StartMatch("CTF");
        var t = Bottom<CTFTentacle>();
        // A fuse is defused by a tap while its ball is inside the defuse zone.
        Func<int, bool> inZone = i => t.Fuses[i].Ball.anchoredPosition.y >=
            t.Fuses[i].DefuseZone.anchoredPosition.y - t.Fuses[i].DefuseZone.rect.height + t.Fuses[i].Ball.rect.height / 2f;
        Assert.True(Engine.RunUntil(() => !inZone(0), 5));
        Clicked(t.Buttons[0]);
        Assert.Equal(0, Score(PlayerPosition.BOTTOM));
        Assert.True(Engine.RunUntil(() => inZone(0) && t.Buttons[0].GetComponent<CanvasGroup>().interactable, 5));
        Clicked(t.Buttons[0]);
        Assert.True(Score(PlayerPosition.BOTTOM) > 0);
        FinishMatch("CTF");
    }

    // ---- the data factories ----

    static CountryPackage Package => (CountryPackage)Engine.Asset(typeof(CountryPackage));
    static GeneralVariable General(int level) => ((GeneralConfig)Engine.Asset(typeof(GeneralConfig))).GeneralVariables[level];
    static List<Country> Unlocked(int level) =>
        Package.Countries.Where(c => ((CountryConfig)Engine.Asset(typeof(CountryConfig))).UnlockedPacks[level].Packs.Contains(c.Pack)).ToList();

    [Fact]
    public void GDCAnswerIsTheButtonOfTheFlagWhereTheRunnersPathEnds()
    {
        foreach (var set in Enumerable.Range(0, 10).SelectMany(_ => Pool<GDCDataFactory>(5).DataPool))
        {
            var path = set.CorrectMovePath;
            Assert.Equal(new Vector2(set.StartRow, -1), path[0]);
            Assert.Equal(11, path[path.Count - 1].y);
            // Each step goes one row up or down along a branch of its column, or one column right.
            for (int i = 2; i < path.Count - 1; i++)
            {
                var step = path[i] - path[i - 1];
                if (step.x == 0) Assert.Equal(new Vector2(0, 1), step);
                else Assert.Contains((int)(Math.Min(path[i].x, path[i - 1].x) * 10 + path[i].y), set.Branchs);
            }
            Assert.Equal(path.Count - 1, set.Time);
            Assert.Equal(Math.Min(set.NumerRow + 1, 4), set.CountryNames.Count);
            Assert.Subset(Unlocked(5).Select(c => c.Name).ToHashSet(), set.CountryNames.ToHashSet());
            // Five row ends with four flags repeat the flag of button DuplicateIndex on the fifth.
            int end = (int)path[path.Count - 2].x;
            Assert.Equal(end < set.CountryNames.Count ? end : set.DuplicateIndex, set.CorrectIndex);
            Assert.Equal(set.NumerRow == 4 ? set.DuplicateIndex : -1, set.DuplicateIndex);
        }
    }

    [Fact]
    public void ContinentRoundsAlwaysOfferTheRightContinent()
    {
        // SICA: half the button count (clamped 2..4) of distinct continents, Oceania only with four;
        // every flag of the queue belongs to one of them, never the same flag twice in a row.
        foreach (int level in new[] { 0, 20 })
            foreach (var set in Pool<SICADataFactory>(level).DataPool)
            {
                Assert.Equal(Mathf.Clamp(Mathf.CeilToInt(General(level).G_BtnCount1 / 2f), 2, 4), set.Continents.Distinct().Count());
                Assert.DoesNotContain("Oceania", set.Continents);
                Assert.Equal(15, set.Countries.Count);
                Assert.All(set.Countries, c => Assert.Contains(Package.GetCountryByName(c).Continent, set.Continents));
                Assert.All(set.Countries, c => Assert.Contains(c, Unlocked(level).Select(u => u.Name)));
                for (int i = 1; i < 15; i++) Assert.NotEqual(set.Countries[i - 1], set.Countries[i]);
            }

        // SACC: five grids of one country of the continent (first) and others from elsewhere, one more each grid.
        foreach (var set in Pool<SACCDataFactory>(5).DataPool)
        {
            Assert.Equal(5, set.SubSets.Count);
            for (int i = 0; i < 5; i++)
            {
                var sub = set.SubSets[i];
                Assert.Equal((General(5).G_BtnCount1 + 1) / 2 + i, sub.Options.Count);
                Assert.Equal(new[] { true }.Concat(Enumerable.Repeat(false, sub.Options.Count - 1)), sub.IsAnswerCorrect);
                Assert.Equal(sub.Options.Count, sub.Options.Distinct().Count());
                Assert.All(sub.Options, o => Assert.Equal(o == sub.Options[0], Package.GetCountryByName(o).Continent == set.NameContinent));
            }
        }
    }

    [Fact]
    public void TrueOrFalseRoundsTellTheirAnswerByTheirOwnData()
    {
        // RWF: five distinct countries a set; a true claim shows the country's own flag, a false one another's.
        var unlocked = Unlocked(5).Select(c => c.Name).ToList();
        foreach (var set in Pool<RWFDataFactory>(5).DataPool)
        {
            Assert.Equal(5, set.SetValues.Select(v => v.CountryName).Distinct().Count());
            Assert.All(set.SetValues, v => Assert.Equal(v.IsCorrect, v.FlagName == v.CountryName));
            Assert.All(set.SetValues, v => Assert.Contains(v.FlagName, unlocked));
        }
        // SICB: fifteen names of countries that have a capital; button 0 means country, 1 city.
        foreach (var set in Pool<SICBDataFactory>(5).DataPool)
        {
            Assert.Equal(new[] { "country", "city" }, set.Options);
            Assert.Equal(15, set.QueueCountries.Count);
            Assert.Equal(15, set.IsCountry.Count);
            Assert.All(set.QueueCountries, c => Assert.NotEqual("", Package.GetCountryByName(c).Capital));
        }
    }

    [Fact]
    public void SpellingRoundsUseShortNamesOnceEachAndFusesTheLevelsValues()
    {
        // GWC: names within the level's character limit (spaces count), each once before any repeats.
        foreach (int level in new[] { 0, 24 })
        {
            var pool = Pool<GWCDataFactory>(level).DataPool;
            var names = Unlocked(level).Select(c => c.Name).Where(n => n.Length <= General(level).G_CharacterLimit).ToList();
            Assert.Equal(names.OrderBy(n => n), pool.Take(names.Count).Select(s => s.CountryName).OrderBy(n => n));
            Assert.All(pool, s => Assert.Equal(s.CountryName.Replace(" ", "").ToUpper().Select(ch => ch.ToString()), s.CellValues));
            Assert.All(pool, s => Assert.Equal(General(level).G_Timer * 3, s.Time));
            Assert.All(pool, s => Assert.NotEqual(GWScrollType.TypeRandom, s.GWConfigVar.ScrollType));
        }
        Assert.Contains(Pool<GWCDataFactory>(24).DataPool, s => s.CountryName == "Australia");

        // CTF: three fuses of the level's speed and zone, each starting within a second.
        var defuse = ((DTBDefuseConfig)Engine.Asset(typeof(DTBDefuseConfig))).DefuseValues[7];
        foreach (var set in Pool<CTFDataFactory>(7).DataPool)
        {
            Assert.Equal(3, set.SetValues.Count);
            Assert.All(set.SetValues, v => Assert.Equal((defuse.Speed, defuse.DefuseZone), (v.Speed, v.DefuseZone)));
            Assert.All(set.SetValues, v => Assert.InRange(v.Delay, 0f, 1f));
        }
    }

    // ---- the bots ----

    /// <summary>Wrong buttons first, each at most once, then the right one, and no more.</summary>
    static void EndsOnTheRightButton(int right, List<int> clicks) => EndsRight(clicks, i => i == right);

    [Fact]
    public void BotsEndEachAnswerOnTheRightButtonByTheQuestionsOwnRule()
    {
        for (int seed = 0; seed < 5; seed++)
        {
            UnityEngine.Random.InitState(seed);
            var country = Pool<CountryDataFactory>(5).DataPool;
            EndsOnTheRightButton(country[0].Answers.IndexOf(country[0].CountryName), BotClicks<CountryBot>(country, false));
            var gdc = Pool<GDCDataFactory>(5).DataPool;
            EndsOnTheRightButton(gdc[0].CorrectIndex, BotClicks<GDCBot>(gdc, false));
            var rwf = Pool<RWFDataFactory>(5).DataPool;
            EndsOnTheRightButton(rwf[0].SetValues[0].IsCorrect ? 1 : 0, BotClicks<RWFBot>(rwf, true));
            var sica = Pool<SICADataFactory>(5).DataPool;
            EndsOnTheRightButton(sica[0].Continents.IndexOf(Package.GetCountryByName(sica[0].Countries[0]).Continent), BotClicks<SICABot>(sica, true));
            var sicb = Pool<SICBDataFactory>(5).DataPool;
            EndsOnTheRightButton(sicb[0].IsCountry[0] ? 0 : 1, BotClicks<SICBBot>(sicb, true));
            var sacc = Pool<SACCDataFactory>(5).DataPool;
            EndsOnTheRightButton(0, BotClicks<SACCBot>(sacc, true));
            // The speller taps the letters in order.
            var gwc = Pool<GWCDataFactory>(5).DataPool;
            Assert.Equal(Enumerable.Range(0, gwc[0].CellValues.Count), BotClicks<GWCBot>(gwc, false));
        }
        Assert.Empty(Engine.Exceptions);
    }
}
