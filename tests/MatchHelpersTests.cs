/*
 * Builds a match from one tentacle prefab carrying both Bot and Log. It sets the TOP type before
 * tentacles exist and the BOTTOM type after, then checks that each player holds its own copy, with
 * Bot only on the AI player and Log only on the offline one.
 */
using Frontend;
using UnityEngine;
using Xunit;

/// <summary>The match's players: each gets its own tentacle, keeping the bot only for a bot.</summary>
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
        // One frame lets the scene start before the player calls below.
        Engine.Step();

        // A type set this early must still reach the copy made later.
        match.Body.SetPlayerType(PlayerPosition.TOP, PlayerType.AI_BOT);     // before the tentacle exists
        match.Body.AddTentacles(GameId.MN);
        match.Body.SetPlayerType(PlayerPosition.BOTTOM, PlayerType.OFFLINE_PLAYER);
        // Lets the added tentacles and type changes take effect before they are read.
        Engine.Step();

        var top = match.Players[PlayerPosition.TOP].GetTentacle();
        var bottom = match.Players[PlayerPosition.BOTTOM].GetTentacle();
        Assert.NotSame(top, bottom);
        Assert.Same(match.Players[PlayerPosition.TOP].transform, top.transform.parent);
        Assert.True(top.GetComponent<Bot>() != null && top.GetComponent<Log>() == null);
        Assert.True(bottom.GetComponent<Bot>() == null && bottom.GetComponent<Log>() != null);
        Assert.Equal(PlayerPosition.BOTTOM, bottom.GetComponent<Tentacle>().Player);
    }
}
