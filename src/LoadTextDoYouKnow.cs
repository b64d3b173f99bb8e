/*
 * Asset pairing a file name with a list of text strings.
 */
using System.Collections.Generic;
using UnityEngine;


public class LoadTextDoYouKnow : ScriptableObject
{
	public string FileName;
	public List<string> ListTextDoYouKnow;
}
