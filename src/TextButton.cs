using UnityEngine.UI;
using UnityEngine;

public class TextButton : MonoBehaviour
{
    public Text TextObject;
    public void SetText(string text)
    {
        TextObject.text = text;
    }
    /// <summary>
    /// Same effect as SetText; both write the one text field.
    /// </summary>
    public void SetTextMessage(string text)
    {
        TextObject.text = text;
    }
}
