using UnityEngine;

/// <summary>
/// A power button inside a mini-game view of the older challenge scene: shown and tappable again
/// when the mini-game shows. Its tap is wired by the player's bar (PlayerBarBehaviours), not to
/// GameBody as PowerButton's is.
/// </summary>
public class PowerButtonBehaviours : MonoBehaviour
{
	public CanvasGroup CanvasGroup;

	public void Enable()
	{
		gameObject.SetActive(true);
		CanvasGroup.alpha = 1f;
		CanvasGroup.interactable = true;
	}
}
