using UnityEngine;
using Backend;

/// <summary>
/// Uses Bot behaviour with nothing added.
/// </summary>
public class CTFBot : Bot {
	
}
