using UnityEngine;

public class PowerVictimButton : MonoBehaviour {
    // Saved position of the button
	public Vector2 Position;
	public Vector2 Scale;
	
	// Use this for initialization
	void Start()
	{
		// Start has no null check, so the manager must exist before this button starts.
		Position = transform.position;
		Scale = transform.localScale;
        
		// Add to pool
		PowerManager.Instance.AddButton (gameObject);
	}

	#region Remove to pool
	void OnDestroy()
	{
		if (PowerManager.Instance != null) 
			PowerManager.Instance.RemoveButton (gameObject);
	}

	/// <summary>
	/// Keeps the pool limited to buttons a camera currently renders.
	/// </summary>
	void OnBecameInvisible() {
		if (PowerManager.Instance != null) 
			PowerManager.Instance.RemoveButton (gameObject);
	}

	void OnBecameVisible()
	{
		if (PowerManager.Instance != null) 
			PowerManager.Instance.AddButton (gameObject);
	}
	#endregion
}
