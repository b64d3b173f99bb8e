/*
 * The tests start each animal mini-game with MatchRun's StartMatch, then read the first data set
 * from that game's factory asset to choose a wrong tap and a right tap for the bottom player. Play
 * then checks the scores, lets the bot finish the match and inspects the bottom player's logged
 * challenge. The lookup and quiz tests build small AnimalPackage and AnimalConfig instances in
 * memory, so their expected names follow from the few animals listed. The factory tests set
 * GameData.Instance.Level, run CreateDataPool and check every set against the package's own
 * lookups. The bot tests send a fresh bot the tentacle's messages in order and read its private
 * plan by reflection.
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

/// <summary>The animal mini-games (RWA, SAAA, SAAB, SAAD, SIAA, SIAB, GWA) played from the start as the host
/// starts them, then the rules of their data factories, the animal lookups and the bots.</summary>
public class AnimalGamesTests : World
{
    // ---- one match a game ----

    static T Begin<T>(GameId id) where T : Tentacle
    {
        // StartMatch takes the game by its enum name as text; Bottom<T> then returns the bottom
        // player's tentacle, cast to the game's tentacle type.
        StartMatch(id.ToString());
        return Bottom<T>();
    }

    /// <summary>
    /// Engine.Asset returns an object for the requested type, and the cast through object lets the
    /// generic method hand it back as P. The match tests rely on this shared asset's DataPool[0]
    /// being the set their first question shows.
    /// </summary>
    static P Factory<P>() => (P)(object)Engine.Asset(typeof(P));

    /// <summary>The bottom player answers the first question wrong (no score), then right (scores); the bot
    /// plays the whole match; GameOver, the menu, and the bottom player's log of the challenge follow.</summary>
    static void Play(GameId id, GameObject[] wrong, GameObject[] right)
    {
        // The wrong taps land while the first question is open, and a bottom score still at 0
        // shows the miss scored nothing.
        foreach (var b in wrong) Clicked(b);
        Assert.Equal(0, Score(PlayerPosition.BOTTOM));
        // Some engine time passes between the miss and the right taps; after those taps the score
        // must be above zero.
        Engine.Run(0.55f);
        foreach (var b in right) Clicked(b);
        Assert.True(Score(PlayerPosition.BOTTOM) > 0);

        // PlayOut runs the rest of the match, with the bot answering, until it ends or 60 s have
        // passed.
        PlayOut(60);
        // The bottom player's log: the 50 sets played and the first question's taps, the wrong answer and the right one.
        var challenge = LoggedChallenges(id.ToString()).Single();
        // Single fails unless exactly one challenge was logged under this game's name.
        Assert.Equal(50, challenge.GetProperty("DataPool").GetArrayLength());
        // The first question logs every tap. For example, GWA with a three-letter name logs 3
        // wrong taps plus 3 right ones, 6 in all.
        Assert.Equal(wrong.Length + right.Length, Taps(challenge.GetProperty("LogQuestions")[0]).Length);
    }

    /// <summary>
    /// Wraps one button in the array Play takes, for the games answered with a single tap.
    /// </summary>
    static GameObject[] One(GameObject b) => new[] { b };

    [Fact]
    public void RWAMatch()
    {
        var t = Begin<RWATentacle>(GameId.RWA);
        // The first claim of the first set decides the buttons: if it holds, True is the right tap
        // and False the wrong one, and the reverse if it does not.
        bool claimIsTrue = Factory<RWADataFactory>().DataPool[0].SetValues[0].IsCorrect;
        Play(GameId.RWA, One(claimIsTrue ? t.FalseButton : t.TrueButton), One(claimIsTrue ? t.TrueButton : t.FalseButton));
    }

    [Fact]
    public void SAAAMatch()
    {
        var t = Begin<SAAATentacle>(GameId.SAAA);
        var set = Factory<SAAADataFactory>().DataPool[0];
        var options = set.SubSets[0].Options;
        var package = Factory<AnimalPackage>();
        // Option i is shown on button i. FindIndex returns -1 when nothing matches, so the test
        // needs the first step to offer both a matching option and a non-matching one.
        int right = options.FindIndex(o => package.IsMathType(o, set.AnimalType));
        int wrong = options.FindIndex(o => !package.IsMathType(o, set.AnimalType));
        Play(GameId.SAAA, One(t.ButtonContainer.Buttons[wrong]), One(t.ButtonContainer.Buttons[right]));
    }

    [Fact]
    public void SAABMatch()
    {
        var t = Begin<SAABTentacle>(GameId.SAAB);
        var sub = Factory<SAABDataFactory>().DataPool[0].SubSets[0];
        var package = Factory<AnimalPackage>();
        int legs = Factory<SAABDataFactory>().DataPool[0].AnimalCountLegs;
        // The correct animal must have the set's leg count, so any option whose count differs is a
        // wrong answer.
        Assert.Equal(legs, package.GetAnimalByName(sub.NameAnimalCorrect).LegsCount);
        int right = sub.Options.IndexOf(sub.NameAnimalCorrect);
        // The wrong tap is the first option whose leg count differs from the set's.
        int wrong = sub.Options.FindIndex(o => package.GetAnimalByName(o).LegsCount != legs);
        Play(GameId.SAAB, One(t.ButtonContainer.Buttons[wrong]), One(t.ButtonContainer.Buttons[right]));
    }

    [Fact]
    public void SAADMatch()
    {
        var t = Begin<SAADTentacle>(GameId.SAAD);
        var sub = Factory<SAADDataFactory>().DataPool[0].SubSets[0];
        var package = Factory<AnimalPackage>();
        // SAAD's correct animal has wings, and the wrong tap is the first wingless option.
        Assert.Equal(1, package.GetAnimalByName(sub.NameAnimalCorrect).HasWings);
        int right = sub.Options.IndexOf(sub.NameAnimalCorrect);
        int wrong = sub.Options.FindIndex(o => package.GetAnimalByName(o).HasWings == 0);
        Play(GameId.SAAD, One(t.ButtonContainer.Buttons[wrong]), One(t.ButtonContainer.Buttons[right]));
    }

    [Fact]
    public void SIAAMatch()
    {
        var t = Begin<SIAATentacle>(GameId.SIAA);
        var set = Factory<SIAADataFactory>().DataPool[0];
        int right = set.TypeAnimals.IndexOf(set.AnswerTypeCorrects[0]);
        // Any button other than the right one is wrong; this needs at least two buttons, and the
        // sorting test checks that there are always two or more.
        int wrong = right == 0 ? 1 : 0;
        Play(GameId.SIAA, One(t.ButtonContainer.Buttons[wrong]), One(t.ButtonContainer.Buttons[right]));
    }

    [Fact]
    public void SIABMatch()
    {
        var t = Begin<SIABTentacle>(GameId.SIAB);
        var set = Factory<SIABDataFactory>().DataPool[0];
        int right = set.LegCountAnimals.IndexOf(set.AnswerLegCountCorrects[0]);
        // As in SIAA, button 0 is the wrong tap unless it is the right one, in which case button 1
        // is used.
        int wrong = right == 0 ? 1 : 0;
        Play(GameId.SIAB, One(t.ButtonContainer.Buttons[wrong]), One(t.ButtonContainer.Buttons[right]));
    }

    [Fact]
    public void GWAMatch()
    {
        var t = Begin<GWATentacle>(GameId.GWA);
        var letters = Factory<GWADataFactory>().DataPool[0].CellValues;
        // Button i shows letter i: in order they spell the name; swapping the first letter with a
        // different one does not.
        var inOrder = Enumerable.Range(0, letters.Count).ToArray();
        // ToArray copies the indices, so swapping them leaves inOrder intact.
        var swapped = inOrder.ToArray();
        // j is the first letter that differs from the first letter, because swapping two equal
        // letters would still spell the name. For OWL, j is 1 and the taps 1, 0, 2 spell WOL.
        int j = letters.FindIndex(l => l != letters[0]);
        swapped[0] = j;
        swapped[j] = 0;
        // The wrong answer taps the letters in swapped order; the right answer taps them in order.
        Play(GameId.GWA, swapped.Select(i => t.ButtonContainer.Buttons[i]).ToArray(), inOrder.Select(i => t.ButtonContainer.Buttons[i]).ToArray());
    }

    // ---- the animal package's lookups ----

    static AnimalSpecificity Animal(string pack, string name, string type, int legs, int wings) =>
        new AnimalSpecificity { Pack = pack, Name = name, Type = type, LegsCount = legs, HasWings = wings, Trivia = name + " trivia" };

    static AnimalPackage Package(params AnimalSpecificity[] animals)
    {
        // CreateInstance builds the asset in memory, and param is the list the lookups search.
        var p = ScriptableObject.CreateInstance<AnimalPackage>();
        p.param = animals.ToList();
        return p;
    }

    static AnimalConfig Unlocked(params string[] packs)
    {
        var c = ScriptableObject.CreateInstance<AnimalConfig>();
        // One UnlockedPacks entry holds every unlocked pack; the tests pass UnlockedPacks[0] to
        // the lookups.
        c.UnlockedPacks = new List<UnlockedPacks> { new UnlockedPacks { Packs = packs.ToList() } };
        return c;
    }

    [Fact]
    public void PackageFindsAnimalsByNameByUnlockedPackAndByType()
    {
        // Each pack holds one animal, so the pack filter's effect is plain to see.
        var p = Package(Animal("A", "Cat", "Mammal", 4, 0), Animal("B", "Owl", "Bird", 2, 1), Animal("C", "Ant", "Insect", 6, 0));
        Assert.Equal("Bird", p.GetAnimalByName("Owl").Type);
        Assert.Null(p.GetAnimalByName("Dog"));
        // Unlocking C before A still yields Cat before Ant, so the result follows the package's
        // order rather than the order the packs are listed.
        Assert.Equal(new[] { "Cat", "Ant" }, p.GetAnimalsInPack(Unlocked("C", "A").UnlockedPacks[0]).Select(a => a.Name));
        Assert.True(p.IsMathType("Owl", "Bird"));
        Assert.False(p.IsMathType("Owl", "Mammal"));
        // An unknown name makes IsMathType return false instead of failing.
        Assert.False(p.IsMathType("Dog", "Mammal"));
    }

    [Fact]
    public void AnimalQuizClaimHoldsExactlyWhenMarkedCorrectAndAvoidsThePreviousAnimalAndNature()
    {
        var quiz = ScriptableObject.CreateInstance<AnimalQuiz>();
        quiz.AnimalConfig = Unlocked("A");
        quiz.AnimalPackage = Package(Animal("A", "Cat", "Mammal", 4, 0), Animal("A", "Owl", "Bird", 2, 1), Animal("A", "Ant", "Insect", 6, 0),
            Animal("A", "Spider", "Others", 8, 0), Animal("B", "Eel", "Fish", 0, 0));
        // The first quiz has no previous animal; each later call passes the previous quiz's Name
        // and Nature to avoid.
        var q = quiz.CreateAAnimalQuiz(0);
        for (int i = 0; i < 100; i++)
        {
            var next = quiz.CreateAAnimalQuiz(0, q.Name, q.Nature);
            Assert.NotEqual(q.Name, next.Name);
            Assert.NotEqual(q.Nature, next.Nature);
            var a = quiz.AnimalPackage.GetAnimalByName(next.Name);
            Assert.Equal(a.Type, next.Nature);
            // A question is the animal's name, a newline, then the claim that Holds checks.
            Assert.StartsWith(next.Name + "\n", next.Question);
            Assert.Equal(next.IsCorrect, Holds(a, next.Question.Split('\n')[1]));
            // Spider (type Others) and Eel (in the locked pack B) are never chosen, which leaves
            // three askable animals.
            Assert.Contains(next.Name, new[] { "Cat", "Owl", "Ant" });
            q = next;
        }
    }

    // ---- the factories ----

    // Whether an RWA claim ("is a bird", "has 4 legs", "has wings") holds for the animal.
    static bool Holds(AnimalSpecificity a, string claim)
    {
        // Wings are stored as 1 or 0, not as a bool.
        if (claim == "has wings") return a.HasWings == 1;
        // In a claim such as "has 4 legs", the second word is compared with the leg count.
        if (claim.StartsWith("has ")) return claim.Split(' ')[1] == a.LegsCount.ToString();
        // Any other claim ends with the type in lower case, for example "is a bird" against Bird.
        return claim.Split(' ').Last() == a.Type.ToLower();
    }

    [Fact]
    public void RWAClaimsHoldExactlyWhenMarkedTrueAboutFiveDifferentAskableAnimals()
    {
        GameData.Instance.Level = 0;
        var f = Factory<RWADataFactory>();
        f.AnimalConfig = Unlocked("A");
        // Kangaroo is in an unlocked pack and is not Others, yet the expected names at the end
        // leave it out.
        f.AnimalPackage = Package(Animal("A", "Cat", "Mammal", 4, 0), Animal("A", "Owl", "Bird", 2, 1), Animal("A", "Bee", "Insect", 6, 1),
            Animal("A", "Cow", "Mammal", 4, 0), Animal("A", "Hen", "Bird", 2, 1), Animal("A", "Ant", "Insect", 6, 0),
            Animal("A", "Kangaroo", "Mammal", 2, 0), Animal("A", "Spider", "Others", 8, 0), Animal("B", "Eel", "Fish", 0, 0));
        f.CreateDataPool();
        Assert.Equal(50, f.DataPool.Count);
        var asked = new HashSet<string>();
        foreach (var set in f.DataPool)
        {
            // Each set makes five claims about five different animals.
            Assert.Equal(5, set.SetValues.Select(c => c.Question1).Distinct().Count());
            foreach (var claim in set.SetValues)
            {
                asked.Add(claim.Question1);
                Assert.Equal(claim.IsCorrect, Holds(f.AnimalPackage.GetAnimalByName(claim.Question1), claim.Question2));
            }
        }
        // Neither an "Others" animal, a listed name, nor a locked pack's animal is asked about.
        Assert.Equal(new[] { "Ant", "Bee", "Cat", "Cow", "Hen", "Owl" }, asked.OrderBy(n => n));
        // At least one claim in the pool is false, so the pool is not all true claims.
        Assert.Contains(f.DataPool.SelectMany(s => s.SetValues), c => !c.IsCorrect);
    }

    static void Grid(RowColumn grid, List<int> shuffled)
    {
        // Each step is a 3 by 3 grid, and its shuffled list is a permutation of the cell indices 0
        // to 8.
        Assert.Equal(3, grid.Row);
        Assert.Equal(3, grid.Column);
        Assert.Equal(Enumerable.Range(0, 9), shuffled.OrderBy(i => i));
    }

    [Fact]
    public void GridSetsOfferExactlyOneRightAnimalAmongDistinctOthers()
    {
        GameData.Instance.Level = 5;
        var pkg = Factory<AnimalPackage>();
        var saaa = Factory<SAAADataFactory>();
        saaa.CreateDataPool();
        foreach (var set in saaa.DataPool)
        {
            // Seven steps, growing from three options to the full grid of nine.
            Assert.Equal(new[] { 3, 4, 5, 6, 7, 8, 9 }, set.SubSets.Select(s => s.Options.Count));
            foreach (var s in set.SubSets)
            {
                // Exactly one option has the set's type, and the options hold no duplicate.
                Assert.Single(s.Options, o => pkg.IsMathType(o, set.AnimalType));
                Assert.Equal(s.Options.Count, s.Options.Distinct().Count());
                Grid(s.RowColumn, s.ShuffledList);
            }
        }

        var saab = Factory<SAABDataFactory>();
        saab.CreateDataPool();
        Assert.Equal(50, saab.DataPool.Count);
        foreach (var set in saab.DataPool)
            foreach (var s in set.SubSets)
            {
                // Assert.Single returns the one option with the set's leg count, and that option
                // must be the named correct animal.
                Assert.Equal(s.NameAnimalCorrect, Assert.Single(s.Options, o => pkg.GetAnimalByName(o).LegsCount == set.AnimalCountLegs));
                Assert.Equal(s.Options.Count, s.Options.Distinct().Count());
                Grid(s.RowColumn, s.ShuffledList);
            }

        var saad = Factory<SAADDataFactory>();
        saad.CreateDataPool();
        Assert.Equal(50, saad.DataPool.Count);
        foreach (var s in saad.DataPool.SelectMany(set => set.SubSets))
        {
            Assert.Equal(s.NameAnimalCorrect, Assert.Single(s.Options, o => pkg.GetAnimalByName(o).HasWings == 1));
            // The correct animal is the first option, so every option after it must be wingless.
            Assert.All(s.Options.Skip(1), o => Assert.Equal(0, pkg.GetAnimalByName(o).HasWings));
        }
    }

    [Fact]
    public void SortingSetsQueueFifteenAnimalsWhoseAnswerIsAButton()
    {
        GameData.Instance.Level = 5;
        var pkg = Factory<AnimalPackage>();
        var siaa = Factory<SIAADataFactory>();
        siaa.CreateDataPool();
        Assert.Equal(50, siaa.DataPool.Count);
        foreach (var set in siaa.DataPool)
        {
            Assert.Equal(15, set.NameAnimals.Count);
            Assert.InRange(set.TypeAnimals.Count, 2, 4);
            // ShuffledList is a permutation of the button indices.
            Assert.Equal(Enumerable.Range(0, set.TypeAnimals.Count), set.ShuffledList.OrderBy(i => i));
            for (int i = 0; i < 15; i++)
            {
                Assert.Equal(pkg.GetAnimalByName(set.NameAnimals[i]).Type, set.AnswerTypeCorrects[i]);
                Assert.Contains(set.AnswerTypeCorrects[i], set.TypeAnimals);
                // No animal is queued twice in a row.
                if (i > 0) Assert.NotEqual(set.NameAnimals[i - 1], set.NameAnimals[i]);
            }
        }

        var siab = Factory<SIABDataFactory>();
        siab.CreateDataPool();
        Assert.Equal(50, siab.DataPool.Count);
        foreach (var set in siab.DataPool)
        {
            Assert.Equal(15, set.NameAnimals.Count);
            Assert.InRange(set.LegCountAnimals.Count, 2, 3);
            // Legless animals (and 5, 8 or unknown counts) are left out.
            Assert.All(set.LegCountAnimals, n => Assert.Contains(n, new[] { 2, 4, 6 }));
            for (int i = 0; i < 15; i++)
            {
                Assert.Equal(pkg.GetAnimalByName(set.NameAnimals[i]).LegsCount, set.AnswerLegCountCorrects[i]);
                Assert.Contains(set.AnswerLegCountCorrects[i], set.LegCountAnimals);
                if (i > 0) Assert.NotEqual(set.NameAnimals[i - 1], set.NameAnimals[i]);
            }
        }
    }

    [Fact]
    public void GWAWordsAreShortEnoughNamesSpelledInCapitalsWithTheirTrivia()
    {
        GameData.Instance.Level = 0;
        var pkg = Factory<AnimalPackage>();
        // GeneralVariables[0] holds the character limit and the timer the GWA sets use.
        var general = ((GeneralConfig)Engine.Asset(typeof(GeneralConfig))).GeneralVariables[0];
        var f = Factory<GWADataFactory>();
        // The first config entry asks for a random scroll type over 50 sets; each set must then
        // carry a concrete type instead.
        f.GWConfig.GWConfigVar[0] = new GWConfigVar(GWScrollType.TypeRandom, 50);
        f.CreateDataPool();
        var eligible = pkg.GetAnimalsInPack(f.AnimalConfig.UnlockedPacks[0]).Where(a => a.Name.Length <= general.G_CharacterLimit).Select(a => a.Name).ToList();
        // At least one unlocked name is too long, so the length filter has something to remove.
        Assert.Contains(pkg.GetAnimalsInPack(f.AnimalConfig.UnlockedPacks[0]), a => a.Name.Length > general.G_CharacterLimit);
        // Every short enough name once before any comes again.
        Assert.Equal(eligible.OrderBy(n => n), f.DataPool.Take(eligible.Count).Select(s => s.CompleteString).OrderBy(n => n));
        foreach (var set in f.DataPool)
        {
            Assert.Equal(set.CompleteString.ToUpper().Select(c => c.ToString()), set.CellValues);
            Assert.Equal(pkg.GetAnimalByName(set.CompleteString).Trivia, set.Hint);
            // Each set's time is three times the general timer.
            Assert.Equal(general.G_Timer * 3, set.Time);
            Assert.NotEqual(GWScrollType.TypeRandom, set.GWConfigVar.ScrollType);
        }
    }

    // ---- the bots ----

    // What the bot plans for question 0 (and sub-question sub, if any), as the tentacle's messages start it.
    static List<UserResponse> Plan(Type bot, object pool, int sub = -1)
    {
        // The bot gets its messages in the order the tentacle sends them: the pool, question 0,
        // then the sub-question if one is given.
        var go = Engine.Build(bot.Name, bot);
        go.SendMessage("OnSetDataPool", pool);
        go.SendMessage("OnStartAQuestion", 0);
        if (sub >= 0) go.SendMessage("OnStartASubQuestion", sub);
        // UserResponses is a private field declared on Bot, so it is read by reflection from the
        // bot component.
        return (List<UserResponse>)typeof(Bot).GetField("UserResponses", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .GetValue(go.GetComponent(bot));
    }

    // A plan taps distinct wrong buttons, if any, then the right one, each later than the one before.
    static void EndsRight(List<UserResponse> plan, int right)
    {
        // The plan's last tap is on the right button.
        Assert.Equal(right, plan.Last().ButtonIndex);
        // No button is tapped twice.
        Assert.Equal(plan.Count, plan.Select(r => r.ButtonIndex).Distinct().Count());
        // The tap times strictly increase.
        for (int i = 1; i < plan.Count; i++) Assert.True(plan[i].TimeFromStart > plan[i - 1].TimeFromStart);
    }

    [Fact]
    public void BotsEndEachAnswerOnTheRightButtonByTheQuestionsRule()
    {
        GameData.Instance.Level = 5;
        var pkg = Factory<AnimalPackage>();
        var rwa = Factory<RWADataFactory>();
        rwa.CreateDataPool();
        // Sub-question k is the k-th claim of the first set; a true claim makes button 1 right,
        // and a false one button 0.
        for (int k = 0; k < 5; k++) EndsRight(Plan(typeof(RWABot), rwa.DataPool, k), rwa.DataPool[0].SetValues[k].IsCorrect ? 1 : 0);

        var saaa = Factory<SAAADataFactory>();
        saaa.CreateDataPool();
        // SAAA has seven steps, one per grid size.
        for (int k = 0; k < 7; k++)
        {
            var set = saaa.DataPool[0];
            EndsRight(Plan(typeof(SAAABot), saaa.DataPool, k), set.SubSets[k].Options.FindIndex(o => pkg.IsMathType(o, set.AnimalType)));
        }

        var saab = Factory<SAABDataFactory>();
        saab.CreateDataPool();
        var saad = Factory<SAADDataFactory>();
        saad.CreateDataPool();
        // SAAB and SAAD are checked over their first five steps.
        for (int k = 0; k < 5; k++)
        {
            EndsRight(Plan(typeof(SAABBot), saab.DataPool, k), saab.DataPool[0].SubSets[k].Options.IndexOf(saab.DataPool[0].SubSets[k].NameAnimalCorrect));
            EndsRight(Plan(typeof(SAADBot), saad.DataPool, k), saad.DataPool[0].SubSets[k].Options.IndexOf(saad.DataPool[0].SubSets[k].NameAnimalCorrect));
        }

        var siaa = Factory<SIAADataFactory>();
        siaa.CreateDataPool();
        var siab = Factory<SIABDataFactory>();
        siab.CreateDataPool();
        // All 15 queued animals of the first set are checked.
        for (int k = 0; k < 15; k++)
        {
            EndsRight(Plan(typeof(SIAABot), siaa.DataPool, k), siaa.DataPool[0].TypeAnimals.IndexOf(siaa.DataPool[0].AnswerTypeCorrects[k]));
            EndsRight(Plan(typeof(SIABBot), siab.DataPool, k), siab.DataPool[0].LegCountAnimals.IndexOf(siab.DataPool[0].AnswerLegCountCorrects[k]));
        }

        // GWA: every letter button in order, 0.6 to 1.3 s apart.
        var gwa = Factory<GWADataFactory>();
        gwa.CreateDataPool();
        // GWA has no sub-question, so the plan covers the whole word.
        var spell = Plan(typeof(GWABot), gwa.DataPool);
        Assert.Equal(Enumerable.Range(0, gwa.DataPool[0].CellValues.Count), spell.Select(r => r.ButtonIndex));
        // The first gap is measured from time 0.
        for (int i = 0; i < spell.Count; i++) Assert.InRange(spell[i].TimeFromStart - (i > 0 ? spell[i - 1].TimeFromStart : 0), 0.6f, 1.3f);
        Assert.Empty(Engine.Exceptions);
    }
}
