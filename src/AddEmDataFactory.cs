/*
 * Unity component whose Start and Update do nothing; it keeps no state.
 */
using UnityEngine;

public class AddEmDataFactory : MonoBehaviour
{
	void Start ()
	{}
	
	void Update () 
	{}
}
