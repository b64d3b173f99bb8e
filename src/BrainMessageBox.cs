/*
 * Fills a tip box with a random game tip and, half the time, swaps the message for a title when
 * more than one character is active. Start makes the random choice. OnEnable repeats the title
 * check on later enables, so the count of active characters is read again each time the box
 * reappears.
 */
using UnityEngine;
using UnityEngine.UI;

public class BrainMessageBox : MonoBehaviour
{
    public Text TextMessage;
    public Image ImageIcon;
    public Text TextTitle;
    public GameObject MessageObj;
    public Sprite[] SpriteIcon;
    private bool IsShowTitle;
    /// <summary>
    /// On the first enable this runs before Start, while IsShowTitle is still false, so only later
    /// enables act.
    /// </summary>
    private void OnEnable()
    {
        if(IsShowTitle)
        {
            bool isConvertToTitle = OMCommon.GetListCharacterActive().Count > 1;
            TextTitle.gameObject.SetActive(isConvertToTitle);
            // Message and title end up opposite: the message shows only when the title is hidden.
            MessageObj.SetActive(false);
            if(!isConvertToTitle)
            {
                MessageObj.SetActive(true);
            }
        }
    }
    void Start()
    {
        // SpriteIcon needs at least two entries.
        ImageIcon.sprite = SpriteIcon[1];

        TextMessage.text = OMManagerMain.Instance.GetTextGameTipsDoYouKnow();
        // The integer range is 0 to 99, so values below 50 give even odds.
        IsShowTitle = Random.Range(0, 100) < 50;
        Debug.Log("IsShowTitle = "+ IsShowTitle);
        if(IsShowTitle)
        {
            bool isConvertToTitle = OMCommon.GetListCharacterActive().Count > 1;
            TextTitle.gameObject.SetActive(isConvertToTitle);
            MessageObj.SetActive(false);
            if(!isConvertToTitle)
            {
                MessageObj.SetActive(true);
            }
        }
        else
        {
            TextTitle.gameObject.SetActive(false);
            MessageObj.SetActive(true);
        }
    }
}
