using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Asset holding the tip texts.
/// </summary>
public class LoadTextTips : ScriptableObject
{
	public List<string> ListTextTips;
}
