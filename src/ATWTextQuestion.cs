/*
 * Shows a question string in a UI Text, upper-cased; a null value throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class ATWTextQuestion : MonoBehaviour
{
    public Text Text;

    public void SetText(string value)
    {
        Text.text = value.ToUpper();
    }
}
