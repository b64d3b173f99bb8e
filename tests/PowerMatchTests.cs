using System;
using System.Collections.Generic;
using System.Linq;
using Frontend;
using Power;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MatchRun;

/// <summary>
/// Powers in a match started as the host starts it (the characters' powers and the power package from data/),
/// then the handlers that PowerTests does not take: the ones that move the target's answer buttons, the
/// area effects, the crack of the preview and the power queue of a player.
/// </summary>
public class PowerMatchTests : World
{
    static PowerVictimButton[] ButtonsOf(PlayerPosition side) =>
        UnityEngine.Object.FindObjectsOfType<PowerVictimButton>().Where(b => (b.transform.position.y > 0) == (side == PlayerPosition.TOP)).ToArray();

    static Vector2[] Positions(PlayerPosition side) => ButtonsOf(side).Select(b => b.Position).ToArray();

    static int Moved(Vector2[] before, Vector2[] after) => before.Where((p, i) => p != after[i]).Count();

    static void AssertShuffled(Vector2[] before, Vector2[] after)
    {
        Assert.Equal(before.OrderBy(p => p.x).ThenBy(p => p.y), after.OrderBy(p => p.x).ThenBy(p => p.y));
        Assert.InRange(Moved(before, after), 2, before.Length);
    }

    // Each answer button's place when it came (MN makes the answers anew for each question).
    readonly Dictionary<PowerVictimButton, Vector2> places = new Dictionary<PowerVictimButton, Vector2>();

    // How many of that side's answers a power has moved to another's place.
    int MovedOn(PlayerPosition side)
    {
        foreach (var b in PowerManager.Instance.TopButtons.Concat(PowerManager.Instance.BottomButtons).Select(g => g.GetComponent<PowerVictimButton>()))
            if (!places.ContainsKey(b)) places[b] = b.Position;
        var buttons = (side == PlayerPosition.TOP ? PowerManager.Instance.TopButtons : PowerManager.Instance.BottomButtons)
            .Select(g => g.GetComponent<PowerVictimButton>()).ToArray();
        Assert.All(buttons, b => Assert.Contains(b.Position, buttons.Select(x => places[x])));
        return buttons.Count(b => places[b] != b.Position);
    }

