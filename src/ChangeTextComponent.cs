using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Both setters write the same Text, so either one can be bound to an event.
/// </summary>
public class ChangeTextComponent : MonoBehaviour
{
	public Text Text;

	public void SetTextMessage(string value)
	{
		Text.text = value;
	}

	public void SetText(string value)
	{
		Text.text = value;
	}
}
