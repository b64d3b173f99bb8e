/*
 * Plays one match of each shape, colour, hand and code mini-game against the bot, then checks the
 * data each DataFactory generates and the taps each bot makes. Each match test hands Match a way
 * to find a button on the bottom player's Tentacle and a function that reads the factory's first
 * question and returns two tap sequences, one wrong and one right; Match taps them in that order
 * and checks the score and the saved log. Factory tests read DataPool through Pool for a config
 * level and check counts, uniqueness and grid permutations. Bot tests seed Unity's random
 * generator and compare bot clicks with the first question's answer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Backend;
using Frontend;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MatchRun;

/// <summary>The shape, colour, hand and code mini-games: a match of each from the start, then the
/// rules of their data factories and bots.</summary>
public class ShapeGamesTests : World
{
    // ---- one match per game, started as the host starts it ----

    [Fact]
    public void BTHMatch() => Match<Frontend.BTHTentacle, BTHDataFactory>(GameId.BTH, (t, i) => t.ButtonContainer.Buttons[i], f =>
    {
        var set = f.DataPool[0];
        // Wrong tap: the first button that does not beat the first question's hand; right tap: the
        // first one that does.
        return Answers(set.Buttons.Count, i => RPS.IsBeat(set.Buttons[i], set.QuestionSet[0]));
    });

    [Fact]
    public void MTSMatch() => Match<MTSTentacle, MTSDataFactory>(GameId.MTS, (t, i) => t.ButtonContainer.Buttons[i], f =>
    {
        var set = f.DataPool[0];
        // The right button is the first whose colour and shape equal the first code.
        return Answers(set.ColorShapeValues.Count, i => Same(set.ColorShapeValues[i], set.ColorShapeCodes[0]));
    });

    [Fact]
    public void RWSMatch() => Match<RWSTentacle, RWSDataFactory>(GameId.RWS, (t, i) => i == 1 ? t.TruetButton : t.FalseButton, f =>
    {
        // Button 1 says the caption matches the picture, button 0 that it does not.
        int right = f.DataPool[0].SetValues[0].IsCorrect ? 1 : 0;
        // The wrong tap is simply the other button: if the first pair is correct, 0 then 1,
        // otherwise 1 then 0.
        return Tuple.Create(new[] { 1 - right }, new[] { right });
    });

    [Fact]
    public void SASAMatch() => Match<SASATentacle, SASADataFactory>(GameId.SASA, (t, i) => t.ButtonContainer.Buttons[i], f =>
    {
        var sub = f.DataPool[0].SubSets[0];
        return Answers(sub.Options.Count, i => sub.IsCorrects[i]);
    });

    [Fact]
    public void GTCMatch() => Match<GTCTentacle, GTCDataFactory>(GameId.GTC, (t, i) => t.ButtonContainer.Buttons[i], f =>
    {
        var set = f.DataPool[0];
        var right = set.Codes.Select(c => set.Options.IndexOf(c)).ToArray();
        // The codes are pressed as option indices in code order; the same indices reversed are the
        // wrong sequence, e.g. right [3, 0, 5] gives wrong [5, 0, 3].
        return Tuple.Create(right.Reverse().ToArray(), right);
    });

    [Fact]
    public void GTCSMatch() => Match<GTCSTentacle, GTCSDataFactory>(GameId.GTCS, (t, i) => t.ButtonContainer.Buttons[i], f =>
    {
        var set = f.DataPool[0];
        var right = set.ColorShapeCodes.Select(c => set.ColorShapeOptions.IndexOf(c)).ToArray();
        return Tuple.Create(right.Reverse().ToArray(), right);
    });

    [Fact]
    public void GOCMatch() => Match<GOCTentacle, GOCDataFactory>(GameId.GOC, (t, i) => t.ButtonContainer.Buttons[i], f =>
    {
        var set = f.DataPool[0];
        var right = set.Directions.Select(d => set.Buttons.IndexOf(d)).ToArray();
        var wrong = right.ToArray();
        // The wrong route differs in its first step only, moved to the next button with
        // wrap-around: with 4 buttons, index 3 becomes 0.
        wrong[0] = (wrong[0] + 1) % set.Buttons.Count;
        return Tuple.Create(wrong, right);
    });

    [Fact]
    public void GWCBMatch() => Match<GWCBTentacle, GWCBDataFactory>(GameId.GWCB, (t, i) => t.ButtonContainer.Buttons[i], f =>
    {
        // Button i shows CellValues[i], the answer's i-th letter.
        var right = Enumerable.Range(0, f.DataPool[0].CellValues.Count).ToArray();
        // Reversing gives the wrong spelling, e.g. [0, 1, 2] becomes [2, 1, 0].
        return Tuple.Create(right.Reverse().ToArray(), right);
    });

    /// <summary>The first wrong and the first right button of a one-tap question.</summary>
    static Tuple<int[], int[]> Answers(int count, Func<int, bool> isRight) =>
        Tuple.Create(new[] { Enumerable.Range(0, count).First(i => !isRight(i)) }, new[] { Enumerable.Range(0, count).First(isRight) });

    /// <summary>
    /// Compares ids only; ShapeName and ColorName play no part.
    /// </summary>
    static bool Same(ColorShapeSimple a, ColorShapeSimple b) => a.ColorId == b.ColorId && a.ShapeId == b.ShapeId;

    /// <summary>
    /// A match against the bot at level 5: on the first question the bottom player taps a wrong
    /// answer (no score), then the right one (scores); the bot scores by its own rule; GameOver,
    /// MainMenu, and the bottom player's log saved with those taps.
    /// </summary>
    void Match<T, F>(GameId id, Func<T, int, GameObject> button, Func<F, Tuple<int[], int[]>> answers)
        where T : Tentacle where F : DataFactory
    {
        StartMatch(id.ToString());
        // The factory is fetched after StartMatch, and answers reads the first question from its
        // DataPool.
        var factory = (F)Engine.Asset(typeof(F));
        var taps = answers(factory);

        foreach (int i in taps.Item1) Clicked(button(Bottom<T>(), i));
        // Long enough for the answer to be judged (a route is walked first) and the buttons to be back.
        Engine.Run(2.5f);
        // Wrong taps must leave the bottom score at 0 even after the answer has been judged.
        Assert.Equal(0, Score(PlayerPosition.BOTTOM));
        foreach (int i in taps.Item2) Clicked(button(Bottom<T>(), i));
        Engine.Run(2f);
        Assert.True(Score(PlayerPosition.BOTTOM) > 0);

        // Plays the rest of the match out through GameOver and back to MainMenu, after which the
        // log is saved.
        PlayOut(70);
        // One challenge, whose first question holds the bottom player's taps, wrong then right.
        var first = Assert.Single(LoggedChallenges(id.ToString())).GetProperty("LogQuestions")[0];
        Assert.Equal(0, first.GetProperty("QuestionIndex").GetInt32());
        // The first logged question must hold exactly the wrong taps followed by the right ones,
        // as button indices.
        Assert.Equal(taps.Item1.Concat(taps.Item2), Taps(first));
    }

    // ---- the data factories ----

    static GeneralVariable Config(int level) => ((GeneralConfig)Engine.Asset(typeof(GeneralConfig))).GeneralVariables[level];

    /// <summary>
    /// ShuffledList must contain each cell index of the grid exactly once: a 2 by 3 grid needs 0
    /// through 5 in some order.
    /// </summary>
    static void Permutation(RowColumn grid, List<int> shuffled) =>
        Assert.Equal(Enumerable.Range(0, grid.Row * grid.Column), shuffled.OrderBy(i => i));

    [Fact]
    public void HandSetsAskEachRealHandOnceAndAlwaysOfferItsBeater()
    {
        int level = 24;
        // Button count capped at six: three real hands, the rest fakes.
        int buttons = Math.Min(Config(level).G_BtnCount1, 6);
        var real = new[] { RPSId.Paper, RPSId.Rock, RPSId.Scissors };
        foreach (var set in Pool<BTHDataFactory>(level).DataPool)
        {
            Assert.Equal(real, set.QuestionSet.OrderBy(h => h));
            // At least three buttons whatever the config says; with the cap of 6, the count lies
            // between 3 and 6.
            Assert.Equal(Math.Max(buttons, 3), set.Buttons.Count);
            // Each asked hand has exactly one button that beats it, so the right answer is
            // unambiguous.
            Assert.All(set.QuestionSet, h => Assert.Single(set.Buttons, b => RPS.IsBeat(b, h)));
            // Up to four buttons sit in two columns, five or six in three.
            Assert.Equal(set.Buttons.Count <= 4 ? 2 : 3, set.RowColumn.Column);
            Permutation(set.RowColumn, set.ShuffledList);
        }
        Assert.All(real, h => Assert.True(RPS.IsBeat(RPS.GetBeater(h), h)));
        Assert.False(RPS.IsBeat(RPSId.RockOn, RPSId.Scissors) || RPS.IsBeat(RPSId.Rock, RPSId.Salute));
    }

    [Fact]
    public void ShapeCodeSetsDrawFourCodesFromTheirOwnNonBlackButtons()
    {
        int level = 15;
        var shapes = ((ShapeConfig)Engine.Asset(typeof(ShapeConfig))).Shapes[level].ShapeNames;
        // The value count is 1.5 times G_BtnCount1, truncated and capped at 9: 4 gives 6, 7 gives
        // 10 and then 9.
        int buttons = Math.Min((int)(Config(level).G_BtnCount1 * 1.5f), 9);
        foreach (var set in Pool<MTSDataFactory>(level).DataPool)
        {
            Assert.Equal(buttons, set.ColorShapeValues.Distinct().Count());
            // Values are never black, use only shapes listed for this level, and carry their shape
            // id's name.
            Assert.All(set.ColorShapeValues, v => Assert.True(v.ColorId != ColorId.Black && shapes.Contains(v.ShapeId) && v.ShapeName == v.ShapeId.ToString()));
            Assert.Equal(4, set.ColorShapeCodes.Distinct().Count());
            // The four codes are drawn from the set's own values, so each has a button to press.
            Assert.All(set.ColorShapeCodes, c => Assert.Contains(c, set.ColorShapeValues));
            Permutation(set.RowColumn, set.ShuffledList);
        }
    }

    [Fact]
    public void ColourCaptionsDifferFromTheirPictureOnlyWhenTheAnswerIsFalse()
    {
        var pack = (ColorPack)Engine.Asset(typeof(ColorPack));
        // Counts 0 to 2 mismatches: the caption's colour name against the pack's name for the
        // picture's colour id, and the shape name against the shape id.
        Func<ColorShapeSimple, int> mismatches = v =>
            (pack.ColorValues.Single(c => c.ColorId == v.ColorId).Name != v.ColorName ? 1 : 0) + (v.ShapeId.ToString() != v.ShapeName ? 1 : 0);
        var sets = Pool<RWSDataFactory>(12).DataPool;
        Assert.All(sets, s => Assert.Equal(5, s.SetValues.Count));
        var pairs = sets.SelectMany(s => s.SetValues).ToList();
        // A false pair has one thing changed: an id (picture) or a name (caption), so exactly one mismatch.
        Assert.All(pairs, v => Assert.Equal(v.IsCorrect ? 0 : 1, mismatches(v)));
        Assert.InRange(pairs.Count(v => v.IsCorrect), 75, 175);
    }

    [Fact]
    public void SpotSetsPutTheTargetFirstAmongDistractorsOfOtherColours()
    {
        int level = 24;
        var pack = (ColorPack)Engine.Asset(typeof(ColorPack));
        // The first round's option count is half of G_BtnCount1 + 1 in integer division: 5 and 6
        // both give 3.
        int first = Mathf.RoundToInt((Config(level).G_BtnCount1 + 1) / 2);
        foreach (var set in Pool<SASADataFactory>(level).DataPool)
        {
            var target = pack.ColorValues.Single(c => c.Name == set.ColorOfShape).Color;
            Assert.Equal(5, set.SubSets.Count);
            for (int k = 0; k < 5; k++)
            {
                var sub = set.SubSets[k];
                // One more option each round.
                Assert.Equal(first + k, sub.Options.Count);
                // Only the first option is correct; it carries the target colour and every other
                // option a different one.
                Assert.Equal(new[] { true }.Concat(Enumerable.Repeat(false, first + k - 1)), sub.IsCorrects);
                Assert.Equal(target, sub.Options[0].Color);
                Assert.All(sub.Options.Skip(1), o => Assert.NotEqual(target, o.Color));
                Permutation(sub.RowColumn, sub.ShuffledList);
            }
        }
    }

    [Fact]
    public void CodeSetsDrawDistinctCodesFromTheirOwnButtons()
    {
        int level = 24;
        var v = Config(level);
        foreach (var set in Pool<GTCDataFactory>(level).DataPool)
        {
            // Options must include exactly gvar_code_guess_btn_count distinct digits from 0 to 9.
            Assert.Equal(v.gvar_code_guess_btn_count, set.Options.Distinct().Count(o => o >= 0 && o <= 9));
            Assert.Equal(v.gvar_code_guess_slots, set.Codes.Distinct().Count());
            Assert.All(set.Codes, c => Assert.Contains(c, set.Options));
            Permutation(set.RowColumn, set.ShuffledList);
        }
        var colours = ((ColorConfig)Engine.Asset(typeof(ColorConfig))).Colors[level].ColorNames;
        foreach (var set in Pool<GTCSDataFactory>(level).DataPool)
        {
            Assert.Equal(v.gvar_code_guess_btn_count, set.ColorShapeOptions.Distinct().Count());
            // Shape options are never black and use only this level's colours.
            Assert.All(set.ColorShapeOptions, o => Assert.True(o.ColorId != ColorId.Black && colours.Contains(o.ColorId)));
            Assert.Equal(v.gvar_code_guess_slots, set.ColorShapeCodes.Distinct().Count());
            Assert.All(set.ColorShapeCodes, c => Assert.Contains(c, set.ColorShapeOptions));
        }
    }

    [Fact]
    public void RoutesStepToFreeNeighboursInsideTheYard()
    {
        foreach (var set in Pool<GOCDataFactory>(0).DataPool)
        {
            Assert.Equal(set.Cells.Count - 1, set.Directions.Count);
            Assert.InRange(set.Cells.Count, 2, 10);
            // Each cell is keyed as Row * 100 + Column, e.g. (2, 7) gives 207, so a repeated cell
            // would shrink the distinct count.
            Assert.Equal(set.Cells.Count, set.Cells.Select(c => c.Row * 100 + c.Column).Distinct().Count());
            // The yard is 4 rows by 10 columns minus the two corners of row 0.
            Assert.All(set.Cells, c => Assert.True(c.Row >= 0 && c.Row < 4 && c.Column >= 0 && c.Column < 10
                && !(c.Row == 0 && (c.Column == 0 || c.Column == 9))));
            // Each direction must lead from one route cell to the next, so the route is one
            // connected walk.
            for (int i = 0; i < set.Directions.Count; i++)
                Assert.True(set.Cells[i].GetNeighbor(set.Directions[i]).Equals(set.Cells[i + 1]));
            Assert.Equal(4, set.Buttons.Distinct().Count());
        }
    }

    [Fact]
    public void LetterHintsGiveTheAlphabetPositionsOfTheAnswer()
    {
        foreach (var set in Pool<GWCBDataFactory>(7).DataPool)
        {
            Assert.InRange(set.CellValues.Count, 3, 7);
            Assert.Equal(set.CellValues.Count, set.CellValues.Distinct().Count());
            Assert.Equal(string.Concat(set.CellValues), set.CompleteString);
            // The hint lists each answer letter's 1-based alphabet position, joined by ", ": "cab"
            // gives "3, 1, 2".
            Assert.Equal(set.CompleteString.Select(c => (c - 'a' + 1).ToString()), set.Hint.Split(", "));
            // The time allowed is three times the level's G_Timer.
            Assert.Equal(Config(7).G_Timer * 3f, set.Time);
        }
    }

    // ---- the bots ----

    [Fact]
    public void BotsAimAtTheRightAnswer()
    {
        for (int seed = 0; seed < 5; seed++)
        {
            // Each seed fixes Unity's random state before the pools are generated, so each of the
            // five rounds is repeatable.
            UnityEngine.Random.InitState(seed);
            var hands = Pool<BTHDataFactory>(24).DataPool;
            // The one-tap bots are checked by EndsRight against the same rule of a right answer
            // the match tests use.
            EndsRight(BotClicks<BTHBot>(hands, true), i => RPS.IsBeat(hands[0].Buttons[i], hands[0].QuestionSet[0]));

            var shapes = Pool<MTSDataFactory>(15).DataPool;
            EndsRight(BotClicks<MTSBot>(shapes, true), i => Same(shapes[0].ColorShapeValues[i], shapes[0].ColorShapeCodes[0]));

            var captions = Pool<RWSDataFactory>(5).DataPool;
            EndsRight(BotClicks<RWSBot>(captions, true), i => (i == 1) == captions[0].SetValues[0].IsCorrect);

            var spots = Pool<SASADataFactory>(15).DataPool;
            EndsRight(BotClicks<SASABot>(spots, true), i => spots[0].SubSets[0].IsCorrects[i]);

            // The sequence bots press the whole answer in order.
            var routes = Pool<GOCDataFactory>(0).DataPool;
            // Mapping a bot's click indices back through the buttons must give the route's
            // directions in order.
            Assert.Equal(routes[0].Directions, BotClicks<GOCBot>(routes, false).Select(i => routes[0].Buttons[i]));
            var words = Pool<GWCBDataFactory>(0).DataPool;
            Assert.Equal(words[0].CellValues, BotClicks<GWCBBot>(words, false).Select(i => words[0].CellValues[i]));
            var codes = Pool<GTCDataFactory>(24).DataPool;
            Assert.Equal(codes[0].Codes, BotClicks<GTCBot>(codes, false).Select(i => codes[0].Options[i]));
            var shapeCodes = Pool<GTCSDataFactory>(24).DataPool;
            Assert.Equal(shapeCodes[0].ColorShapeCodes, BotClicks<GTCSBot>(shapeCodes, false).Select(i => shapeCodes[0].ColorShapeOptions[i]));
        }
        Assert.Empty(Engine.Exceptions);
    }
}
