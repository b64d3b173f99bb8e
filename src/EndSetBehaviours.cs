/*
 * Shows the end-of-set message on one player's board and tells an optional bomb container whether
 * that player won or lost.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndSetBehaviours : MonoBehaviour {
    public Text EndSetText;
    public DTBEndSetBombContainer BombContainer;

    public void EndSet(PlayerPosition player, bool isWin) {
        if (isWin) {
            EndSetText.text = "You got it!";
            // The bomb container may be unassigned; then only the text changes.
            if (BombContainer != null) {
                BombContainer.SetWin ();
            }
        } else {
            // player is this board's own player, so the set went to the other one.
            string playerName = GameData.Instance.PlayerNames[player == PlayerPosition.TOP ? PlayerPosition.BOTTOM : PlayerPosition.TOP];

            // The newline puts the winner's name on a line of its own.
            EndSetText.text = playerName + "\nbeat you to it!";

            if (BombContainer != null) {
                BombContainer.SetLose ();
            }
        }
    }
}
