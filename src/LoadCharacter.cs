/*
 * Asset holding a file name, a PowerPackage and a character list.
 */
using System.Collections.Generic;
using UnityEngine;



public class LoadCharacter : ScriptableObject{
	public string FileName ;
	public PowerPackage PowerPackage;
	public List<OneDataCharacter> ListCharacter ;
}
