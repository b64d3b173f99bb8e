/*
 * Asset listing effects; FormerlySerializedAs lets data saved under the field name a load into
 * abilityVisualEffects.
 */
using UnityEngine;
using UnityEngine.Serialization;

[System.Serializable]
public class S2 : ScriptableObject
{
	[FormerlySerializedAs("a")]
	public AbilityVisualEffect[] abilityVisualEffects;

	[System.Serializable]
	public class AbilityVisualEffect
	{
		public S1 visualEffect;
	}
}
