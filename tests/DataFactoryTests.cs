/*
 * Checks the question pools that the data factories build, using configs created in code rather
 * than assets. The helpers fill 25 identical level rows so that any level index reads the same
 * values, then set GameData.Instance.Level and call CreateDataPool. The math cases compare each
 * answer with a hand evaluation of the flashed texts. The country case checks that only unlocked
 * packs are used and that questions cycle through every country before repeating. The last case
 * builds each pool twice through MatchRun to show that the second build keeps nothing from the
 * first.
 */
using System.Collections.Generic;
using System.Linq;
using Backend;
using UnityEngine;
using Xunit;

/// <summary>The rules of the question pools, per family, with small inline configs.</summary>
public class DataFactoryTests : World
{
    static GeneralConfig General(int buttons, float flash = 1f, float timer = 5f)
    {
        var g = ScriptableObject.CreateInstance<GeneralConfig>();
        // All 25 level rows hold the same button count, flash time and timer, so any level from 0
        // to 24 reads identical values.
        g.GeneralVariables = Enumerable.Repeat(new GeneralVariable { G_BtnCount1 = buttons, G_FlashTime = flash, G_Timer = timer }, 25).ToArray();
        return g;
    }

    static T Math<T>(RangeInt numbers, RangeInt segments, params MathOperator[] ops) where T : Backend.MathDataFactory
    {
        var f = ScriptableObject.CreateInstance<T>();
        f.MathConfig = ScriptableObject.CreateInstance<MathConfig>();
        f.MathConfig.GeneralConfig = General(4);
        f.MathConfig.MathConfigPackage = ScriptableObject.CreateInstance<MathConfigPakage>();
        f.MathConfig.MathConfigPackage.MathCategoryVariables = Enumerable.Repeat(
            new MathCategoryVariable { C_NumRange = numbers, C_SegCount = segments }, 25).ToArray();
        f.Operators = ops.ToList();
        // Chooses which of the 25 identical rows the factory reads; every row gives the same
        // ranges.
        GameData.Instance.Level = 3;
        f.CreateDataPool();
        return f;
    }

    // The flashed chain ("4", "+3", "×2") worked out by hand, multiplication first.
    static int Evaluate(List<string> flash)
    {
        var terms = new List<int> { int.Parse(flash[0]) };
        foreach (var t in flash.Skip(1))
        {
            int n = int.Parse(t.Substring(1));
            if (t[0] == '+') terms.Add(n);
            else if (t[0] == '-') terms.Add(-n);
            else terms[terms.Count - 1] *= n;
        }
        return terms.Sum();
    }

    [Fact]
    public void ChainedMathAnswersFollowOperatorPrecedenceAmongDistinctNearbyOptions()
    {
        var f = Math<DTMDataFactory>(new RangeInt { Min = 1, Max = 9 }, new RangeInt { Min = 3, Max = 4 },
            MathOperator.ADDITION, MathOperator.SUBTRACTION, MathOperator.MULTIPLICATION);

        // The pool holds fifty sets, and at least one chain must use four flashed texts.
        Assert.Equal(50, f.DataPool.Count);
        Assert.Contains(f.DataPool, s => s.FlashTexts.Count == 4);
        foreach (var set in f.DataPool)
        {
            Assert.Equal(Evaluate(set.FlashTexts), set.CorrectAnswer);
            Assert.Equal(4, set.Answers.Count);
            Assert.Equal(4, set.Answers.Distinct().Count());
            Assert.Contains(set.CorrectAnswer, set.Answers);
            // Every option must lie within 5 of the right answer; for an answer of 13 that means 8
            // to 18.
            Assert.All(set.Answers, a => Assert.InRange(a, set.CorrectAnswer - 5, set.CorrectAnswer + 5));
            Assert.Equal(set.FlashTexts.Count, set.FlashTextSlots.Count);
            // The time is one 1 s flash per text plus one more, then the 5 s timer; four texts
            // give 5 + 5 = 10 s.
            Assert.Equal((set.FlashTexts.Count + 1) * 1f + 5f, set.Time);
        }
        // Numbers and operators are joined in order with no spaces, with * for multiplication;
        // this string also evaluates to 13.
        Assert.Equal("2+3*4-1", Backend.MathDataFactory.ConvertToExpressString(new List<int> { 2, 3, 4, 1 },
            new List<MathOperator> { MathOperator.ADDITION, MathOperator.MULTIPLICATION, MathOperator.SUBTRACTION }));
    }

