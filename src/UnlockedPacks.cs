using System;
using System.Collections.Generic;

/// <summary>
/// Names of the packs unlocked at one level; the configs keep one entry per level.
/// </summary>
[Serializable]
public struct UnlockedPacks
{
	public List<string> Packs;
}
