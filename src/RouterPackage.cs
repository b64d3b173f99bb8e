/*
 * Asset holding the Router prefabs that BrainVsBrain searches by Id.
 */
using UnityEngine;

[System.Serializable]
public class RouterPackage : ScriptableObject
{
    public Router[] Routers;
}
