/*
 * Holds the minigame chosen to play and whether it came from a topic pop-out; because it is a
 * struct, the resets change only the copy they are called on.
 */
using UnityEngine;

public struct ObjTempSaveMinigameToPlay
{
    public OneMiniGame MiniGame;
    public bool IsPlayFromTopicPopOut;
    public void ResetMe()
    {
        this.MiniGame = new OneMiniGame();
        this.IsPlayFromTopicPopOut = false;
    }
    public void ResetPlayFromtopicPopOut()
    {
        this.IsPlayFromTopicPopOut = false;
    }
}
