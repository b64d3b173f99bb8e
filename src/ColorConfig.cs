/*
 * Asset holding, per level index, the color id lists that ColorShape picks from.
 */
using System;
using UnityEngine;

[Serializable]
public class ColorConfig : ScriptableObject {
    public ColorList[] Colors;
}
