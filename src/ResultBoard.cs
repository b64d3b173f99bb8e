/*
 * Shows the end-of-set result for one board: OnEnable hides the message, then EndSet shows a win
 * line or the opponent's name and calls the OnWin or OnLose hook, which subclasses may override.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultBoard : MonoBehaviour
{
    public Text EndSetText;
    public virtual void OnEnable()
    {
        // Hidden on every enable so an earlier set's result is not left showing.
        EndSetText.gameObject.SetActive(false);
    }
    public virtual void EndSet(PlayerPosition player, bool isWin)
    {
        EndSetText.gameObject.SetActive(true);
        
        if (isWin)
        {
            EndSetText.text = "You got it!";
            // Runs after the text is set, so an override sees the message already shown.
            OnWin();
        }
        else
        {
            // player is this board's own player, so the set went to the other one.
            string playerName = GameData.Instance.PlayerNames[player == PlayerPosition.TOP ? PlayerPosition.BOTTOM : PlayerPosition.TOP];
            EndSetText.text = playerName+ "\nbeat you to it!";
            OnLose();
        }
    }
	protected virtual void OnWin()
	{
		
	}
    protected virtual void OnLose()
    {
       
    }
}
