/*
 * Unity component whose Start and Update do nothing; it keeps no state.
 */
using UnityEngine;

public class AddAndSubtractDataFactory : MonoBehaviour
{
	void Start ()
	{}
	
	void Update () 
	{}
}
