/*
 * Asset holding a list of UnlockedPacks entries, with no logic.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]

public class CountryConfig : ScriptableObject {

    public List<UnlockedPacks> UnlockedPacks;
    
}