    [Fact]
    public void ATappedPowerReachesTheTopPlayerAndTheBotsPowerTheBottomPlayer()
    {
        Launch("BrainVsBrain --game MN --bot --seed 3");
        // Both sides bring character 0's powers (data/LoadCharacter.json): Cubism, which shuffles answers, first.
        Assert.Equal(new[] { PowerID.Cubism, PowerID.Protect, PowerID.Pie }, GameData.SelectedPowerBottom);
        Func<Button> powerButton = () => HostRun.FindButton("BOTTOM/PowerBar/PowerButton");
        Assert.True(Engine.RunUntil(() => powerButton() != null && PowerManager.Instance.TopButtons.Count == 4
            && PowerManager.Instance.BottomButtons.Count == 4, 5));

        Assert.Equal("clicked BOTTOM/PowerBar/PowerButton", HostRun.Tap("BOTTOM/PowerBar/PowerButton"));
        Assert.Null(powerButton());
        Assert.Equal(PowerID.Protect, PowerManager.Instance.GetCurrentPowerId(PlayerPosition.BOTTOM));
        Assert.True(Engine.RunUntil(() => MovedOn(PlayerPosition.TOP) >= 2 && MovedOn(PlayerPosition.BOTTOM) == 0, 1.1f));

        // The bot uses its own first power 10 to 15 s after the start, on the bottom player's answers.
        Assert.Equal(PowerID.Cubism, PowerManager.Instance.GetCurrentPowerId(PlayerPosition.TOP));
        Assert.True(Engine.RunUntil(() => MovedOn(PlayerPosition.BOTTOM) >= 2, 16));
        Assert.Equal(PowerID.Protect, PowerManager.Instance.GetCurrentPowerId(PlayerPosition.TOP));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ATappedDrillCracksTheTopPlayersEffectAreaForThePowersTime()
    {
        // Character 0 brings the drill (a block action) first here.
        ((AssetData)Engine.Asset(typeof(AssetData))).ListCharacters[0].ListIDPower[0] = PowerID.DRILL;
        Launch("BrainVsBrain --game MN --bot --seed 1");
        var areas = UnityEngine.Object.FindObjectsOfType<PowerEffectArea>();
        Func<bool, int> cracks = onTop => areas.Single(a => a.transform.position.y > 0 == onTop).transform
            .Cast<Transform>().Count(t => t.name == "Block(Clone)");   // the handler's Block
        Assert.True(Engine.RunUntil(() => HostRun.FindButton("BOTTOM/PowerBar/PowerButton") != null, 5));
        Clicked("BOTTOM/PowerBar/PowerButton");
        Engine.Run(1.1f);
        Assert.Equal(1, cracks(true));
        Assert.Equal(0, cracks(false));
        Engine.Run(4f);   // Duration 4 s
        Assert.Equal(0, cracks(true));
        Assert.Empty(Engine.Exceptions);
    }

    // ---- the handlers, through the match scene of PowerTests with the data's powers ----

    MatchScene Start(List<PowerID> top, List<PowerID> bottom, int topButtons = 3)
    {
        GameData.SelectedPowerTop = top;
        GameData.SelectedPowerBottom = bottom;
        var match = new MatchScene(((PowerPackage)Engine.Asset(typeof(PowerPackage))).PowerInstances.ToArray());
        AddButtons(PlayerPosition.BOTTOM, 3);
        AddButtons(PlayerPosition.TOP, topButtons);
        Engine.Run(1.1f);
        return match;
    }

    static void AddButtons(PlayerPosition side, int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Build("Answer", typeof(PowerVictimButton)).transform.position = new Vector3(-100 + 100 * i, side == PlayerPosition.TOP ? 100 : -100, 0);
    }

    static bool AllBack(PlayerPosition side) =>
        ButtonsOf(side).All(b => (Vector2)b.transform.position == b.Position && b.transform.localEulerAngles == Vector3.zero && (Vector2)b.transform.localScale == b.Scale);

    [Fact]
    public void AShuffleWaitsForTheTargetsButtonsThenMovesThemAndPutsThemBackWhenItEnds()
    {
        var match = Start(new List<PowerID>(), new List<PowerID> { PowerID.Cubism }, topButtons: 0);
        match.Body.OnPowerClick(PlayerPosition.BOTTOM, PowerID.Cubism);
        Engine.Run(1.5f);
        // No answers on the top yet: the shuffle pauses, and starts once they come.
        AddButtons(PlayerPosition.TOP, 3);
        Engine.Step();
        var top = Positions(PlayerPosition.TOP);
        var bottom = Positions(PlayerPosition.BOTTOM);
        Engine.Run(0.2f);
        AssertShuffled(top, Positions(PlayerPosition.TOP));
        Assert.Equal(bottom, Positions(PlayerPosition.BOTTOM));
        // The moves take distance / Speed (100 or 200 at 1000 a second).
        Engine.Run(0.3f);
        Assert.True(AllBack(PlayerPosition.TOP));

        // Every DurationPerAttack (1.5 s) again, until the power's 6 s are over.
        top = Positions(PlayerPosition.TOP);
        Engine.Run(1.5f);
        AssertShuffled(top, Positions(PlayerPosition.TOP));
        Engine.Run(3f);
        top = Positions(PlayerPosition.TOP);
        Engine.Run(2f);
        Assert.Equal(top, Positions(PlayerPosition.TOP));
        Assert.True(AllBack(PlayerPosition.TOP));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ATeleportShrinksButtonsJumpsThemAndGrowsThemBack()
    {
        var match = Start(new List<PowerID>(), new List<PowerID> { PowerID.PopArt });
        var top = Positions(PlayerPosition.TOP);
        var places = ButtonsOf(PlayerPosition.TOP).Select(b => b.transform.position).ToArray();
        match.Body.OnPowerClick(PlayerPosition.BOTTOM, PowerID.PopArt);
        Engine.Run(1.1f);
        // Shrinking (FadeOutTime 0.2 s) where they stood.
        Assert.Contains(ButtonsOf(PlayerPosition.TOP), b => b.transform.localScale.x < 1 && b.transform.localScale.x > 0);
        Assert.Equal(places, ButtonsOf(PlayerPosition.TOP).Select(b => b.transform.position));
        Engine.Run(0.5f);
        AssertShuffled(top, Positions(PlayerPosition.TOP));
        Assert.True(AllBack(PlayerPosition.TOP));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ARotationSpinsSomeButtonsUntilThePowerEnds()
    {
        var match = Start(new List<PowerID>(), new List<PowerID> { PowerID.VitruvianMan });
        var top = Positions(PlayerPosition.TOP);
        match.Body.OnPowerClick(PlayerPosition.BOTTOM, PowerID.VitruvianMan);
        Engine.Run(1.25f);
        // One or two buttons turn in place (a turn a second); none moves.
        Assert.InRange(ButtonsOf(PlayerPosition.TOP).Count(b => b.transform.localEulerAngles.z != 0), 1, 2);
        Assert.Equal(top, Positions(PlayerPosition.TOP));
        Assert.True(AllBack(PlayerPosition.BOTTOM));
        Engine.Run(6f);
        Assert.True(AllBack(PlayerPosition.TOP));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void StarryNightDarkensTheTargetsAreaAndShakesItsButtonsUntilItEnds()
    {
        var match = Start(new List<PowerID>(), new List<PowerID> { PowerID.StarryNight });
        match.Body.OnPowerClick(PlayerPosition.BOTTOM, PowerID.StarryNight);
        Engine.Run(1.1f);
        var image = match.Areas[PlayerPosition.TOP].GetComponentsInChildren<Image>().Single(i => i.name == "VisibilityImage");
        Assert.Equal(0.85f, image.color.a, 3);
        Assert.Equal(new Vector2(600, 400), image.GetComponent<RectTransform>().sizeDelta);
        Assert.DoesNotContain(match.Areas[PlayerPosition.BOTTOM].GetComponentsInChildren<Image>(), i => i.name == "VisibilityImage");
        Assert.InRange(ButtonsOf(PlayerPosition.TOP).Count(b => b.transform.localEulerAngles.z != 0), 1, 3);

        // It stays DelayBeforeFadeOut (6 s) and fades over 1 s; the shaking stops with the power (8 s).
        Engine.Run(5.5f);
        Assert.True(image);
        Engine.Run(1.7f);
        Assert.False(image);
        Engine.Run(1f);
        Assert.True(AllBack(PlayerPosition.TOP));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ABackgroundCoversTheTargetsAreaForItsBlockTimeOrUntilCleared()
    {
        var match = Start(new List<PowerID> { PowerID.Shanshui, PowerID.Shanshui }, new List<PowerID> { PowerID.Genius });
        match.Body.OnPowerClick(PlayerPosition.TOP, PowerID.Shanshui);
        Engine.Run(1.1f);
        Func<Image> image = () => match.Areas[PlayerPosition.BOTTOM].GetComponentsInChildren<Image>().SingleOrDefault(i => i.name == "BackgroundImage");
        Assert.Equal(new Vector2(600, 400), image().GetComponent<RectTransform>().sizeDelta);
        Engine.Run(6.8f);
        Assert.NotNull(image());
        Engine.Run(0.4f);   // BlockTime 7 s
        Assert.Null(image());

        // A clear (Genius) takes the next one off at once.
        Engine.Run(1f);
        match.Body.OnPowerClick(PlayerPosition.TOP, PowerID.Shanshui);
        Engine.Run(1.1f);
        Assert.NotNull(image());
        match.Body.OnPowerClick(PlayerPosition.BOTTOM, PowerID.Genius);
        Engine.Run(1.3f);
        Assert.Null(image());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AWallBreaksAfterItsToughnessInTapsAndTheRestGoWithThePower()
    {
        var match = Start(new List<PowerID>(), new List<PowerID> { PowerID.DotPainting });
        match.Body.OnPowerClick(PlayerPosition.BOTTOM, PowerID.DotPainting);
        Engine.Run(1.1f);
        Assert.Equal(3, match.Blocks(PlayerPosition.TOP));
        var wall = match.Areas[PlayerPosition.TOP].GetComponentsInChildren<BreakableWall>()[0];
        string name = HostRun.PathOf(wall.transform) + "[0]";
        Clicked(name);
        Clicked(name);
        Engine.Run(0.3f);
        Assert.True(wall);
        Clicked(name);   // Toughness 3
        Engine.Run(0.3f);
        Assert.False(wall);
        Assert.Equal(2, match.Blocks(PlayerPosition.TOP));

        Engine.Run(5.6f);   // the power's 6 s
        Assert.Equal(0, match.Blocks(PlayerPosition.TOP));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void APreviewedDrillCracksTheFlashCanvasForThePowersTime()
    {
        new MatchScene(((PowerPackage)Engine.Asset(typeof(PowerPackage))).PowerInstances.ToArray());
        Engine.Run(0.1f);
        // As the power popup sets it for its preview.
        var canvas = new GameObject("Flash");
        PowerManager.Instance.BottomBlockCanvas = canvas;
        PowerManager.Instance.IsPreviewPower = true;
        PowerManager.Instance.ActivePower(PlayerPosition.BOTTOM, PowerID.DRILL);
        Engine.Step();
        Assert.Equal(1, canvas.transform.childCount);
        Engine.Run(4.1f);
        Assert.Equal(0, canvas.transform.childCount);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ThePowerButtonComesBackWithTheNextPowerOnlyOnceThePlayersPowersHaveEnded()
    {
        Start(new List<PowerID>(), new List<PowerID> { PowerID.Pie, PowerID.Protect });
        Func<Button> button = () => HostRun.FindButton("BOTTOMBar/PowerButton");
        Clicked("BOTTOMBar/PowerButton");
        Assert.Null(button());
        // Pie lands after 1 s and lasts 4 s; the next button shows 1 s after that.
        Engine.Run(5.8f);
        Assert.Null(button());
        Engine.Run(0.4f);
        Assert.NotNull(button());
        Clicked("BOTTOMBar/PowerButton");
        Assert.Equal(PowerID.NULL, PowerManager.Instance.GetCurrentPowerId(PlayerPosition.BOTTOM));
        Engine.Run(8.5f);
        Assert.Null(button());
        Assert.Empty(Engine.Exceptions);
    }
}
