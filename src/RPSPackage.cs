/*
 * Asset holding the RPS entries that GetRPS searches by ID.
 */
using UnityEngine;

[System.Serializable]
public class RPSPackage : ScriptableObject
{
	public RPS[] Values;
}