    [Fact]
    public void FlashedNumbersAnswerIsTheirSumWithinTheConfiguredRange()
    {
        // Numbers from 10 to 20 with exactly two segments, so every set flashes two numbers whose
        // sum lies between 20 and 40.
        var f = Math<MNDataFactory>(new RangeInt { Min = 10, Max = 20 }, new RangeInt { Min = 2, Max = 2 }, MathOperator.ADDITION);
        foreach (var set in f.DataPool)
        {
            Assert.Equal(2, set.FlashTexts.Count);
            Assert.All(set.FlashTexts, t => Assert.InRange(int.Parse(t), 10, 20));
            Assert.Equal(set.FlashTexts.Sum(int.Parse), set.CorrectAnswer);
            Assert.Contains(set.CorrectAnswer, set.Answers);
        }
    }

    [Fact]
    public void CountryQuestionsComeFromUnlockedPacksAndRepeatOnlyAfterEveryCountryWasAsked()
    {
        var f = ScriptableObject.CreateInstance<CountryDataFactory>();
        f.GeneralConfig = General(3);
        f.CountryConfig = ScriptableObject.CreateInstance<CountryConfig>();
        // Every level unlocks only packs A and B.
        f.CountryConfig.UnlockedPacks = Enumerable.Repeat(new UnlockedPacks { Packs = new List<string> { "A", "B" } }, 25).ToList();
        f.CountryPackage = ScriptableObject.CreateInstance<CountryPackage>();
        f.CountryPackage.Countries = new List<Country>();
        foreach (var (pack, name, capital) in new[] { ("A", "A1", "c"), ("A", "A2", "c"), ("B", "B1", "c"), ("B", "B2", "c"),
            ("B", "B3", ""), ("C", "C1", "c"), ("A", "A3", "c") })
            f.CountryPackage.Countries.Add(new Country { Pack = pack, Name = name, Capital = capital, Continent = "x" });
        var asked = new[] { "A1", "A2", "A3", "B1", "B2" };
        GameData.Instance.Level = 0;

        f.CreateDataPool();

        Assert.Equal(50, f.DataPool.Count);
        // Each block of five sets asks each askable country exactly once, so no country repeats
        // before all five have been asked.
        for (int round = 0; round < 10; round++)
            Assert.Equal(asked, f.DataPool.Skip(round * 5).Take(5).Select(s => s.CountryName).OrderBy(n => n));
        foreach (var set in f.DataPool)
        {
            // The right name appears exactly once among the options, and every option is an
            // askable country.
            Assert.Single(set.Answers, set.CountryName);
            Assert.Equal(set.Answers.Count, set.Answers.Distinct().Count());
            Assert.All(set.Answers, a => Assert.Contains(a, asked));
        }
    }

    [Fact]
    public void APoolMadeAgainForALaterMatchKeepsNothingOfTheLastOne()
    {
        // GWA after level 24's many names draws only among level 0's few, each once first.
        MatchRun.Pool<GWADataFactory>(24);
        var gwa = MatchRun.Pool<GWADataFactory>(0);
        // Counts level 0's usable names, meaning those in its unlocked packs that are no longer
        // than its character limit.
        int names = gwa.AnimalPackage.param.Count(a => gwa.AnimalConfig.UnlockedPacks[0].Packs.Contains(a.Pack) &&
            a.Name.Length <= gwa.GeneralConfig.GeneralVariables[0].G_CharacterLimit);
        Assert.Equal(names, gwa.DataPool.Take(names).Select(s => s.CompleteString).Distinct().Count());
        // SACC and SASA made again at the same level: still no option twice in a grid.
        MatchRun.Pool<SACCDataFactory>(5);
        Assert.All(MatchRun.Pool<SACCDataFactory>(5).DataPool.SelectMany(s => s.SubSets),
            sub => Assert.Equal(sub.Options.Count, sub.Options.Distinct().Count()));
        // (SASA's shapes told apart by a sprite each, which data/ leaves out.)
        var shapes = ((SASADataFactory)Engine.Asset(typeof(SASADataFactory))).ShapeConfigPackage.ShapeVariables;
        for (int i = 0; i < shapes.Count; i++)
            shapes[i] = new ShapeVariable { ShapeId = shapes[i].ShapeId, Name = shapes[i].Name, Shape = Sprite.Create(null, default, default) };
        MatchRun.Pool<SASADataFactory>(24);
        Assert.All(MatchRun.Pool<SASADataFactory>(24).DataPool.SelectMany(s => s.SubSets),
            sub => Assert.Equal(sub.Options.Count, sub.Options.Select(o => (o.Color, o.Shape)).Distinct().Count()));
    }
}
