/*
 * Plays each number and sorting mini-game as a full match and then checks each data factory's
 * output on its own. The match test starts the game, reads the brain's `DataPool` field by
 * reflection, and finds the bottom player's right answer to the first set from that set's own
 * data. It then taps a wrong button and the right one, plays the match out and checks the
 * challenge log. The factory tests build each factory from freshly created config assets, set
 * `GameData.Instance.Level` before `CreateDataPool`, and check every set in the pool. `Evaluate`
 * and `Split` recompute the flashed arithmetic by hand so the tests do not depend on the
 * factories' own arithmetic.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Backend;
using Frontend;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MatchRun;

/// <summary>The number and sorting mini-games (AN, SN, MN, DTM, STB, MTN, SIMA, SIMB, SAMA, RWM) played from the
/// start as the host starts them, then the rules of their data factories, per family.</summary>
public class NumberGamesTests : World
{
    // ---- one match a game ----

    // The index of the bottom player's right answer to the first (sub)question, by the question's own rule.
    static int RightAnswer(GameId id, object pool)
    {
        // Each case turns its game's rule into a button index; AN, SN, MN and DTM all fall to the
        // default case, which treats the pool as `MathSet`s. For example, an even first SIMA
        // number gives index 1 and an odd one gives 0.
        switch (id)
        {
            case GameId.STB: var stb = ((List<STBSet>)pool)[0]; return stb.Values.IndexOf(stb.SortedValue[0]);
            case GameId.MTN: var mtn = ((List<MTNSet>)pool)[0]; return mtn.Options.IndexOf(mtn.Codes[0]);
            case GameId.SIMA: return ((List<SIMASet>)pool)[0].IsEvenNumber[0] ? 1 : 0;
            case GameId.SIMB: return ((List<SIMBSet>)pool)[0].IsLessThan[0] ? 0 : 1;
            case GameId.SAMA: return ((List<SAMASet>)pool)[0].SubSets[0].ListAnswers.IndexOf(true);
            case GameId.RWM: return ((List<RWMSet>)pool)[0].SetValues[0].IsCorrect ? 1 : 0;
            default: var math = ((List<MathSet>)pool)[0]; return math.Answers.IndexOf(math.CorrectAnswer);
        }
    }

    static GameObject Button(Tentacle t, int index)
    {
        // RWM has two named buttons, so index 1 is the true button, matching `RightAnswer`'s
        // `IsCorrect ? 1 : 0`.
        if (t is RWMTentacle rwm) return index == 1 ? rwm.TruetButton : rwm.FalseButton;
        // Returns null when the index is past the button count, which lets the `RunUntil` poll
        // below keep waiting until the buttons exist.
        var buttons = ((NewButtonContainer)t.GetType().GetField("ButtonContainer").GetValue(t)).Buttons;
        return index < buttons.Count ? buttons[index] : null;
    }

    /// <summary>The bottom player answers the first question wrong (no score), then right (scores); the bot plays
    /// the whole match; GameOver, the menu and the bottom player's log of its two clicks follow.</summary>
    [Theory]
    [InlineData(GameId.AN)] [InlineData(GameId.SN)] [InlineData(GameId.MN)] [InlineData(GameId.DTM)] [InlineData(GameId.STB)]
    [InlineData(GameId.MTN)] [InlineData(GameId.SIMA)] [InlineData(GameId.SIMB)] [InlineData(GameId.SAMA)] [InlineData(GameId.RWM)]
    public void BotMatchScoresRightAnswersOnlyAndLogsTheChallenge(GameId id)
    {
        StartMatch(id.ToString());
        var factory = UnityEngine.Object.FindObjectOfType<Brain>().DataFactory;
        // The pool is read through reflection, so it is handled as an untyped list here and cast
        // per game in `RightAnswer`.
        var pool = factory.GetType().GetField("DataPool").GetValue(factory);
        Assert.Equal(50, ((IList)pool).Count);
        // `wrong` is 1 when `right` is 0 and 0 otherwise, so the two taps always hit different
        // buttons.
        int right = RightAnswer(id, pool), wrong = right == 0 ? 1 : 0;
        // Math questions show their buttons once the numbers have flashed.
        Assert.True(Engine.RunUntil(() => Button(Bottom<Tentacle>(), right) != null && Button(Bottom<Tentacle>(), right).activeInHierarchy, 10));

        Clicked(Button(Bottom<Tentacle>(), wrong));
        Assert.Equal(0, Score(PlayerPosition.BOTTOM));
        Engine.Run(0.55f);
        Clicked(Button(Bottom<Tentacle>(), right));
        Assert.True(Score(PlayerPosition.BOTTOM) > 0);

        PlayOut(70);
        // Only the first logged question is checked; it must hold both taps, in the order they
        // were made.
        var first = LoggedChallenges(id.ToString()).Last().GetProperty("LogQuestions")[0];
        Assert.Equal(0, first.GetProperty("QuestionIndex").GetInt32());
        Assert.Equal(new[] { wrong, right }, Taps(first));
    }

    // ---- the data factories ----

    static GeneralConfig General(int buttons)
    {
        var g = ScriptableObject.CreateInstance<GeneralConfig>();
        // The same values are repeated for 25 levels, so any level from 0 to 24 reads identical
        // button, flash and timer settings.
        g.GeneralVariables = Enumerable.Repeat(new GeneralVariable { G_BtnCount1 = buttons, G_FlashTime = 1f, G_Timer = 5f }, 25).ToArray();
        return g;
    }

    static MathConfigPakage Package(int min, int max, int segMin, int segMax, params MathOperator[] eqn)
    {
        var p = ScriptableObject.CreateInstance<MathConfigPakage>();
        // `C_NumRange` bounds each number and `C_SegCount` bounds how many numbers a chain has; 25
        // copies again cover every level.
        p.MathCategoryVariables = Enumerable.Repeat(new MathCategoryVariable { C_NumRange = new RangeInt { Min = min, Max = max },
            C_SegCount = new RangeInt { Min = segMin, Max = segMax }, C_EqnType = eqn.ToList() }, 25).ToArray();
        return p;
    }

    static T Math<T>(params MathOperator[] ops) where T : Backend.MathDataFactory
    {
        // Wires four buttons, numbers 1 to 9 and chains of 2 to 4 numbers, then builds the pool,
        // so the caller must set the level first.
        var f = ScriptableObject.CreateInstance<T>();
        f.MathConfig = ScriptableObject.CreateInstance<MathConfig>();
        f.MathConfig.GeneralConfig = General(4);
        f.MathConfig.MathConfigPackage = Package(1, 9, 2, 4);
        f.Operators = ops.ToList();
        f.CreateDataPool();
        return f;
    }

    // "3 + 4 × 5" or the flashed "3", "+4", "×5", worked out by hand: multiplication first.
    static int Evaluate(IEnumerable<string> tokens)
    {
        // Multiplication binds first by folding into the last term: "3","+","4","×","5" gives
        // terms [3], then [3,4], then [3,20], so the result is 23. The tokens must start with a
        // number, or a "×" has no term to multiply.
        var terms = new List<int>();
        string op = "+";
        foreach (var t in tokens)
        {
            if (t == "+" || t == "-" || t == "×") { op = t; continue; }
            int n = int.Parse(t);
            if (op == "×") terms[terms.Count - 1] *= n;
            else terms.Add(op == "-" ? -n : n);
        }
        return terms.Sum();
    }

    /// <summary>
    /// A token starting with a digit stays whole; otherwise its sign is split off, so "-4" becomes
    /// "-","4" and "×5" becomes "×","5".
    /// </summary>
    static IEnumerable<string> Split(string flash) => char.IsDigit(flash[0]) ? new[] { flash } : new[] { flash.Substring(0, 1), flash.Substring(1) };

    [Fact]
    public void AddedAndSubtractedChainsFlashNumbersThatSolveToTheAnswer()
    {
        GameData.Instance.Level = 3;
        // AN flashes plain numbers and asks for their sum.
        foreach (var set in Math<ANDataFactory>(MathOperator.ADDITION).DataPool)
        {
            Assert.InRange(set.FlashTexts.Count, 2, 4);
            Assert.All(set.FlashTexts, t => Assert.InRange(int.Parse(t), 1, 9));
            Assert.Equal(set.FlashTexts.Sum(int.Parse), set.CorrectAnswer);
            Assert.Equal(4, set.Answers.Distinct().Count());
            Assert.Contains(set.CorrectAnswer, set.Answers);
        }
        // SN hides one number of a sum: the sum comes first, the other numbers are taken away from it.
        var sn = Math<SNDataFactory>(MathOperator.ADDITION).DataPool;
        // At least one set must reach the segment maximum of four numbers.
        Assert.Contains(sn, s => s.FlashTexts.Count == 4);
        foreach (var set in sn)
        {
            // For example, "9","-3","-4" evaluates to 2, which must equal the answer and lie in 1
            // to 9.
            Assert.All(set.FlashTexts.Skip(1), t => Assert.StartsWith("-", t));
            Assert.Equal(set.CorrectAnswer, Evaluate(set.FlashTexts.SelectMany(Split)));
            Assert.InRange(set.CorrectAnswer, 1, 9);
            Assert.Contains(set.CorrectAnswer, set.Answers);
            Assert.Equal(set.FlashTexts.Count, set.FlashTextSlots.Count);
        }
    }

    [Fact]
    public void RwmEquationsHoldExactlyWhenMarkedCorrectAndMissByOneToThreeOtherwise()
    {
        var f = ScriptableObject.CreateInstance<RWMDataFactory>();
        f.CheckMath = ScriptableObject.CreateInstance<CheckMath>();
        // All three operators are allowed, so the checks below must see both "×" and "-" somewhere
        // in the pool.
        f.CheckMath.MathConfigPackage = Package(1, 9, 2, 4, MathOperator.ADDITION, MathOperator.SUBTRACTION, MathOperator.MULTIPLICATION);
        GameData.Instance.Level = 7;
        f.CreateDataPool();

        var equations = f.DataPool.SelectMany(s => s.SetValues).ToList();
        Assert.Equal(50, f.DataPool.Count);
        Assert.All(f.DataPool, s => Assert.Equal(5, s.SetValues.Count));
        foreach (var e in equations)
        {
            // The left side is "a op b ..."; numbers sit at even positions, so 3 to 7 tokens means
            // 2 to 4 numbers.
            var sides = e.Equation.Split(new[] { " = " }, StringSplitOptions.None);
            var tokens = sides[0].Split(' ');
            Assert.InRange(tokens.Length, 3, 7);
            Assert.All(tokens.Where((t, i) => i % 2 == 0), t => Assert.InRange(int.Parse(t), 1, 9));
            int miss = System.Math.Abs(Evaluate(tokens) - int.Parse(sides[1]));
            if (e.IsCorrect) Assert.Equal(0, miss);
            else Assert.InRange(miss, 1, 3);
        }
        // The pool holds 50 × 5 = 250 equations, and between 75 and 175 of them (30% to 70%) must
        // be marked correct.
        Assert.InRange(equations.Count(e => e.IsCorrect), 75, 175);
        Assert.Contains(equations, e => e.Equation.Contains("×"));
        Assert.Contains(equations, e => e.Equation.Contains("-"));
    }

    [Fact]
    public void SortAndCodeSetsHoldDistinctValuesOneButtonEach()
    {
        GameData.Instance.Level = 2;
        var stb = ScriptableObject.CreateInstance<STBDataFactory>();
        stb.GeneralConfig = General(5);
        stb.NumberConfig = ScriptableObject.CreateInstance<SortNumberConfig>();
        // Only level 2 gets a ceiling of 7, so its values must fall in 0 to 6; five distinct
        // values are drawn from those seven.
        stb.NumberConfig.NumCeiling = Enumerable.Range(0, 25).Select(l => l == 2 ? 7 : 1000).ToArray();
        stb.CreateDataPool();
        Assert.Equal(50, stb.DataPool.Count);
        foreach (var set in stb.DataPool)
        {
            Assert.Equal(5, set.Values.Distinct().Count());
            Assert.All(set.Values, v => Assert.InRange(v, 0, 6));
            Assert.Equal(set.Values.OrderBy(v => v), set.SortedValue);
        }

        // MTN shows one and a half times the level's buttons, at most nine, and asks for four of them in turn.
        var mtn = ScriptableObject.CreateInstance<MTNDataFactory>();
        // The pairs show the rounding: 4 × 1.5 = 6, 3 × 1.5 = 4.5 floors to 4, and 8 × 1.5 = 12 is
        // capped at 9. One factory is reused, so each pass rebuilds its pool.
        foreach (var (buttons, shown) in new[] { (4, 6), (3, 4), (8, 9) })
        {
            mtn.GeneralConfig = General(buttons);
            mtn.CreateDataPool();
            foreach (var set in mtn.DataPool)
            {
                Assert.Equal(shown, set.Options.Distinct().Count());
                Assert.All(set.Options, v => Assert.InRange(v, 0, 9));
                Assert.Equal(4, set.Codes.Distinct().Count());
                Assert.All(set.Codes, c => Assert.Contains(c, set.Options));
                Assert.True(set.ShuffledList.Count >= shown);
            }
        }
    }

    [Fact]
    public void OddEvenAndAverageQueuesLabelEachOfTheirFifteenNumbers()
    {
        var sima = ScriptableObject.CreateInstance<SIMADataFactory>();
        sima.CreateDataPool();
        Assert.Equal(50, sima.DataPool.Count);
        foreach (var set in sima.DataPool)
        {
            Assert.Equal(15, set.Values.Count);
            Assert.All(set.Values, v => Assert.InRange(v, 1, 99));
            Assert.Equal(set.Values.Select(v => v % 2 == 0), set.IsEvenNumber);
            // `Zip` pairs each value with the one before it, so no two neighbouring numbers may be
            // equal.
            Assert.DoesNotContain(true, set.Values.Skip(1).Zip(set.Values, (b, a) => a == b));
        }

        var simb = ScriptableObject.CreateInstance<SIMBDataFactory>();
        simb.CreateDataPool();
        foreach (var set in simb.DataPool)
        {
            Assert.Equal(15, set.Values.Count);
            // No value may equal the average, so every value falls clearly on one side of it for
            // `IsLessThan`.
            Assert.DoesNotContain(set.NumberAverage, set.Values);
            Assert.InRange(set.NumberAverage, set.Values.Min(), set.Values.Max());
            Assert.Equal(set.Values.Select(v => v < set.NumberAverage), set.IsLessThan);
        }
        // The average of the numbers as drawn, floored; a number equal to it was bumped up by one.
        Assert.All(simb.DataPool, s => Assert.InRange(s.Values.Sum() / 15, s.NumberAverage, s.NumberAverage + 1));
    }

    /// <summary>
    /// Divisors run from 2 while d × d ≤ n. For 9, the check reaches 3 and fails; for 2, no divisor
    /// passes the bound, so 2 counts as prime.
    /// </summary>
    static bool IsPrime(int n) => n > 1 && Enumerable.Range(2, n).TakeWhile(d => d * d <= n).All(d => n % d != 0);

    [Fact]
    public void LargestSmallestAndPrimeRoundsMarkExactlyTheOneAnswer()
    {
        var f = ScriptableObject.CreateInstance<SAMADataFactory>();
        f.GeneralConfig = General(6);
        // Numbers are drawn from 2 to 10 with no chains, at level 4, with six buttons.
        f.MathConfigPakage = Package(2, 10, 0, 0);
        GameData.Instance.Level = 4;
        f.CreateDataPool();

        Assert.Equal(50, f.DataPool.Count);
        // The kinds take turns from a random start: Largest, Smallest, prime, Largest, prime, Smallest, ...
        var kinds = new[] { "Largest", "Smallest", "prime", "Largest", "prime", "Smallest" };
        // `IndexOf` takes the first match in `kinds`, so a valid start is found at position 0, 1
        // or 2.
        int start = Array.IndexOf(kinds, f.DataPool[0].Question);
        Assert.InRange(start, 0, 2);
        for (int i = 0; i < 50; i++)
        {
            var set = f.DataPool[i];
            // Kinds cycle with period six from the start, so set i has kind `(start + i) % 6`.
            Assert.Equal(kinds[(start + i) % 6], set.Question);
            Assert.Equal(5, set.SubSets.Count);
            for (int k = 0; k < 5; k++)
            {
                var sub = set.SubSets[k];
                // (6 + 1) / 2 = 3 options in the first round, one more each round; numbers from the range times k + 1.
                Assert.Equal(3 + k, sub.Options.Count);
                Assert.Equal(sub.Options.Count, sub.Options.Distinct().Count());
                // The range grows with the round; for example, k = 2 allows 6 to 29.
                Assert.All(sub.Options, o => Assert.InRange(o, 2 * (k + 1), 10 * (k + 1) - 1));
                // `Assert.Single` fails unless exactly one option is flagged and returns that
                // option.
                int answer = Assert.Single(sub.Options.Where((o, j) => sub.ListAnswers[j]));
                if (set.Question == "Largest") Assert.Equal(sub.Options.Max(), answer);
                else if (set.Question == "Smallest") Assert.Equal(sub.Options.Min(), answer);
                else Assert.Equal(sub.Options.Select(IsPrime), sub.ListAnswers);
            }
        }
    }
}
