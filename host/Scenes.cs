// Stands in for the absent scene files: what each scene that the game loads holds (its root objects
// and the prefabs they refer to), built by the engine stand-in's filling (see DESIGN.md).
using System;
using System.Collections.Generic;
using System.Linq;
using Backend;
using Frontend;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>The first scene of the game's own chain: the loading screen, which goes on to MainMenu.</summary>
    public const string First = "LoadingScreen";

    /// <summary>Registers every scene builder; the build index is this order.</summary>
    public static void Register()
    {
        Engine.RegisterScene(First, LoadingScreen);
        Engine.RegisterScene("MainMenu", MainMenu);
        Engine.RegisterScene("BrainVsBrain", BrainVsBrain);
    }

    static void LoadingScreen()
    {
        Engine.Build("LoadingScreen", typeof(LoadingScreen));
    }

    static void MainMenu()
    {
        // One menu per EnumStateGame up to MENU_SETTING, in the enum's order.
        Engine.ArrayCounts["MainMenu.Menus"] = (int)EnumStateGame.MENU_SETTING + 1;
        Engine.Build("MainMenu", typeof(MainMenu));
        foreach (var t in new[] { typeof(OMManagerMain), typeof(SoundManager), typeof(TopBarAvatar), typeof(ColorManager) })
            Engine.Build(t.Name, t);
    }

    // ---- the match ----

    static void BrainVsBrain()
    {
        // Five flash slots (MNDataFactory picks among five), one result text per ResultState shown.
        Engine.ArrayCounts["NumberAppearArea.TextSlots"] = 5;
        Engine.ArrayCounts["ResultBehaviours.TextObjects"] = (int)ResultState.GAMEOVER + 1;

        var routers = RouterPrefabs();

        var brainVsBrain = new GameObject("BrainVsBrain").AddComponent<BrainVsBrain>();
        brainVsBrain.RouterPackage = ScriptableObject.CreateInstance<RouterPackage>();
        brainVsBrain.RouterPackage.Routers = routers.ToArray();
        Engine.Fill(brainVsBrain);

        var gameBody = new GameObject("GameBody").AddComponent<GameBody>();
        gameBody.TentaclePackage = ScriptableObject.CreateInstance<TentaclePackage>();
        gameBody.TentaclePackage.Tentacles = routers.Select(r => r.Tentacle.GetComponent<Tentacle>()).ToArray();
        Engine.Fill(gameBody);

        // One controller per position; the top half of the screen is the top player's.
        Player(PlayerPosition.TOP, 2.5f);
        Player(PlayerPosition.BOTTOM, -2.5f);

        foreach (var t in new[] { typeof(ScoreManager), typeof(FeverManager), typeof(PowerManager), typeof(AssetContainer),
            typeof(AudioManager), typeof(DigitalClock), typeof(AnalogClock), typeof(Clock) })
            Engine.Build(t.Name, t);
    }

    static void Player(PlayerPosition position, float y)
    {
        var player = Engine.Build(position.ToString(), typeof(PlayerController));
        player.GetComponent<PlayerController>().Player = position;
        player.transform.position = new Vector3(0, y, 0);
        // The player's score and brain metric, which register by their height on the screen.
        Engine.Build("Score", typeof(ScoreValue)).transform.SetParent(player.transform, false);
        Engine.Build("Metric", typeof(MetricLog)).transform.SetParent(player.transform, false);
        // The player's power bar and power effects, which register with the PowerManager the same way.
        Engine.Build("PowerBar", typeof(PowerPlayerBar)).transform.SetParent(player.transform, false);
        Engine.Build("PowerEffects", typeof(PowerEffectArea)).transform.SetParent(player.transform, false);
    }

    // ---- the routers: one prefab per GameId, joined by the game's naming ----

    // Where the names do not follow <ID>Router, Backend.<ID>DataFactory, <ID>Bot, <ID>Log.
    static readonly Dictionary<GameId, string> RouterNames = new Dictionary<GameId, string>
    {
        { GameId.GTCT, "GTCTRoutine" }, { GameId.GTCT2, "GTCT2Routine" },
    };
    static readonly GameId[] CountryGames = { GameId.GTF, GameId.GTCT, GameId.GTCP, GameId.GTCT2 };
    static readonly GameId[] MathGames = { GameId.AN, GameId.SN, GameId.MN, GameId.DTM };

    static string DataFactoryName(GameId id) => CountryGames.Contains(id) ? "Backend.CountryDataFactory" : "Backend." + id + "DataFactory";
    static string BotName(GameId id) => CountryGames.Contains(id) ? "CountryBot" : MathGames.Contains(id) ? "MathBot" : id + "Bot";
    static string LogName(GameId id) => CountryGames.Contains(id) ? "CountryLog" : MathGames.Contains(id) ? "MathLog" : id + "Log";

    /// <summary>A router prefab for every GameId whose router, brain, data factory and tentacle are in the build
    /// (all of them at present; a game whose classes are left out of the build is skipped).</summary>
    static List<Router> RouterPrefabs()
    {
        var routers = new List<Router>();
        foreach (GameId id in Enum.GetValues(typeof(GameId)))
        {
            Type router = GameType(RouterNames.TryGetValue(id, out var name) ? name : id + "Router");
            Type brain = GameType("Backend." + id + "Brain"), factory = GameType(DataFactoryName(id));
            Type tentacle = GameType("Frontend." + id + "Tentacle");
            if (router == null || brain == null || factory == null || tentacle == null) continue;

            var brainPrefab = Engine.BuildPrefab(id + "Brain");
            var b = (Brain)brainPrefab.AddComponent(brain);
            b.Id = id;
            b.DataFactory = (DataFactory)Engine.Asset(factory);
            Engine.Fill(b);

            var parts = new[] { tentacle, GameType(BotName(id)), GameType(LogName(id)) }.Where(t => t != null).ToArray();
            var tentaclePrefab = Engine.BuildPrefab(id + "Tentacle", parts);
            tentaclePrefab.GetComponent<Tentacle>().Id = id;
            foreach (var container in tentaclePrefab.GetComponentsInChildren<NewButtonContainer>(true))
                AnswerButton(container.ButtonPrefab);

            var routerPrefab = Engine.BuildPrefab(id + "Router");
            var r = (Router)routerPrefab.AddComponent(router);
            r.Id = id;
            r.Brain = brainPrefab;
            r.Tentacle = tentaclePrefab;
            Engine.Fill(r);
            routers.Add(r);
        }
        return routers;
    }

    // The answer button prefab: tagged as the tentacles look for it, with what its callers use.
    static void AnswerButton(GameObject prefab)
    {
        prefab.tag = "BUTTON";
        foreach (var t in new[] { typeof(Button), typeof(CanvasGroup), typeof(ChangeTextComponent), typeof(ButtonResponseComponent) })
            prefab.GetComponent(t);
    }

    static Type GameType(string name) => typeof(GameData).Assembly.GetType(name);
}
