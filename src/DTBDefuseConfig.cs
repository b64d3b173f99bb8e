/*
 * Holds one DTBDefuseData per level, read by level in DTBDataFactory.GetDefuseData.
 */
using UnityEngine;

[System.Serializable]
public class DTBDefuseConfig : ScriptableObject
{
    public DTBDefuseData[] DefuseValues;
}
