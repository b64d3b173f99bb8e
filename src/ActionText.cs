/*
 * Shows a two-line notification in two UI text fields: the part before the first newline goes on
 * top, and the second line goes below in the given color.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActionText : MonoBehaviour
{
    public Text TopText;
    public Text BottomText;

    public void SetText(PlayerPosition player, Power.PowerType type, string text, UnityEngine.Color color)
    {
        // The text must contain at least one newline, or reading lines[1] throws; any lines after
        // the second are dropped.
        var lines = text.Split('\n');
        this.TopText.text = lines[0];
        this.BottomText.text = lines[1];
        this.BottomText.color = color;
    }
}
