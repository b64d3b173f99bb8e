/*
 * Serializable hand entry that pairs an RPSId with a name and a sprite, plus static rules for
 * which hand beats which.
 */
using System;
using UnityEngine;

[Serializable]
public class RPS
{
	public RPSId ID;

	public string Name;

	public Sprite Sprite;

	public static bool IsBeat(RPSId id, RPSId otherId)
	{
		if ((id == RPSId.Paper && otherId == RPSId.Rock) || (id == RPSId.Scissors && otherId == RPSId.Paper) || (id == RPSId.Rock && otherId == RPSId.Scissors))
		{
			return true;
		}
		return false;
	}

	public static RPSId GetBeater(RPSId id)
	{
		switch (id)
		{
		case RPSId.Paper:
			return RPSId.Scissors;
		case RPSId.Scissors:
			return RPSId.Rock;
		case RPSId.Rock:
			return RPSId.Paper;
		// Any other ID, such as a decoy, falls back to Rock.
		default:
			return RPSId.Rock;
		}
	}
}
