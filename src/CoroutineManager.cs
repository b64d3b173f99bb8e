using UnityEngine;
using System.Collections;

public class CoroutineManager : MonoBehaviour
{
	private static CoroutineManager _instance;

	public static CoroutineManager Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<CoroutineManager> ();
			}

			return _instance;
		}
	}

	/// <summary>
	/// Routines started here run on this object, so they keep going after their caller is disabled
	/// or destroyed.
	/// </summary>
	public Coroutine StartACoroutine (IEnumerator coroutine)
	{
		return StartCoroutine (coroutine);
	}

	public void StopACoroutine (Coroutine routine)
	{
		// This can only stop routines started through this component.
		StopCoroutine (routine);
	}
}
