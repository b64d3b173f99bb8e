using Frontend;
using Backend;
using UnityEngine;

public class DTMRouter : MathRouter
{
	private static DTMRouter _instance;

	public static DTMRouter Instance
	{
		get
		{
			// Cached after the first hit; searched again while none exists.
			if(_instance == null)
			{
				_instance = FindObjectOfType<DTMRouter>();
			}
			return _instance;
		}
	}
}
