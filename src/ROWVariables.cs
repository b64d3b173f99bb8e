/*
 * Empty MonoBehaviour whose Start and Update hooks do nothing.
 */
using UnityEngine;

public class ROWVariables : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
