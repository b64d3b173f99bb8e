/*
 * Serializable MonoBehaviour with empty Start and Update hooks and no fields.
 */
using UnityEngine;

[System.Serializable]
public class S1 : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
