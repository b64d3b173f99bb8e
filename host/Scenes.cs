// Stands in for the absent scene files: what each scene that the game loads holds (its root objects
// and the prefabs they refer to), built by the engine stand-in's filling (see DESIGN.md).
using System;
using System.Collections.Generic;
using System.Linq;
using Backend;
using Frontend;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The first scene of the game's own chain: the loading screen, which goes on to MainMenu.</summary>
    public const string First = "LoadingScreen";

    /// <summary>Registers every scene builder; the build index is this order.</summary>
    public static void Register()
    {
        Engine.RegisterScene(First, LoadingScreen);
        Engine.RegisterScene("MainMenu", MainMenu);
        Engine.RegisterScene("BrainVsBrain", BrainVsBrain);
        // The config scene and the older challenge scene (Scenes.Older.cs).
        Engine.RegisterScene("ConfigScene", ConfigScene);
        Engine.RegisterScene("GameScene", GameScene);
    }

    // LoadingScreen and MainMenu: Scenes.Menus.cs.

    // ---- the match ----

    static void BrainVsBrain()
    {
        // Five flash slots (MNDataFactory picks among five), one result text per ResultState shown.
        Engine.ArrayCounts["NumberAppearArea.TextSlots"] = 5;
        Engine.ArrayCounts["ResultBehaviours.TextObjects"] = (int)ResultState.GAMEOVER + 1;
        // One bomb slot per code of a set (MTSDataFactory draws four).
        Engine.ArrayCounts["MTSTentacle.BombSlots"] = 4;
        // One slot per code digit or shape, up to GeneralConfig's most gvar_code_guess_slots (five).
        Engine.ArrayCounts["GTCTentacle.BombSlots"] = Engine.ArrayCounts["GTCSTentacle.BombSlots"] = 5;
        // One tracker per pair of a set (RWSDataFactory makes five).
        Engine.ArrayCounts["RWSTentacle.Trackers"] = 5;
        // One input cell per letter button of the word games' 2x6 grid.
        Engine.ArrayCounts["InputCellContainerBehaviours.InputCells"] = 12;
        // One bomb slot per code (MTNDataFactory draws four), one tracker per equation of an RWM set (five).
        Engine.ArrayCounts["MTNTentacle.BombSlots"] = 4;
        Engine.ArrayCounts["RWMTentacle.Trackers"] = 5;
        // One tracker per claim of an RWA set (RWADataFactory makes five).
        Engine.ArrayCounts["RWATentacle.Trackers"] = 5;
        // One tracker per claim of an RWF set (RWFDataFactory makes five).
        Engine.ArrayCounts["RWFTentacle.Trackers"] = 5;
        // GDC's yard: a flag per row end (up to five), a branch per cell of up to four rows of ten.
        Engine.ArrayCounts["YardBehaviours.Flags"] = 5;
        Engine.ArrayCounts["YardBehaviours.Branches"] = 40;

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
        // The scores outlive the match: the menu's results screen reads them (the first keeper stays, later ones go).
        UnityEngine.Object.FindObjectOfType<ScoreManager>().gameObject.AddComponent<DontDestroyObject>();
    }

    static void Player(PlayerPosition position, float y)
    {
        var player = Engine.Build(position.ToString(), typeof(PlayerController));
        player.GetComponent<PlayerController>().Player = position;
        player.transform.position = new Vector3(0, y, 0);
        // The top half is turned to face the top player: its tentacle (copied at the centre, facing as its
        // controller) shows its answers in the top half.
        if (position == PlayerPosition.TOP) player.transform.localEulerAngles = new Vector3(0, 0, 180);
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
            {
                AnswerButton(container.ButtonPrefab);
                // The answers sit in the tentacle's lower half, the player's own once the tentacle faces the player.
                container.transform.localPosition = new Vector3(0, -container.GetComponent<RectTransform>().sizeDelta.y, 0);
            }
            // The true/false answer buttons that the tentacle holds itself.
            if (tentaclePrefab.GetComponent<Tentacle>() is RWSTentacle rws) { AnswerButton(rws.TruetButton); AnswerButton(rws.FalseButton); }
            // RWM answers with its own True and False buttons.
            if (tentaclePrefab.GetComponent<Tentacle>() is RWMTentacle rwm) { AnswerButton(rwm.TruetButton); AnswerButton(rwm.FalseButton); }
            if (tentaclePrefab.GetComponent<Tentacle>() is RWATentacle rwa) { AnswerButton(rwa.TrueButton); AnswerButton(rwa.FalseButton); }
            if (tentaclePrefab.GetComponent<Tentacle>() is RWFTentacle rwf) { AnswerButton(rwf.TrueButton); AnswerButton(rwf.FalseButton); }
            // CTF: one answer button per fuse; a fuse's ball moves at its speed percent of 100 units a second.
            if (tentaclePrefab.GetComponent<Tentacle>() is CTFTentacle ctf) { foreach (var bt in ctf.Buttons) AnswerButton(bt); foreach (var f in ctf.Fuses) f.minSpeed = 100; }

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

    // The answer button prefab: tagged as the tentacles look for it, with what its callers use (the button powers move).
    static void AnswerButton(GameObject prefab)
    {
        prefab.tag = "BUTTON";
        foreach (var t in new[] { typeof(Button), typeof(CanvasGroup), typeof(ChangeTextComponent), typeof(ButtonResponseComponent), typeof(PowerVictimButton) })
            prefab.GetComponent(t);
    }

    static Type GameType(string name) => typeof(GameData).Assembly.GetType(name);
}
