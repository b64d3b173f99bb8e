using Backend;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Frontend
{
    /// <summary>
    /// Runs the match for every player in the scene, keyed by PlayerPosition, and routes power,
    /// stun and answer events to the matching PlayerController.
    /// </summary>
    public class GameBody : MonoBehaviour
    {
        #region Variables

        private static GameBody _instance;

        public TentaclePackage TentaclePackage;

        private GameId currentGameId;

        private int numberTentacleActived = 0;

        #endregion Variables

        #region Properties

        /// <summary>
        /// Looked up lazily with FindObjectOfType, so the first GameBody found is used; this is
        /// null if the scene has none.
        /// </summary>
        public static GameBody Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<GameBody>();
                }
                return _instance;
            }
        }

        #endregion Properties

        #region Private Methods

        private Dictionary<PlayerPosition, PlayerController> PlayerControllers = new Dictionary<PlayerPosition, PlayerController>();

        private Dictionary<PlayerPosition, Tentacle> Tentacles = new Dictionary<PlayerPosition, Tentacle>();

        private bool IsEnablePower = true;

        private void Start()
        {
            // Init must run first, because SetPlayerType indexes PlayerControllers and throws
            // KeyNotFoundException for a position that was not registered.
            Init();
            AudioManager.Instance.PlayAudio(AudioId.GameBackground, true);
            PowerManager.Instance.InitializePowers(GameData.GameId, GameData.SelectedPowerTop, GameData.SelectedPowerBottom);

            if (GameData.IsOfflineMode)
            {
                Instance.SetPlayerType(PlayerPosition.BOTTOM, PlayerType.OFFLINE_PLAYER);
                Instance.SetPlayerType(PlayerPosition.TOP, PlayerType.OFFLINE_PLAYER);
            }
        }

        public void DoNothing()
        {
        }

        /// <summary>
        /// Each PlayerController must have a distinct Player position, since Dictionary.Add throws
        /// ArgumentException on a duplicate key.
        /// </summary>
        private void Init()
        {
            PlayerControllers.Clear();
            PlayerController[] players = FindObjectsOfType<PlayerController>();
            foreach (PlayerController player in players)
            {
                PlayerControllers.Add(player.Player, player);
                Tentacles.Add(player.Player, null);
            }
        }

        /// <summary>
        /// The match lasts 45 seconds: GameOver fires at 45s and both clocks get the same 45, so
        /// change them together. The 39s call lands 6s before the end. Invoke finds methods by
        /// name, so renaming them breaks it without an error.
        /// </summary>
        public void StartGame()
        {
            ScoreManager.Instance.StartGame();
            Invoke("ChangeballSpeed", 39f);
            Invoke("GameOver", 45f);
            DigitalClock.Instance.StartClock(45);
            AnalogClock.Instance.StartClock(45);
        }

        private void ChangeballSpeed()
        {
  
        }

        #endregion Private Methods

        #region Public Methods

        public void SetGameId(GameId gameId)
        {
            this.currentGameId = gameId;
        }

        public GameId GetGameId()
        {
            return GameData.GameId;
        }

        /// <summary>
        /// Returns the first prefab whose Id equals currentGameId, or null if none matches.
        /// </summary>
        public GameObject GetTentacle()
        {
            foreach (Tentacle go in TentaclePackage.Tentacles)
            {
                if (currentGameId == go.Id)
                {
                    return go.gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// Every controller receives this same object; no copy is made.
        /// </summary>
        public void AddTentacles(GameObject tentacle)
        {
            foreach (KeyValuePair<PlayerPosition, PlayerController> pair in PlayerControllers)
            {
                 
                pair.Value.AddChallengeObject(tentacle);
            }
        }

        public void AddTentacles(GameId Id)
        {
            // This must come before GetTentacle, which matches on currentGameId.
            SetGameId(Id);
            GameObject go = GetTentacle();
            foreach (KeyValuePair<PlayerPosition, PlayerController> pair in PlayerControllers)
            {
                // Each controller gets its own instance. Setting parent keeps the world position
                // at the origin, and the zeroed local rotation makes the instance take the
                // parent's orientation.
                GameObject instance = Instantiate(go, Vector3.zero, Quaternion.identity);
                instance.transform.parent = pair.Value.transform;
                instance.transform.localEulerAngles = Vector3.zero;
                pair.Value.AddChallengeObject(instance);
            }
        }

        public void OnTentacleReady()
        {
            // This count only grows and is never reset.
            numberTentacleActived++;
            if (numberTentacleActived >= PlayerControllers.Count)
            {
            }
        }

        private void ChangeTopic()
        {

        }

        /// <summary>
        /// Every player is stopped and the state set to FINISH_GAME before the return to the menu
        /// is scheduled. Clock may be absent.
        /// </summary>
        public void GameOver()
        {
            foreach (PlayerController player in PlayerControllers.Values)
            {
                player.StopChallenge();
                player.Result.ChangeState(ResultState.GAMEOVER);
            }

            GameData.Instance.StateGame = EnumStateGame.FINISH_GAME;

            StartCoroutine("BackToMenu");
            if (Clock.Instance != null)
                Clock.Instance.FadeOut();
        }

        IEnumerator BackToMenu()
        {
            // The 4-second wait keeps the results on screen before the menu loads.
            yield return new WaitForSeconds(4);

            PowerManager.Instance.StopAllCoroutines();

            SceneManager.LoadScene("MainMenu");
        }

        /// <summary>
        /// The power that fires is the PowerManager's current power for this player; a result of
        /// NONE means nothing happens.
        /// </summary>
        public void OnPowerClick(PlayerPosition player, Power.PowerID power)
        {
            if (!IsEnablePower)
                return;
            AudioManager.Instance.PlayAudio(AudioId.TapPower);

            Power.PowerID powerID = PowerManager.Instance.GetCurrentPowerId(player);

            if (powerID == Power.PowerID.NONE)
                return;

            PlayerControllers[player].ActivePower(powerID);
            // The clicker activates the power, and every other position is prepared as its target.
            foreach (PlayerPosition t in PlayerControllers.Keys)
            {
                if (player != t)
                {
                    PowerManager.Instance.PrepareToActivePower(player, t, powerID);
                }
            }
        }

        public void CreateABall(PlayerPosition player, float scale)
        {
            bool isTop = false;
            if (player == PlayerPosition.BOTTOM)
                isTop = true;
        }

        public void OnCorrectResponse(PlayerPosition player, Vector2 ButtonPostion)
        {
            if (player == PlayerPosition.BOTTOM)
                AudioManager.Instance.PlayAudio(AudioId.P1Correct);
            else
                AudioManager.Instance.PlayAudio(AudioId.P2Correct);
        }

        public void OnCorrectResponse(PlayerPosition player)
        {
            // The two players get mirrored points: bottom uses y = 4.8 and top uses y = -4.8.
            Vector2 pos = Vector2.zero;
            if (player == PlayerPosition.BOTTOM)
                pos = new Vector2(0, 4.8f);
            else
                pos = new Vector2(0, -4.8f);

            OnCorrectResponse(player, pos);
        }

        public void MoveHandToClickPower(PlayerPosition player, Power.PowerID id)
        {
            PlayerControllers[player].HandMoveToClickPower(id);
        }

        public void SetEnableClickButton(PlayerPosition player, bool enable)
        {
            PlayerControllers[player].SetEnableClickButton(enable);
        }

        public void SetPlayerType(PlayerPosition player, PlayerType type)
        {
            PlayerControllers[player].SetPlayerType(type);
        }

        public void ChangeGhostHandState(PlayerPosition player, GhostHandBehaviours.State state, object data = null)
        {
            PlayerControllers[player].GhostHand.ChangeState(state, data);
        }

        /// <summary>
        /// A tentacle without a Stunned receiver is tolerated, and the ghost hand gets the duration
        /// as state data.
        /// </summary>
        public void StunPlayer(PlayerPosition player, float duration)
        {
            Debug.Log("Stunnerrr");
            if (PlayerControllers[player].GetTentacle())
            {
                PlayerControllers[player].GetTentacle().SendMessage("Stunned", duration, SendMessageOptions.DontRequireReceiver);
            }

            PlayerControllers[player].GhostHand.ChangeState(GhostHandBehaviours.State.WTF, duration);
        }

        #endregion Public Methods
    }
}
