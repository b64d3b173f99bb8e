/*
 * Popup whose StartPopOut shows the given league's icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class BrainDudePopOutLeagueLock : BrainDudePopOutBase {

	public Image IconLeague;

	public void StartPopOut(OneLeague data)
	{
		IconLeague.sprite = data.SpriteIcon;
	}
}
