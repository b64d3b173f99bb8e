/*
 * Drives the power system end to end in a built match scene. MatchScene assembles the power
 * package, power manager, game body and, for each side, a player, bar and effect area. Each test
 * puts the selected powers in GameData, builds the scene and lets 1.1 s run. It then calls
 * GameBody.OnPowerClick for one side and advances Engine time. Results are read from the count of
 * Block objects under each side's area and from whether a player's GhostHand has BackToDefault
 * pending.
 */
using System.Collections.Generic;
using System.Linq;
using Frontend;
using Power;
using UnityEngine;
using Xunit;

/// <summary>
/// The parts of the match scene that a power goes through: GameBody, one PlayerController, bar and
/// effect area per side (TOP above the middle, BOTTOM below), PowerManager and its power package.
/// </summary>
public class MatchScene
{
    public readonly GameBody Body;
    public readonly Dictionary<PlayerPosition, PlayerController> Players = new Dictionary<PlayerPosition, PlayerController>();
    public readonly Dictionary<PlayerPosition, PowerEffectArea> Areas = new Dictionary<PlayerPosition, PowerEffectArea>();
    public readonly PowerPackage Package;

    public MatchScene(params PowerInstance[] powers)
    {
        Engine.Build("AudioManager", typeof(AudioManager));
        Package = Engine.Build("AssetContainer", typeof(AssetContainer)).GetComponent<AssetContainer>().PowerPackage;
        // The given assets replace the package's list of power instances.
        Package.PowerInstances = powers.ToList();
        var manager = Engine.Build("PowerManager", typeof(PowerManager)).GetComponent<PowerManager>();
        // The stun roll always hits, for a tenth of the power's time.
        manager.PowerEffectGhostConfig.Ratings = new[] { new PowerRating { Rating = PowerClassiﬁcation.COOL,
            MinEffectProbability = 200, MaxEffectProbability = 201, MinStunTime = 10, MaxStunTime = 11 } };
        Engine.ArrayCounts["TentaclePackage.Tentacles"] = 0;   // router prefabs, not live objects
        Body = Engine.Build("GameBody", typeof(GameBody)).GetComponent<GameBody>();
        foreach (var side in new[] { PlayerPosition.TOP, PlayerPosition.BOTTOM })
        {
            // Bar and area of a side share this height, so TOP sits at +5 and BOTTOM at -5.
            float y = side == PlayerPosition.TOP ? 5 : -5;
            var player = Engine.Build(side.ToString(), typeof(PlayerController)).GetComponent<PlayerController>();
            player.Player = side;
            Players[side] = player;
            Engine.Build(side + "Bar", typeof(PowerPlayerBar)).transform.position = new Vector3(0, y, 0);
            var area = Engine.Build(side + "Area", typeof(RectTransform), typeof(PowerEffectArea));
            area.transform.position = new Vector3(0, y, 0);
            // A 600 by 400 area holds the three 50 by 50 blocks that a Block power places.
            area.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 400);
            Areas[side] = area.GetComponent<PowerEffectArea>();
        }
    }

    /// <summary>A power asset: its handlers (shared assets, copied per use by the game) and info.</summary>
    public static PowerInstance Power(PowerID id, float duration, params ActionHandler[] handlers)
    {
        var p = ScriptableObject.CreateInstance<PowerInstance>();
        p.InfoData = new PowerInfoData(id) { Name = id.ToString(), Duration = duration, PowerClassiﬁcation = PowerClassiﬁcation.COOL };
        p.ActionHandlers = handlers.ToList();
        return p;
    }

    public static T Handler<T>(HandlerId id, PowerType type) where T : ActionHandler
    {
        var h = ScriptableObject.CreateInstance<T>();
        h.Id = id;
        h.Type = type;
        return h;
    }

    /// <summary>
    /// Counts only descendants named "Block"; the area's own transform is named side plus "Area",
    /// so it is never counted.
    /// </summary>
    public int Blocks(PlayerPosition side) =>
        Areas[side].GetComponentsInChildren<Transform>().Count(t => t.name == "Block");
}

/// <summary>Powers fired through GameBody.OnPowerClick, as a tap on the power button does, reach the other side.</summary>
public class PowerTests : World
{
    static PowerInstance Block(float duration = 5)
    {
        var h = MatchScene.Handler<BlockHandler>(HandlerId.BLOCK, PowerType.ATTACK);
        // Each firing of this power is expected to place three 50 by 50 blocks, which the tests
        // check as a count of 3.
        h.Config = new BlockActionConfig { Size = new Vector2(50, 50), NumberInstance = 3 };
        return MatchScene.Power(PowerID.Pie, duration, h);
    }

    static PowerInstance Defense<T>(PowerID id, DefenseType type, float duration = 6) where T : DefenseHandler
    {
        var h = MatchScene.Handler<T>(HandlerId.GUARD, PowerType.DEFEND);
        h.DefenseType = type;
        return MatchScene.Power(id, duration, h);
    }

