/*
 * Makes the avatar image keep its aspect ratio, set once on Start.
 */
using UnityEngine;

public class OneAvatarPlayerStats : MonoBehaviour
{
	public UnityEngine.UI.Image Avatar;

	void Start()
	{
		Avatar.preserveAspect = true;
	}
}
