/*
 * Asset that wraps a single GeneralConfig value, with no logic.
 */
using UnityEngine;

public class Config : ScriptableObject{

    public GeneralConfig GeneralConfig;

}