    MatchScene Start(List<PowerID> top, List<PowerID> bottom, params PowerInstance[] powers)
    {
        // Set before the scene is built, so GameData holds both sides' selections when MatchScene
        // is built.
        GameData.SelectedPowerTop = top;
        GameData.SelectedPowerBottom = bottom;
        var match = new MatchScene(powers);
        // Every test fires its first power 1.1 s into the match.
        Engine.Run(1.1f);
        return match;
    }

    [Fact]
    public void ABlockFiredByTopFillsBottomsAreaStunsItsHandAndFadesWithItsTime()
    {
        var match = Start(new List<PowerID> { PowerID.Pie }, new List<PowerID>(), Block(5));
        match.Body.OnPowerClick(PlayerPosition.TOP, PowerID.Pie);
        // The attack takes between 0.9 s and 1.1 s to land: nothing at 0.9 s, all three blocks at
        // 1.1 s.
        Engine.Run(0.9f);
        Assert.Equal(0, match.Blocks(PlayerPosition.BOTTOM));
        Engine.Run(0.2f);
        Assert.Equal(3, match.Blocks(PlayerPosition.BOTTOM));
        Assert.Equal(0, match.Blocks(PlayerPosition.TOP));
        Assert.True(match.Players[PlayerPosition.BOTTOM].GhostHand.IsInvoking("BackToDefault"));

        // 1.1 s plus 5.3 s is 6.4 s after the click, past the 1 s arrival plus the 5 s duration,
        // so the blocks must be gone.
        Engine.Run(5.3f);
        Assert.Equal(0, match.Blocks(PlayerPosition.BOTTOM));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AGuardSwallowsAttacksWhileItLastsAndNoLonger()
    {
        // The guard gets 3 s rather than the default 6 s, so it ends within the test.
        var match = Start(new List<PowerID> { PowerID.Pie, PowerID.Pie }, new List<PowerID> { PowerID.Protect },
            Block(), Defense<GuardHandler>(PowerID.Protect, DefenseType.GUARD, 3));
        match.Body.OnPowerClick(PlayerPosition.BOTTOM, PowerID.Protect);
        Engine.Run(1.1f);
        match.Body.OnPowerClick(PlayerPosition.TOP, PowerID.Pie);
        // This attack lands about 2.2 s after the guard was fired, inside its 3 s.
        Engine.Run(1.1f);
        Assert.Equal(0, match.Blocks(PlayerPosition.BOTTOM));
        // A swallowed attack leaves no stun, so BackToDefault is not pending.
        Assert.False(match.Players[PlayerPosition.BOTTOM].GhostHand.IsInvoking("BackToDefault"));

        Engine.Run(1.1f);   // the guard's 3 seconds are over
        // By now about 3.3 s have passed since the guard was fired, more than its 3 s.
        match.Body.OnPowerClick(PlayerPosition.TOP, PowerID.Pie);
        Engine.Run(1.1f);
        Assert.Equal(3, match.Blocks(PlayerPosition.BOTTOM));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AMirrorSendsTheAttackBackOnceToItsSender()
    {
        var match = Start(new List<PowerID> { PowerID.Pie }, new List<PowerID> { PowerID.Mirror },
            Block(), Defense<MirrorHandler>(PowerID.Mirror, DefenseType.MIRROR));
        match.Body.OnPowerClick(PlayerPosition.BOTTOM, PowerID.Mirror);
        Engine.Run(1.1f);
        match.Body.OnPowerClick(PlayerPosition.TOP, PowerID.Pie);
        Engine.Run(1.1f);
        // After 1.1 s the reflected attack has not landed yet, so neither side has blocks.
        Assert.Equal(0, match.Blocks(PlayerPosition.TOP) + match.Blocks(PlayerPosition.BOTTOM));
        Engine.Run(1f);
        // The reflected attack lands on TOP within one more second and is not sent back again, so
        // BOTTOM stays empty.
        Assert.Equal(3, match.Blocks(PlayerPosition.TOP));
        Assert.Equal(0, match.Blocks(PlayerPosition.BOTTOM));
        Assert.True(match.Players[PlayerPosition.TOP].GhostHand.IsInvoking("BackToDefault"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AClearRemovesTheAttackAlreadyOnItsUser()
    {
        // The 8 s duration keeps the blocks alive well beyond the 1.3 s wait, so their removal can
        // only come from the clear.
        var match = Start(new List<PowerID> { PowerID.Pie }, new List<PowerID> { PowerID.Revitalize },
            Block(8), Defense<ClearHandler>(PowerID.Revitalize, DefenseType.CLEAR));
        match.Body.OnPowerClick(PlayerPosition.TOP, PowerID.Pie);
        Engine.Run(1.1f);
        Assert.Equal(3, match.Blocks(PlayerPosition.BOTTOM));

        match.Body.OnPowerClick(PlayerPosition.BOTTOM, PowerID.Revitalize);
        Engine.Run(1.3f);
        Assert.Equal(0, match.Blocks(PlayerPosition.BOTTOM));
        Assert.Empty(Engine.Exceptions);
    }
}
