using System.Collections.Generic;
using System.Linq;
using Frontend;
using UnityEngine;
using Xunit;

/// <summary>The match's own helpers: player types, the ghost hand's stun, the number flash, Ulti's picks.</summary>
public class MatchHelpersTests : World
{
    [Fact]
    public void EachPlayerGetsItsOwnTentacleKeepingTheBotOnlyForABot()
    {
        var match = new MatchScene();
        var prefab = new GameObject("Tentacle");
        prefab.SetActive(false);
        prefab.AddComponent<Tentacle>().Id = GameId.MN;
        prefab.AddComponent<Bot>();
        prefab.AddComponent<Log>();
        match.Body.TentaclePackage.Tentacles = new[] { prefab.GetComponent<Tentacle>() };
        Engine.Step();

        match.Body.SetPlayerType(PlayerPosition.TOP, PlayerType.AI_BOT);     // before the tentacle exists
        match.Body.AddTentacles(GameId.MN);
        match.Body.SetPlayerType(PlayerPosition.BOTTOM, PlayerType.OFFLINE_PLAYER);
        Engine.Step();

        var top = match.Players[PlayerPosition.TOP].GetTentacle();
        var bottom = match.Players[PlayerPosition.BOTTOM].GetTentacle();
        Assert.NotSame(top, bottom);
        Assert.Same(match.Players[PlayerPosition.TOP].transform, top.transform.parent);
        Assert.True(top.GetComponent<Bot>() != null && top.GetComponent<Log>() == null);
        Assert.True(bottom.GetComponent<Bot>() == null && bottom.GetComponent<Log>() != null);
        Assert.Equal(PlayerPosition.BOTTOM, bottom.GetComponent<Tentacle>().Player);
    }

    [Fact]
    public void AStunnedHandReturnsToRestWhenTheStunEndsAndALaterStunRestartsIt()
    {
        var match = new MatchScene();
        Engine.Step();
        var hand = match.Players[PlayerPosition.BOTTOM].GhostHand;
        Vector3 rest = hand.transform.position;
        match.Body.ChangeGhostHandState(PlayerPosition.BOTTOM, GhostHandBehaviours.State.MoveToButton, new Vector2(3, -2));
        Engine.Run(0.4f);
        Assert.Equal(3f, hand.transform.position.x, 3);

        match.Body.StunPlayer(PlayerPosition.BOTTOM, 2f);
        Engine.Run(1.5f);
        match.Body.StunPlayer(PlayerPosition.BOTTOM, 1f);
        Engine.Run(0.9f);
        Assert.Equal(3f, hand.transform.position.x, 3);
        Engine.Run(0.2f);
        Assert.Equal(rest, hand.transform.position);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void NumbersFlashOneByOneInTheirSlotsThenFinishOnceEvenWhenRestarted()
    {
        var area = Engine.Build("Numbers", typeof(NumberAppearArea)).GetComponent<NumberAppearArea>();
        Engine.Step();
        int finished = 0;
        area.OnFinishShowUp = () => finished++;

        area.SetupAndRun(new List<string> { "7", "+2" }, 1f, new List<int> { 2, 0 });
        Engine.Run(0.5f);
        area.SetupAndRun(new List<string> { "4", "-3" }, 1f, new List<int> { 1, 2 });
        Engine.Run(0.5f);
        Assert.Equal(new[] { false, true, false }, area.TextSlots.Select(t => t.gameObject.activeSelf));
        Assert.Equal("4", area.TextSlots[1].text);
        Engine.Run(1f);
        Assert.Equal("-3", area.TextSlots[2].text);
        Assert.True(area.TextSlots[2].gameObject.activeSelf);
        Assert.Equal(0, finished);
        Engine.Run(1f);
        Assert.Equal(1, finished);
        Assert.All(area.TextSlots, t => Assert.False(t.gameObject.activeSelf));
        Engine.Run(2f);
        Assert.Equal(1, finished);
    }

    [Fact]
    public void UltiPicksAreUniqueAndSkipTheExceptedValue()
    {
        var list = new List<int> { 1, 2, 3, 4, 5, 6 };
        for (int i = 0; i < 50; i++)
        {
            var picked = Ulti.RandomUniqueListFromListThenAdd(list, 3, new List<int> { 4 });
            Assert.Equal(4, picked.Count);
            Assert.Equal(4, picked.Distinct().Count());
            Assert.Equal(1, picked.Count(v => v == 4));
            Assert.NotEqual(2, Ulti.RandomFromList(new List<int> { 2, 3 }, 2));
        }
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, Ulti.RandomUniqueListFromList(list, 10).OrderBy(v => v));
    }
}
