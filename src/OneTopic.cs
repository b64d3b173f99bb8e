/*
 * Serializable topic data with its minigames. Clone copies every field into a new value, including
 * a fresh list, so adding or removing minigames on the clone leaves this topic's list as it is.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]

public struct OneTopic
{
    public EnumTopicID TopicId;
    public string NamePack;
    public string Description;
    public Sprite SpriteIconTopic;
    public Color32 ColorBackGround;
    public bool IsTopicActive;
    public bool IsOnlyShowBg;
    public List<OneMiniGame> ListDataMiniGame;

    public OneTopic Clone()
    {
        OneTopic tmp = new OneTopic();
        tmp.TopicId = this.TopicId;
        tmp.NamePack = this.NamePack;
        tmp.Description = this.Description;
        tmp.SpriteIconTopic = this.SpriteIconTopic;
        tmp.ColorBackGround = this.ColorBackGround;
        tmp.IsTopicActive = this.IsTopicActive;
        tmp.IsOnlyShowBg = this.IsOnlyShowBg;
        var li = new List<OneMiniGame>();
        // AddRange throws if ListDataMiniGame is null, so a topic must have its list set before
        // Clone.
        li.AddRange(this.ListDataMiniGame);
        tmp.ListDataMiniGame = li;
        return tmp;
    }
}
