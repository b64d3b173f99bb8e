// Stands in for the absent files of two more scenes of the game: the config scene (ConfigSceneBehaviours)
// and the older challenge scene (GameSceneBehaviours, GameData.ChallengeType), as Scenes.cs does for the others.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // The config scene: the GameId and level pickers; its button (--tap T:ConfigSceneBehaviours.OnClick) loads BrainVsBrain.
    static void ConfigScene()
    {
        Engine.Build("ConfigScene", typeof(ConfigSceneBehaviours));
    }

    // The older challenge scene: the ball world, both players, and the brain of GameData.ChallengeType with the
    // prefab of its view (SEP: its own brain, and the two mini-games it switches between with their brains).
    static void GameScene()
    {
        // One result text per ResultState shown; one sprite per topic of the views' instruction screens.
        Engine.ArrayCounts["ResultBehaviours.TextObjects"] = (int)ResultState.GAMEOVER + 1;
        Engine.ArrayCounts["MathTentacle.Sprites"] = Enum.GetValues(typeof(MathTopic)).Length;
        Engine.ArrayCounts["DTBTentacle.Sprites"] = Enum.GetValues(typeof(DTBTopic)).Length;
        Engine.ArrayCounts["ROWTentacle.Trackers"] = 5;
        // The bomb view: one input panel and one slot face per DTBTopic, four bomb slots (a fuse round uses three).
        Engine.ArrayCounts["DTBUserInteractiveArea.TopicObjects"] = Enum.GetValues(typeof(DTBTopic)).Length;
        Engine.ArrayCounts["DTBSlotBehaviours.TopicObjects"] = Enum.GetValues(typeof(DTBTopic)).Length;
        Engine.ArrayCounts["DTBBombContainer.BombSlots"] = 4;

        var world = new GameObject("BackgroundWorld").AddComponent<BackgroundWorld>();
        world.Ball = Engine.BuildPrefab("Ball", typeof(Ball), typeof(MovingAroundComponent), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(DestroyOnInvisible));
        Engine.Fill(world);
        foreach (var t in new[] { typeof(GameSceneBehaviours), typeof(ColorManager), typeof(AssetContainer), typeof(PowerManager) })
            Engine.Build(t.Name, t);
        foreach (var position in new[] { PlayerPosition.TOP, PlayerPosition.BOTTOM })
        {
            var player = Engine.Build(position.ToString(), typeof(PlayerController));
            player.GetComponent<PlayerController>().Player = position;
            player.transform.position = new Vector3(0, position == PlayerPosition.TOP ? 2.5f : -2.5f, 0);
        }

        switch (GameData.ChallengeType)
        {
            case ChallengeType.ATW: OlderBrain<ATWBrain>(typeof(ATWTentacle)); break;
            case ChallengeType.MATH: OlderBrain<MathBrain>(typeof(MathTentacle)); break;
            case ChallengeType.ROW: OlderBrain<ROWBrain>(typeof(ROWTentacle)); break;
            case ChallengeType.DTB: OlderBrain<DTBBrain>(typeof(DTBTentacle)); break;
            case ChallengeType.SEP:
                var sep = new GameObject("SEPBrain").AddComponent<SEPBrain>();
                sep.SortTheNumber = OlderBrain<STNBrain>(typeof(STNTentacle)).MiniGame;
                sep.BeatThatHand = OlderBrain<BTHBrain>(typeof(BTHTentacle)).MiniGame;
                Engine.Fill(sep);
                break;
        }
    }

    // A brain in the scene and the prefab of its view (the MiniGame that each player gets a copy of).
    static T OlderBrain<T>(Type view) where T : MonoBehaviour
    {
        var brain = new GameObject(typeof(T).Name).AddComponent<T>();
        typeof(T).GetField("MiniGame").SetValue(brain, OlderView(view));
        Engine.Fill(brain);
        return brain;
    }

    // The view prefab: its root holds the view only (no Bot: the players tap), so it is made closed and kept
    // out of play (inactive) until a player copies it; its parts are filled as the prefab's children.
    static GameObject OlderView(Type view)
    {
        var prefab = new GameObject(view.Name);
        prefab.SetActive(false);
        var component = prefab.AddComponent(view);
        // The right/wrong buttons that the ROW view copies for each question are prefabs too.
        if (component is ROWTentacle row)
        {
            row.WrongButton = OlderAnswerButton(Engine.BuildPrefab("WrongButton"));
            row.CorrectButton = OlderAnswerButton(Engine.BuildPrefab("CorrectButton"));
        }
        Engine.Fill(component);
        if (component is ATWTentacle atw)
        {
            // Both layouts start hidden: each question shows the one of its style.
            atw.SpeedStyle.gameObject.SetActive(false);
            atw.MemoryStyle.gameObject.SetActive(false);
        }
        if (component is DTBTentacle dtb)
        {
            // The input panel of each topic, in DTBTopic order; the fuses belong to the bombs that are not left out (2).
            var panels = new[] { typeof(DTBDefuseType), typeof(DTBNumberType), typeof(DTBColorShapeType), typeof(DTBCodeType) };
            for (int i = 0; i < panels.Length; i++)
                dtb.UserInteractiveArea.TopicObjects[i].GetComponent(panels[i]);
            var fuses = dtb.UserInteractiveArea.TopicObjects[0].GetComponent<DTBDefuseType>().FuseAndButtons;
            for (int i = 0; i < fuses.Length; i++)
                fuses[i].Index = i < 2 ? i : i + 1;
        }
        foreach (var container in prefab.GetComponentsInChildren<NewButtonContainer>(true))
            OlderAnswerButton(container.ButtonPrefab);
        return prefab;
    }

    // An answer button of the older views: tagged as they look for it, with the text and image its setups send to.
    static GameObject OlderAnswerButton(GameObject prefab)
    {
        AnswerButton(prefab);
        prefab.GetComponent(typeof(ChangeImageComponent));
        return prefab;
    }
}
