using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class GameSceneBehaviours : MonoBehaviour
{
    /// <summary>
    /// Cached on first access. If no instance is in the scene, FindObjectOfType returns null and
    /// the lookup runs again on the next access.
    /// </summary>
    static GameSceneBehaviours _instance;

    public static GameSceneBehaviours Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<GameSceneBehaviours>();
            }
            return _instance;
        }
    }

    public AudioClip BackgroundSound;
    public AudioClip InstructionSound;
    public AudioClip QuesitionAppear;
    public AudioClip P1Correct;
    public AudioClip P2Correct;
    public AudioClip QuesitionTimeUp;

    public ColorSet colorSet1;
    public ColorSet colorSet2;

    public Dictionary<PlayerPosition, int> PlayerScores;

    ChallengeType currentChallengeType;
    Dictionary<PlayerPosition, PlayerController> PlayerControllers;

    bool isSaveData = false;

    void Awake()
    {

    }

    /// <summary>
    /// Both dictionaries must be filled before StartAChallenge runs, because it indexes
    /// PlayerControllers by TOP and BOTTOM. If either player is missing from the scene, that lookup
    /// throws KeyNotFoundException.
    /// </summary>
    void Start()
    {
        AudioHelper.CreatePlayAudioObject(BackgroundSound, 1, true);
        PlayerControllers = new Dictionary<PlayerPosition, PlayerController>();
        PlayerScores = new Dictionary<PlayerPosition, int>();
        PlayerController[] BG = GameObject.FindObjectsOfType<PlayerController>();
        foreach (var p in BG)
        {
            // Add throws ArgumentException if two PlayerControllers report the same Player.
            PlayerControllers.Add(p.Player, p);
            PlayerScores.Add(p.Player, 0);
        }
        StartAChallenge();
        ColorManager.Instance.StartChangeColorLoop(30);
        // Invoke finds the method by its name string, so renaming ChaneballSpeed silently stops
        // this call from firing.
        Invoke("ChaneballSpeed", 54);
    }

    public void ChaneballSpeed()
    {
        Debug.Log("ChaneballSpeed ========================");

        BackgroundWorld.Instance.BallRun();
    }
    public void Bigbang()
    {
        BackgroundWorld.Instance.BigBang();
    }
    /// <summary>
    /// A negative score still changes the total, but a ball is spawned only for positive scores
    /// when needAball is set. TOP sends the ball with direct = false and every other position with
    /// true.
    /// </summary>
    public void UpdateScore(PlayerPosition player, int score, bool needAball = true, float ballScale = 1)
    {
        PlayerScores[player] += score;
        bool direct = true;

        if (player == PlayerPosition.TOP)
        {
            direct = false;
        }
        if (score > 0 && needAball == true)
        {
            BackgroundWorld.Instance.CreateABall(direct, ballScale);
        }
    }

    public void ChangeResultState(PlayerPosition player, ResultState state)
    {
        PlayerControllers[player].ChangeResultState(state);
    }
    /// <summary>
    /// Reads the challenge type from GameData each time, so a restart picks up any change made
    /// since the last start.
    /// </summary>
    public void StartAChallenge()
    {
        currentChallengeType = GameData.ChallengeType;
        switch (currentChallengeType)
        {
            case ChallengeType.ATW:

                foreach (var p in PlayerControllers.Values)
                {
                    p.AddChallengeObject(Brain<ATWTentacle, ATWBrain>.Instance.MiniGame);
                }
                PlayerControllers[PlayerPosition.TOP].InitializePlayerPower(GameData.Instance.NumberPowerUnlock, GameData.SelectedPowerTop,
                    Brain<ATWTentacle, ATWBrain>.Instance.OnPowerClick);
                PlayerControllers[PlayerPosition.BOTTOM].InitializePlayerPower(GameData.Instance.NumberPowerUnlock, GameData.SelectedPowerBottom,
                    Brain<ATWTentacle, ATWBrain>.Instance.OnPowerClick);
                break;
            case ChallengeType.MATH:
                foreach (var p in PlayerControllers.Values)
                {
                    p.AddChallengeObject(Brain<MathTentacle, MathBrain>.Instance.MiniGame);
                }
                PlayerControllers[PlayerPosition.TOP].InitializePlayerPower(GameData.Instance.NumberPowerUnlock, GameData.SelectedPowerTop,
                    Brain<MathTentacle, MathBrain>.Instance.OnPowerClick);
                PlayerControllers[PlayerPosition.BOTTOM].InitializePlayerPower(GameData.Instance.NumberPowerUnlock, GameData.SelectedPowerBottom,
                    Brain<MathTentacle, MathBrain>.Instance.OnPowerClick);

                break;
            case ChallengeType.ROW:
                foreach (var p in PlayerControllers.Values)
                {
                    p.AddChallengeObject(Brain<ROWTentacle, ROWBrain>.Instance.MiniGame);
                }
                PlayerControllers[PlayerPosition.TOP].InitializePlayerPower(GameData.Instance.NumberPowerUnlock, GameData.SelectedPowerTop,
                    Brain<ROWTentacle, ROWBrain>.Instance.OnPowerClick);
                PlayerControllers[PlayerPosition.BOTTOM].InitializePlayerPower(GameData.Instance.NumberPowerUnlock, GameData.SelectedPowerBottom,
                    Brain<ROWTentacle, ROWBrain>.Instance.OnPowerClick);

                break;
            case ChallengeType.DTB:
                foreach (var p in PlayerControllers.Values)
                {
                    p.AddChallengeObject(Brain<DTBTentacle, DTBBrain>.Instance.MiniGame);
                }
                PlayerControllers[PlayerPosition.TOP].InitializePlayerPower(GameData.Instance.NumberPowerUnlock, GameData.SelectedPowerTop,
                    Brain<DTBTentacle, DTBBrain>.Instance.OnPowerClick);
                PlayerControllers[PlayerPosition.BOTTOM].InitializePlayerPower(GameData.Instance.NumberPowerUnlock, GameData.SelectedPowerBottom,
                    Brain<DTBTentacle, DTBBrain>.Instance.OnPowerClick);

                break;
            // SEP is started through its brain instead of adding its MiniGame object to each
            // player. Power setup still runs for both players.
            case ChallengeType.SEP:
                Brain<SEPTentacle, SEPBrain>.Instance.StartChallenge();
                PlayerControllers[PlayerPosition.TOP].InitializePlayerPower(GameData.Instance.NumberPowerUnlock, GameData.SelectedPowerTop,
                    Brain<SEPTentacle, SEPBrain>.Instance.OnPowerClick);
                PlayerControllers[PlayerPosition.BOTTOM].InitializePlayerPower(GameData.Instance.NumberPowerUnlock, GameData.SelectedPowerBottom,
                    Brain<SEPTentacle, SEPBrain>.Instance.OnPowerClick);
                break;

        }
    }

    /// <summary>
    /// Restarts a challenge after 2 seconds instead of stopping it. The coroutine is found by its
    /// name string, so it must match StartAChallengeDelay.
    /// </summary>
    public void StopChallenge()
    {
        StartCoroutine("StartAChallengeDelay");
    }

    IEnumerator StartAChallengeDelay()
    {
        yield return new WaitForSeconds(2);
        StartAChallenge();
    }

    public void InitChallenge(GameObject ob)
    {
        foreach (var p in PlayerControllers.Values)
        {
            p.AddChallengeObject(ob);
        }
    }

    public void ChangeMiniGame()
    {
        foreach (var p in PlayerControllers.Values)
        {
            p.StopChallenge();
        }
    }
    /// <summary>
    /// Only the ATW and MATH brains get a StopChallege call. Every player is stopped and shown
    /// GAMEOVER whatever the challenge type.
    /// </summary>
    void StopAChallenge()
    {
        switch (currentChallengeType)
        {
            case ChallengeType.ATW:
                Brain<ATWTentacle, ATWBrain>.Instance.StopChallege();
                break;
            case ChallengeType.MATH:
                Brain<MathTentacle, MathBrain>.Instance.StopChallege();
                break;
        }
        foreach (var p in PlayerControllers.Values)
        {
            p.StopChallenge();
            p.Result.ChangeState(ResultState.GAMEOVER);
        }
    }
    /// <summary>
    /// Runs the Bigbang effect and the GAMEOVER states before the 4-second wait in BackToMenu, so
    /// they are visible before the scene changes.
    /// </summary>
    public void GameTimeout()
    {
        Bigbang();
        StopAChallenge();
        StartCoroutine("BackToMenu");
        if (isSaveData == false)
        {
            isSaveData = true;
        }
    }


    public void QuestionTimeOut(PlayerPosition player)
    {
        ChangeResultState(player, ResultState.TIMEUP);
        AudioHelper.CreatePlayAudioObject(QuesitionTimeUp);

    }

    public void QuestionAppear()
    {
        AudioHelper.CreatePlayAudioObject(QuesitionAppear);
    }
    IEnumerator BackToMenu()
    {
        yield return new WaitForSeconds(4);
        // LoadScene by name needs "MainMenu" to be in the build's scene list.
        SceneManager.LoadScene("MainMenu");
    }

    public void ShowInstructionScene()
    {
        AudioHelper.CreatePlayAudioObject(InstructionSound);
    }

    public void GetSabo(PlayerPosition player, Power.PowerID power)
    {
    }

    public void OnCorrectResponse(PlayerPosition player, Vector2 ButtonPostion)
    {
        BackgroundWorld.Instance.AddExplode(player, ButtonPostion);
        PlayerControllers[player].OnCorrectResponse(ButtonPostion);
        if (player == PlayerPosition.TOP)
        {
            AudioHelper.CreatePlayAudioObject(P1Correct);
        }
        else
        {
            AudioHelper.CreatePlayAudioObject(P2Correct);
        }
    }

    /// <summary>
    /// Plays the same per-player sounds as a correct answer, without the explosion effect and
    /// without notifying the player controller.
    /// </summary>
    public void OnButtonResponse(PlayerPosition player, Vector2 ButtonPostion)
    {
        if (player == PlayerPosition.TOP)
        {
            AudioHelper.CreatePlayAudioObject(P1Correct);
        }
        else
        {
            AudioHelper.CreatePlayAudioObject(P2Correct);
        }

    }

    public void OnWrongResponse(PlayerPosition player, Vector2 ButtonPostion)
    {
        Debug.Log(ButtonPostion);
        PlayerControllers[player].OnWrongResponse(ButtonPostion);
    }



}
