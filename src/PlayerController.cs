using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Frontend;

/// <summary>
/// One per player position. The mini-game (tentacle) of this player is placed under it, and it
/// holds the player's result texts, ghost hand and power bar.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public PlayerPosition Player;
    public ResultBehaviours Result;
    public GhostHandBehaviours GhostHand;
    public PlayerBarBehaviours PlayerBar;

    private GameObject challengeObject;

    // SetPlayerType may come before the tentacle exists (GameBody.Start in offline mode); the type
    // is then applied when the tentacle is added.
    private bool hasPlayerType = false;
    private PlayerType playerType;

    /// <summary>
    /// A prefab (the router's tentacle, the older scene's mini-game) is copied under this
    /// controller, facing as it does; an object already placed under it is kept as it is.
    /// </summary>
    public void AddChallengeObject(GameObject challenge)
    {
        if (challenge.transform.parent != transform)
        {
            challenge = Instantiate(challenge, Vector3.zero, Quaternion.identity);
            challenge.transform.parent = transform;
            challenge.transform.localEulerAngles = Vector3.zero;
        }
        challengeObject = challenge;
        challengeObject.SetActive(true);
        if (hasPlayerType)
        {
            ApplyPlayerType();
        }
    }

    public GameObject GetTentacle()
    {
        return challengeObject;
    }

    /// <summary>
    /// The tentacle keeps its Bot only for bot players and its Log only for the offline player.
    /// </summary>
    public void SetPlayerType(PlayerType type)
    {
        playerType = type;
        hasPlayerType = true;
        if (challengeObject != null)
        {
            ApplyPlayerType();
        }
    }

    void ApplyPlayerType()
    {
        Tentacle tentacle = challengeObject.GetComponent<Tentacle>();
        if (tentacle != null)
        {
            tentacle.SetPlayerType(playerType);
        }
    }

    /// <summary>
    /// The current mini-game stops: it is hidden, which also stops its bot's and its own
    /// coroutines, and the match's brain asks no more questions.
    /// </summary>
    public void StopChallenge()
    {
        if (challengeObject != null)
        {
            SetEnableClickButton(false);
            challengeObject.SetActive(false);
        }
        foreach (Backend.Brain brain in FindObjectsOfType<Backend.Brain>())
        {
            brain.StopAllCoroutines();
            brain.CancelInvoke();
        }
    }

    public void ChangeResultState(ResultState state)
    {
        Result.ChangeState(state);
    }

    public void OnCorrectResponse(Vector2 buttonPosition)
    {
        Result.ShowGreatText(buttonPosition);
    }

    public void OnWrongResponse(Vector2 buttonPosition)
    {
        Result.ShowNopeText(buttonPosition);
    }

    /// <summary>
    /// Answer buttons (children of the tentacle tagged "BUTTON") take taps only while enabled.
    /// </summary>
    public void SetEnableClickButton(bool enable)
    {
        if (challengeObject == null)
            return;
        Component[] buttons = challengeObject.GetComponentsInChildren(typeof(Button), true);
        foreach (Component button in buttons)
        {
            if (button.gameObject.tag == "BUTTON")
            {
                ((Button)button).interactable = enable;
            }
        }
    }

    /// <summary>
    /// The ghost hand goes to this player's power button (the PowerButton on this player's side
    /// of the screen: above 0 is TOP).
    /// </summary>
    public void HandMoveToClickPower(Power.PowerID id)
    {
        foreach (PowerButton button in FindObjectsOfType<PowerButton>())
        {
            PlayerPosition side = button.transform.position.y > 0 ? PlayerPosition.TOP : PlayerPosition.BOTTOM;
            if (side == Player)
            {
                GhostHand.ChangeState(GhostHandBehaviours.State.MoveToButton, (Vector2)button.transform.position);
                return;
            }
        }
    }

    /// <summary>
    /// A power this player used is spent on the player's bar.
    /// </summary>
    public void ActivePower(Power.PowerID id)
    {
        PlayerBar.DisablePower(id);
    }

    /// <summary>
    /// The older scene: the player's bar shows the first numberPowerUnlock selected powers, and a
    /// tap reports this player and the power to onPowerClick.
    /// </summary>
    public void InitializePlayerPower(int numberPowerUnlock, List<Power.PowerID> powers, Action<PlayerPosition, Power.PowerID> onPowerClick)
    {
        PlayerBar.InitializePlayerPower(numberPowerUnlock, Player, powers, onPowerClick);
    }
}
